/*
 * Property object for an INS data object instance. It copies the shared DOI values from a given
 * DOIProperties and adds an SPA address (channel, data category, data number) plus a scale. The
 * scale is stored as an INSDOTypeScale but is shown only through the string property Scale.
 */
using System.ComponentModel;
using DRAVEVIO.SCLTool.TreeNodes.TreeNodeProperties;

namespace DRAVEVIO.SCLTool.TreeNodesForSCD.TreeNodeProperties
{
    public class INSDOIProperties : DOIProperties
    {
        /// <summary>
        /// The int fields stay 0 until assigned.
        /// </summary>
        private int _channelNumber;
        private DOTypeDataCategory _dataCategory;
        private int _dataNumber;
        private INSDOTypeScale _scale;

        public INSDOIProperties(DOIProperties doiProperties)
        {
            SetBaseDOIProperties(doiProperties);
        }

        [Browsable(true)]
        [Category("Addresses")]
        [ReadOnly(true)]
        public int SPAChannelNumber
        {
            get { return _channelNumber; }
            set
            {
                _channelNumber = value;
            }
        }
        [Browsable(true)]
        [Category("Addresses")]
        [ReadOnly(true)]
        public DOTypeDataCategory SPADataCategory
        {
            get { return _dataCategory; }
            set
            {
                _dataCategory = value;
            }
        }
        [Browsable(true)]
        [Category("Addresses")]
        [ReadOnly(true)]
        public int SPADataNumber
        {
            get { return _dataNumber; }
            set
            {
                _dataNumber = value;
            }
        }

        /// <summary>
        /// Hidden from the grid by Browsable(false); the Scale property below presents this value
        /// instead.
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
            }
        }

        [Category("Scale and Unit")]
        [ReadOnly(true)]
        [Browsable(true)]
        public string Scale
        {
            // NotApplicable is shown as an empty string, and any other value shows its enum name
            // as returned by ToString. Scale has no setter, so assign ScaleType to change what it
            // shows.
            get { return (ScaleType == INSDOTypeScale.NotApplicable) ? "" : ScaleType.ToString(); }
        }
    }
}
