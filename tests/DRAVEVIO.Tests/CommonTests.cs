using System;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using DRAVEVIO.PCM.Common;
using Xunit;

namespace DRAVEVIO.Tests
{
    /// <summary>
    /// 001 Common: translation, the error dialog and the text log.
    /// </summary>
    public class CommonTests
    {
        [Fact]
        public void ResourcesTranslateLogAndShowTheErrorDialogWithExpandingDetails()
        {
            string eventLog = Path.Combine(Path.GetTempPath(), "dravevio-eventlog-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("MONO_EVENTLOG_TYPE", "local:" + eventLog);
            DRAVEVIO.PCM.Common.Resources resources = new DRAVEVIO.PCM.Common.Resources(new CultureInfo("en-US"), "Time Diagram Module",
                "MODULE_TD_GeneralMessageBoxCaption", false, DRAVEVIO.PCM.Common.Resources.LanguageFolders.DataProvider);

            Assert.Equal("Time Diagram", resources.Translate("MODULE_TD_GeneralMessageBoxCaption"));
            Assert.Equal("# MODULE_TD_Unknown #", resources.Translate("MODULE_TD_Unknown"));

            string caption = null, text = null, details = null;
            int collapsed = 0, expanded = 0, again = 0;
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                foreach (Form form in Application.OpenForms)
                {
                    if (!(form is MainUserMessageBox) || !form.Visible) continue;
                    timer.Stop();
                    caption = form.Text;
                    text = form.Controls["lblText"].Text;
                    details = form.Controls["txtDetails"].Text;
                    collapsed = form.Height;
                    form.AcceptButton.PerformClick();
                    expanded = form.Height;
                    form.AcceptButton.PerformClick();
                    again = form.Height;
                    form.CancelButton.PerformClick();
                    return;
                }
            };
            timer.Start();
            resources.ThrowUp(new ApplicationException("Unable to read RE001.cfg", new IOException("disk")));
            timer.Dispose();

            Assert.Equal("Time Diagram", caption);
            Assert.Equal("Unable to read RE001.cfg", text);
            Assert.Contains("IOException:\n    disk", details);
            Assert.Equal(new int[] { 136, 336, 136 }, new int[] { collapsed, expanded, again });
            string logged = File.ReadAllText(Directory.GetFiles(eventLog, "*.log", SearchOption.AllDirectories)[0]);
            Assert.Contains("Source: Time Diagram Module", logged);
            Assert.Contains("Unable to read RE001.cfg", logged);
            Environment.SetEnvironmentVariable("MONO_EVENTLOG_TYPE", null);
        }

        [Fact]
        public void TextLogWritesAtItsLevelAndStartsANewFileWhenTheOldOneExpires()
        {
            string dir = Path.Combine(Path.GetTempPath(), "dravevio-log-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(dir);
            SystemLog log = new SystemLog("DR", "Log", SystemLog.LogLevel.Warning, SystemLog.TimeUnits.Seconds, 0,
                SystemLog.TimeUnits.None, 0, SystemLog.TimeUnits.None, 0, dir);

            log.Message(SystemLog.LogLevel.Warning, "first");
            log.Message(SystemLog.LogLevel.Info, "not logged");
            Thread.Sleep(1100);
            log.Message(new InvalidOperationException("second"));

            string[] files = Directory.GetFiles(dir, "Log - *.txt");
            Array.Sort(files);
            Assert.Equal(2, files.Length);
            string first = File.ReadAllText(files[0]);
            Assert.Contains(" - Wrn - DR.TextLogWritesAtItsLevelAndStartsANewFileWhenTheOldOneExpires - first", first);
            Assert.DoesNotContain("not logged", first);
            Assert.Contains(" - Err - ", File.ReadAllText(files[1]));
            Assert.Contains("InvalidOperationException:\n    second", File.ReadAllText(files[1]));

            // A log that never expires goes on in its plain file, without a time in its name.
            File.WriteAllText(dir + "Plain.txt", "");
            SystemLog plain = new SystemLog("DR", "Plain", SystemLog.LogLevel.Warning, SystemLog.TimeUnits.None, 0,
                SystemLog.TimeUnits.None, 0, SystemLog.TimeUnits.None, 0, dir);
            plain.Message(SystemLog.LogLevel.Warning, "third");
            Assert.Contains(" - Wrn - DR.TextLogWritesAtItsLevelAndStartsANewFileWhenTheOldOneExpires - third", File.ReadAllText(dir + "Plain.txt"));
        }
    }
}
