/*
 * Runs the disturbance-recorder dispatcher against an FTP server, started by a bash script on a
 * free loopback port and serving a temporary folder. The class fixture starts the server once for
 * all tests and kills it on dispose. xUnit builds a new test instance per test, and each
 * constructor rewrites the COMTRADE folder and resets the shared static password, so tests that
 * delete or add files start alike. Each test builds a fresh IED node whose IP property points at
 * the server and asks the broker for a dispatcher. It then checks counts, the recordings table,
 * uploads, deletes, capability flags and an ECM file's password import.
 */
using System;
using System.Collections;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using DRAVEVIO.PCM.Data;
using DRAVEVIO.PCM.Data.EnumTypes;
using DRAVEVIO.PCM.PCMInterfaces;
using DRAVEVIO.PCM.PCMInterfaces.Tools.DRInterfaces;
using DRAVEVIO.PCM.REF542Plus.CP.DR;
using DRAVEVIO.SCLTool.Utilities;
using PC128Encrypter;
using Xunit;

namespace DRAVEVIO.Tests
{
    /// <summary>
    /// 003 disturbance-recorder plug-in: the host's calls on the dispatcher against the relay's FTP
    /// stand-in (stubs/relay-ftp.sh), with recordings the tests write.
    /// </summary>
    public class DisturbanceRecorderTests : IClassFixture<DisturbanceRecorderTests.Relay>
    {
        /// <summary>
        /// The relay's FTP server on a free port of 127.0.0.1, serving a folder of the tests.
        /// </summary>
        public sealed class Relay : IDisposable
        {
            /// <summary>
            /// The constructor of every test sets this value as the shared FTP password, and the
            /// ECM test encrypts this same value.
            /// </summary>
            public const string Password = "relay-pw";
            /// <summary>
            /// Field initialisers run before either constructor body, so the script always receives
            /// a folder that exists.
            /// </summary>
            public readonly string Root = NewFolder();
            public readonly int Port;
            private readonly Process _server;

            /// <summary>
            /// The constructor xUnit uses picks a free loopback port, then adds the CID whose IED
            /// name the recordings table reports.
            /// </summary>
            public Relay() : this("127.0.0.1", FreePort())
            {
                File.WriteAllText(Path.Combine(Root, "REF542.cid"), "<SCL xmlns='http://www.iec.ch/61850/2003/SCL'><IED name='AA1J1Q01' type='REF542Plus'/></SCL>");
            }

            /// <summary>
            /// A relay on the address and port (the SCL tool's FTP tabs run several on one port).
            /// </summary>
            internal Relay(string address, int port)
            {
                Port = port;
                // Resolved five levels up from the test assembly's output folder, so moving the
                // output folder breaks this path.
                string script = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../stubs/relay-ftp.sh"));
                // Arguments in order: served folder, port, user name, password, listen address;
                // the script path and folder are quoted in case they hold spaces.
                ProcessStartInfo start = new ProcessStartInfo("bash", "\"" + script + "\" \"" + Root + "\" " + Port + " dravevio " + Password + " " + address);
                start.UseShellExecute = false;
                start.RedirectStandardError = true;
                _server = Process.Start(start);
                // An empty handler with asynchronous reading drains standard error, so the server
                // cannot block on a full pipe.
                _server.ErrorDataReceived += delegate { };
                _server.BeginErrorReadLine();
                // Polls until the server accepts a connection: 100 failures each sleep 100 ms,
                // about ten seconds, and the 101st failure rethrows.
                for (int i = 0; ; i++)
                {
                    try { new TcpClient(address, Port).Close(); break; }
                    catch (SocketException) { if (i == 100) throw; System.Threading.Thread.Sleep(100); }
                }
            }

            /// <summary>
            /// Binding to port 0 makes the system choose an unused port, which is read back and
            /// released for the server.
            /// </summary>
            public static int FreePort()
            {
                TcpListener free = new TcpListener(System.Net.IPAddress.Loopback, 0);
                free.Start();
                int port = ((System.Net.IPEndPoint)free.LocalEndpoint).Port;
                free.Stop();
                return port;
            }

