/*
 * Drives the SCL tool's FTP download, upload, file-list and firmware-download tabs end to end
 * against a local FTP relay from DisturbanceRecorderTests, reaching the form's private controls
 * and event handlers by reflection. xunit builds a new instance per test, so each test gets its
 * own relay on a free port and its own form. The constructor points the process-wide FTPPort
 * setting at that port, seeds the relay's root, shows the form and pumps its messages. Dispose
 * closes the form before stopping the relay. The tool's messages are read back through
 * MessageBoxes.Texts, and transfers are checked by comparing files on both sides.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DRAVEVIO.SCLTool.SCLGenerator;
using Xunit;

namespace DRAVEVIO.Tests
{
    /// <summary>
    /// 015 SCL tool's "FTP Download/Upload" and "FW Download" tabs against the relay's FTP stand-in
    /// (stubs/relay-ftp.sh), on the form as Program builds it.
    /// </summary>
    public class FTPTabsTests : IDisposable
    {
        /// <summary>
        /// Lets GetField and GetMethod find the form's private instance fields and handlers as well
        /// as public ones; without NonPublic, Field and Call would get null for private members.
        /// </summary>
        private const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        /// <summary>
        /// Device reference whose .CID and .ECM files the constructor puts on the relay; downloads
        /// are expected back under the same name.
        /// </summary>
        private const string Device = "AA1J1Q01A1";

        private readonly DisturbanceRecorderTests.Relay _relay = new DisturbanceRecorderTests.Relay("127.0.0.1", DisturbanceRecorderTests.Relay.FreePort());
        private readonly SCLMainForm _form = new SCLMainForm();

        public FTPTabsTests()
        {
            // The setting FTPPort points the tool at the stand-in's port.
            object settings = typeof(SCLMainForm).Assembly.GetType("DRAVEVIO.SCLTool.SCLGenerator.Properties.Settings").GetProperty("Default").GetValue(null, null);
            // Settings is found by name, and its string indexer, which reflection sees as the
            // property Item, is set to the relay's port; Settings.Default is shared by the whole
            // process, so each test overwrites the previous test's port.
            settings.GetType().GetProperty("Item", new Type[] { typeof(string) }).SetValue(settings, _relay.Port, new object[] { "FTPPort" });
            // Two device references end up on the relay: Device with a .CID and an .ECM, and OTHER
            // with a .CID only; the list and download tests expect exactly these two.
            File.WriteAllText(Path.Combine(_relay.Root, Device + ".CID"), "<SCL/>");
            File.WriteAllText(Path.Combine(_relay.Root, Device + ".ECM"), "UserName=dravevio#");
            File.WriteAllText(Path.Combine(_relay.Root, "OTHER.CID"), "<SCL/>");
            // DoEvents lets the queued messages from showing the form and changing the tab run
            // before a test touches the controls.
            _form.Show();
            _form.TabControlMain.SelectedTab = _form.tabFTPDownload;
            Application.DoEvents();
        }

        public void Dispose()
        {
            _form.Close();
            _relay.Dispose();
        }

        private T Field<T>(string name)
        {
            // A wrong name makes GetField return null and GetValue throw a NullReferenceException;
            // a field of another type fails the cast with an InvalidCastException.
            return (T)typeof(SCLMainForm).GetField(name, Members).GetValue(_form);
        }

        private void Call(string handler, object e)
        {
            // Invokes a handler the way its control would, with a null sender and the given event
            // arguments, so the handler must take exactly these two parameters and must not need
            // its sender.
            typeof(SCLMainForm).GetMethod(handler, Members).Invoke(_form, new object[] { null, e });
        }

        private static string NewFolder()
        {
            // The N format gives 32 hex digits without dashes, so repeated runs get separate
            // folders; the folder is left in place afterwards.
            string folder = Path.Combine(Path.GetTempPath(), "dravevio-ftp-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>
        /// Types the relay's address into the download's address list as the user does: a digit in the
        /// list opens the address box, leaving the box adds the address.
        /// </summary>
        private void TypeDownloadLogin(string user, string password)
        {
            // A KeyDown of the digit 1 on the address list opens the address box _cmbIP1; the text
            // asserted below shows the 1 already in its first part.
            Call("_cmbIP_KeyDown", new KeyEventArgs(Keys.D1));
            Control box = Field<Control>("_cmbIP1");
            Assert.True(box.Visible);
            // The next digits are typed where the caret stands, after the one that opened the box.
            ((TextBox)box.Controls[0]).SelectedText = "27";
            // The box shows its four parts joined by dots, so 1 and 27 in the first part with the
            // other parts empty read 127...
            Assert.Equal("127...", box.Text);
            box.Text = "127.0.0.1";
            Call("txtIP1_Leave", EventArgs.Empty);
            Assert.Equal("127.0.0.1", Field<ComboBox>("_cmbIP").SelectedItem);
            Field<TextBox>("txtFTP").Text = user;
            Field<TextBox>("txtFTPPassword").Text = password;
        }

        /// <summary>
        /// Chooses the folder in the folder dialog of the Download's Browse.
        /// </summary>
        private void BrowseDownloadFolder(string folder)
        {
            // Preset so that answering the dialog with OK returns this folder, which Browse then
            // writes into txtFTPFolder, as the test checks.
            Field<FolderBrowserDialog>("FileBrowser").SelectedPath = folder;
            // A Windows Forms timer ticks on the UI thread, so it still fires inside the dialog's
            // modal loop while PerformClick below is blocked; every 100 ms it answers OK to any
            // modal form other than the main form.
            Timer answer = new Timer();
            answer.Interval = 100;
            answer.Tick += delegate
            {
                // OpenForms is copied with ToList because closing a dialog can change the
                // collection while it is being enumerated.
                foreach (Form open in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (open.Modal && open != _form) open.DialogResult = DialogResult.OK;
                }
            };
            answer.Start();
            Field<Button>("btnFTPBrowse").PerformClick();
            // Disposed once Browse has returned, so it answers no later dialog.
            answer.Dispose();
        }

        [Fact]
        public void DownloadGetsTheDeviceReferencesCIDAndECMIntoTheChosenFolder()
        {
            // A new form starts with no addresses, so the one typed below is the only one.
            Assert.Empty(Field<ComboBox>("_cmbIP").Items);
            TypeDownloadLogin("dravevio", DisturbanceRecorderTests.Relay.Password);
            // Entering the list fills it from the relay's file names. OrderBy sorts on a key that
            // is false for Device and true for OTHER, so the expectation holds in whatever order
            // the relay lists them.
            Call("CmbDeviceReference_Enter", EventArgs.Empty);
            ComboBox devices = Field<ComboBox>("cmbDeviceReference");
            Assert.Equal(new object[] { Device, "OTHER" }, devices.Items.Cast<object>().OrderBy(d => d.ToString() == "OTHER").ToArray());
            Button download = Field<Button>("btnFTPDownload");
            // The download button stays disabled until a device reference is selected.
            Assert.False(download.Enabled);
            devices.SelectedItem = Device;
            Assert.True(download.Enabled);
            string folder = NewFolder();
            BrowseDownloadFolder(folder);
            Assert.Equal(folder, Field<TextBox>("txtFTPFolder").Text);

            using (MessageBoxes boxes = new MessageBoxes())
            {
                download.PerformClick();
                Assert.Contains("Downloaded from the IED 127.0.0.1", Assert.Single(boxes.Texts));
            }
            // Only the selected reference's two files arrive; OTHER.CID stays on the relay.
            Assert.Equal(new string[] { Device + ".CID", Device + ".ECM" }, Directory.GetFiles(folder).Select(Path.GetFileName).OrderBy(f => f).ToArray());
            Assert.Equal("UserName=dravevio#", File.ReadAllText(Path.Combine(folder, Device + ".ECM")));
        }

        [Fact]
        public void UploadPutsTheCIDAndECMOfTheFolderAndTheCBMonitoringFileIntoTheIED()
        {
            string folder = NewFolder();
            // Two files of the transferred types and one unrelated file; only the .CID and the
            // .ECM are expected on the relay.
            File.WriteAllText(Path.Combine(folder, "NEW.CID"), "<SCL>new</SCL>");
            File.WriteAllText(Path.Combine(folder, "NEW.ECM"), "UserName=x#");
            File.WriteAllText(Path.Combine(folder, "notes.txt"), "not sent");
            // Choosing Upload swaps which of the two group boxes is enabled.
            Field<RadioButton>("radioBtnUpload").Checked = true;
            Assert.True(Field<GroupBox>("groupBoxUpload").Enabled);
            Assert.False(Field<GroupBox>("groupBoxDownload").Enabled);
            Field<Control>("txtIPUpload").Text = "127.0.0.1";
            Field<TextBox>("txtIDUpload").Text = "dravevio";
            Field<TextBox>("txtPWUpload").Text = DisturbanceRecorderTests.Relay.Password;
            // Both sends the .CID and the .ECM found in the folder, as the relay's files below
            // show.
            Field<ComboBox>("cmbUpFileType").Text = "Both";
            Field<TextBox>("txtFTPUploadtoHDPath").Text = folder;
            // Leave is called by hand because setting Text from code raises no focus events; the
            // test runs it before every upload.
            Call("txtFTPUploadtoHDPath_Leave", EventArgs.Empty);
            using (MessageBoxes boxes = new MessageBoxes())
            {
                Field<Button>("btnFTPUpload").PerformClick();
                Assert.Contains("Uploaded to the IED 127.0.0.1", Assert.Single(boxes.Texts));
            }
            Assert.Equal("<SCL>new</SCL>", File.ReadAllText(Path.Combine(_relay.Root, "NEW.CID")));
            Assert.True(File.Exists(Path.Combine(_relay.Root, "NEW.ECM")));
            Assert.False(File.Exists(Path.Combine(_relay.Root, "notes.txt")));

            // The CB monitoring file is one file.
            Field<RadioButton>("CBMonCheckButton").Checked = true;
            // With CB monitoring chosen, the file type list and the upload button are disabled;
            // after the path of the single file has been left, the click below still uploads it.
            Assert.False(Field<ComboBox>("cmbUpFileType").Enabled);
            Assert.False(Field<Button>("btnFTPUpload").Enabled);
            string cbMonitoring = Path.Combine(folder, "CBMON.XML");
            File.WriteAllText(cbMonitoring, "<CBMonitoring/>");
            Field<TextBox>("txtFTPUploadtoHDPath").Text = cbMonitoring;
            Call("txtFTPUploadtoHDPath_Leave", EventArgs.Empty);
            using (MessageBoxes boxes = new MessageBoxes())
            {
                Field<Button>("btnFTPUpload").PerformClick();
                Assert.Single(boxes.Texts);
            }
            Assert.Equal("<CBMonitoring/>", File.ReadAllText(Path.Combine(_relay.Root, "CBMON.XML")));
        }

        [Fact]
        public void ViewFileInIEDListsTheFilesOfTheIEDAndItsDeviceReferences()
        {
            TypeDownloadLogin("dravevio", DisturbanceRecorderTests.Relay.Password);
            using (MessageBoxes boxes = new MessageBoxes())
            {
                // Uses the address and login typed above and shows every relay file in one
                // message.
                Field<Button>("btn_ViewIedFileDownload").PerformClick();
                string list = Assert.Single(boxes.Texts);
                Assert.Contains("Files in the IED 127.0.0.1", list);
                Assert.Contains(Device + ".ECM", list);
                Assert.Contains("OTHER.CID", list);
            }
            // Listing also fills the device reference list: Device has both a .CID and an .ECM but
            // appears once, and OTHER appears once, for a count of 2.
            Assert.Equal(2, Field<ComboBox>("cmbDeviceReference").Items.Count);
        }

        [Fact]
        public void FirmwareReachesEveryRelayOfTheRangeAndTheOnesThatDidNotAnswerAreReported()
        {
            // 127.0.0.2 has no relay.
            using (DisturbanceRecorderTests.Relay third = new DisturbanceRecorderTests.Relay("127.0.0.3", _relay.Port))
            {
                _form.TabControlMain.SelectedTab = Field<TabPage>("tabFWDownload");
                string firmware = Path.Combine(NewFolder(), "ETH_FW.BIN");
                // The byte 250 lies outside ASCII, so the byte-for-byte comparison at the end
                // would catch a transfer that altered it.
                File.WriteAllBytes(firmware, new byte[] { 1, 2, 3, 250 });
                Button download = Field<Button>("btn_FWDownload");
                Assert.False(download.Enabled);
                // (In a folder without pictures: Mono's dialog can deadlock making thumbnails.)
                Field<OpenFileDialog>("FWImport").InitialDirectory = Path.GetDirectoryName(firmware);
                using (MessageBoxes boxes = new MessageBoxes())
                {
                    // Set as the file that the import's dialog returns; the enabled button
                    // afterwards shows the import accepted it.
                    boxes.FileName = firmware;
                    Field<Button>("btn_ImportFW").PerformClick();
                }
                Assert.True(download.Enabled);
                Field<Control>("txtIPLower").Text = "127.0.0.1";
                Call("txtIP_Leave", EventArgs.Empty);
                // Leaving the lower address copies it into the upper one, which gives a range of
                // one address until the upper address is changed.
                Assert.Equal("127.0.0.1", Field<Control>("txtIPUpper").Text);
                Field<Control>("txtIPUpper").Text = "127.0.0.3";
                Field<TextBox>("txtUserIDFW").Text = "dravevio";
                Field<TextBox>("txtPwFW").Text = DisturbanceRecorderTests.Relay.Password;
                using (MessageBoxes boxes = new MessageBoxes())
                {
                    download.PerformClick();
                    string report = Assert.Single(boxes.Texts);
                    // The report names only the address that did not answer; both relays that
                    // answered are absent from it.
                    Assert.Contains("127.0.0.2:", report);
                    Assert.DoesNotContain("127.0.0.1:", report);
                    Assert.DoesNotContain("127.0.0.3:", report);
                }
                // Each relay that answered holds the same four bytes.
                Assert.Equal(new byte[] { 1, 2, 3, 250 }, File.ReadAllBytes(Path.Combine(_relay.Root, "ETH_FW.BIN")));
                Assert.Equal(new byte[] { 1, 2, 3, 250 }, File.ReadAllBytes(Path.Combine(third.Root, "ETH_FW.BIN")));
            }
        }

        [Fact]
        public void NoFolderAnEmptyLoginOrAWrongPasswordGiveTheToolsMessageAndNoTransfer()
        {
            TypeDownloadLogin("dravevio", string.Empty);
            // The reference is added directly, so this test needs no listing from the relay.
            Field<ComboBox>("cmbDeviceReference").Items.Add(Device);
            Field<ComboBox>("cmbDeviceReference").SelectedItem = Device;
            Button download = Field<Button>("btnFTPDownload");
            string folder = NewFolder();
            using (MessageBoxes boxes = new MessageBoxes())
            {
                // The checks come in this order: folder, then password, then user ID, then the
                // transfer itself; each click adds one message, four in all.
                download.PerformClick();
                Assert.Equal("Choose the folder that the files are downloaded into.", boxes.Texts.Last());
                Field<TextBox>("txtFTPFolder").Text = folder;
                download.PerformClick();
                Assert.Equal("Enter the FTP password.", boxes.Texts.Last());
                // A user ID made of only a space counts as missing once a password is given.
                Field<TextBox>("txtFTP").Text = " ";
                Field<TextBox>("txtFTPPassword").Text = "wrong";
                download.PerformClick();
                Assert.Equal("Enter the FTP user ID.", boxes.Texts.Last());
                Field<TextBox>("txtFTP").Text = "dravevio";
                download.PerformClick();
                // With every field filled in, the wrong password reaches the relay and the failure
                // message names the address.
                Assert.StartsWith("The FTP transfer with the IED 127.0.0.1 failed:", boxes.Texts.Last());
                Assert.Equal(4, boxes.Texts.Count);
            }
            // None of the four attempts wrote anything into the folder.
            Assert.Empty(Directory.GetFiles(folder));
        }
    }
}
