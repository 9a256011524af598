/*
 * Extends the base DOI properties with the SPA address and value-display settings of an MV data
 * object. The address is a channel number, a data category and a data number; the display settings
 * are unit, multiplier, number of decimals and lower and upper limits. The constructor copies the
 * base values through SetBaseDOIProperties, and callers then fill the rest through the setters.
 * DataType is fixed, and every other property is shown read-only in the grid.
 */
using System;
using DRAVEVIO.SCLTool.TreeNodes.TreeNodeProperties;

namespace DRAVEVIO.SCLTool.TreeNodesForSCD.TreeNodeProperties
{
    /// <summary>
    /// This class contains the properties of a MV DOI node.
    /// </summary>
    public class MVDOIProperties: DOIProperties
    {
        #region private fields
        private int _channelNumber;
        private DOTypeDataCategory _dataCategory;
        private int _dataNumber;
        private Multiplier _multiplier;
        private int _numOfDec;
        private double _minLim;
        private double _maxLim;
        /// <summary>
        /// The unit starts at NoUnit explicitly, while Multiplier and SPADataCategory take their
        /// enum's zero value.
        /// </summary>
        private SIUnit _siUnit = SIUnit.NoUnit;

        private DRAVEVIO.SCLTool.Utilities.SCLToolException _sclToolMsgBox = new DRAVEVIO.SCLTool.Utilities.SCLToolException();
        #endregion

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="doiProperties"></param>
        public MVDOIProperties(DOIProperties doiProperties)
            : base()
        {
            // The explicit base() runs before the copy, so the values copied from doiProperties
            // replace whatever the base constructor set.
            SetBaseDOIProperties(doiProperties);
        }

        [System.ComponentModel.Category("Data Type")]
        [System.ComponentModel.Browsable(true), System.ComponentModel.ReadOnly(true)]
        public string DataType
        {
            // This property has no setter and no backing field, so every instance reports
            // "MV_SIMPLE".
            get { return "MV_SIMPLE"; } 
        }

        [System.ComponentModel.Browsable(true), System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Category("Addresses")]
        public int SPAChannelNumber
        {
            get { return _channelNumber; }
            set { _channelNumber = value; }
        }


        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("Addresses")]
        public DOTypeDataCategory SPADataCategory
        {
            get { return _dataCategory; }
            set { _dataCategory = value; }
        }

        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("Addresses")]
        public int SPADataNumber
        {
            get { return _dataNumber; }
            set { _dataNumber = value; }
        }

        [System.ComponentModel.Browsable(true), System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Category("Miscelleneous")]
        public SIUnit SIUnit
        {
            get { return _siUnit; }
            set { _siUnit = value; }
        }

        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Category("Miscelleneous")]
        [System.ComponentModel.Browsable(true)]
        public Multiplier Multiplier
        {
            get { return _multiplier; }
            set { _multiplier = value; }
        }

        [System.ComponentModel.Browsable(true), System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Category("Miscelleneous")]
        public int NumOfDec
        {
            // Any int is accepted, including negative values; nothing here limits the range.
            get { return _numOfDec; }
            set { _numOfDec = value; }
        }


        [System.ComponentModel.Browsable(true), System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Category("Miscelleneous")]
        public double MinLim
        {
            // MinLim and MaxLim both default to 0.0 and are never compared, so MinLim can be set
            // above MaxLim without any error.
            get { return _minLim; }
            set{_minLim = value;}
        }


        [System.ComponentModel.Category("Miscelleneous")]
        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Browsable(true)]
        public double MaxLim
        {
            get { return _maxLim; }
            set { _maxLim = value; }
        }
    }//class MVDOIProperties
}
