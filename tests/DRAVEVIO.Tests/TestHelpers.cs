using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using DRAVEVIO.SCLTool.TreeNodes;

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

        /// <summary>
        /// The file picked in each open file dialog (none is answered while it is null).
        /// </summary>
        public string FileName;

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
                if (form.GetType().Name == "DialogForm" && FileName != null)
                {
                    PickFile(form);
                    continue;
                }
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

        /// <summary>
        /// Types the file name into the file dialog and presses Open.
        /// </summary>
        private void PickFile(Form dialog)
        {
            foreach (Control control in dialog.Controls)
            {
                if (control.GetType() == typeof(ComboBox) && ((ComboBox)control).DropDownStyle == ComboBoxStyle.DropDown)
                {
                    control.Text = FileName;
                }
            }
            foreach (Control control in dialog.Controls)
            {
                if (control is Button && control.Text == "Open")
                {
                    ((Button)control).PerformClick();
                }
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

    /// <summary>
    /// Builds the nodes of an imported CID below an IED node as 011 DongleCIDImport fills them in.
    /// </summary>
    public static class CidTree
    {
        public const string Ns = "http://www.iec.ch/61850/2003/SCL";

        public static LDTreeNode AddLD(IEDTreeNode ied, string inst)
        {
            LDTreeNode ld = new LDTreeNode();
            ld.Text = ld.Caption = inst;
            ied.Nodes.Add(ld);
            return ld;
        }

        public static LNTreeNode AddLN(LDTreeNode ld, string lnClass, string prefix, string inst, string lnType)
        {
            LNTreeNode ln = new LNTreeNode();
            ln.Text = ln.Caption = prefix + lnClass + inst;
            ln.LNType = lnType;
            ln.LNClass = lnClass;
            ln.Prefix = prefix;
            ln.Inst = inst;
            ld.Nodes.Add(ln);
            return ln;
        }

        public static DOITreeNode AddDOI(LNTreeNode ln, string name, string doType, string dais)
        {
            DOITreeNode doi = new DOITreeNode();
            doi.Text = doi.Caption = name;
            ln.Nodes.Add(doi);
            doi.DOType = doType;
            doi.DOISCL = "<DOI xmlns='" + Ns + "' name='" + name + "'>" + dais + "</DOI>";
            return doi;
        }

        /// <summary>
        /// The menu item with this text; a test fails when the menu lacks it.
        /// </summary>
        public static ToolStripMenuItem Item(ToolStripItemCollection items, string text)
        {
            foreach (ToolStripItem item in items)
            {
                if (item.Text == text)
                {
                    return (ToolStripMenuItem)item;
                }
            }
            throw new InvalidOperationException("no menu item " + text);
        }
    }
}
