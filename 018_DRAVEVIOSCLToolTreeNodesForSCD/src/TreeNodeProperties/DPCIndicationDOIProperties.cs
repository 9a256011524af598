/*
 * Holds the indication-side SPA address of a DPC data object whose sub type is IndicationOnly, so
 * that a property grid can show it. The constructor takes over the shared DOI data and then fixes
 * the sub type. DPCSubTypePropertyBuilder reads that sub type to choose its IndicationOnly branch.
 * That branch casts to this class, writes these eight values as fields 2 to 9 of a comma-separated
 * address string, and reads them back from the same positions. All eight properties are Browsable
 * and ReadOnly for the grid, but code can read and write them freely.
 */
using DRAVEVIO.SCLTool.TreeNodes.TreeNodeProperties;
namespace DRAVEVIO.SCLTool.TreeNodesForSCD.TreeNodeProperties
{
    #region DPCIndicationDOTTypeProperties

	/// <summary>
	/// Only the indication group lives here, with no selected, command or override groups, so the
	/// builder's layout for this class has just ten fields.
	/// </summary>
	public class DPCIndicationDOIProperties : DPCBaseDOIProperties
    {
        private int _indicationChannelNumber;
        private DOTypeDataCategory _indicationDataCategory;
        private int _indicationDataNumber;
        private bool _useReserved;
        private int _indicationInvalidCode;
        private int _indicationOffEvent;
        private int _indicationOnEvent;
        private int _indicationIntermediate;
   
        public DPCIndicationDOIProperties(DOIProperties doiProperties)
        {
            base.SetBaseDOIProperties(doiProperties);
            // Assigned after the base data, so a freshly built object reports IndicationOnly. That
            // is the only branch of CreateDPCAddressValue that casts to this class.
            this.DPCSubType = DPCDOTypeSubType.IndicationOnly;
        }

        /// <summary>
        /// All eight properties store their values unchanged; the builder supplies their meaning
        /// through each one's position in the address string.
        /// </summary>
        [System.ComponentModel.Category("Indication Addresses")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.ReadOnly(true)]
        public int SPAIndicationChannelNumber
        {
            get { return _indicationChannelNumber; }
            set
            {
                _indicationChannelNumber = value;
            }
        }

        [System.ComponentModel.Category("Indication Addresses")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.ReadOnly(true)]
        public DOTypeDataCategory SPAIndicationDataCategory
        {
            get { return _indicationDataCategory; }
            set
            {
                _indicationDataCategory = value;
            }
        }

        [System.ComponentModel.Category("Indication Addresses")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.ReadOnly(true)]
        public int SPAIndicationDataNumber
        {
            get { return _indicationDataNumber; }
            set
            {
                _indicationDataNumber = value;
            }
        }

        /// <summary>
        /// Written by string concatenation as True or False at index 5 of the address string, and
        /// parsed back with Convert.ToBoolean.
        /// </summary>
        [System.ComponentModel.Category("Indication Addresses")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.ReadOnly(true)]
        public bool UseReserved
        {
            get { return _useReserved; }
            set
            {
                _useReserved = value;
            }
        }

        /// <summary>
        /// The four event codes occupy indexes 6 to 9 in the order invalid, off, on, intermediate,
        /// both when the builder writes them and when it reads them.
        /// </summary>
        [System.ComponentModel.Category("Indication Addresses")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.ReadOnly(true)]
        public int SPAIndicationInvalidEventCode
        {
            get { return _indicationInvalidCode; }
            set
            {
                _indicationInvalidCode = value;
            }
        }

        [System.ComponentModel.Category("Indication Addresses")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.ReadOnly(true)]
        public int SPAIndicationOffEventCode
        {
            get { return _indicationOffEvent; }
            set
            {
                _indicationOffEvent = value;
            }
        }

        [System.ComponentModel.Category("Indication Addresses")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.ReadOnly(true)]
        public int SPAIndicationOnEventCode
        {
            get { return _indicationOnEvent; }
            set
            {
                _indicationOnEvent = value;
            }
        }

        [System.ComponentModel.Category("Indication Addresses")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.ReadOnly(true)]
        public int SPAIndicationIntermediateEventCode
        {
            get { return _indicationIntermediate; }
            set
            {
                _indicationIntermediate = value;
            }
        }
    }
    #endregion
}
