/*
 * Property object for a single-point SPC data object instance. It takes the shared DOI values from
 * a given DOIProperties through SetBaseDOIProperties. It then adds two groups of SPA addresses.
 * The command group holds channel, data category, data number and the data values used to operate
 * off and on. The indication group holds channel, data category, data number and the event codes
 * for off and on. Each property stores and returns its field with no checks, and all are marked
 * ReadOnly, so the grid only displays them while code fills them in.
 */
using System.ComponentModel;
using DRAVEVIO.SCLTool.TreeNodes.TreeNodeProperties;

namespace DRAVEVIO.SCLTool.TreeNodesForSCD.TreeNodeProperties
{
    public class SPCSinglePointDOIProperties : SPCBaseDOIProperties
    {
        /// <summary>
        /// Command-side fields; the int fields stay 0 until assigned.
        /// </summary>
        private int _commandChannelnumber;
        private DOTypeDataCategory _commandDataCategory;
        private int _commandDataNumber;
        private int _commandOffData;
        private int _commandOnData;
        /// <summary>
        /// Indication-side fields are kept apart from the command fields, so the command and
        /// indication channels, categories and numbers can differ.
        /// </summary>
        private int _indicationChannelnumber;
        private DOTypeDataCategory _indicationDataCategorySPC;
        private int _indicationDataNumber;
        private int _indicationOffEventCode;
        private int _indicationOnEventCode;

        /// <summary>
        /// Copies the base values first; every SPA address field starts at its default until a
        /// setter assigns it.
        /// </summary>
        public SPCSinglePointDOIProperties(DOIProperties doiProperties)
        {
            SetBaseDOIProperties(doiProperties);
        }
        [Category("Command Addresses")]
        [Browsable(true)]
        [ReadOnly(true)]
        public int SPACommandChannelNumber
        {
            get { return _commandChannelnumber; }
            set
            {
                _commandChannelnumber = value;
            }
        }
        [Category("Command Addresses")]
        [Browsable(true)]
        [ReadOnly(true)]
        public DOTypeDataCategory SPACommandDataCategory
        {
            get { return _commandDataCategory; }
            set
            {
                _commandDataCategory = value;
            }
        }
        [Category("Command Addresses")]
        [Browsable(true)]
        [ReadOnly(true)]
        public int SPACommandDataNumber
        {
            get { return _commandDataNumber; }
            set
            {
                _commandDataNumber = value;
            }
        }

        /// <summary>
        /// Data value for the off operation. SPACommandOperateOnData holds the value for on, and
        /// nothing ties the two together.
        /// </summary>
        [Category("Command Addresses")]
        [Browsable(true)]
        [ReadOnly(true)]
        public int SPACommandOperateOffData
        {
            get { return _commandOffData; }
            set
            {
                _commandOffData = value;
            }
        }
        [Category("Command Addresses")]
        [Browsable(true)]
        [ReadOnly(true)]
        public int SPACommandOperateOnData
        {
            get { return _commandOnData; }
            set
            {
                _commandOnData = value;
            }
        }

        [Category("Indication Addresses")]
        [Browsable(true)]
        [ReadOnly(true)]
        public int SPAIndicationChannelNumber
        {
            get { return _indicationChannelnumber; }
            set
            {
                _indicationChannelnumber = value;
            }
        }
        [Category("Indication Addresses")]
        [Browsable(true)]
        [ReadOnly(true)]
        public DOTypeDataCategory SPAIndicationDataCategory
        {
            get { return _indicationDataCategorySPC; }
            set
            {
                _indicationDataCategorySPC = value;
            }
        }
        [Category("Indication Addresses")]
        [Browsable(true)]
        [ReadOnly(true)]
        public int SPAIndicationDataNumber
        {
            get { return _indicationDataNumber; }
            set
            {
                _indicationDataNumber = value;
            }
        }

        /// <summary>
        /// Event code for the off indication. The on code is held separately and may equal it,
        /// since no check compares them.
        /// </summary>
        [Category("Indication Addresses")]
        [Browsable(true)]
        [ReadOnly(true)]
        public int SPAIndicationOffEventCode
        {
            get { return _indicationOffEventCode; }
            set
            {
                _indicationOffEventCode = value;
            }
        }
        [Category("Indication Addresses")]
        [Browsable(true)]
        [ReadOnly(true)]
        public int SPAIndicationOnEventCode
        {
            get { return _indicationOnEventCode; }
            set
            {
                _indicationOnEventCode = value;
            }
        }
    }
}
