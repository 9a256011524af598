/*
 * Holds SPA command and indication addresses, including on and off values and event codes, for a
 * DOI and builds its address strings from them. Every setter stores the value and, when a
 * ShortAddressChanged handler is attached, calls it with the recomputed ShortAddress. ShortAddress
 * joins eleven fields, beginning with CommonDataClass and the subtype text. ShortAddressMODBUS
 * uses the fixed BIT_WITH_SPA_EVENT layout with the first alMODBUSTEL entry, and of the SPA values
 * only the indication channel and event codes.
 */
using System.ComponentModel;
using DRAVEVIO.SCLTool.Utilities;

namespace DRAVEVIO.SCLTool.TreeNodes.TreeNodeProperties
{
    public class SPCDOIProperties : SPCBaseDOIProperties
    {
        const string _subType = "BIT_WITH_SPA_EVENT";
        int _indicationChannelnumber;
        DOTypeDataCategory _indicationDataCategorySPC;
        int _indicationDataNumber;
        int _indicationOffEventCode;
        int _indicationOnEventCode;
        int _commandChannelnumber;
        DOTypeDataCategory _commandDataCategory;
        int _commandOffData;
        int _commandOnData;

        /// <summary>
        /// Takes an existing DOIProperties and hands it to SetBaseDOIProperties; all address values
        /// start at zero or the enum default.
        /// </summary>
        public SPCDOIProperties(DOIProperties doiProperties)
        {
            SetBaseDOIProperties(doiProperties);
        }

        #region Command Addresses

        /// <summary>
        /// Grouped under Command Addresses in a property grid; each setter passes the whole
        /// recomputed address to ShortAddressChanged, not just the changed field.
        /// </summary>
        [CategoryAttribute("Command Addresses"),
         BrowsableAttribute(true)]
        public int SPACommandChannelNumber
        {
            get
            {
                return _commandChannelnumber;
            }
            set
            { 
                _commandChannelnumber = value;
                if (ShortAddressChanged != null)
                {
                    ShortAddressChanged(this.ShortAddress);
                }
            }
        }

        [CategoryAttribute("Command Addresses"),
         BrowsableAttribute(true)]
        public DOTypeDataCategory SPACommandDataCategory
        {
            get
            {
                return _commandDataCategory;
            }
            set
            {
                _commandDataCategory = value;
                if (ShortAddressChanged != null)
                {
                    ShortAddressChanged(this.ShortAddress);
                }
            }
        }

        /// <summary>
        /// Tenth field of ShortAddress; SPACommandOperateOnData follows it as the eleventh and
        /// last.
        /// </summary>
        [CategoryAttribute("Command Addresses"),
         BrowsableAttribute(true)]
        public int SPACommandOperateOffData
        {
            get
            {
                return _commandOffData;
            }
            set
            {
                _commandOffData = value;
                if (ShortAddressChanged != null)
                {
                    ShortAddressChanged(this.ShortAddress);
                }
            }
        }

        [CategoryAttribute("Command Addresses"),
         BrowsableAttribute(true)]
        public int SPACommandOperateOnData
        {
            get
            {
                return _commandOnData;
            }
            set
            {
                _commandOnData = value;
                if (ShortAddressChanged != null)
                {
                    ShortAddressChanged(this.ShortAddress);
                }
            }
        }
        #endregion

        #region Indication Addresses
        /// <summary>
        /// Grouped under Indication Addresses; the indication channel and both event codes are the
        /// only SPA values ShortAddressMODBUS reuses.
        /// </summary>
        [CategoryAttribute("Indication Addresses"),
         BrowsableAttribute(true)]
        public int SPAIndicationChannelNumber
        {
            get
            {
                return _indicationChannelnumber;
            }
            set
            {
                _indicationChannelnumber = value;
                if (ShortAddressChanged != null)
                {
                    ShortAddressChanged(this.ShortAddress);
                }
            }
        }

