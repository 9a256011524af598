/*
 * Holds the address and scaling data of a CMV data object instance so that a property grid can
 * show it. The constructor takes over the shared DOI data through SetBaseDOIProperties. Nine
 * fields, each exposed by one property, carry the data type text, the channel, category and number
 * address, and the unit, multiplier, decimals and limits. Every property is marked Browsable and
 * ReadOnly, so a property grid shows it but does not let the user edit it. Code can still assign
 * values through the setters, which store them unchanged.
 */
using System;
using System.ComponentModel;
using DRAVEVIO.SCLTool.TreeNodes.TreeNodeProperties;

namespace DRAVEVIO.SCLTool.TreeNodesForSCD.TreeNodeProperties
{
    /// <summary>
    /// This class stores the address specification of a complex measured value (CMV) DOI, in the ten-field
    /// layout that it shares with the MV class.
    /// </summary>
    public class CMVDOIProperties : DOIProperties
    {
        /// <summary>
        /// Starts as CMV_SIMPLE and changes only when the DataType setter is called.
        /// </summary>
        private string _dataType = "CMV_SIMPLE";
        private int _channelNumber;
        private DOTypeDataCategory _dataCategory;
        private int _dataNumber;
        /// <summary>
        /// SIUnit starts explicitly at NoUnit, while the multiplier, the data category and the
        /// numeric fields start at their type defaults, which is zero or the enum's zero value.
        /// </summary>
        private SIUnit _siUnit = SIUnit.NoUnit;
        private Multiplier _multiplier;
        private int _numOfDec;
        private double _minLim;
        private double _maxLim;

        public CMVDOIProperties(DOIProperties doiProperties)
        {
            // The base DOI data comes only from this argument, and this class keeps no field that
            // refers to doiProperties.
            SetBaseDOIProperties(doiProperties);
        }

        /// <summary>
        /// ReadOnly(true) only affects how a property grid presents the value; assignments from
        /// code through the setter still succeed.
        /// </summary>
        [Category("Data Type")]
        [Browsable(true)]
        [ReadOnly(true)]
        public string DataType
        {
            get { return _dataType; }
            set { _dataType = value; }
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
        [Category("Addresses")] [Browsable(true)]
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
        /// The category name is used as spelled, so these five properties group together under that
        /// exact heading in a property grid.
        /// </summary>
        [Category("Miscelleneous")]
        [Browsable(true)]
        [ReadOnly(true)]
        public SIUnit SIUnit
        {
            get { return _siUnit; }
            set
            {
                _siUnit = value;
            }
        }
        [Browsable(true)]
        [Category("Miscelleneous")]
        [ReadOnly(true)]
        public Multiplier Multiplier
        {
            get { return _multiplier; }
            set
            {
                _multiplier = value;
            }
        }

        [Category("Miscelleneous")] [Browsable(true)] [ReadOnly(true)]
        public int NumOfDec
        {
            get { return _numOfDec; }
            set
            {
                _numOfDec = value;
            }
        }

        /// <summary>
        /// MinLim and MaxLim are stored independently, and nothing here checks one against the
        /// other.
        /// </summary>
        [Browsable(true)] [Category("Miscelleneous")]
        [ReadOnly(true)]
        public double MinLim
        {
            get { return _minLim; }
            set
            {
                _minLim = value;
            }
        }

        [Category("Miscelleneous")] [Browsable(true)]
        [ReadOnly(true)]
        public double MaxLim
        {
            get { return _maxLim; }
            set
            {
                _maxLim = value;
            }
        }
    }
}
