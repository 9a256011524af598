/*
 * Drives the main SCL tool window in process, reaching private controls, fields and event handlers
 * by reflection through Field and Call. Tests set control values, call handlers with a null or
 * control sender, then read back text, enabled state, tooltips and private fields. Dialogs are
 * answered either by a timer that closes modal forms or by a MessageBoxes scope that records texts
 * and supplies an answer. ReadPCMSubStationConfig is static, so the test that sets it clears it in
 * a finally block.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DRAVEVIO.SCLTool.SCLGenerator;
using WeifenLuo.WinFormsUI;
using Xunit;

namespace DRAVEVIO.Tests
{
    /// <summary>
    /// 015 SCL tool window: the start, the PCM substation configuration, the Files/Folders and Substation
    /// tabs and the protection default check, on the form as Program builds it.
    /// </summary>
    public class SCLMainFormTests
    {
        /// <summary>
        /// NonPublic is included so private controls and handlers can be reached.
        /// </summary>
        private const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        private static T Field<T>(object target, string name)
        {
            // If no field has this name, GetField returns null and GetValue throws
            // NullReferenceException; a wrong T throws InvalidCastException.
            return (T)target.GetType().GetField(name, Members).GetValue(target);
        }

        private static object Call(object target, string method, params object[] args)
        {
            // GetMethod throws AmbiguousMatchException when the name is overloaded; exceptions
            // thrown by the handler arrive wrapped in TargetInvocationException.
            return target.GetType().GetMethod(method, Members).Invoke(target, args);
        }

        private static SCLMainForm Start()
        {
            SCLMainForm form = new SCLMainForm();
            form.Show();
            // Pumps pending messages so Load and Shown handlers run before the test reads
            // controls.
            Application.DoEvents();
            return form;
        }

        /// <summary>
        /// Types the character into the control's KeyPress handler; true if the control takes it.
        /// </summary>
        private static bool Takes(SCLMainForm form, string handler, char key)
        {
            KeyPressEventArgs e = new KeyPressEventArgs(key);
            // Handlers refuse a key by setting Handled, so "takes" is its negation; the sender is
            // null.
            Call(form, handler, null, e);
            return !e.Handled;
        }

        [Fact]
        public void WindowOpensWithItsFiveTabsTheClockTicksAndExitClosesIt()
        {
            SCLMainForm form = Start();
            List<string> tabs = new List<string>();
            foreach (TabPage page in form.TabControlMain.TabPages) tabs.Add(page.Text);
            // The leading space in " FW Download" is part of the tab text as it stands.
            Assert.Equal(new string[] { "SCL Generation", "SCL File Import", "SCD File Import", "FTP Download/Upload", " FW Download" }, tabs.ToArray());
            Assert.Equal("REF542plus SCL Tool", form.Text);
            Assert.Contains(form.ExportToolStrip, Field<MenuStrip>(form, "menuStrip1").Items.Cast<ToolStripItem>());

            // The import tabs dock a project explorer whose tree has the context menu of its tab.
            Content explorer = form.DockManager.Contents[0];
            // The cast throws if the explorer's first control is not a TreeView.
            TreeView tree = (TreeView)explorer.Controls[0];
            Assert.Equal("Project Explorer", explorer.Text);
            Assert.Equal("REF542plus", tree.Nodes[0].Text);
            Assert.Same(Field<ContextMenuStrip>(form, "contextMenuStrip1"), tree.ContextMenuStrip);

            Label time = Field<Label>(form, "lblUpdateTime");
            string shown = time.Text;
            // The clock label must already have replaced its initial "label1" text once the form
            // is shown.
            Assert.NotEqual("label1", shown);
            // Polls for up to 3 seconds, pumping messages so the form's timer can fire, until the
            // label text changes.
            DateTime until = DateTime.Now.AddSeconds(3);
            while (time.Text == shown && DateTime.Now < until)
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }
            Assert.NotEqual(shown, time.Text);

            form.ExitButton.PerformClick();
            // Exit must close the window and also dispose it.
            Assert.True(form.IsDisposed);
        }

        [Fact]
        public void SubstationFieldsComeFromThePCMSubstationConfiguration()
        {
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "REF542plus/3.0/GUIData");
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "PCMSubstationConfig.xml"), "<?xml version=\"1.0\"?><SubstationDetails>"
                + "<SubstationName>AA1</SubstationName><VoltageDesignation>J</VoltageDesignation>"
                + "<BayDesignation>Q01</BayDesignation><IEDName>AA1J1Q01A1</IEDName></SubstationDetails>");
            SCLMainForm form = new SCLMainForm();
            // Set after construction but before Show, so the configuration file is read when the
            // form loads.
            SCLMainForm.ReadPCMSubStationConfig = true;
            try
            {
                form.Show();
                Assert.Equal("AA1", Field<TextBox>(form, "txtSubstation").Text);
                Assert.Equal("J", Field<ComboBox>(form, "cmbVoltagelvl").Text);
                Assert.Equal("Q01", Field<TextBox>(form, "txtBay").Text);
                Assert.Equal("AA1J1Q01A1", Field<TextBox>(form, "txtIEDName").Text);
            }
            finally
            {
                // The flag is static, so it is cleared here to keep other tests from reading the
                // file.
                SCLMainForm.ReadPCMSubStationConfig = false;
                form.Close();
            }
        }

        [Fact]
        public void FilesFoldersTabChoosesTheFolderTheFileTypeAndTheDeviceReference()
        {
            SCLMainForm form = Start();
            string folder = Path.Combine(Path.GetTempPath(), "sclout");
            Directory.CreateDirectory(folder);
            Field<FolderBrowserDialog>(form, "folderBrowser").SelectedPath = folder;
            System.Windows.Forms.Timer answer = new System.Windows.Forms.Timer();
            answer.Interval = 100;
            // Runs inside the modal loop that btnBrowse_Click starts and closes any modal Form
            // other than the main window with OK.
            answer.Tick += delegate
            {
                foreach (Form open in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (open.Modal && open != form)
                    {
                        open.DialogResult = DialogResult.OK;
                    }
                }
            };
            answer.Start();
            Call(form, "btnBrowse_Click", null, EventArgs.Empty);
            // Disposed after the call returns, so no later dialog is answered by it.
            answer.Dispose();
            TextBox sclFolder = Field<TextBox>(form, "txtSCL");
            Assert.Equal(folder, sclFolder.Text);

            // An ICD is a template: the substation relationship is not asked for it.
            ComboBox type = Field<ComboBox>(form, "cmbType");
            GroupBox substation = Field<GroupBox>(form, "groupBox1");
            Assert.Equal("*.CID", type.Text);
            type.SelectedItem = "*.ICD";
            // Choosing ICD disables the substation group; choosing CID enables it again.
            Assert.False(substation.Enabled);
            type.SelectedItem = "*.CID";
            Assert.True(substation.Enabled);

            TextBox deviceReference = Field<TextBox>(form, "txtDevicereference");
            deviceReference.Text = "AA1J1Q01A1";
            // The hover handler uses its sender, so the text box is passed and its text becomes
            // the tooltip.
            Call(form, "FilesFoldersTabpage_txtBox_MouseHover", deviceReference, EventArgs.Empty);
            Assert.Equal("AA1J1Q01A1", Field<ToolTip>(form, "toolTip1").GetToolTip(deviceReference));
            form.Close();
        }

        [Fact]
        public void SubstationRelationshipFiltersKeysComposesTheIEDNameAndKeepsTheComtradeFormat()
        {
            SCLMainForm form = Start();
            Field<TextBox>(form, "txtSubstation").Text = "AA1";
            Field<ComboBox>(form, "cmbVoltagelvl").SelectedItem = "J";
            Field<ComboBox>(form, "cmbVoltageIndex").SelectedItem = "1";
            Field<TextBox>(form, "txtVoltagevalue").Text = "20";
            Field<TextBox>(form, "txtBay").Text = "Q01";
            Field<TextBox>(form, "txtIEDDesignation").Text = "A1";
            TextBox iedName = Field<TextBox>(form, "txtIEDName");
            iedName.Text = "Typed";
            Call(form, "txtBay_Leave", null, EventArgs.Empty);
            // While the checkbox is clear, leaving the bay field keeps a typed IED name.
            Assert.Equal("Typed", iedName.Text);
            Field<CheckBox>(form, "checkBoxIEDName").Checked = true;
            // Checking composes substation, voltage level, index, bay and designation: AA1 + J + 1
            // + Q01 + A1 = AA1J1Q01A1.
            Assert.Equal("AA1J1Q01A1", iedName.Text);
            Assert.True(iedName.ReadOnly);
            Field<TextBox>(form, "txtIEDDesignation").Text = "A2";
            Call(form, "txtIEDDesignation_Leave", null, EventArgs.Empty);
            // After the checkbox is set, changing the designation to A2 and leaving recomposes the
            // name.
            Assert.Equal("AA1J1Q01A2", iedName.Text);

            // A letter or a second point is refused in the kV value; names take letters and digits only.
            Assert.False(Takes(form, "TxtVoltagevalue_KeyPress", 'k'));
            Field<TextBox>(form, "txtVoltagevalue").Text = "0.4";
            Assert.False(Takes(form, "TxtVoltagevalue_KeyPress", '.'));
            Assert.True(Takes(form, "TxtVoltagevalue_KeyPress", '5'));
            // Backspace must still pass, so an entry can be corrected.
            Assert.True(Takes(form, "TxtVoltagevalue_KeyPress", '\b'));
            Assert.False(Takes(form, "txtIEDName_KeyPress", '-'));
            Assert.False(Takes(form, "txtIEDDesignation_KeyPress", ' '));

            TextBox bay = Field<TextBox>(form, "txtBay");
            Call(form, "TxtBay_MouseHover", bay, EventArgs.Empty);
            Assert.Contains("Bay designation", Field<ToolTip>(form, "toolTip1").GetToolTip(bay));

            Field<RadioButton>(form, "comtradeValue2").Checked = true;
            // The second radio button stores "1" and the first stores "0".
            Assert.Equal("1", Field<string>(form, "comtradeFormat"));
            Field<RadioButton>(form, "comtradeValue1").Checked = true;
            Assert.Equal("0", Field<string>(form, "comtradeFormat"));
            form.Close();
        }

        [Fact]
        public void AVoltageValueThatIsNotANumberIsRefusedOnLeave()
        {
            SCLMainForm form = Start();
            TextBox voltage = Field<TextBox>(form, "txtVoltagevalue");
            // The letter O makes "2O" fail as a number.
            voltage.Text = "2O";
            using (MessageBoxes boxes = new MessageBoxes())
            {
                Call(form, "TxtVoltagevalue_Leave", null, EventArgs.Empty);
                // Leaving shows exactly one message and clears the field.
                Assert.Single(boxes.Texts);
            }
            Assert.Equal(string.Empty, voltage.Text);
            form.Close();
        }

        [Fact]
        public void AProtectionValueThatDiffersFromItsDefaultAsksForConfirmation()
        {
            SCLMainForm form = Start();
            ProtectionProperty shown = new ProtectionProperty();
            shown.IEDSubModuleProperty = "Trip.Characteristic";
            shown.GroupName = "CurrentProtection";
            shown.ModuleName = "Overcurrent";
            shown.IEDModuleProperty = "Characteristic";
            ProtectionProperty byDefault = new ProtectionProperty();
            byDefault.GroupName = "CurrentProtection";
            byDefault.ModuleName = "Overcurrent";
            byDefault.IEDModuleProperty = "Characteristic";
            byDefault.Value = "Definite";
            // The shown property lives in one collection and its default in the other; they are
            // matched through the combo's Tag against IEDModuleProperty.
            Field<ProtectionPropertyCollection>(form, "_protectionpropertyCollection")._protectionPropertyCollection.Add(shown);
            Field<ProtectionPropertyCollection>(form, "protectionPropertyCollection")._protectionPropertyCollection.Add(byDefault);
            ComboBox combo = new ComboBox();
            combo.Tag = "Characteristic";
            combo.Text = "Definite";
            // The value equals the default, so 'S' is returned and no message follows; a different
            // value returns 'U'.
            Assert.Equal('S', Call(form, "CheckIsModified", combo));
            using (MessageBoxes boxes = new MessageBoxes())
            {
                Call(form, "ShowMessageBox", combo);
                Assert.Empty(boxes.Texts);

                combo.Text = "Inverse";
                Assert.Equal('U', Call(form, "CheckIsModified", combo));
                boxes.Answer = DialogResult.Yes;
                // Yes keeps the changed value, and No puts back the default, Definite.
                Call(form, "ShowMessageBox", combo);
                Assert.Equal("Inverse", combo.Text);
                boxes.Answer = DialogResult.No;
                Call(form, "ShowMessageBox", combo);
                Assert.Equal("Definite", combo.Text);
                Assert.Equal(2, boxes.Texts.Count);
                // Only the two differing-value calls raised a message, and the first one names the
                // default.
                Assert.Contains("default value for this function is set to Definite", boxes.Texts[0]);
            }
            form.Close();
        }
    }
}