        [CategoryAttribute("Indication Addresses"),
         BrowsableAttribute(true)]
        public DOTypeDataCategory SPAIndicationDataCategory
        {
            get
            {
                return _indicationDataCategorySPC;
            }
            set
            {
                _indicationDataCategorySPC = value;
                if (ShortAddressChanged != null)
                {
                    ShortAddressChanged(this.ShortAddress);
                }
            }
        }

        [CategoryAttribute("Indication Addresses"),
         BrowsableAttribute(true)]
        public int SPAIndicationDataNumber
        {
            get
            {
                return _indicationDataNumber;
            }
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
        /// Sixth field of ShortAddress and second to last of ShortAddressMODBUS, with the on code
        /// right after it in both.
        /// </summary>
        [CategoryAttribute("Indication Addresses"),
         BrowsableAttribute(true)]
        public int SPAIndicationOffEventCode
        {
            get
            {
                return _indicationOffEventCode;
            }
            set
            {
                _indicationOffEventCode = value;
                if (ShortAddressChanged != null)
                {
                    ShortAddressChanged(this.ShortAddress);
                }
            }
        }

        [CategoryAttribute("Indication Addresses"),
         BrowsableAttribute(true)]
        public int SPAIndicationOnEventCode
        {
            get
            {
                return _indicationOnEventCode;
            }
            set
            {
                _indicationOnEventCode = value;
                if (ShortAddressChanged != null)
                {
                    ShortAddressChanged(this.ShortAddress);
                }
            }
        }
        #endregion

        /// <summary>
        /// Hidden from the property grid. The order is CommonDataClass and the subtype text from
        /// the inherited SubType, then indication channel, category, number, off code and on code,
        /// then command channel, category, off data and on data. Example: subtype text s,
        /// indication channel 1, number 5, codes 0 and 1, command channel 2, off 0, on 1 give
        /// CDC,s,1,a,5,0,1,2,b,0,1, with a and b from ConvertEnumTypes. There is no scale field.
        /// </summary>
        [BrowsableAttribute(false)]
        public override string ShortAddress
        {
            get
            {
                string shortaddress = this.CommonDataClass +
                    "," +
                    ConvertEnumTypes.GetStringFromBSCAndSPCDOTypeSubType(
                    this.SubType) +
                    "," +
                    this.SPAIndicationChannelNumber.ToString() +
                    "," +
                    ConvertEnumTypes.GetStringFromDOTypeDataCategory(
                    this.SPAIndicationDataCategory) +
                    "," +
                    this.SPAIndicationDataNumber.ToString() +
                    "," +
                    this.SPAIndicationOffEventCode.ToString() +
                    "," +
                    this.SPAIndicationOnEventCode.ToString() +
                    "," +
                    this.SPACommandChannelNumber.ToString() +
                    "," +
                    ConvertEnumTypes.GetStringFromDOTypeDataCategory(
                    this.SPACommandDataCategory) +
                    "," +
                    this.SPACommandOperateOffData.ToString() +
                    "," +
                    this.SPACommandOperateOnData.ToString();

                return shortaddress;
            }
        }

        /// <summary>
        /// Joins CommonDataClass, the literal subtype, the first alMODBUSTEL entry twice, then
        /// indication channel, off code and on code; alMODBUSTEL must hold at least one entry.
        /// Example: channel 4 with codes 10 and 11 ends in ,4,10,11.
        /// </summary>
        [BrowsableAttribute(false)]
        public override string ShortAddressMODBUS
        {
            get
            {
                string shortaddress = this.CommonDataClass +
                    ",BIT_WITH_SPA_EVENT," +
                    alMODBUSTEL[0] +
                    "," +
                    alMODBUSTEL[0] +
                    "," +
                    this.SPAIndicationChannelNumber.ToString() +
                    "," +
                    this.SPAIndicationOffEventCode.ToString() +
                    "," +
                    this.SPAIndicationOnEventCode.ToString();
                return shortaddress;
            }
        }
    }
}
