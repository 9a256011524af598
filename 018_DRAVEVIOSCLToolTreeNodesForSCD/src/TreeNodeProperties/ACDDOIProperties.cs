/*
 * Extends the base DOI properties with the SPA addressing of an ACD data object. It holds a data
 * type string, five address groups (general, phase A, phase B, phase C and neutral), and a bit
 * number and parameter for direction. Each address group has the same five values: channel number,
 * data category, data number, off event code and on event code. The constructor copies the base
 * values through SetBaseDOIProperties, and callers then fill the ACD fields through the setters.
 * ShortAddress flattens all of these values into one comma-separated string in a fixed order,
 * using ConvertEnumTypes to turn each data category into a one-letter code.
 */
using System;
using DRAVEVIO.SCLTool.TreeNodes.TreeNodeProperties;

namespace DRAVEVIO.SCLTool.TreeNodesForSCD.TreeNodeProperties
{
    /// <summary>
    /// This class contains the properties of a ACD DOI node.
    /// </summary>
    public class ACDDOIProperties : DOIProperties
    {
        #region private fields
        /// <summary>
        /// The string fields start empty rather than null. A setter can still store null, and
        /// string concatenation in ShortAddress writes that as an empty field.
        /// </summary>
        private string _dataType = string.Empty;
        private string _bitNumber = string.Empty;
        private string _SPAParameter = string.Empty;
        /// <summary>
        /// The int fields default to 0, and the category fields default to the enum's zero value,
        /// until a setter runs. ShortAddress writes these defaults unchanged if a group is never
        /// filled in.
        /// </summary>
        private int _generalChannelNumber;
        private DOTypeDataCategory _generalDataCategory;
        private int _generalDataNumber;
        private int _generalOffEvent;
        private int _generalOnEvent;
        private int _phaseAChannelNumber;
        private DOTypeDataCategory _phaseADataCategory;
        private int _phaseADataNumber;
        private int _phaseAOffEvent;
        private int _phaseAOnEvent;
        private int _phaseBChannelNumber;
        private DOTypeDataCategory _phaseBDataCategory;
        private int _phaseBDataNumber;
        private int _phaseBOffEvent;
        private int _phaseBOnEvent;
        private int _phaseCChannelNumber;
        private DOTypeDataCategory _phaseCDataCategory;
        private int _phaseCDataNumber;
        private int _phaseCOffEvent;
        private int _phaseCOnEvent;
        private int _neutralChannelNumber;
        private DOTypeDataCategory _neutralDataCategory;
        private int _neutralDataNumber;
        private int _neutralOffEvent;
        private int _neutralOnEvent;
        private const string _subType = "BIT_WITH_SPA_EVENT";
        #endregion

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="doiProperties"></param>
        public ACDDOIProperties(DOIProperties doiProperties)
        {
            // Only the base DOI values are copied here. Every ACD-specific field keeps its default
            // until a caller assigns it.
            SetBaseDOIProperties(doiProperties);
        }

        /// <summary>
        /// DataType is the only property in this class marked ReadOnly, so the grid cannot edit it.
        /// It becomes the second field of ShortAddress, after CommonDataClass.
        /// </summary>
        [System.ComponentModel.Category("Data Type")]
        [System.ComponentModel.Browsable(true), System.ComponentModel.ReadOnly(true)]
        public string DataType
        {
            get { return _dataType; }
            set { _dataType = value; }
        }

        /// <summary>
        /// General SPA Channel Number
        /// </summary>
        [System.ComponentModel.Category("General Addresses")]
        [System.ComponentModel.Browsable(true)]
        public int GeneralSPAChannelNumber
        {
            // This is the first of the five address groups. Each group's five properties are
            // written by ShortAddress in the same order they are declared: channel number, data
            // category, data number, off event code, on event code.
            get { return _generalChannelNumber; }
            set { _generalChannelNumber = value; }
        }

        /// <summary>
        /// General SPA Data Category
        /// </summary>
        [System.ComponentModel.Category("General Addresses")]
        [System.ComponentModel.Browsable(true)]
        public DOTypeDataCategory GeneralSPADataCategory
        {
            // The stored value is an enum, but ShortAddress writes it as "I", "O" or "V". Any
            // other value falls back to "I".
            get { return _generalDataCategory; }
            set { _generalDataCategory = value; }
        }

        [System.ComponentModel.Category("General Addresses")]
        [System.ComponentModel.Browsable(true)]
        public int GeneralSPADataNumber
        {
            get { return _generalDataNumber; }
            set { _generalDataNumber = value; }
        }

        [System.ComponentModel.Category("General Addresses")]
        [System.ComponentModel.Browsable(true)]
        public int GeneralSPAOffEventCode
        {
            // The off event code comes before the on event code in ShortAddress, in every group.
            get { return _generalOffEvent; }
            set { _generalOffEvent = value; }
        }

