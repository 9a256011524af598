using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using DRAVEVIO.SCLTool.SCLGenerator;
using Xunit;

namespace DRAVEVIO.Tests
{
    /// <summary>
    /// 015 RCA file import: RCAParserXML and the SCL tool's tabs and grids that show what it reads.
    /// </summary>
    public class RCAImportTests
    {
        private const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        private const string Mask = "<Node Name='Event mask of object&#10;(Status of enabled/blocked events)' Level='3'><Address Name='Enabled event 1 to 16' Value='0x00FF'/>"
            + "<Address Name='Enabled event 17 to 32' Value='0x0000'/><Address Name='Enabled event 33 to 48' Value='0x0001'/><Address Name='Enabled event 49 to 64' Value='0x0002'/></Node>";

        private static T Field<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, Members).GetValue(target);
        }

        private static object Call(object target, string method, params object[] args)
        {
            try
            {
                return target.GetType().GetMethod(method, Members).Invoke(target, args);
            }
            catch (TargetInvocationException exception)
            {
                throw exception.InnerException;
            }
        }

        private static string Protection(string name, string channel, string mode, bool controllable)
        {
            return "<Node Name='" + name + "' Level='1'><Address Name='Trip' ChannelNumber='" + channel + "' EventNumber='E0 E1'/>"
                + "<Node Name='Configuration' Level='2'><Address Name='Phases used' Value='3'/><Address Name='Operation mode' Value='" + mode + "'/></Node>"
                + Mask + (controllable ? "<Node Name='Single commands (Direct output write)' Level='2'/>" : "") + "</Node>";
        }

        private static string Interlock(string name, string channel, string category, string events)
        {
            return "<Address Name='" + name + " Interlocked (position independant)' ChannelNumber='" + channel + "' DataCategory='" + category + "' EventNumber='" + events + "'/>";
        }

        /// <summary>
        /// An RCA file: two protection functions of different groups that trip and one that signals, the fault
        /// recorder, events, the board (ETHERNET: two ports, SNTP, report clients), a 2-2 circuit breaker, a 4-4
        /// H-Bridge, general status signals, measurements on both networks and three sensors; the switching
        /// objects given are added.
        /// </summary>
        private static string WriteRca(string name, string board, string protocolType, string switchingObjects)
        {
            StringBuilder xml = new StringBuilder("<?xml version='1.0' encoding='utf-8'?><REF542plusCommunicationAddresses>");
            xml.Append("<Node Name='Protection functions' Level='0'>" + Protection("Overcurrent High", "1", "1", false) + Protection("Undervoltage Low", "2", "0", false)
                + Protection("Autoreclose", "3", "1", true) + "</Node>");
            xml.Append("<Node Name='Faultrecorder' Level='0'/>");
            xml.Append("<Node Name='REF global event handling' Level='0'><Node Name='System events' Level='1'><Address Name='Enabled event 0 to 15' Value='0xFFFF'/></Node></Node>");
            xml.Append("<Node Name='Communication related register' Level='0'><Node Name='Communication board configuration' Level='1'><Node Name='" + board + "' Level='2'><Node Name='Module' Level='3'>");
            xml.Append("<Node Name='Driver settings' Level='4'><Address Name='Topology' Value='1'/><Address Name='Single Channel number' Value='2'/></Node>");
            xml.Append("<Node Name='TCP/IP settings' Level='4'><Address Name='IP address port 1' Value='127.0.0.1'/><Address Name='IP address port 2' Value='127.0.0.2'/>"
                + "<Address Name='Subnet mask  port 1' Value='255.255.255.0'/><Address Name='Subnet mask  port 2' Value='255.255.0.0'/>"
                + "<Address Name='Default gateway  port 1' Value='127.0.0.254'/><Address Name='Default gateway  port 2' Value='127.0.1.254'/></Node>");
            xml.Append("<Node Name='Time Synchronization setting' Level='4'><Address Name='SNTP client enabled' Value='1'/></Node>");
            xml.Append("<Node Name='Status' Level='4'><Address Name='Protocol type' Value='" + protocolType + "'/></Node>");
            xml.Append("<Node Name='Report clients' Level='4'><Node Name='Client 1' Level='5'><Address Name='IED name' Value='HMI1'/><Address Name='IP address' Value='127.0.0.5'/>"
                + "<Address Name='Subnet mask' Value='255.255.255.0'/><Address Name='Default gateway' Value='127.0.0.254'/></Node></Node>");
            xml.Append("</Node></Node></Node></Node>");

            xml.Append("<Node Name='Binary IO and switching objects' Level='0'><Node Name='Switch object related register' Level='1'>");
            xml.Append("<Node Name='Switching object 2-2 (1)' Level='2'><Node Name='Configuration' Level='3'><Address Name='Kind of switching device' Value='1'/></Node>"
                + "<Node Name='Additional Status Indication' Level='3'>" + Interlock("Open", "1", "I10", "E0 E1") + Interlock("Close", "1", "I11", "E2 E3") + "</Node>" + Mask
                + "<Node Name='Single commands (Direct output write)' Level='3'><Node Name='Commands' Level='4'><Address Name='Close' DataCategory='V15'/><Address Name='Open' DataCategory='V16'/></Node></Node></Node>");
            xml.Append("<Node Name='Switching object 4-4 H-Bridge (2)' Level='2'><Node Name='Additional Status Indication' Level='3'>" + Interlock("Open Disconnector", "2", "I20", "E4 E5")
                + Interlock("Close Disconnector", "2", "I21", "E6 E7") + Interlock("Open Earth", "3", "I22", "E8 E9") + Interlock("Close Earth", "3", "I23", "E10 E11") + "</Node>" + Mask + "</Node>");
            xml.Append("<Node Name='Switching object 0-1 (3)' Level='2'><Address Name='Fan on' ChannelNumber='40' EventNumber='E0 E1'/></Node>");
            xml.Append(switchingObjects + "</Node><Node Name='Vertical communication register' Level='1'>");
            xml.Append("<Node Name='Binary Read 1' Level='2'><Address Name='Spring charged' ChannelNumber='21' EventNumber='E0 E1'/><Address Name='Gas pressure low' ChannelNumber='20' EventNumber='E2 E3'/></Node>");
            xml.Append("<Node Name='Binary Read 2' Level='2'><Address Name='Door open' ChannelNumber='22' EventNumber='E0 E1'/></Node></Node></Node>");

            xml.Append("<Node Name='Analog IO (Measurement &amp; Counter)' Level='0'><Node Name='Measurements configuration' Level='1'><Node Name='Values of Network 1' Level='2'><Node Name='Engineering values' Level='3'>");
            string[] values = new string[] { "Current L1", "Current L2", "Current L3", "Voltage U1_N", "Voltage U2_N", "Voltage U3_N" };
            for (int i = 0; i < values.Length; i++)
            {
                xml.Append("<Address Name='" + values[i] + "' ChannelNumber='1' DataCategory='I" + (4007 + i) + "'/>");
            }
            xml.Append("</Node></Node><Node Name='Values of Network 2' Level='2'><Node Name='Engineering values' Level='3'><Address Name='Voltage U1_2' ChannelNumber='2' DataCategory='I4107'/></Node></Node>");
            xml.Append("<Node Name='Calculated values' Level='2'><Node Name='Configuration' Level='3'><Address Name='Power calculation' Value='9'/></Node>"
                + "<Node Name='Power/Energy' Level='3'><Address Name='Active power (P)' ChannelNumber='1' DataCategory='I4020'/></Node></Node></Node>");
            xml.Append("<Node Name='Sensors configuration' Level='1'><Node Name='General' Level='2'>");
            string[] types = new string[] { "1", "1", "0", "0", "0", "0", "2", "0" };
            string[] networks = new string[] { "1", "1", "0", "0", "0", "0", "2", "0" };
            for (int sensor = 1; sensor <= 8; sensor++)
            {
                xml.Append("<Address Name='Type (Sensor " + sensor + ")' Value='" + types[sensor - 1] + "'/><Address Name='Network used (Sensor " + sensor + ")' Value='" + networks[sensor - 1] + "'/>");
            }
            xml.Append("</Node><Node Name='Current' Level='2'><Node Name='General' Level='3'><Address Name='Connection Type (Sensor 1)' Value='1'/><Address Name='Connection Type (Sensor 2)' Value='7'/></Node></Node>");
            xml.Append("<Node Name='Voltage' Level='2'><Node Name='General' Level='3'><Address Name='Connection Type (Sensor 7)' Value='4'/></Node></Node></Node></Node>");
            xml.Append("</REF542plusCommunicationAddresses>");

            string path = Path.Combine(Path.GetTempPath(), name);
            File.WriteAllText(path, xml.ToString());
            return path;
        }

        private static SCLMainForm Import(string file)
        {
            SCLMainForm form = new SCLMainForm();
            form.Show();
            Application.DoEvents();
            Call(form, "ImportRCAFile", file);
            return form;
        }

        private static DataTable Table(SCLMainForm form, string name)
        {
            return Field<DataSet>(form, "rcaData").Tables[name];
        }

        private static string[] Column(DataGridView grid, string column)
        {
            return grid.Rows.Cast<DataGridViewRow>().Where(row => !row.IsNewRow).Select(row => Convert.ToString(row.Cells[column].Value)).ToArray();
        }

        /// <summary>
        /// Clicks the check box of the grid's cell as a user does.
        /// </summary>
        private static void Click(DataGridView grid, int column, int row)
        {
            Rectangle cell = grid.GetCellDisplayRectangle(column, row, false);
            MouseEventArgs click = new MouseEventArgs(MouseButtons.Left, 1, cell.X + cell.Width / 2, cell.Y + cell.Height / 2, 0);
            foreach (string handler in new string[] { "OnMouseDown", "OnMouseUp", "OnMouseClick" })
            {
                typeof(DataGridView).GetMethod(handler, Members).Invoke(grid, new object[] { click });
            }
        }

        [Fact]
        public void ImportShowsWhatTheRcaFileHoldsOnEachTab()
        {
            string file = WriteRca("dravevio-rca.xml", "ETHERNET", "0x0004", "");
            SCLMainForm form = new SCLMainForm();
            form.Show();
            using (MessageBoxes boxes = new MessageBoxes())
            {
                boxes.FileName = file;
                Call(form, "BtnImport_Click_1", null, EventArgs.Empty);
                Assert.Empty(boxes.Texts);
            }
            Assert.Equal(file, Field<TextBox>(form, "txtImport").Text);
            Assert.Equal("1", Field<TextBox>(form, "txtTopology").Text);
            Assert.Equal("2", Field<TextBox>(form, "txtTopolgyChannel").Text);
            Assert.Equal("127.0.0.1 255.255.255.0 127.0.0.254 127.0.0.2 255.255.0.0 127.0.1.254", string.Join(" ", new string[] { "txtIP", "txtSubnet", "txtGateway", "txt2IP", "txt2Subnet", "txt2Gateway" }
                .Select(box => Field<TextBox>(form, box).Text).ToArray()));
            Assert.Equal("IL1 NET1 IL0 NET1 U1_2 NET2", string.Join(" ", new string[] { "1", "2", "7" }
                .Select(n => Field<TextBox>(form, "txtSensortype" + n).Text + " " + Field<TextBox>(form, "txtSensornet" + n).Text).ToArray()));
            Assert.Equal("", Field<TextBox>(form, "txtSensortype3").Text);
            Assert.Equal("NET1", Field<TextBox>(form, "txtNetPower").Text);

            DataGridView tripping = Field<DataGridView>(form, "_trippingProtectionDataGridView");
            Assert.Equal(new string[] { "Overcurrent High", "Autoreclose" }, Column(tripping, "Protection Function"));
            Assert.Equal(new string[] { "Current", "General" }, Column(tripping, "Trip Group"));
            Assert.Equal(new string[] { "No", "Yes" }, Column(tripping, "Controllable"));
            Assert.Equal(new string[] { "", "0x0001" }, Column(tripping, "Event Mask 3"));
            Assert.Equal(new string[] { "Undervoltage Low" }, Column(Field<DataGridView>(form, "_signalingProtectionDataGridView"), "Protection Function"));

            DataGridView measurements = Field<DataGridView>(form, "_MeasurementdataGridView");
            Assert.Equal(new string[] { "TotW", "A.PhsA", "A.PhsB", "A.PhsC", "PhV.PhsA", "PhV.PhsB", "PhV.PhsC", "PPV.PhsAB" }, Column(measurements, "DOI Name"));
            Assert.Equal("2", Column(measurements, "Instance Number").Last());
            Assert.Equal("1I4007", Column(measurements, "SPA Register")[1]);

            DataGridView switches = Field<DataGridView>(form, "_primarySwitchesDataGridView");
            Assert.Equal(new string[] { "Circuit Breaker", "Disconnector", "Earthing Switch" }, Column(switches, "Switch Type"));
            Assert.Equal(new string[] { "Switching object 2-2", "Switching object 4-4 H", "Switching object 4-4 H" }, Column(switches, "FUPLA Object Type"));
            Assert.Equal(new string[] { "1", "2", "3" }, Column(switches, "SPA Channel"));
            Assert.Equal(new string[] { "10", "20", "22" }, Column(switches, "Interlock Open"));
            Assert.Equal(new string[] { "2 3", "6 7", "10 11" }, Column(switches, "Close Event Number"));
            Assert.Equal("True", Column(switches, "Synchrocheck Bypass")[0]);

            DataGridView status = Field<DataGridView>(form, "_generalstatusDataGridView");
            Assert.Equal(new string[] { "21", "20", "22", "40" }, Column(status, "SPA Channel"));
            Assert.Equal(new string[] { "Ind1", "Ind2", "Ind3", "SPCSO1" }, status.Rows.Cast<DataGridViewRow>().Select(row => row.Cells["DOI Name"].Value + "" + row.Cells["DOI Number"].Value).ToArray());

            Assert.Equal(new string[] { "brcbStatUrg", "brcbStatUrgA", "brcbStatUrgB", "brcbStatUrgC", "brcbStatUrgD", "brcbStatUrgE" }, Column(Field<DataGridView>(form, "_reportcontrolDataGridView"), "name"));
            Assert.Equal("4", Table(form, "ReportControl").Rows[5]["max"]);
            Assert.Equal("HMI1 127.0.0.5", Table(form, "RCBClient").Rows[0]["Client"] + " " + Table(form, "RCBClient").Rows[0]["IP Address"]);
            form.Close();
        }

        [Fact]
        public void ProtectionFunctionsAndMeasurementsAreSelectedOneByOneOrAllAndKeepTheirSelection()
        {
            SCLMainForm form = Import(WriteRca("dravevio-rca.xml", "ETHERNET", "0x0004", ""));
            TabControl pages = Field<TabControl>(form, "tabSensorProtection");
            pages.SelectedTab = Field<TabPage>(form, "tabMeasure");
            Application.DoEvents();
            DataGridView tripping = Field<DataGridView>(form, "_trippingProtectionDataGridView");
            DataTable protection = Table(form, "Protection");
            Func<string> selected = () => string.Join(",", protection.Rows.Cast<DataRow>().Select(row => row["Select"].ToString()).ToArray());
            Assert.Equal("True,True,True", selected());

            // Rows of the table: Overcurrent High and Autoreclose trip, Undervoltage Low signals.
            Click(tripping, 0, 1);
            Assert.Equal("True,True,False", selected());
            Call(form, "btnTripReset_Click", null, EventArgs.Empty);
            Assert.Equal("False,True,False", selected());
            Call(form, "btnSgnReset_Click", null, EventArgs.Empty);
            Call(form, "btnTripSet_Click", null, EventArgs.Empty);
            Assert.Equal("True,False,True", selected());

            pages.SelectedTab = Field<TabPage>(form, "tabMeasurement");
            Application.DoEvents();
            Assert.Equal("True,False,True", selected());
            Assert.False((bool)Field<DataGridView>(form, "_signalingProtectionDataGridView").Rows[0].Cells["Select"].Value);

            DataGridView measurements = Field<DataGridView>(form, "_MeasurementdataGridView");
            DataTable measurementData = Table(form, "MeasurementData");
            Call(form, "btnReset_Click", null, EventArgs.Empty);
            Assert.All(measurementData.Rows.Cast<DataRow>(), row => Assert.False((bool)row["Select"]));
            Click(measurements, 0, 2);
            pages.SelectedTab = Field<TabPage>(form, "tabStatus");
            Application.DoEvents();
            Assert.Equal(new int[] { 2 }, measurementData.Rows.Cast<DataRow>().Where(row => (bool)row["Select"]).Select(row => measurementData.Rows.IndexOf(row)).ToArray());
            Call(form, "btnSetAll_Click", null, EventArgs.Empty);
            Assert.All(measurementData.Rows.Cast<DataRow>(), row => Assert.True((bool)row["Select"]));
            form.Close();
        }

        [Fact]
        public void GeneralStatusListIsFilteredSearchedSortedAndPrinted()
        {
            SCLMainForm form = Import(WriteRca("dravevio-rca.xml", "ETHERNET", "0x0004", ""));
            Field<TabControl>(form, "tabSensorProtection").SelectedTab = Field<TabPage>(form, "tabStatus");
            Application.DoEvents();
            DataGridView status = Field<DataGridView>(form, "_generalstatusDataGridView");
            ComboBox filter = Field<ComboBox>(form, "comboBoxFilter");
            Assert.Equal(new string[] { "All", "Binary Read 1", "Binary Read 2", "Switching object 0-1 (3)" }, filter.Items.Cast<object>().Select(item => item.ToString()).ToArray());
            filter.SelectedIndex = 1;
            Call(form, "comboBoxFilter_SelectionChangeCommitted", null, EventArgs.Empty);
            Assert.Equal(new string[] { "21", "20" }, Column(status, "SPA Channel"));
            filter.SelectedIndex = 0;
            Call(form, "comboBoxFilter_SelectionChangeCommitted", null, EventArgs.Empty);
            Assert.Equal(4, status.Rows.Count);

            TextBox search = Field<TextBox>(form, "textBoxSearch");
            search.Text = " 22 ";
            Call(form, "textBoxSearch_Leave", null, EventArgs.Empty);
            Call(form, "buttonSearch_Click", null, EventArgs.Empty);
            Assert.Equal(2, status.CurrentCell.RowIndex);
            using (MessageBoxes boxes = new MessageBoxes())
            {
                search.Text = "99";
                Call(form, "buttonSearch_Click", null, EventArgs.Empty);
                Assert.Contains("99", boxes.Texts.Single());
            }

            // A right click on a cell of the SPA Channel column chooses the column that the menu sorts.
            Rectangle cell = status.GetCellDisplayRectangle(status.Columns["SPA Channel"].Index, 0, false);
            Call(form, "_generalstatusDataGridView_MouseDown", status, new MouseEventArgs(MouseButtons.Right, 1, cell.X + 2, cell.Y + 2, 0));
            Call(form, "SortAscMenu_Click", null, EventArgs.Empty);
            Assert.Equal(new string[] { "20", "21", "22", "40" }, Column(status, "SPA Channel"));
            Call(form, "SortDescMenu_Click", null, EventArgs.Empty);
            Assert.Equal(new string[] { "40", "22", "21", "20" }, Column(status, "SPA Channel"));

            // A double click on the DOI name makes a Binary Read signal an alarm; a control stays as it is.
            int doiName = status.Columns["DOI Name"].Index;
            Call(form, "_generalstatusDataGridView_CellDoubleClick", status, new DataGridViewCellEventArgs(doiName, 1));
            Call(form, "_generalstatusDataGridView_CellDoubleClick", status, new DataGridViewCellEventArgs(doiName, 0));
            Assert.Equal(new string[] { "SPCSO", "Alm", "Ind", "Ind" }, Column(status, "DOI Name"));

            // A page of two lines takes the headers and one row: the four rows print on four pages.
            System.Drawing.Printing.PrintPageEventArgs page;
            int pages = 0;
            using (Bitmap bitmap = new Bitmap(800, 200))
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                int lines = (int)(2 * (status.Font.GetHeight(graphics) + 4)) + 1;
                do
                {
                    page = new System.Drawing.Printing.PrintPageEventArgs(graphics, new Rectangle(10, 10, 700, lines), new Rectangle(0, 0, 800, 200), new PageSettings());
                    Call(form, "printdocument1_PrintPage", null, page);
                    pages++;
                }
                while (page.HasMorePages && pages < 10);
            }
            Assert.Equal(4, pages);
            Assert.Equal(0, Field<int>(form, "printRowIndex"));

            // Print shows the list in the print preview (which, on a machine without printer, says so).
            List<string> previews = new List<string>();
            Timer close = new Timer();
            close.Interval = 500;
            close.Tick += delegate
            {
                foreach (Form open in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (open is PrintPreviewDialog)
                    {
                        previews.Add(open.Text);
                        open.Close();
                    }
                }
            };
            using (new MessageBoxes())
            {
                close.Start();
                Call(form, "buttonPrint_Click", null, EventArgs.Empty);
                close.Dispose();
            }
            Assert.Single(previews);
            form.Close();
        }

        [Fact]
        public void AFileWithoutEthernetBoardOrProtocolTypeOrThatIsNotXmlIsRefused()
        {
            string notXml = Path.Combine(Path.GetTempPath(), "dravevio-rca.txt");
            File.WriteAllText(notXml, "REF542plus communication addresses");
            string[] files = new string[] { WriteRca("dravevio-rca-rs485.xml", "RS485", "0x0004", ""), WriteRca("dravevio-rca-noprotocol.xml", "ETHERNET", "0x0000", ""), notXml };
            string[] keys = new string[] { "MS_ES_260", "MS_ES_277", "MS_ES_256" };
            System.Resources.ResourceManager strings = new System.Resources.ResourceManager("DRAVEVIO.SCLTool.SCLGenerator.SCLGeneratorResources-en-US", typeof(SCLMainForm).Assembly);
            SCLMainForm form = new SCLMainForm();
            form.Show();
            for (int i = 0; i < files.Length; i++)
            {
                using (MessageBoxes boxes = new MessageBoxes())
                {
                    Call(form, "ImportRCAFile", files[i]);
                    Assert.Equal(strings.GetString("SCLGenerator_SCLMainForm_" + keys[i]), boxes.Texts.Single());
                }
            }
            Assert.Null(Field<DataSet>(form, "rcaData"));
            Assert.Equal("", Field<TextBox>(form, "txtIP").Text);
            form.Close();
        }

        [Fact]
        public void SwitchingObjectsWithoutInterlockingStatusAreNoPrimarySwitchesAndMissingNodesAreReported()
        {
            // A 2-2 object without additional status indication is a general status double point control; a 4-4 H-Bridge
            // without its disconnector's status and a 4-4 object that is no H-Bridge are left out.
            string others = "<Node Name='Switching object 2-2 (4)' Level='2'><Address Name='Pump' ChannelNumber='41' EventNumber='E0 E1'/>" + Mask + "</Node>"
                + "<Node Name='Switching object 4-4 H-Bridge (5)' Level='2'><Node Name='Additional Status Indication' Level='3'>" + Interlock("Open Earth", "6", "I22", "E8 E9") + "</Node>" + Mask + "</Node>"
                + "<Node Name='Switching object 4-4 (6)' Level='2'><Node Name='Additional Status Indication' Level='3'>" + Interlock("Open Disconnector", "7", "I20", "E4 E5") + "</Node></Node>";
            string file = WriteRca("dravevio-rca-others.xml", "ETHERNET", "0x0004", others);
            File.WriteAllText(file, File.ReadAllText(file).Replace("<Node Name='Time Synchronization setting' Level='4'><Address Name='SNTP client enabled' Value='1'/></Node>", ""));
            SCLMainForm form;
            using (MessageBoxes boxes = new MessageBoxes())
            {
                form = Import(file);
                Assert.Contains("Time Synchronization setting", boxes.Texts.Single());
            }
            Assert.Equal(new string[] { "1", "2", "3" }, Column(Field<DataGridView>(form, "_primarySwitchesDataGridView"), "SPA Channel"));
            DataRow pump = Table(form, "GeneralStatus").Rows.Cast<DataRow>().Single(row => row["FUPLA Object Reference"].ToString() == "Switching object 2-2 (4)");
            Assert.Equal("DPCSO 41", pump["DOI Name"] + " " + pump["SPA Channel"]);
            form.Close();
        }
    }
}
