using System;
using System.ComponentModel;
using DRAVEVIO.SCLTool.TreeNodesForSCD.TreeNodeProperties;
using DRAVEVIO.SCLTool.TreeNodes.TreeNodeProperties;

namespace DRAVEVIO.SCLTool.TreeNodesForSCD.TreeNodeProperties
{
    /// <summary>
    /// This class is used to save the properties related to various IEC DOTypes and its sub types in the "DEL" DOType specified in 61850-7-3 Pg 54.
    /// This class has been inherited by the classes which handle properties relating to all IEC DOTypes and its sub types present in 
    /// subclause 9.2 Table 2 of TRO 1541 Draft V0.6.3   
    /// </summary>
    public class DELDOIProperties : DOIProperties
    {
        public DELDOIProperties(DOIProperties doiProperties)
        {
            SetBaseDOIProperties(doiProperties);
        }
        #region Properties

        // SInCE THE EDITOR FOR THE "DEL" DOTYPE HAS BEEN REMOVED THAT MEANS THAT THE "DEL" DOTYPE IS ENTIRELY AUTO GENERATED.
        // SO THE USER CANNOT CHANGE THE PROPERTIES RELATING TO THIS DOTYPE. THE PROPERTIES ARE HENCE ALL READONLY

        #region Declaration

        int _phaseABChannelNumber;
        int _phaseBCChannelNumber;
        int _phaseCAChannelNumber;
        DOTypeDataCategory _phaseABDataCategory;
        DOTypeDataCategory _phaseBCDataCategory;
        DOTypeDataCategory _phaseCADataCategory;
        int _phaseABDataNumber;
        int _phaseBCDataNumber;
        int _phaseCADataNumber;
        
        string _phaseScale = string.Empty;
        SIUnit _siUnit = SIUnit.NoUnit;
        Multiplier _multiplier;
        long _minLim = 0;
        long _maxLim = 0;
        
        #endregion Declaration

        #region Address Information for the three phases AB, BC, CA

        [Category("Phase AB Addresses")]
        [Browsable(true)]
        [ReadOnly(true)]
        public int PhaseASPAChannelNumber
        {
            get
            {
                return _phaseABChannelNumber;
            }
            set
            {
                _phaseABChannelNumber = value;
            }
        }
        /// <summary>
        /// This property specifies the ABDataCategory for the 3 phases AB BC and CA in the AnaValID Object.
        /// </summary>
        [Category("Phase AB Addresses")]
        [Browsable(true)]
        [ReadOnly(true)]
        public DOTypeDataCategory PhaseABSPADataCategory
        {
            get
            {
                return _phaseABDataCategory;
            }
            set
            {
                _phaseABDataCategory = value;
            }
        }
        [Category("Phase AB Addresses")]
        [Browsable(true)]
        [ReadOnly(true)]
        public int PhaseASPABDataNumber
        {
            get
            {
                return _phaseABDataNumber;
            }
            set
            {
                _phaseABDataNumber = value;
            }
        }

        [Category("Phase BC Addresses")]
        [Browsable(true)]
        [ReadOnly(true)]
        public int PhaseBCSPAChannelNumber
        {
            get
            {
                return _phaseBCChannelNumber;
            }
            set
            {
                _phaseBCChannelNumber = value;
            }
        }
        /// <summary>
        /// This property specifies the ABDataCategory for the 3 phases AB BC and CA in the AnaValID Object.
        /// </summary>
        [Category("Phase BC Addresses")]
        [Browsable(true)]
        [ReadOnly(true)]
        public DOTypeDataCategory PhaseBCSPADataCategory
        {
            get
            {
                return _phaseBCDataCategory;
            }
            set
            {
                _phaseBCDataCategory = value;
            }
        }
        [Category("Phase BC Addresses")]
        [Browsable(true)]
        [ReadOnly(true)]
        public int PhaseBCSPADataNumber
        {
            get
            {
                return _phaseBCDataNumber;
            }
            set
            {
                _phaseBCDataNumber = value;
            }
        }

        [Category("Phase CA Addresses")]
        [Browsable(true)]
        [ReadOnly(true)]
        public int PhaseCASPAChannelNumber
        {
            get
            {
                return _phaseCAChannelNumber;
            }
            set
            {
                _phaseCAChannelNumber = value;
            }
        }
        /// <summary>
        /// This property specifies the ABDataCategory for the 3 phases AB BC and CA in the AnaValID Object.
        /// </summary>
        [Category("Phase CA Addresses")]
        [Browsable(true)]
        [ReadOnly(true)]
        public DOTypeDataCategory PhaseCASPADataCategory
        {
            get
            {
                return _phaseCADataCategory;
            }
            set
            {
                _phaseCADataCategory = value;
            }
        }
        [Category("Phase CA Addresses")]
        [Browsable(true)]
        [ReadOnly(true)]
        public int PhaseCASPADataNumber
        {
            get
            {
                return _phaseCADataNumber;
            }
            set
            {
                _phaseCADataNumber = value;
            }
        }

        #endregion


        #region Data

        [Category("Data Type")]
        [Browsable(true)]
        [ReadOnly(true)]
        public string DataType
        {
            get
            {
                return "DEL_SIMPLE";
            }
        }


        #endregion Data 

        #region MISC


        [Category("Miscelleneous")]
        [Browsable(true)]
        [ReadOnly(true)]
        public SIUnit SIUnit
        {
            get
            {
                return _siUnit;
            }
            set
            {
                _siUnit = value;
            }
        }

        [Category("Miscelleneous")]
        [Browsable(true)]
        [ReadOnly(true)]
        public Multiplier Multiplier
        {
            get
            {
                return _multiplier;
            }
            set
            {
                _multiplier = value;
            }
        }

        [Category("Miscelleneous")]
        [Browsable(true)]
        [ReadOnly(true)]
        public int NumOfDec
        {
            get
            {
                return 0;
            }
        }

        [Category("Miscelleneous")]
        [Browsable(true)]
        [ReadOnly(true)]
        public long MinLim
        {
            get
            {
                return _minLim;
            }
            set
            {
                _minLim = value;
            }
        }
        [Category("Miscelleneous")]
        [Browsable(true)]
        [ReadOnly(true)]
        public long MaxLim
        {
            get
            {
                return _maxLim;
            }
            set
            {
                _maxLim = value;
            }
        }
        #endregion MISC

        #endregion Properties
    }
}