        [System.ComponentModel.Category("General Addresses")]
        [System.ComponentModel.Browsable(true)]
        public int GeneralSPAOnEventCode
        {
            get { return _generalOnEvent; }
            set { _generalOnEvent = value; }
        }

        /// <summary>
        /// The phase A group has the same five-value layout as the general group and follows it in
        /// ShortAddress.
        /// </summary>
        [System.ComponentModel.Category("Phase A Addresses")]
        [System.ComponentModel.Browsable(true)]
        public int PhaseASPAChannelNumber
        {
            get { return _phaseAChannelNumber; }
            set { _phaseAChannelNumber = value; }
        }

        [System.ComponentModel.Category("Phase A Addresses")]
        [System.ComponentModel.Browsable(true)]
        public DOTypeDataCategory PhaseASPADataCategory
        {
            get { return _phaseADataCategory; }
            set { _phaseADataCategory = value; }
        }

        [System.ComponentModel.Category("Phase A Addresses")]
        [System.ComponentModel.Browsable(true)]
        public int PhaseASPADataNumber
        {
            get { return _phaseADataNumber; }
            set { _phaseADataNumber = value; }
        }

        [System.ComponentModel.Category("Phase A Addresses")]
        [System.ComponentModel.Browsable(true)]
        public int PhaseASPAOffEventCode
        {
            get { return _phaseAOffEvent; }
            set { _phaseAOffEvent = value; }
        }

        [System.ComponentModel.Category("Phase A Addresses")]
        [System.ComponentModel.Browsable(true)]
        public int PhaseASPAOnEventCode
        {
            get { return _phaseAOnEvent; }
            set { _phaseAOnEvent = value; }
        }

        /// <summary>
        /// The phase B group follows phase A in ShortAddress, with the same five values in the same
        /// order.
        /// </summary>
        [System.ComponentModel.Category("Phase B Addresses")]
        [System.ComponentModel.Browsable(true)]
        public int PhaseBSPAChannelNumber
        {
            get { return _phaseBChannelNumber; }
            set { _phaseBChannelNumber = value; }
        }

        [System.ComponentModel.Category("Phase B Addresses")]
        [System.ComponentModel.Browsable(true)]
        public DOTypeDataCategory PhaseBSPADataCategory
        {
            get { return _phaseBDataCategory; }
            set { _phaseBDataCategory = value; }
        }

        [System.ComponentModel.Category("Phase B Addresses")]
        [System.ComponentModel.Browsable(true)]
        public int PhaseBSPADataNumber
        {
            get { return _phaseBDataNumber; }
            set { _phaseBDataNumber = value; }
        }

        [System.ComponentModel.Category("Phase B Addresses")]
        [System.ComponentModel.Browsable(true)]
        public int PhaseBSPAOffEventCode
        {
            get { return _phaseBOffEvent; }
            set { _phaseBOffEvent = value; }
        }

        [System.ComponentModel.Category("Phase B Addresses")]
        [System.ComponentModel.Browsable(true)]
        public int PhaseBSPAOnEventCode
        {
            get { return _phaseBOnEvent; }
            set { _phaseBOnEvent = value; }
        }

        /// <summary>
        /// The phase C group follows phase B in ShortAddress.
        /// </summary>
        [System.ComponentModel.Category("Phase C Addresses")]
        [System.ComponentModel.Browsable(true)]
        public int PhaseCSPAChannelNumber
        {
            get { return _phaseCChannelNumber; }
            set { _phaseCChannelNumber = value; }
        }

        [System.ComponentModel.Category("Phase C Addresses")]
        [System.ComponentModel.Browsable(true)]
        public DOTypeDataCategory PhaseCSPADataCategory
        {
            get { return _phaseCDataCategory; }
            set { _phaseCDataCategory = value; }
        }

        [System.ComponentModel.Category("Phase C Addresses")]
        [System.ComponentModel.Browsable(true)]
        public int PhaseCSPADataNumber
        {
            get { return _phaseCDataNumber; }
            set { _phaseCDataNumber = value; }
        }

        [System.ComponentModel.Category("Phase C Addresses")]
        [System.ComponentModel.Browsable(true)]
        public int PhaseCSPAOffEventCode
        {
            get { return _phaseCOffEvent; }
            set { _phaseCOffEvent = value; }
        }

        [System.ComponentModel.Category("Phase C Addresses")]
        [System.ComponentModel.Browsable(true)]
        public int PhaseCSPAOnEventCode
        {
            get { return _phaseCOnEvent; }
            set { _phaseCOnEvent = value; }
        }

