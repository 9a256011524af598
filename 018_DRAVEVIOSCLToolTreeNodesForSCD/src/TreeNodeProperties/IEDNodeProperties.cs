/*
 * Holds the read-only details of one IED shown as a node of an imported SCD: its description,
 * name, IP address and subnet mask, grouped into Basic and Communication categories for a property
 * grid.
 */
using System.ComponentModel;

namespace DRAVEVIO.SCLTool.TreeNodesForSCD.TreeNodeProperties
{
    /// <summary>
    /// This class represents the properties of an IED of an imported SCD.
    /// </summary>
    public class IEDNodeProperties : CommonProperties
    {
        #region private fields
        /// <summary>
        /// All four values start as empty strings, so a getter returns null only after null has
        /// been assigned.
        /// </summary>
        private string _iedDesc = string.Empty;
        private string _iedName = string.Empty;
        private string _ipAddress = string.Empty;
        private string _subNetMask = string.Empty;
        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public IEDNodeProperties()
        {
            // Sets the Description inherited from CommonProperties, so the node is labelled "IED"
            // before any other value is filled in.
            Description = "IED";
        }

        /// <summary>
        /// ReadOnly(true) stops the value from being edited in a property grid, but code can still
        /// assign it through the setter.
        /// </summary>
        [Category("Basic")]
        [Browsable(true)]
        [ReadOnly(true)]
        public string IEDDesc
        {
            get { return _iedDesc; }
            set { _iedDesc = value; }
        }

        [Category("Basic")]
        [Browsable(true)]
        [ReadOnly(true)]
        public string IEDName
        {
            get { return _iedName; }
            set { _iedName = value; }
        }

        [Category("Communication")]
        [Browsable(true)]
        [ReadOnly(true)]
        public string IPAddress
        {
            get { return _ipAddress; }
            set { _ipAddress = value; }
        }

        [Category("Communication")]
        [Browsable(true)]
        [ReadOnly(true)]
        public string SubNetMask
        {
            get { return _subNetMask; }
            set { _subNetMask = value; }
        }
    }
}
