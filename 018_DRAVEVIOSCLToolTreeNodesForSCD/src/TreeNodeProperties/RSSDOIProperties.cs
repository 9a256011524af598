/*
 * Holds SPA addresses for a DOI node in four groups (general, phase A, phase B and phase C) and
 * flattens them into one comma-separated ShortAddress string. The general and phase A groups carry
 * a channel, data category, data number, reversed flag and off and on event codes. Phases B and C
 * carry only channel, category and number. The constructor seeds the inherited DOI values through
 * SetBaseDOIProperties, the properties are plain field pass-throughs, and ShortAddress reads them
 * back in a fixed order each time it is asked.
 */
using System.ComponentModel;
using DRAVEVIO.SCLTool.TreeNodes.TreeNodeProperties;


namespace DRAVEVIO.SCLTool.TreeNodesForSCD.TreeNodeProperties
{
    public class RSSDOIProperties : DOIProperties
    {
        #region private variables
        /// <summary>
        /// Only the two reversed flags get explicit initial values, and those equal the default;
        /// every field starts at zero, false or the enum's zero value.
        /// </summary>
        private int _generalChannelNumber;
        private DOTypeDataCategory _generalDataCategory;
        private int _generalDataNumber;
        private bool _generalUseReversed = false;
        private int _generalSPAOffEvent;
        private int _generalSPAOnEvent;

        /// <summary>
        /// Phases B and C have no reversed flag or event-code fields, so their groups are shorter
        /// in ShortAddress.
        /// </summary>
        private int _phsAChannelNumber;
        private DOTypeDataCategory _phaADataCategory;
        private int _phsADataNumber;

        private bool _phsAUseReversed = false;
        private int _phsASPAOffEvent;
        private int _phsASPAOnEvent;

        private int _phsBChannelNumber;
        private DOTypeDataCategory _phsBDataCategory;
        private int _phsBDataNumber;

        private int _phsCChannelNumber;
        private DOTypeDataCategory _phsCDatacategory;
        private int _phsCDatanumber;
        #endregion

        /// <summary>
        /// No address value comes from the argument, so every group holds defaults after
        /// construction.
        /// </summary>
        public RSSDOIProperties(DOIProperties doiProperties)
        {
             SetBaseDOIProperties(doiProperties)	;
        }

        #region Shown Fields

        /// <summary>
        /// These properties are Browsable(true), so a property grid lists them under the four
        /// Category names. Edits made there go straight into the backing fields with no validation.
        /// </summary>
        [Browsable(true)]
        [Category("General Addresses")]
        public int GeneralSPAChannelNumber
        {
            get { return _generalChannelNumber; }
            set { _generalChannelNumber = value; }
        }

        [Browsable(true)]
        [Category("General Addresses")]
        public DOTypeDataCategory GeneralSPADataCategory
        {
            get { return _generalDataCategory; }
            set { _generalDataCategory = value; }
        }

        [Browsable(true)]
        [Category("General Addresses")]
        public int GeneralSPADataNumber
        {
            get { return _generalDataNumber; }
            set { _generalDataNumber = value; }
        }

        [Browsable(true)]
        [Category("General Addresses")]
        public bool GeneralUseReversed
        {
            get { return _generalUseReversed; }
            set { _generalUseReversed = value; }
        }

        [Browsable(true)]
        [Category("General Addresses")]
        public int GeneralSPAOffEventCode
        {
            get { return _generalSPAOffEvent; }
            set { _generalSPAOffEvent = value; }
        }

        [Browsable(true)]
        [Category("General Addresses")]
        public int GeneralSPAOnEventCode
        {
            get { return _generalSPAOnEvent; }
            set { _generalSPAOnEvent = value; }
        }

        [Browsable(true)]
        [Category("Phase A Addresses")]
        public int PhaseASPAChannelNumber
        {
            get { return _phsAChannelNumber; }
            set { _phsAChannelNumber = value; }
        }

        [Browsable(true)]
        [Category("Phase A Addresses")]
        public DOTypeDataCategory PhaseASPADataCategory
        {
            get { return _phaADataCategory; }
            set { _phaADataCategory = value; }
        }

