/*
 * Holds SPA addressing values for a DOI node on top of the shared DOI properties: a channel, a
 * data category, a data number, four event codes and a reserved flag. The constructor passes the
 * given DOIProperties to SetBaseDOIProperties. After that, each property only reads or writes its
 * own backing field, with no range checks or cross-checks.
 */
using System.ComponentModel;
using DRAVEVIO.SCLTool.TreeNodes.TreeNodeProperties;

namespace DRAVEVIO.SCLTool.TreeNodesForSCD.TreeNodeProperties
{
    public class DPSDOIProperties : DOIProperties
    {

        /// <summary>
        /// The constructor sets none of these fields, so they stay at zero, the enum's zero value
        /// or false until a setter runs.
        /// </summary>
        private int _channelNumber;
        private DOTypeDataCategory _dataCategory;
        private int _dataNumber;
        private int _intermediateEventCode;
        private int _invalidEventCode;
        private int _offEventCode;
        private int _onEventCode;
        private bool _useReserved;

        public DPSDOIProperties(DOIProperties doiProperties)
        {
            SetBaseDOIProperties(doiProperties);
        }

        #region Shown Fields
        /// <summary>
        /// Browsable(false) hides this and every other address in the class from a property grid,
        /// so only code can read or write them, and the Addresses category never shows.
        /// </summary>
        [Browsable(false)]
        [Category("Addresses")]
        public int SPAChannelNumber
        {
            get { return _channelNumber; }
            set { _channelNumber = value; }
        }

        [Browsable(false)]
        [Category("Addresses")]
        public DOTypeDataCategory SPADataCategory
        {
            get { return _dataCategory; }
            set { _dataCategory = value; }
        }

        [Browsable(false)]
        [Category("Addresses")]
        public int SPADataNumber
        {
            get { return _dataNumber; }
            set { _dataNumber = value; }
        }

        [Browsable(false)]
        [Category("Addresses")]
        public int SPAIntermediateEventCode
        {
            get { return _intermediateEventCode; }
            set { _intermediateEventCode = value; }
        }

        [Browsable(false)]
        [Category("Addresses")]
        public int SPAInvalidEventCode
        {
            get { return _invalidEventCode; }
            set { _invalidEventCode = value; }
        }

        [Browsable(false)]
        [Category("Addresses")]
        public int SPAOffEventCode
        {
            get { return _offEventCode; }
            set { _offEventCode = value; }
        }

        [Browsable(false)]
        [Category("Addresses")]
        public int SPAOnEventCode
        {
            get { return _onEventCode; }
            set { _onEventCode = value; }
        }

        /// <summary>
        /// Like the other properties here, this is a plain pass-through, and nothing in this class
        /// reads the flag.
        /// </summary>
        [Browsable(false)]
        [Category("Addresses")]
        public bool UseReserved
        {
            get { return _useReserved; }
            set { _useReserved = value; }
        }
        #endregion

    }
}
