/*
 * Drives ParameterDispatcher through BeginSession, read and write jobs and EndSession on an IED
 * node built by Ied. It then checks the relay Hashtable that the dispatcher reads and writes for
 * that node. Each test builds its own kernel, node and dispatcher, so no session state passes from
 * one test to the next. Calls follow the order BeginSession, jobs, EndSession. PasswordAnswer
 * answers the password dialog from a Windows Forms timer, and the texts that MessageBoxes holds
 * are checked where the dispatcher reports a refusal.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using DRAVEVIO.PCM.Communication;
using DRAVEVIO.PCM.Data;
using DRAVEVIO.PCM.Data.EnumTypes;
using DRAVEVIO.PCM.PCMInterfaces;
using DRAVEVIO.PCM.PCMInterfaces.Tools;
using DRAVEVIO.PCM.PCMInterfaces.Tools.PST;
using DRAVEVIO.PCM.REF542Plus.CP.PSTool;
using DRAVEVIO.PCM.Utility.Exceptions;
using Xunit;

namespace DRAVEVIO.Tests
{
    /// <summary>
    /// 005 parameter dispatcher: the host's parameter setting tool's calls on an IED node of the host
    /// stand-in, against the stand-in relay's parameter store.
    /// </summary>
    public class ParameterDispatcherTests
    {
        /// <summary>
        /// Name of the property table that holds the stored IED password. Ied creates it on the DSO
        /// and the password test reads it back, so both uses need the same string. The name carries
        /// the same user name as the PCMUserManagement created in Ied.
        /// </summary>
        private const string PasswordTable = "PD - operator - Common Settings";

        /// <summary>
        /// An IED node whose stored password is the given one, and its relay: model F, session
        /// status "0", open password "123", and the parameters the tests use.
        /// </summary>
        private static IPCMNavigatorStructureObject Ied(string model, string storedPassword, out Hashtable relay)
        {
            // The kernel is rooted in the temporary directory, and the user management tool is
            // registered under "UMS" before the node is made.
            PCMKernel kernel = new PCMKernel("PCM600", Path.GetTempPath());
            kernel.AddTool("UMS", new PCMUserManagement("operator"));
            DataStructureObject dso = new DataStructureObject(DataStructureObjectType.IED);
            dso.CreatePropertySpec(new PropertySpec("IEDType", "System.String"));
            dso.SetPropertyValue("IEDType", "REF542plus");
            dso.CreatePropertyTable(PasswordTable);
            dso.CreatePropertySpec(new PropertySpec("IED Password", "System.String"), PasswordTable);
            dso.SetPropertyValue("IED Password", PasswordTable, storedPassword);
            // The table returned here is the one the dispatcher works on for this DSO. The tests
            // read the dispatcher's writes back from it, and a read job returns the values set
            // below.
            relay = PCMCommunicationWrapper.RelayParameters(dso);
            relay["F"] = model;
            relay["V156"] = "0";
            relay["V160"] = "123";
            // V151 and S198 start empty so the tests can see them set: V151 to "001" by a session,
            // S198 to "000" by a write job.
            relay["V151"] = "";
            relay["S198"] = "";
            relay["085S007"] = "0.1";
            relay["085S008"] = "0.5";
            // With 100S042 at 1 the write test expects a write of 100S045 to be refused; that test
            // sets it to 8 before the accepted write.
            relay["100S042"] = 1;
            relay["100S045"] = 0;
            // Adds the DSO to the station structure under the name "REF542plus_1" and returns the
            // node that BeginSession takes.
            return kernel.Navigator.GetStructure(DataStructureType.Station).AddObject(null, "REF542plus_1", null, dso);
        }

        /// <summary>
        /// The dispatcher as 004's REF542Plus.GetParameterDispatcher() creates it (004 does not
        /// build yet, so the test does the same).
        /// </summary>
        private static ParameterDispatcher Dispatcher()
        {
            // A new dispatcher per test, so a session opened by one test is never seen by another.
            return new ParameterDispatcher();
        }

        [Fact]
        public void BeginSessionChecksTheModelAndOpensWithThePasswordEndSessionCloses()
        {
            Hashtable relay;
            // A model text that starts with "REF542plus" but carries more still passes the model
            // check; compare the "REF615" test below.
            IPCMNavigatorStructureObject ied = Ied("REF542plus V4.0", "123", out relay);
            ParameterDispatcher dispatcher = Dispatcher();

            dispatcher.BeginSession(ied);
            dispatcher.EndSession();

            // V151 starts empty, so "001" shows that opening and closing the session reached the
            // relay.
            Assert.Equal("001", relay["V151"]);
        }

        [Fact]
        public void ReadJobGetsTheRelaysValuesWithTheJobEvents()
        {
            Hashtable relay;
            IPCMNavigatorStructureObject ied = Ied("REF542plus", "123", out relay);
            ParameterDispatcher dispatcher = Dispatcher();
            List<int> counts = new List<int>();
            List<ParameterJobStatus> ready = new List<ParameterJobStatus>();
            // The status handler runs once for each of the two descriptions, and the asserted
            // counts 0 and 1 are the indexes it is given.
            dispatcher.ParameterJobStatusEvent += delegate(ParameterJobStatus status, PCMParameterDescription[] d, int count, int total) { counts.Add(count); };
            dispatcher.ParameterJobReadyEvent += delegate(ParameterJobStatus status, PCMParameterDescription[] d) { ready.Add(status); };
            PCMParameterDescription[] description = { new PCMParameterDescription("085S008"), new PCMParameterDescription("100S042") };

            dispatcher.BeginSession(ied);
            dispatcher.StartParameterReadJob(description, ParameterJobControl.ContinueOnError);
            dispatcher.EndSession();

            Assert.Equal("0.5", description[0].Value);
            // The value keeps the type it has in the relay table: an int 1, not the string "1",
            // because Assert.Equal compares the boxed values.
            Assert.Equal(1, description[1].Value);
            Assert.Equal(new int[] { 0, 1 }, counts.ToArray());
            Assert.Equal(new ParameterJobStatus[] { ParameterJobStatus.Ready }, ready.ToArray());
        }

        [Fact]
        public void WriteJobAfterAReadStoresTheValuesButNoIdmtCurveOutsideMode8NorALiveValueNotAboveItsDeadValue()
        {
            Hashtable relay;
            IPCMNavigatorStructureObject ied = Ied("REF542plus", "123", out relay);
            ParameterDispatcher dispatcher = Dispatcher();
            List<PCMParameterDescription[]> ready = new List<PCMParameterDescription[]>();
            // An empty handler; an anonymous method without a parameter list fits the event's
            // delegate, whatever its parameters.
            dispatcher.ParameterJobStatusEvent += delegate { };
            dispatcher.ParameterJobReadyEvent += delegate(ParameterJobStatus status, PCMParameterDescription[] d) { ready.Add(d); };
            PCMParameterDescription[] read = { new PCMParameterDescription("085S007") };
            PCMParameterDescription[] write = { new PCMParameterDescription("100S045", 5), new PCMParameterDescription("085S007", "0.4"), new PCMParameterDescription("085S008", "0.3") };

            dispatcher.BeginSession(ied);
            dispatcher.StartParameterReadJob(read, ParameterJobControl.ContinueOnError);
            // With 100S042 still at 1 the write of 100S045 throws PCMToolException, and the next
            // assert shows that the relay kept 0.
            Assert.Throws<PCMToolException>(delegate { dispatcher.StartParameterWriteJob(new PCMParameterDescription[] { new PCMParameterDescription("100S045", 5) }, ParameterJobControl.ContinueOnError); });
            Assert.Equal(0, relay["100S045"]);
            relay["100S042"] = 8;
            // Under ContinueOnError one refusal does not stop the job: a message box is shown and
            // 085S008 keeps "0.5", while 100S045 and 085S007 are stored.
            using (MessageBoxes boxes = new MessageBoxes())
            {
                dispatcher.StartParameterWriteJob(write, ParameterJobControl.ContinueOnError);
                Assert.Contains("U Live Line Set1 parameter can not be possible to write", boxes.Texts[0]);
            }
            dispatcher.EndSession();

            Assert.Equal(5, relay["100S045"]);
            Assert.Equal("0.4", relay["085S007"]);
            Assert.Equal("0.5", relay["085S008"]);
            Assert.Equal("000", relay["S198"]);
            // The ready event reports the read job's descriptions, then the write job's. The write
            // that threw raised no ready event, so the list holds two entries.
            Assert.Equal(new PCMParameterDescription[][] { read, write }, ready.ToArray());
        }

        [Fact]
        public void RelayOfAnotherModelOpensNoSession()
        {
            Hashtable relay;
            IPCMNavigatorStructureObject ied = Ied("REF615", "123", out relay);

            PCMToolException e = Assert.Throws<PCMToolException>(delegate { Dispatcher().BeginSession(ied); });

            // Only the start of the message and the part naming both models are checked.
            Assert.StartsWith("IED mismatch!", e.Message);
            Assert.Contains("Target IED [REF615] does not match with the IED [REF542plus]", e.Message);
        }

        [Fact]
        public void WrongStoredPasswordIsAskedForOkWithTheRightOneOpensCancelEnds()
        {
            Hashtable relay;
            // The stored password "999" differs from the relay's "123", so BeginSession shows the
            // password dialog.
            IPCMNavigatorStructureObject ied = Ied("REF542plus", "999", out relay);
            ParameterDispatcher dispatcher = Dispatcher();

            // Typing the wrong "124" and clicking Cancel ends BeginSession with
            // BeginSessionCancelledException and leaves the stored password as it was.
            using (new PasswordAnswer("124", "Cancel_Button"))
            {
                Assert.Throws<BeginSessionCancelledException>(delegate { dispatcher.BeginSession(ied); });
            }
            Assert.Equal("999", ied.Dso.GetPropertyValue("IED Password", PasswordTable));

            // With "123" and OK the session opens, and the accepted password replaces the stored
            // one, as the asserts after EndSession check.
            using (new PasswordAnswer("123", "OK_Button"))
            {
                dispatcher.BeginSession(ied);
            }
            dispatcher.EndSession();
            Assert.Equal("123", ied.Dso.GetPropertyValue("IED Password", PasswordTable));
            Assert.Equal("001", relay["V151"]);
        }

        /// <summary>
        /// Answers the password dialog as a user does: types the password and clicks a button.
        /// </summary>
        private sealed class PasswordAnswer : IDisposable
        {
            /// <summary>
            /// A Windows Forms timer ticks on the test thread whenever a message loop pumps, such
            /// as the one the dialog runs inside BeginSession.
            /// </summary>
            private readonly Timer _timer = new Timer();

            public PasswordAnswer(string password, string button)
            {
                // The timer looks for the dialog every 50 ms and keeps ticking until Dispose, so a
                // dialog shown again within the using block is answered again.
                _timer.Interval = 50;
                _timer.Tick += delegate
                {
                    // Only a visible PasswordDialog is answered, and only the first one found in a
                    // tick; Controls[...] finds named controls only among the form's direct
                    // children.
                    foreach (Form form in Application.OpenForms)
                    {
                        if (form is PasswordDialog && form.Visible)
                        {
                            form.Controls["PasswordText"].Text = password;
                            ((Button)form.Controls[button]).PerformClick();
                            return;
                        }
                    }
                };
                _timer.Start();
            }

            public void Dispose()
            {
                // Disposing the timer stops it, so the answer does not reach dialogs shown after
                // the using block.
                _timer.Dispose();
            }
        }
    }
}