        [Browsable(true)]
        [Category("Phase A Addresses")]
        public int PhaseASPADataNumber
        {
            get { return _phsADataNumber; }
            set { _phsADataNumber = value; }
        }

        /// <summary>
        /// In ShortAddress this flag sits between the phase A data number and the phase A off event
        /// code, matching the declaration order here.
        /// </summary>
        [Browsable(true)]
        [Category("Phase A Addresses")]
        public bool PhsAUseReversed
        {
            get { return _phsAUseReversed; }
            set { _phsAUseReversed = value; }
        }

        [Browsable(true)]
        [Category("Phase A Addresses")]
        public int PhaseASPAOffEventCode
        {
            get { return _phsASPAOffEvent; }
            set { _phsASPAOffEvent = value; }
        }

        [Browsable(true)]
        [Category("Phase A Addresses")]
        public int PhaseASPAOnEventCode
        {
            get { return _phsASPAOnEvent; }
            set { _phsASPAOnEvent = value; }
        }

        [Browsable(true)]
        [Category("Phase B Addresses")]
        public int PhaseBSPAChannelNumber
        {
            get { return _phsBChannelNumber; }
            set { _phsBChannelNumber = value; }
        }

        [Browsable(true)]
        [Category("Phase B Addresses")]
        public DOTypeDataCategory PhaseBSPADataCategory
        {
            get { return _phsBDataCategory; }
            set { _phsBDataCategory = value; }
        }

        [Browsable(true)]
        [Category("Phase B Addresses")]
        public int PhaseBSPADataNumber
        {
            get { return _phsBDataNumber; }
            set { _phsBDataNumber = value; }
        }

        [Browsable(true)]
        [Category("Phase C Addresses")]
        public int PhaseCSPAChannelNumber
        {
            get { return _phsCChannelNumber; }
            set { _phsCChannelNumber = value; }
        }

        [Browsable(true)]
        [Category("Phase C Addresses")]
        public DOTypeDataCategory PhaseCSPADataCategory
        {
            get { return _phsCDatacategory; }
            set { _phsCDatacategory = value; }
        }

        [Browsable(true)]
        [Category("Phase C Addresses")]
        public int PhaseCSPADataNumber
        {
            get { return _phsCDatanumber; }
            set { _phsCDatanumber = value; }
        }

        #endregion
        /// <summary>
        /// Hidden from the grid because it is derived: it starts with the inherited CommonDataClass
        /// and appends 18 values joined by commas, in the order general (6), phase A (6), phase B
        /// (3), phase C (3). Each category goes through
        /// ConvertEnumTypes.GetStringFromDOTypeDataCategory, and bools print as True or False. For
        /// example, with channel 5, number 12, reversed false, off 10 and on 11, the general part
        /// reads "5,&lt;category&gt;,12,False,10,11". Any reader that splits this string depends on
        /// that position order, so adding or moving a field shifts every later value.
        /// </summary>
        [Browsable(false)]
        public override string ShortAddress
        {
            get
            {
                return CommonDataClass + "," + GeneralSPAChannelNumber.ToString()
                    + "," + ConvertEnumTypes.GetStringFromDOTypeDataCategory(GeneralSPADataCategory) + "," + GeneralSPADataNumber.ToString()
                    + "," + GeneralUseReversed.ToString()
                    + "," + GeneralSPAOffEventCode.ToString() + "," + GeneralSPAOnEventCode.ToString()
                    + "," + PhaseASPAChannelNumber.ToString() + "," + ConvertEnumTypes.GetStringFromDOTypeDataCategory(PhaseASPADataCategory) 
                    + "," + PhaseASPADataNumber.ToString() + "," + PhsAUseReversed.ToString()
                    + "," + PhaseASPAOffEventCode.ToString() + "," + PhaseASPAOnEventCode.ToString()
                    + "," + PhaseBSPAChannelNumber.ToString() + "," + ConvertEnumTypes.GetStringFromDOTypeDataCategory(PhaseBSPADataCategory) 
                    + "," + PhaseBSPADataNumber.ToString()
                    + "," + PhaseCSPAChannelNumber.ToString() + "," + ConvertEnumTypes.GetStringFromDOTypeDataCategory(PhaseCSPADataCategory) 
                    + "," + PhaseCSPADataNumber.ToString();
            }
        }
    }

}