            /// <summary>
            /// Fills the relay's COMTRADE folder with the recordings RE001 and RE002 and a file that is no
            /// recording.
            /// </summary>
            public string WriteRecordings()
            {
                // Deleting and recreating the folder removes copies, extra recordings and
                // deletions left by an earlier test.
                string dir = Path.Combine(Root, "COMTRADE");
                if (Directory.Exists(dir)) Directory.Delete(dir, true);
                Directory.CreateDirectory(dir);
                for (int i = 1; i <= 2; i++)
                {
                    // A one-channel COMTRADE configuration with 50 Hz line frequency and one rate
                    // of 1000 samples per second up to sample 2. The trigger time's seconds digit
                    // follows the recording number, which the table test reads back for RE002.
                    File.WriteAllText(Path.Combine(dir, "RE00" + i + ".CFG"), "Station " + i + ",REF542plus,1999\r\n1,1A,0D\r\n" +
                        "1,IL1,L1,Feeder,A,0.5,0,0,-32767,32767,100,1,P\r\n50\r\n1\r\n1000,2\r\n01/02/2009,10:20:30.000000\r\n" +
                        "01/02/2009,10:20:3" + i + ".500000\r\nASCII\r\n1\r\n");
                    // Two ASCII samples at 0 and 1000 microseconds, matching the sample count in
                    // the CFG.
                    File.WriteAllText(Path.Combine(dir, "RE00" + i + ".DAT"), "1,0,10\r\n2,1000,20\r\n");
                }
                // Neither a CFG nor a DAT; the delete test expects it to survive both deletes.
                File.WriteAllText(Path.Combine(dir, "EVENTS.TXT"), "none");
                return dir;
            }

            public void Dispose()
            {
                // Waiting after Kill makes sure the process has ended before the fixture is gone.
                _server.Kill();
                _server.WaitForExit();
            }
        }

        private readonly Relay _relay;

        /// <summary>
        /// Runs before every test, so the ECM test's change to the password does not leak into
        /// later tests.
        /// </summary>
        public DisturbanceRecorderTests(Relay relay)
        {
            _relay = relay;
            relay.WriteRecordings();
            DRCommon.Password = Relay.Password;
        }

        /// <summary>
        /// A GUID-based name gives every call its own empty folder, so upload targets and kernel
        /// data locations never collide.
        /// </summary>
        private static string NewFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), "dravevio-dr-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>
        /// The IED's node as the host hands it to the plug-in: its data object with the IP property
        /// (when given) and a kernel whose data location is a new folder.
        /// </summary>
        private static IPCMNavigatorStructureObject Ied(string ip)
        {
            DataStructureObject dso = new DataStructureObject(DataStructureObjectType.IED);
            // With a null ip the property is not created at all; the not-configured test relies on
            // this.
            if (ip != null)
            {
                dso.CreatePropertySpec(new PropertySpec("IP", "System.String"));
                dso.SetPropertyValue("IP", ip);
            }
            // Each node gets its own kernel and data folder.
            PCMKernel kernel = new PCMKernel("PCM600", NewFolder());
            // The node is added with no parent to the station structure, under the same IED name
            // the relay's CID holds.
            return kernel.Navigator.GetStructure(DataStructureType.Station).AddObject(null, "AA1J1Q01", null, dso);
        }

        private IPCMNavigatorStructureObject Ied()
        {
            // Host and port joined by a colon, pointing at the fixture's server.
            return Ied("127.0.0.1:" + _relay.Port);
        }

        private static IPCMDRDispatcher Dispatcher()
        {
            return new PCMDRDispatcherBroker().GetDRDispatcher();
        }

        private static string Files(string dir)
        {
            string[] files = Directory.GetFiles(dir);
            // Names are sorted ordinally, so the expected strings have a fixed order, for example
            // EVENTS.TXT before RE0010.CFG.
            for (int i = 0; i < files.Length; i++) files[i] = Path.GetFileName(files[i]);
            Array.Sort(files, StringComparer.Ordinal);
            return string.Join(" ", files);
        }

        [Fact]
        public void CountsTheRecordingsOnTheRelay()
        {
            bool possiblyMore = false;
            // Two CFG/DAT pairs give 2, and possiblyMore comes back true for this relay.
            Assert.Equal(2, Dispatcher().GetNumberOfRecordings(Ied(), ref possiblyMore));
            Assert.True(possiblyMore);
        }

