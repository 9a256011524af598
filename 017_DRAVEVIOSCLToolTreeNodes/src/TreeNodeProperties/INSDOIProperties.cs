/*
 * Holds the address properties of an INS data object instance for a property grid: SPA channel,
 * data category, data number and a scale. Every setter stores its value and then, if a
 * ShortAddressChanged handler is attached, passes it the recomputed ShortAddress, so listeners see
 * the string built from the current fields. ShortAddress and ShortAddressMODBUS are built on
 * demand from these fields and inherited members on each read; neither is cached.
 */
using System.ComponentModel;

namespace DRAVEVIO.SCLTool.TreeNodes.TreeNodeProperties
{
    public class INSDOIProperties : DOIProperties
    {
        const string _subType = "REGISTER";
        private int _channelNumber;
        private DOTypeDataCategory _dataCategory;
        private int _dataNumber;
        private INSDOTypeScale _scale;

        /// <summary>
        /// Fills the inherited state from an existing DOIProperties through SetBaseDOIProperties;
        /// the address fields keep their defaults until set.
        /// </summary>
        public INSDOIProperties(DOIProperties doiProperties)
        {
            SetBaseDOIProperties(doiProperties);
        }

        [Browsable(true)]
        [Category("Addresses")]
        public int SPAChannelNumber
        {
            get { return _channelNumber; }
            set
            {
                _channelNumber = value;

                if (ShortAddressChanged != null)
                {
                    ShortAddressChanged(this.ShortAddress);
                }
            }
        }
        [Browsable(true)]
        [Category("Addresses")]
        public DOTypeDataCategory SPADataCategory
        {
            get { return _dataCategory; }
            set
            {
                _dataCategory = value;

                if (ShortAddressChanged != null)
                {
                    ShortAddressChanged(this.ShortAddress);
                }
            }
        }
        [Browsable(true)]
        [Category("Addresses")]
        public int SPADataNumber
        {
            get { return _dataNumber; }
            set
            {
                _dataNumber = value;

                if (ShortAddressChanged != null)
                {
                    ShortAddressChanged(this.ShortAddress);
                }
            }
        }

        /// <summary>
        /// Hidden from the grid, where the read-only Scale string below stands in for it. Setting
        /// it still raises ShortAddressChanged because the scale can end ShortAddress.
        /// </summary>
        [Category("Scale and Unit")]
        [ReadOnly(true)]
        [Browsable(false)]
        public INSDOTypeScale ScaleType
        {
            get { return _scale; }
            set
            {
                _scale = value;

                if (ShortAddressChanged != null)
                {
                    ShortAddressChanged(this.ShortAddress);
                }
            }
        }

        [Category("Scale and Unit")]
        [ReadOnly(true)]
        [Browsable(true)]
        public string Scale
        {
            // NotApplicable shows as an empty cell rather than as its enum name.
            get { return (ScaleType == INSDOTypeScale.NotApplicable) ? "" : ScaleType.ToString(); }
        }


        [Browsable(false)]
        public override string ShortAddress
        {
            get
            {
                // Example: CommonDataClass "A", channel 3, data number 12 and no scale give
                // "A,3,<category text>,12"; any other scale adds a fifth field holding its enum
                // name.
                string a = CommonDataClass + "," + SPAChannelNumber.ToString() + "," + ConvertEnumTypes.GetStringFromDOTypeDataCategory(SPADataCategory) +
                    "," + SPADataNumber.ToString();
                if (ScaleType != INSDOTypeScale.NotApplicable)
                {
                    a += "," + ScaleType.ToString();
                }
                return a;
            }
        }

        [Browsable(false)]
        public override string ShortAddressMODBUS
        {
            get
            {
                // Replaces channel, category and number with the literal REGISTER, the first
                // alMODBUSTEL entry and a fixed "1"; the scale is appended the same way as in
                // ShortAddress.
                string a = CommonDataClass + ",REGISTER," + alMODBUSTEL[0] + "," + "1";
                if (ScaleType != INSDOTypeScale.NotApplicable)
                {
                    a += "," + ScaleType.ToString();
                }
                return a;
            }
        }
    }
}
