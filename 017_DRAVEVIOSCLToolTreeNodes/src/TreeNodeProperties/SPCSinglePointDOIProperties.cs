/*
 * Holds the properties of a single-point SPC data object instance: a command address with off and
 * on data and an indication address with off and on event codes, each address made of SPA channel,
 * data category and data number. SPCBaseDOIProperties builds this class when SubType becomes
 * OneSPAPointForOperation. Every setter stores its value and then passes the recomputed
 * ShortAddress to ShortAddressChanged when a handler is attached. ShortAddress and
 * ShortAddressMODBUS are rebuilt from the fields on each read.
 */
using System.ComponentModel;

namespace DRAVEVIO.SCLTool.TreeNodes.TreeNodeProperties
{
    public class SPCSinglePointDOIProperties : SPCBaseDOIProperties
    {
        const string _subType = "BIT_WITH_SPA_EVENT";
        /// <summary>
        /// The five command fields and five indication fields all start at zero or at the enum
        /// member whose value is zero.
        /// </summary>
        private int _commandChannelnumber;
        private DOTypeDataCategory _commandDataCategory;
        private int _commandDataNumber;
        private int _commandOffData;
        private int _commandOnData;
        private int _indicationChannelnumber;
        private DOTypeDataCategory _indicationDataCategorySPC;
        private int _indicationDataNumber;
        private int _indicationOffEventCode;
        private int _indicationOnEventCode;

        /// <summary>
        /// Fills the inherited state from the given DOIProperties through SetBaseDOIProperties;
        /// SPCBaseDOIProperties passes the instance whose SubType is being changed.
        /// </summary>
        public SPCSinglePointDOIProperties(DOIProperties doiProperties)
        {
            SetBaseDOIProperties(doiProperties);
        }
        [Category("Command Addresses")]
        [Browsable(true)]
        public int SPACommandChannelNumber
        {
            get { return _commandChannelnumber; }
            set
            {
                _commandChannelnumber = value;

                if (ShortAddressChanged != null)
                {
                    ShortAddressChanged(this.ShortAddress);
                }
            }
        }
        [Category("Command Addresses")]
        [Browsable(true)]
        public DOTypeDataCategory SPACommandDataCategory
        {
            get { return _commandDataCategory; }
            set
            {
                _commandDataCategory = value;

                if (ShortAddressChanged != null)
                {
                    ShortAddressChanged(this.ShortAddress);
                }
            }
        }
        [Category("Command Addresses")]
        [Browsable(true)]
        public int SPACommandDataNumber
        {
            get { return _commandDataNumber; }
            set
            {
                _commandDataNumber = value;

                if (ShortAddressChanged != null)
                {
                    ShortAddressChanged(this.ShortAddress);
                }
            }
        }

        /// <summary>
        /// Off and on data are plain integers written into ShortAddress as they are; no range is
        /// checked.
        /// </summary>
        [Category("Command Addresses")]
        [Browsable(true)]
        public int SPACommandOperateOffData
        {
            get { return _commandOffData; }
            set
            {
                _commandOffData = value;

                if (ShortAddressChanged != null)
                {
                    ShortAddressChanged(this.ShortAddress);
                }
            }
        }
        [Category("Command Addresses")]
        [Browsable(true)]
        public int SPACommandOperateOnData
        {
            get { return _commandOnData; }
            set
            {
                _commandOnData = value;

                if (ShortAddressChanged != null)
                {
                    ShortAddressChanged(this.ShortAddress);
                }
            }
        }

        [Category("Indication Addresses")]
        [Browsable(true)]
        public int SPAIndicationChannelNumber
        {
            get { return _indicationChannelnumber; }
            set
            {
                _indicationChannelnumber = value;

                if (ShortAddressChanged != null)
                {
                    ShortAddressChanged(this.ShortAddress);
                }
            }
        }
        [Category("Indication Addresses")]
        [Browsable(true)]
        public DOTypeDataCategory SPAIndicationDataCategory
        {
            get { return _indicationDataCategorySPC; }
            set
            {
                _indicationDataCategorySPC = value;

                if (ShortAddressChanged != null)
                {
                    ShortAddressChanged(this.ShortAddress);
                }
            }
        }
        [Category("Indication Addresses")]
        [Browsable(true)]
        public int SPAIndicationDataNumber
        {
            get { return _indicationDataNumber; }
            set
            {
                _indicationDataNumber = value;

                if (ShortAddressChanged != null)
                {
                    ShortAddressChanged(this.ShortAddress);
                }
            }
        }

        /// <summary>
        /// Event codes likewise go into both address strings unchanged.
        /// </summary>
        [Category("Indication Addresses")]
        [Browsable(true)]
        public int SPAIndicationOffEventCode
        {
            get { return _indicationOffEventCode; }
            set
            {
                _indicationOffEventCode = value;

                if (ShortAddressChanged != null)
                {
                    ShortAddressChanged(this.ShortAddress);
                }
            }
        }
        [Category("Indication Addresses")]
        [Browsable(true)]
        public int SPAIndicationOnEventCode
        {
            get { return _indicationOnEventCode; }
            set
            {
                _indicationOnEventCode = value;

                if (ShortAddressChanged != null)
                {
                    ShortAddressChanged(this.ShortAddress);
                }
            }
        }
        [Browsable(false)]
        public override string ShortAddress
        {
            get
            {
                // Indication parts come before command parts even though the grid lists command
                // first, giving twelve fields: class, sub-type text, indication channel, category,
                // number, off code, on code, then command channel, category, number, off data, on
                // data. Example: class "C", indication 2, category, 7, 10, 11 and command 2,
                // category, 8, 0, 1 yield "C,<sub-type>,2,<cat>,7,10,11,2,<cat>,8,0,1".
                string g = CommonDataClass + "," + ConvertEnumTypes.GetStringFromBSCAndSPCDOTypeSubType(SubType) + "," + SPAIndicationChannelNumber.ToString() + "," + ConvertEnumTypes.GetStringFromDOTypeDataCategory(SPAIndicationDataCategory)
                    + "," + SPAIndicationDataNumber.ToString() + "," + SPAIndicationOffEventCode.ToString() + "," + SPAIndicationOnEventCode.ToString() + "," + SPACommandChannelNumber.ToString() + "," + ConvertEnumTypes.GetStringFromDOTypeDataCategory(SPACommandDataCategory) +
                    "," + SPACommandDataNumber.ToString() + "," + SPACommandOperateOffData.ToString() + "," + SPACommandOperateOnData.ToString();
                

                return g;
            }
        }
        [Browsable(false)]
        public override string ShortAddressMODBUS
        {
            get
            {
                // Writes the sub-type as fixed text instead of converting SubType, repeats the
                // first alMODBUSTEL entry for two fields and keeps only the indication channel and
                // the off and on event codes. The command fields do not appear, so changing them
                // alters only ShortAddress.
                return CommonDataClass + ",BIT_WITH_SPA_EVENT," + alMODBUSTEL[0] + "," + alMODBUSTEL[0] + "," + SPAIndicationChannelNumber.ToString() + "," + SPAIndicationOffEventCode.ToString()+ 
                    "," + SPAIndicationOnEventCode.ToString();
            }
        }
    }
}
