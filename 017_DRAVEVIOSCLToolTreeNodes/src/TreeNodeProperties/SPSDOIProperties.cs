/*
 * DOI properties that carry an SPA channel, data category, data number and off/on event codes.
 * Each setter raises ShortAddressChanged with a freshly built ShortAddress when anyone listens.
 * ShortAddress joins CommonDataClass and these fields with commas and adds the scale only when one
 * applies. ShortAddressMODBUS builds a different string from the fixed sub-type text, the first
 * MODBUS entry, the channel and the two event codes. The constructor copies shared DOI data
 * through SetBaseDOIProperties.
 */
using System.ComponentModel;

namespace DRAVEVIO.SCLTool.TreeNodes.TreeNodeProperties
{
    public class SPSDOIProperties : DOIProperties  //SPS
    {
        /// <summary>
        /// Only base DOI data is copied; the numeric SPA fields start at 0 and the event codes at
        /// null.
        /// </summary>
        public SPSDOIProperties(DOIProperties doiProperties)
        {
            SetBaseDOIProperties(doiProperties);
        }

        /// <summary>
        /// Fixed text placed second in the MODBUS address.
        /// </summary>
        private const string _subType = "BIT_WITH_SPA_EVENT";

        private int _channelNumber;

        [Category("Addresses"), Browsable(true)]
        public int SPAChannelNumber
        {
            get { return _channelNumber; }
            // Every address setter follows this pattern: store the value, then pass the rebuilt
            // ShortAddress to listeners so displayed addresses stay current.
            set
            {
                _channelNumber = value;
                if (null != ShortAddressChanged)
                {
                    ShortAddressChanged(ShortAddress);
                }
            }
        }

        private DOTypeDataCategory _dataCategory;

        [Category("Addresses"), Browsable(true)]
        public DOTypeDataCategory SPADataCategory
        {
            get { return _dataCategory; }
            set
            {
                _dataCategory = value;
                if (null != ShortAddressChanged)
                {
                    ShortAddressChanged(ShortAddress);
                }
            }
        }

        private int _dataNumber;

        [Category("Addresses"), Browsable(true)]
        public int SPADataNumber
        {
            get { return _dataNumber; }
            set
            {
                _dataNumber = value;
                if (null != ShortAddressChanged)
                {
                    ShortAddressChanged(ShortAddress);
                }
            }
        }

        /// <summary>
        /// This stays null until set; concatenation turns null into empty text, leaving an empty
        /// field between commas.
        /// </summary>
        private string _offEventCode;

        [Category("Addresses"), Browsable(true)]
        public string SPAOffEventCode
        {
            get { return _offEventCode; }
            set
            {
                _offEventCode = value;
                if (null != ShortAddressChanged)
                {
                    ShortAddressChanged(ShortAddress);
                }
            }
        }

        private string _onEventCode;

        [Category("Addresses"), Browsable(true)]
        public string SPAOnEventCode
        {
            get { return _onEventCode; }
            set
            {
                _onEventCode = value;
                if (null != ShortAddressChanged)
                {
                    ShortAddressChanged(ShortAddress);
                }
            }
        }

        private SPSDOTypeScale _scale = SPSDOTypeScale.NotApplicable;

        /// <summary>
        /// Hidden from the grid; the visible Scale property shows it as text.
        /// </summary>
        [Category("Scale and Unit"), ReadOnly(true), Browsable(false)]
        public SPSDOTypeScale Scaletype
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
                    ShortAddressChanged(ShortAddress);
                }
            }
        }

        [Category("Scale and Unit"), ReadOnly(true), Browsable(true)]
        public string Scale
        {
            // Returns empty text for NotApplicable, and ShortAddress uses that to leave the scale
            // field out.
            get
            {
                if (_scale != SPSDOTypeScale.NotApplicable)
                {
                    return _scale.ToString();
                }
                else
                {
                    return "";
                }
            }
        }

        [Browsable(false)]
        public override string ShortAddress
        {
            get
            {
                // With channel 2, data number 5, off code "10" and on code "11", the result is
                // CommonDataClass, "2", the category's text, "5", "10" and "11" joined by commas.
                string strShortAddress = CommonDataClass + "," + this.SPAChannelNumber.ToString() + "," +
                    ConvertEnumTypes.GetStringFromDOTypeDataCategory(this.SPADataCategory) + "," +
                    this.SPADataNumber.ToString() + "," + this.SPAOffEventCode + "," + this.SPAOnEventCode;
                // Adds a seventh comma-separated field only when a scale is set, so the address
                // can have six or seven fields.
                if (Scale != "")
                {
                    strShortAddress = strShortAddress + "," + this.Scale.ToString();
                }
                return strShortAddress;
            }
        }
        [Browsable(false)]
        public override string ShortAddressMODBUS
        {
            get
            {
                // This needs alMODBUSTEL to have at least one entry, and unlike ShortAddress it
                // leaves out the category, data number and scale.
                string strShortAddressmodbus = CommonDataClass + "," + _subType + "," + alMODBUSTEL[0] + "," +
                   this.SPAChannelNumber.ToString() + "," + this.SPAOffEventCode + "," + this.SPAOnEventCode;
                return strShortAddressmodbus;
            }
        }
    }
}