        /// <summary>
        /// The neutral group is the last of the five address groups in ShortAddress.
        /// </summary>
        [System.ComponentModel.Category("Neutral Addresses")]
        [System.ComponentModel.Browsable(true)]
        public int NeutralSPAChannelNumber
        {
            get { return _neutralChannelNumber; }
            set { _neutralChannelNumber = value; }
        }

        [System.ComponentModel.Category("Neutral Addresses")]
        [System.ComponentModel.Browsable(true)]
        public DOTypeDataCategory NeutralSPADataCategory
        {
            get { return _neutralDataCategory; }
            set { _neutralDataCategory = value; }
        }

        [System.ComponentModel.Category("Neutral Addresses")]
        [System.ComponentModel.Browsable(true)]
        public int NeutralSPADataNumber
        {
            get { return _neutralDataNumber; }
            set { _neutralDataNumber = value; }
        }

        [System.ComponentModel.Category("Neutral Addresses")]
        [System.ComponentModel.Browsable(true)]
        public int NeutralSPAOffEventCode
        {
            get { return _neutralOffEvent; }
            set { _neutralOffEvent = value; }
        }

        [System.ComponentModel.Category("Neutral Addresses")]
        [System.ComponentModel.Browsable(true)]
        public int NeutralSPAOnEventCode
        {
            get { return _neutralOnEvent; }
            set { _neutralOnEvent = value; }
        }

        /// <summary>
        /// The category string as spelled here is the heading the grid shows. This value is written
        /// as the final field of ShortAddress, after SPAParameterForDirection.
        /// </summary>
        [System.ComponentModel.Category("Dicectional Addresses")]
        [System.ComponentModel.Browsable(true)]
        public string BitNumberForDirection
        {
            get { return _bitNumber; }
            set { _bitNumber = value; }
        }

        /// <summary>
        /// ShortAddress writes this parameter before BitNumberForDirection, which is the reverse of
        /// their declaration order.
        /// </summary>
        [System.ComponentModel.Category("Dicectional Addresses")]
        [System.ComponentModel.Browsable(true)]
        public string SPAParameterForDirection
        {
            get { return _SPAParameter; }
            set { _SPAParameter = value; }
        }

        /// <summary>
        /// Hidden from the grid because it only repeats, in packed form, values that the visible
        /// properties already show.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public override string ShortAddress
        {
            get
            {
                // Produces exactly 29 fields separated by 28 commas. The order is CommonDataClass,
                // DataType, then the five values of the general, A, B, C and neutral groups, then
                // the direction parameter and bit number. For example, with CommonDataClass "ACD",
                // DataType "DT" and a general group of 1, InputData, 5, 10, 11, the string begins
                // "ACD,DT,1,I,5,10,11,". There is no escaping, so field positions hold only while
                // the string values contain no comma.
                return (CommonDataClass + "," +
                        DataType + "," +
                        GeneralSPAChannelNumber.ToString() + "," +
                        ConvertEnumTypes.GetStringFromDOTypeDataCategory(GeneralSPADataCategory) + "," +
                        GeneralSPADataNumber.ToString() + "," +
                        GeneralSPAOffEventCode.ToString() + "," +
                        GeneralSPAOnEventCode.ToString() + "," +
                        PhaseASPAChannelNumber.ToString() + "," +
                        ConvertEnumTypes.GetStringFromDOTypeDataCategory(PhaseASPADataCategory) + "," +
                        PhaseASPADataNumber.ToString() + "," +
                        PhaseASPAOffEventCode.ToString() + "," +
                        PhaseASPAOnEventCode.ToString() + "," +
                        PhaseBSPAChannelNumber.ToString() + "," +
                        ConvertEnumTypes.GetStringFromDOTypeDataCategory(PhaseBSPADataCategory) + "," +
                        PhaseBSPADataNumber.ToString() + "," +
                        PhaseBSPAOffEventCode.ToString() + "," +
                        PhaseBSPAOnEventCode.ToString() + "," +
                        PhaseCSPAChannelNumber.ToString() + "," +
                        ConvertEnumTypes.GetStringFromDOTypeDataCategory(PhaseCSPADataCategory) + "," +
                        PhaseCSPADataNumber.ToString() + "," +
                        PhaseCSPAOffEventCode.ToString() + "," +
                        PhaseCSPAOnEventCode.ToString() + "," +
                        NeutralSPAChannelNumber.ToString() + "," +
                        ConvertEnumTypes.GetStringFromDOTypeDataCategory(NeutralSPADataCategory) + "," +
                        NeutralSPADataNumber.ToString() + "," +
                        NeutralSPAOffEventCode.ToString() + "," +
                        NeutralSPAOnEventCode.ToString() + "," +
                        SPAParameterForDirection + "," +
                        BitNumberForDirection);
            }
        }
    }//class ACDDOIProperties
}
