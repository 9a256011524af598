/*
 * Holds the editable properties of a report control block client for a property grid: IED name, LD
 * instance, and logical node class, instance and prefix. Only the IEDName setter has logic.
 * Outside import mode it accepts a value only if it appears in ClientConverter.allvalues, opens a
 * Client5CommNodeBox dialog when the fifth entry is chosen, and then calls clientNameChanged. An
 * unlisted value shows a localized error and leaves the name unchanged. While IsImport is true,
 * any value is stored without checks, so IsImport must be set before IEDName is assigned from
 * loaded data.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Resources;
using System.Reflection;
using DRAVEVIO.SCLTool.Utilities;


namespace DRAVEVIO.SCLTool.TreeNodes
{
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    public class RCBClientProperties : CommonProperties
    {
        private string _iedName = String.Empty;
        private bool _isImport;
        private string _text = String.Empty;
        private string _idInstanceName = String.Empty;//lnInstanceName
        private string _logicaNodeClass = String.Empty;//lnClass
        private string _logicalNodeInstance = String.Empty;//lninst  
        private string _logicalNodePrefix = String.Empty;//prefix
        /// <summary>
        /// Used only to show the rejection message when IEDName is given an unlisted value.
        /// </summary>
        private SCLToolException _sclToolMsgBox = new SCLToolException();
        
        
        
        public RCBClientProperties()
        {
            Description = "Defines the name of an LN in the system, which is a client to this report control block type.";
        }

        [Description("")]

        [TypeConverter(typeof(ClientConverter))]

        [Browsable(true)]
        [Category("Basic")]

        public string IEDName
        {
            get { return _iedName; }

            set 
            {
                // flg is set to true if the value equals any entry of ClientConverter.allvalues.
                bool flg = false;
                String sclName = value;
                String err_msg_nm = GetResourceMsg("TreeNodes_RCBClientProperties_MS_EM_1");
                
                
                // The import path skips validation, the dialog and the change callback.
                if (!_isImport) 

                {

                    for (int ii = 0; ii < ClientConverter.allvalues.Length; ii++)
                    {
                        if (ClientConverter.allvalues[ii] == sclName)
                        {
                            flg = true;
                        }
                    }


                    if (flg)
                    {
                        _iedName = value;


                        // Index 4 is the fifth entry of allvalues, so this line needs allvalues to
                        // hold at least five entries. The modal dialog closes before listeners are
                        // told of the change.
                        if (_iedName == ClientConverter.allvalues[4])
                        {
                            Client5CommNodeBox g5 = new Client5CommNodeBox();

                            g5.ShowDialog();
                            g5.Dispose();
                        }

                        // Subscribers receive the new name only after _iedName has already been
                        // updated.
                        if (clientNameChanged != null)
                        {
                            clientNameChanged(value);

                        }
                    }
                    else
                    {
                        // On rejection _iedName keeps its previous value, so the getter still
                        // returns the old name.
                        _sclToolMsgBox.SCLToolErrorMessage(err_msg_nm);
                        return;
                    }

                }
                else
                {
                    _iedName = value;

                }
                    

                
            }
        }
        [Description("")]

        [Browsable(false)]
        [Category("Basic")]
        public string Text
        {
            get { return _text; }
            set { _text = value; }
        }

        [Browsable(true)]
        [Description("")]
        [Category("Basic")]
        public string LDInstanceName
        {
            get { return _idInstanceName; }
            set { _idInstanceName = value; }
        }
        [Browsable(true)]
        [Description("")]
        [Category("Basic")]
        public string LogicalNodeClass
        {
            get { return _logicaNodeClass; }
            set { _logicaNodeClass = value; }
        }

        [Description("")]
        [Category("Basic")]
        [Browsable(true)]
        public string LogicalNodeInstance
        {
            get { return _logicalNodeInstance; }
            set { _logicalNodeInstance = value; }
        }

        [Category("Basic")]
        [Description("")]
        [Browsable(true)]
        public string LogicalNodePrefix
        {
            get { return _logicalNodePrefix; }
            set { _logicalNodePrefix = value; }
        }

        [Category("Basic")]
        [Description("")]
        [Browsable(false)]
        public bool IsImport
        {
            set { _isImport = value; }

            get { return _isImport; }
        }



        /// <summary>
        /// Creates a new ResourceManager on each call, named from the base name plus the current
        /// culture name in LHClass.cul and loaded from the assembly of IEDProperties. It looks up
        /// the key, releases the resources and returns the text, which is null when the key is
        /// absent.
        /// </summary>
        private String GetResourceMsg(String p_rscString)
        {
            ResourceManager rscMngrXMLMsg =
                new ResourceManager("DRAVEVIO.SCLTool.TreeNodes.TreeNodeResources-" + LHClass.cul.Name, typeof(IEDProperties).Assembly);

            String ErrorMessage = rscMngrXMLMsg.GetString(p_rscString);


            rscMngrXMLMsg.ReleaseAllResources();

            return ErrorMessage;

        }

        /// <summary>
        /// Callback signature that receives the newly accepted IED name.
        /// </summary>
        public delegate void ClientNameChanged(String newClientName);

        /// <summary>
        /// A public delegate field rather than an event, so assigning to it replaces any handler
        /// already attached. It is invoked only from the IEDName setter when not importing.
        /// </summary>
        public RCBClientProperties.ClientNameChanged clientNameChanged;
    }
}
