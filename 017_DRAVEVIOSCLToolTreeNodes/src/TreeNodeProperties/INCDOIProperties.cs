/*
 * Holds SPA indication and command addresses and a scale for a DOI, and builds its address strings
 * from them. Each setter stores the value and, when a ShortAddressChanged handler is attached,
 * passes it the freshly computed ShortAddress, so the handler sees a string that already includes
 * the change. ShortAddress joins CommonDataClass, the six address values and Scale when it is set.
 * ShortAddressMODBUS uses a fixed REGISTER_BASED_CONTROL layout built around the first alMODBUSTEL
 * entry.
 */
using System.ComponentModel;
using DRAVEVIO.SCLTool.Utilities;

namespace DRAVEVIO.SCLTool.TreeNodes.TreeNodeProperties
{
    public class INCDOIProperties : DOIProperties
    {
        const string _subType = "REGISTER_BASED_CONTROL";
        int _indicationChannelnumber;
        DOTypeDataCategory _indicationDataCategoryINC;
        int _indicationDataNumber;
        int _commandChannelnumber;
        DOTypeDataCategory _commandDataCategory;
        int _commandDataNumber;
        string _scale = string.Empty;

        /// <summary>
        /// Starts from an existing DOIProperties handed to SetBaseDOIProperties; the address fields
        /// begin at zero and the enum defaults.
        /// </summary>
        public INCDOIProperties(DOIProperties doiProperties)
        {
            SetBaseDOIProperties(doiProperties);
        }

        #region Addresses
        /// <summary>
        /// Grouped under Addresses in a property grid; every setter below follows the same
        /// store-then-notify pattern.
        /// </summary>
        [CategoryAttribute("Addresses"),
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

        [CategoryAttribute("Addresses"),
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

        [CategoryAttribute("Addresses"),
         BrowsableAttribute(true)]
        public int SPACommandDataNumber
        {
            get
            {
                return _commandDataNumber;
            }
            set
            {
                _commandDataNumber = value;
                if (ShortAddressChanged != null)
                {
                    ShortAddressChanged(this.ShortAddress);
                }
            }
        }

        [CategoryAttribute("Addresses"),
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

        [CategoryAttribute("Addresses"),
         BrowsableAttribute(true)]
        public DOTypeDataCategory SPAIndicationDataCategory
        {
            get
            {
                return _indicationDataCategoryINC;
            }
            set
            {
                _indicationDataCategoryINC = value;
                if (ShortAddressChanged != null)
                {
                    ShortAddressChanged(this.ShortAddress);
                }
            }
        }

        [CategoryAttribute("Addresses"),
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
        #endregion

        #region Scale and Unit
        /// <summary>
        /// ReadOnly only blocks editing in a property grid; code can still assign it, and the
        /// setter still notifies.
        /// </summary>
        [CategoryAttribute("Scale and Unit"),
         BrowsableAttribute(true),
         ReadOnly(true)]
        public string Scale
        {
            get
            {
                return _scale;
            }
            set
            {
                _scale = value;
                if (ShortAddressChanged != null)
                {
                    ShortAddressChanged(this.ShortAddress);
                }
            }
        }
        #endregion

        /// <summary>
        /// Hidden from the property grid. Example: indication channel 2 and number 10, command
        /// channel 3 and number 11, and an empty Scale give CDC,2,a,10,3,b,11. Here CDC is
        /// CommonDataClass, and a and b are the category strings from ConvertEnumTypes; a Scale of
        /// 0.5 appends ,0.5.
        /// </summary>
        [BrowsableAttribute(false)]
        public override string ShortAddress
        {
            get
            {
                string shortaddress = this.CommonDataClass +
                    "," +
                    this.SPAIndicationChannelNumber.ToString() +
                    "," +
                    ConvertEnumTypes.GetStringFromDOTypeDataCategory(
                    this.SPAIndicationDataCategory) +
                    "," +
                    this.SPAIndicationDataNumber.ToString() +
                    "," +
                    this.SPACommandChannelNumber.ToString() +
                    "," +
                    ConvertEnumTypes.GetStringFromDOTypeDataCategory(
                    this.SPACommandDataCategory) +
                    "," +
                    this.SPACommandDataNumber.ToString();
                // An empty Scale adds no trailing field, so the result has seven or eight
                // comma-separated parts.
                if (Scale != "")
                {
                    shortaddress = shortaddress + "," + this.Scale.ToString();
                }
                return shortaddress;
            }
        }

        /// <summary>
        /// Joins CommonDataClass, the literal subtype, the first alMODBUSTEL entry twice and the
        /// digit 1, then Scale when set. alMODBUSTEL must hold at least one entry, and none of the
        /// SPA address properties appear.
        /// </summary>
        [BrowsableAttribute(false)]
        public override string ShortAddressMODBUS
        {
            get
            {
                string shortaddress = this.CommonDataClass +
                    ",REGISTER_BASED_CONTROL," +
                    alMODBUSTEL[0] +
                    "," +
                    alMODBUSTEL[0] +
                    "," + 1;
                if (Scale != "")
                {
                    shortaddress = shortaddress + "," + this.Scale.ToString();
                }
                return shortaddress;
            }
        }        
    }
}