        [Fact]
        public void ListsTheRecordingsAsATableWithTheIedNameOfTheRelaysCid()
        {
            // A first call of the host: no earlier call has set the relay's address.
            DRCommon.FTPServer = null;
            IPCMNavigatorStructureObject ied = Ied();
            // A recording between the two whose CFG names 9 channels but lists one.
            File.WriteAllText(Path.Combine(_relay.Root, "COMTRADE/RE001A.CFG"), "Station 9,REF542plus,1999\r\n9,6A,3D\r\n1,IL1,L1,Feeder,A,0.5,0,0,-32767,32767,100,1,P\r\n50\r\n");
            File.WriteAllText(Path.Combine(_relay.Root, "COMTRADE/RE001A.DAT"), "1,0,10\r\n");

            // Rows come in the order RE001, RE001A, RE002, and ObjectNumber counts from 1 over
            // them: row 1 is "2", and RE002 at row 2 is "3".
            DataTable table = Dispatcher().GetAvailableRecordingsData(ied);

            // Twenty-three columns are expected regardless of what the recordings hold.
            Assert.Equal(23, table.Columns.Count);
            Assert.Equal(3, table.Rows.Count);
            DataRow row = table.Rows[1];
            Assert.Equal("2", row["ObjectNumber"]);
            Assert.Equal("AA1J1Q01", row["IEDid"]);
            // IEDid matches the name in the relay's CID, while ObjectId stays DBNull.
            Assert.Equal(DBNull.Value, row["ObjectId"]);
            row = table.Rows[2];
            Assert.Equal("RE002.DAT", row["DRRecordingID"]);
            Assert.Equal("Station 2", row["StationId"]);
            Assert.Equal("REF542plus", row["RecorderId"]);
            Assert.Equal("3", row["ObjectNumber"]);
            Assert.Equal("AA1J1Q01", row["IEDid"]);
            // The trigger time is the CFG's second timestamp line, printed with seven fractional
            // digits; only the time is compared, so the date format does not matter.
            Assert.EndsWith(" 10:20:32.5000000", (string)row["TrigDateTime"]);
            Assert.Equal("", row["RecordingNumber"]);
            Assert.Equal("0", row["PreTrigRecordingTime"]);
            Assert.Equal("50", row["SystemFreq"]);
            Assert.Equal("1000", row["SamplingFrequency"]);
            // Listing also stores the CID's IED name on the node's data object under this
            // property.
            Assert.Equal("AA1J1Q01", ied.Dso.GetPropertyValue("_iedNameForDR"));
        }

        [Fact]
        public void FetchesAllRecordingsAndAChosenSubsetIntoAFolder()
        {
            IPCMDRDispatcher dispatcher = Dispatcher();
            int uploads = 0;
            // The handler counts calls, not files: two uploads of four files and then two files
            // give 2.
            dispatcher.onUploadIEDRecording += delegate { uploads++; };
            // The subset target does not exist yet, so the upload has to create it.
            string all = NewFolder(), subset = Path.Combine(NewFolder(), "new");

            dispatcher.UploadIEDRecordings(Ied(), all);
            // The subset is named by its DAT file; the matching CFG is fetched with it.
            dispatcher.UploadIEDRecordings(Ied(), new ArrayList(new string[] { "RE002.DAT" }), subset);

            Assert.Equal("RE001.CFG RE001.DAT RE002.CFG RE002.DAT", Files(all));
            Assert.Equal("RE002.CFG RE002.DAT", Files(subset));
            // Reading the first field shows that content was copied, not just an empty file
            // created.
            Assert.Equal("Station 1", File.ReadAllLines(Path.Combine(all, "RE001.CFG"))[0].Split(',')[0]);
            Assert.Equal(2, uploads);
        }

        [Fact]
        public void DeletesAChosenSubsetAndThenAllRecordingsOnTheRelay()
        {
            IPCMDRDispatcher dispatcher = Dispatcher();
            int deletes = 0;
            dispatcher.onDeleteRecording += delegate { deletes++; };
            string dir = Path.Combine(_relay.Root, "COMTRADE");
            // A recording whose name begins with the chosen one's stays.
            File.Copy(Path.Combine(dir, "RE001.CFG"), Path.Combine(dir, "RE0010.CFG"));
            File.Copy(Path.Combine(dir, "RE001.DAT"), Path.Combine(dir, "RE0010.DAT"));

            // Choosing RE001.DAT removes both RE001 files, but RE0010 and the text file remain.
            dispatcher.DeleteRecordings(Ied(), new ArrayList(new string[] { "RE001.DAT" }));
            Assert.Equal("EVENTS.TXT RE0010.CFG RE0010.DAT RE002.CFG RE002.DAT", Files(dir));
            // Without a list every recording goes, including RE0010, while the text file stays.
            dispatcher.DeleteRecordings(Ied());
            Assert.Equal("EVENTS.TXT", Files(dir));
            // One event per delete call, not per file.
            Assert.Equal(2, deletes);
        }

