using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

namespace DRAVEVIO.Tests
{
    /// <summary>
    /// Answers the message boxes that the code under test shows: while it is in use, a timer on the
    /// test's thread closes each open message box with OK and records its text.
    /// </summary>
    public sealed class MessageBoxes : IDisposable
    {
        private readonly Timer _timer = new Timer();

        /// <summary>
        /// Texts of the boxes answered so far.
        /// </summary>
        public readonly List<string> Texts = new List<string>();

        /// <summary>
        /// The answer given to each box (OK unless a test sets, e.g., Yes).
        /// </summary>
        public DialogResult Answer = DialogResult.OK;

        public MessageBoxes()
        {
            _timer.Interval = 50;
            _timer.Tick += delegate { CloseOpenBoxes(); };
            _timer.Start();
        }

        private void CloseOpenBoxes()
        {
            foreach (Form form in new List<Form>(EnumerateForms()))
            {
                if (form.GetType().Name != "MessageBoxForm")
                {
                    continue;
                }
                FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                Texts.Add(text == null ? form.Text : (string)text.GetValue(form));
                form.DialogResult = Answer;
                form.Close();
            }
        }

        private static IEnumerable<Form> EnumerateForms()
        {
            foreach (Form form in Application.OpenForms)
            {
                yield return form;
            }
        }

        public void Dispose()
        {
            _timer.Stop();
            _timer.Dispose();
        }
    }
}
