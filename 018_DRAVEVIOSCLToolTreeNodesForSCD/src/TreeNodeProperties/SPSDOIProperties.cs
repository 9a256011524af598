/*
 * Holds the address and scale data for a single-point status data object, seeded with base
 * properties taken from an existing DOIProperties. The address values are shown read-only in a
 * property grid under "Addresses". The scale is stored as an enum through Scaletype, which is
 * hidden from the grid. It is shown through a read-only Scale string that turns NotApplicable into
 * an empty value.
 */
using System.ComponentModel;
using DRAVEVIO.SCLTool.TreeNodes.TreeNodeProperties;

namespace DRAVEVIO.SCLTool.TreeNodesForSCD.TreeNodeProperties
{
    public class SPSDOIProperties : DOIProperties
    {
        #region Private Variables
        private int _channelNumber;
        private DOTypeDataCategory _dataCategory;
        private int _dataNumber;
        private string _offEventCode;
        private string _onEventCode;
        private SPSDOTypeScale _scale;
        #endregion

        #region Constructor
        /// <summary>
        /// Only the base properties come from the given object; the address fields and the scale
        /// start at their defaults.
        /// </summary>
        public SPSDOIProperties(DOIProperties doiProperties)
        {
            this.SetBaseDOIProperties(doiProperties);
        }
        #endregion
        #region Category of Properties

        #region SPA Address Properties

        /// <summary>
        /// ReadOnly(true) only stops editing in the property grid; code can still assign through
        /// the public setter.
        /// </summary>
        [Browsable(true)]
        [ReadOnly(true)]
        [Category("Addresses")]
        public int SPAChannelNumber
        {
            get { return _channelNumber; }
            set { _channelNumber = value; }
        }

        [Browsable(true)]
        [ReadOnly(true)]
        [Category("Addresses")]
        public DOTypeDataCategory SPADataCategory
        {
            get { return _dataCategory; }
            set { _dataCategory = value; }
        }

        [Browsable(true)]
        [ReadOnly(true)]
        [Category("Addresses")]
        public int SPADataNumber
        {
            get { return _dataNumber; }
            set { _dataNumber = value; }
        }

        [Browsable(true)]
        [ReadOnly(true)]
        [Category("Addresses")]
        public string SPAOffEventCode
        {
            get { return _offEventCode; }
            set { _offEventCode = value; }
        }

        [Browsable(true)]
        [ReadOnly(true)]
        [Category("Addresses")]
        public string SPAOnEventCode
        {
            get { return _onEventCode; }
            set { _onEventCode = value; }
        }
        #endregion

        #region Scale and Unit

        /// <summary>
        /// This is the only way to set the scale, because the visible Scale property has no setter.
        /// </summary>
        [ReadOnly(true)]
        [Category("Scale and Unit")]
        [Browsable(false)]
        public SPSDOTypeScale Scaletype
        {
            get
            {
                return _scale;
            }
            set
            {
                _scale = value;
            }
        }

        [ReadOnly(true)]
        [Category("Scale and Unit")]
        [Browsable(true)]
        public string Scale
        {
            get
            {
                // NotApplicable shows as an empty string. Any other value shows its enum member
                // name, so renaming a member changes what the grid displays.
                if (_scale == SPSDOTypeScale.NotApplicable)
                {
                    return string.Empty;
                }
                else
                {
                    return _scale.ToString();
                }
            }
        }

        #endregion
        #endregion
    }
}