        [Fact]
        public void OffersCountAndSubsetsButNoManualTriggerClearLedsOrMapFile()
        {
            IPCMDRDispatcher dispatcher = Dispatcher();
            IPCMNavigatorStructureObject ied = Ied();
            Assert.True(dispatcher.IsNumberOfRecordingsAvailable(ied));
            Assert.True(dispatcher.IsUploadIEDRecordingSubsetPossible(ied));
            Assert.True(dispatcher.IsDeleteRecordingSubsetPossible(ied));
            Assert.False(dispatcher.IsExecuteManualTrigPossible(ied));
            Assert.False(dispatcher.IsClearLEDsPossible(ied));
            Assert.False(dispatcher.IsMapFileAvailable(ied));
            // With no map file offered, GetMapFile returns null.
            Assert.Null(dispatcher.GetMapFile(ied));
        }

        [Fact]
        public void AnIedWithoutIpIsReportedAsNotConfigured()
        {
            bool possiblyMore = false;
            // A node with no IP property makes the call throw; the message is compared exactly as
            // it stands.
            Exception e = Assert.ThrowsAny<Exception>(delegate { Dispatcher().GetNumberOfRecordings(Ied(null), ref possiblyMore); });
            Assert.Equal("Communication wizaird is not configured.", e.Message);
        }

        [Fact]
        public void ImportsTheEcmFilesServicePasswordAsTheFtpPassword()
        {
            // The password is encrypted with the tool's key, so only a decoding import can recover
            // it.
            string key = SCLToolConstants.CryptKey, password = Relay.Password;
            string ecm = Path.Combine(NewFolder(), "relay.ecm"), wrong = Path.Combine(NewFolder(), "wrong.ecm");
            // Each line is key=value followed by a "#" remark; the good file has a
            // ServicePassword, the wrong one only an IP.
            File.WriteAllText(ecm, "UserName=dravevio#user\r\nServicePassword=" + new PC128Class().Encode(ref key, ref password) + "#service\r\n");
            File.WriteAllText(wrong, "IP=127.0.0.1#no password\r\n");
            // Setting a different password and clearing the import flag lets the asserts show that
            // the import changed both.
            DRCommon.Password = "<password>";
            SCLToolConstants.IsECMImport = false;

            // The host starts the connection; the user answers Yes and picks the file in the wizard.
            Timer wizard = new Timer();
            // A Windows Forms timer ticks on the UI thread while InitializeDRConn shows its
            // dialogs, polls every 50 ms for the open ImportECMWizard, and then stops and chooses
            // the file.
            wizard.Interval = 50;
            wizard.Tick += delegate
            {
                foreach (Form form in Application.OpenForms)
                {
                    if (form is ImportECMWizard)
                    {
                        wizard.Stop();
                        Choose(form, ecm);
                        return;
                    }
                }
            };
            using (MessageBoxes boxes = new MessageBoxes())
            {
                // Yes accepts the offer to import, and the box texts are compared in order
                // afterwards.
                boxes.Answer = DialogResult.Yes;
                wizard.Start();
                Dispatcher().InitializeDRConn(Ied());
                // Disposed once the call returns, so the timer cannot fire into a later test.
                wizard.Dispose();
                Assert.Equal(new string[] { "Do You want to import the ECM file?", "File is imported successfully." }, boxes.Texts.ToArray());
            }
            Assert.Equal(Relay.Password, DRCommon.Password);
            Assert.True(SCLToolConstants.IsECMImport);

            // A file without a service password, one that is missing, or OK with none chosen, leaves the FTP password.
            using (MessageBoxes boxes = new MessageBoxes())
            {
                // Across the three choices only one success box appears, and the password set
                // above is kept.
                Choose(new ImportECMWizard(), wrong);
                Choose(new ImportECMWizard(), string.Empty);
                // A missing file makes the OK handler throw FileNotFoundException, which Choose
                // unwraps.
                Assert.Throws<FileNotFoundException>(delegate { Choose(new ImportECMWizard(), wrong + ".missing"); });
                Assert.Equal(new string[] { "File is imported successfully." }, boxes.Texts.ToArray());
            }
            Assert.Equal(Relay.Password, DRCommon.Password);
        }

        /// <summary>
        /// Chooses the file in the wizard, as its Browse button does, and presses OK.
        /// </summary>
        private static void Choose(Form wizard, string file)
        {
            // The file field and the OK handler are private instance members, reached through
            // reflection.
            BindingFlags members = BindingFlags.Instance | BindingFlags.NonPublic;
            wizard.GetType().GetField("_ecmFileName", members).SetValue(wizard, file);
            try
            {
                wizard.GetType().GetMethod("btnOK_ImportECM_Click", members).Invoke(wizard, new object[] { null, EventArgs.Empty });
            }
            catch (TargetInvocationException e)
            {
                // Reflection wraps what the handler throws, and rethrowing the inner exception
                // lets callers assert on its real type.
                throw e.InnerException;
            }
        }
    }
}
