/*
 * Holds the address settings of one data object as five plain blocks (General, Phase A, Phase B,
 * Phase C, Neutral), each paired with a directional block, and turns them into comma-separated
 * address strings. Each public property appears in a property grid under its category. When set,
 * it stores its value and immediately passes the rebuilt ShortAddress string to any
 * ShortAddressChanged subscriber. ShortAddress joins every field of all ten blocks in a fixed
 * order, while ShortAddressMODBUS joins only the channel number and on/off event codes of the five
 * plain blocks.
 */
namespace DRAVEVIO.SCLTool.TreeNodes.TreeNodeProperties
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms.Design;

    /// <summary>
    /// Every settable address property here is a backing field plus a change notification. No
    /// setter validates or clamps its value, so negative or out-of-range numbers are stored and
    /// written into the address strings exactly as given.
    /// </summary>
    public class ACDWithDirection : DOIProperties
    {
        private const string _subType = "BIT_WITH_SPA_EVENT";
        /// <summary>
        /// Second item of ShortAddress, right after CommonDataClass. Until a caller assigns
        /// DataType it stays empty, so ShortAddress then shows two commas with nothing between them
        /// at that spot.
        /// </summary>
        private string _dataType = string.Empty;
        /// <summary>
        /// General block: channel number, data category, data number, then the off and on event
        /// codes, written in that order into ShortAddress. All five start at zero or InputData, so
        /// a fresh instance yields a string of zeros rather than blanks.
        /// </summary>
        private int _generalChannelNumber = 0;
        /// <summary>
        /// Every data category field in this class starts as InputData. ShortAddress turns it into
        /// text through ConvertEnumTypes, while ShortAddressMODBUS never reads any category.
        /// </summary>
        private DOTypeDataCategory _generalDataCategory = DOTypeDataCategory.InputData;
        private int _generalDataNumber = 0;
        private int _generalOffEvent = 0;
        private int _generalOnEvent = 0;

        /// <summary>
        /// Directional General block: unknown, forward and backward event codes take the place of
        /// off/on, plus a both code that no other directional block has. It therefore contributes
        /// seven items to ShortAddress, against six for each directional phase or neutral block.
        /// </summary>
        private int _directionalGeneralChannelNumber = 0;
        private DOTypeDataCategory _directionalGeneralDataCategory = DOTypeDataCategory.InputData;
        private int _directionalGeneralDataNumber = 0;
        private int _directionalGeneralUnknownEvent = 0;
        private int _directionalGeneralFarwordEvent = 0;
        private int _directionalGeneralBackwordEvent = 0;
        private int _directionalGeneralBothEvent = 0;


        /// <summary>
        /// Phase A block mirrors the General block field for field. ShortAddressMODBUS reads its
        /// channel and on/off codes but not its category or data number.
        /// </summary>
        private int _phaseAChannelNumber = 0;
        private DOTypeDataCategory _phaseADataCategory = DOTypeDataCategory.InputData;
        private int _phaseADataNumber = 0;
        private int _phaseAOffEvent = 0;
        private int _phaseAOnEvent = 0;

        /// <summary>
        /// Directional Phase A block, exposed through the DirectionalPhsA properties. It appears in
        /// ShortAddress only, never in ShortAddressMODBUS.
        /// </summary>
        private int _directionalPhaseAChannelNumber = 0;
        private DOTypeDataCategory _directionalPhaseADataCategory = DOTypeDataCategory.InputData;
        private int _directionalPhaseADataNumber = 0;
        private int _directionalPhaseAUnknownEvent = 0;
        private int _directionalPhaseAFarwordEvent = 0;
        private int _directionalPhaseABackwordEvent = 0;

        /// <summary>
        /// Phase B block, with the same five-field layout as Phase A.
        /// </summary>
        private int _phaseBChannelNumber = 0;
        private DOTypeDataCategory _phaseBDataCategory = DOTypeDataCategory.InputData;
        private int _phaseBDataNumber = 0;
        private int _phaseBOffEvent = 0;
        private int _phaseBOnEvent = 0;

        /// <summary>
        /// Directional Phase B block: six fields, written only into ShortAddress.
        /// </summary>
        private int _directionalPhaseBChannelNumber = 0;
        private DOTypeDataCategory _directionalPhaseBDataCategory = DOTypeDataCategory.InputData;
        private int _directionalPhaseBDataNumber = 0;
        private int _directionalPhaseBUnknownEvent = 0;
        private int _directionalPhaseBFarwordEvent = 0;
        private int _directionalPhaseBBackwordEvent = 0;

        /// <summary>
        /// Phase C block, with the same five-field layout as Phase A.
        /// </summary>
        private int _phaseCChannelNumber = 0;
        private DOTypeDataCategory _phaseCDataCategory = DOTypeDataCategory.InputData;
        private int _phaseCDataNumber = 0;
        private int _phaseCOffEvent = 0;
        private int _phaseCOnEvent = 0;

        /// <summary>
        /// Directional Phase C block: six fields, written only into ShortAddress.
        /// </summary>
        private int _directionalPhaseCChannelNumber = 0;
        private DOTypeDataCategory _directionalPhaseCDataCategory = DOTypeDataCategory.InputData;
        private int _directionalPhaseCDataNumber = 0;
        private int _directionalPhaseCUnknownEvent = 0;
        private int _directionalPhaseCFarwordEvent = 0;
        private int _directionalPhaseCBackwordEvent = 0;

        /// <summary>
        /// Neutral block, the last of the five groups written by ShortAddressMODBUS, so its off
        /// code ends that string.
        /// </summary>
        private int _neutralChannelNumber = 0;
        private DOTypeDataCategory _neutralDataCategory = DOTypeDataCategory.InputData;
        private int _neutralDataNumber = 0;
        private int _neutralOffEvent = 0;
        private int _neutralOnEvent = 0;

        /// <summary>
        /// Directional neutral block, whose backward event code is the final item of ShortAddress.
        /// </summary>
        private int _directionalneutralChannelNumber = 0;
        private DOTypeDataCategory _directionalneutralDataCategory = DOTypeDataCategory.InputData;
        private int _directionalneutralDataNumber = 0;
        private int _directionalneutralUnknownEvent = 0;
        private int _directionalneutralFarwordEvent = 0;
        private int _directionalneutralBackwordEvent = 0;



        /// <summary>
        /// Passes the given DOIProperties to SetBaseDOIProperties and does nothing else. Field
        /// initializers have already run, so after construction every address field declared here
        /// is zero or InputData and DataType is empty.
        /// </summary>
        public ACDWithDirection(DOIProperties doiProperties)
        {
            SetBaseDOIProperties(doiProperties);
        }

        /// <summary>
        /// Shared notifier for the directional setters. The plain-block setters repeat the same
        /// null check and call inline, so both styles behave alike.
        /// </summary>
        private void RaiseShortAddressChanged()
        {
            // With no subscriber the delegate is null, and invoking it would throw a
            // NullReferenceException, so the call is skipped.
            if (null != this.ShortAddressChanged)
            {
                // The argument is the whole ShortAddress string, built anew on every call, not the
                // single value that changed. Subscribers get no indication of which field moved
                // beyond the string itself.
                this.ShortAddressChanged(this.ShortAddress);
            }
        }

        /// <summary>
        /// ReadOnly(true) only blocks editing in the property grid; code can still assign through
        /// the public setter.
        /// </summary>
        [Category("Data Type"), Browsable(true), ReadOnly(true)]
        public string DataType
        {
            get
            {
                return _dataType;
            }
            set
            {
                // Unlike every address setter, this one raises no ShortAddressChanged, even though
                // DataType is part of ShortAddress. A new DataType therefore reaches subscribers
                // only with the next address change notification.
                _dataType = value;
            }
        }

        /// <summary>
        /// Each General, Phase and Neutral setter follows this shape: store the value, then notify
        /// with ShortAddress. There is no equality check, so assigning the same value again still
        /// fires the notification.
        /// </summary>
        [Category("General Addresses"), Browsable(true)]
        public int GeneralSPAChannelNumber
        {
            get
            {
                return _generalChannelNumber;
            }
            set
            {
                // The field is written before the notification because ShortAddress reads these
                // properties while building the subscriber's string. Swapping the two steps would
                // hand out the old value.
                _generalChannelNumber = value;
                if (null != this.ShortAddressChanged)
                {
                    this.ShortAddressChanged(this.ShortAddress);
                }
            }
        }

        /// <summary>
        /// Kept as the enum; it becomes text only inside ShortAddress, via
        /// ConvertEnumTypes.GetStringFromDOTypeDataCategory.
        /// </summary>
        [Category("General Addresses"), Browsable(true)]
        public DOTypeDataCategory GeneralSPADataCategory
        {
            get
            {
                return _generalDataCategory;
            }
            set
            {
                _generalDataCategory = value;
                if (null != this.ShortAddressChanged)
                {
                    this.ShortAddressChanged(this.ShortAddress);
                }
            }
        }

        /// <summary>
        /// Fifth item of ShortAddress. It is concatenated without an explicit ToString, which gives
        /// the same decimal text as the neighbouring fields.
        /// </summary>
        [Category("General Addresses"), Browsable(true)]
        public int GeneralSPADataNumber
        {
            get
            {
                return _generalDataNumber;
            }
            set
            {
                _generalDataNumber = value;
                if (null != this.ShortAddressChanged)
                {
                    this.ShortAddressChanged(this.ShortAddress);
                }
            }
        }

        /// <summary>
        /// ShortAddress writes the off code before the on code, but ShortAddressMODBUS writes them
        /// the other way round. Code reading either string must not assume one order for both.
        /// </summary>
        [Category("General Addresses"), Browsable(true)]
        public int GeneralSPAOffEventCode
        {
            get
            {
                return _generalOffEvent;
            }
            set
            {
                _generalOffEvent = value;
                if (null != this.ShortAddressChanged)
                {
                    this.ShortAddressChanged(this.ShortAddress);
                }
            }
        }
        /// <summary>
        /// Seventh item of ShortAddress and fifth of ShortAddressMODBUS, where it directly follows
        /// the General channel number.
        /// </summary>
        [Category("General Addresses"), Browsable(true)]
        public int GeneralSPAOnEventCode
        {
            get
            {
                return _generalOnEvent;
            }
            set
            {
                _generalOnEvent = value;
                if (null != this.ShortAddressChanged)
                {
                    this.ShortAddressChanged(this.ShortAddress);
                }
            }
        }


        /// <summary>
        /// Phase A properties use the same setter pattern as General. In ShortAddress they follow
        /// the whole Directional General block as items fifteen to nineteen.
        /// </summary>
        [Category("Phase A Addresses"), Browsable(true)]
        public int PhaseASPAChannelNumber
        {
            get
            {
                return _phaseAChannelNumber;
            }
            set
            {
                _phaseAChannelNumber = value;
                if (null != this.ShortAddressChanged)
                {
                    this.ShortAddressChanged(this.ShortAddress);
                }
            }
        }

        /// <summary>
        /// Phase A category, item sixteen of ShortAddress; ShortAddressMODBUS leaves it out.
        /// </summary>
        [Category("Phase A Addresses"), Browsable(true)]
        public DOTypeDataCategory PhaseASPADataCategory
        {
            get
            {
                return _phaseADataCategory;
            }
            set
            {
                _phaseADataCategory = value;
                if (null != this.ShortAddressChanged)
                {
                    this.ShortAddressChanged(this.ShortAddress);
                }
            }
        }

        /// <summary>
        /// Phase A data number, item seventeen of ShortAddress. Like every data number, it has no
        /// place in ShortAddressMODBUS.
        /// </summary>
        [Category("Phase A Addresses"), Browsable(true)]
        public int PhaseASPADataNumber
        {
            get
            {
                return _phaseADataNumber;
            }
            set
            {
                _phaseADataNumber = value;
                if (null != this.ShortAddressChanged)
                {
                    this.ShortAddressChanged(this.ShortAddress);
                }
            }
        }

        /// <summary>
        /// Phase A off code: item eighteen of ShortAddress and item ten of ShortAddressMODBUS.
        /// </summary>
        [Category("Phase A Addresses"), Browsable(true)]
        public int PhaseASPAOffEventCode
        {
            get
            {
                return _phaseAOffEvent;
            }
            set
            {
                _phaseAOffEvent = value;
                if (null != this.ShortAddressChanged)
                {
                    this.ShortAddressChanged(this.ShortAddress);
                }
            }
        }
        /// <summary>
        /// Phase A on code: item nineteen of ShortAddress and item nine of ShortAddressMODBUS,
        /// where it precedes the off code.
        /// </summary>
        [Category("Phase A Addresses"), Browsable(true)]
        public int PhaseASPAOnEventCode
        {
            get
            {
                return _phaseAOnEvent;
            }
            set
            {
                _phaseAOnEvent = value;
                if (null != this.ShortAddressChanged)
                {
                    this.ShortAddressChanged(this.ShortAddress);
                }
            }
        }


        /// <summary>
        /// Phase B block, items twenty-six to thirty of ShortAddress, placed after the Directional
        /// Phase A block.
        /// </summary>
        [Category("Phase B Addresses"), Browsable(true)]
        public int PhaseBSPAChannelNumber
        {
            get
            {
                return _phaseBChannelNumber;
            }
            set
            {
                _phaseBChannelNumber = value;
                if (null != this.ShortAddressChanged)
                {
                    this.ShortAddressChanged(this.ShortAddress);
                }
            }
        }

        [Category("Phase B Addresses"), Browsable(true)]
        public DOTypeDataCategory PhaseBSPADataCategory
        {
            get
            {
                return _phaseBDataCategory;
            }
            set
            {
                _phaseBDataCategory = value;
                if (null != this.ShortAddressChanged)
                {
                    this.ShortAddressChanged(this.ShortAddress);
                }
            }
        }

        [Category("Phase B Addresses"), Browsable(true)]
        public int PhaseBSPADataNumber
        {
            get
            {
                return _phaseBDataNumber;
            }
            set
            {
                _phaseBDataNumber = value;
                if (null != this.ShortAddressChanged)
                {
                    this.ShortAddressChanged(this.ShortAddress);
                }
            }
        }

        /// <summary>
        /// Phase B off code: item twenty-nine of ShortAddress and item fourteen of
        /// ShortAddressMODBUS.
        /// </summary>
        [Category("Phase B Addresses"), Browsable(true)]
        public int PhaseBSPAOffEventCode
        {
            get
            {
                return _phaseBOffEvent;
            }
            set
            {
                _phaseBOffEvent = value;
                if (null != this.ShortAddressChanged)
                {
                    this.ShortAddressChanged(this.ShortAddress);
                }
            }
        }
        /// <summary>
        /// Phase B on code: item thirty of ShortAddress and item thirteen of ShortAddressMODBUS.
        /// </summary>
        [Category("Phase B Addresses"), Browsable(true)]
        public int PhaseBSPAOnEventCode
        {
            get
            {
                return _phaseBOnEvent;
            }
            set
            {
                _phaseBOnEvent = value;
                if (null != this.ShortAddressChanged)
                {
                    this.ShortAddressChanged(this.ShortAddress);
                }
            }
        }


        /// <summary>
        /// Phase C block, items thirty-seven to forty-one of ShortAddress, placed after the
        /// Directional Phase B block.
        /// </summary>
        [Category("Phase C Addresses"), Browsable(true)]
        public int PhaseCSPAChannelNumber
        {
            get
            {
                return _phaseCChannelNumber;
            }
            set
            {
                _phaseCChannelNumber = value;
                if (null != this.ShortAddressChanged)
                {
                    this.ShortAddressChanged(this.ShortAddress);
                }
            }
        }

        [Category("Phase C Addresses"), Browsable(true)]
        public DOTypeDataCategory PhaseCSPADataCategory
        {
            get
            {
                return _phaseCDataCategory;
            }
            set
            {
                _phaseCDataCategory = value;
                if (null != this.ShortAddressChanged)
                {
                    this.ShortAddressChanged(this.ShortAddress);
                }
            }
        }

        [Category("Phase C Addresses"), Browsable(true)]
        public int PhaseCSPADataNumber
        {
            get
            {
                return _phaseCDataNumber;
            }
            set
            {
                _phaseCDataNumber = value;
                if (null != this.ShortAddressChanged)
                {
                    this.ShortAddressChanged(this.ShortAddress);
                }
            }
        }

        /// <summary>
        /// Phase C off code: item forty of ShortAddress and item eighteen of ShortAddressMODBUS.
        /// </summary>
        [Category("Phase C Addresses"), Browsable(true)]
        public int PhaseCSPAOffEventCode
        {
            get
            {
                return _phaseCOffEvent;
            }
            set
            {
                _phaseCOffEvent = value;
                if (null != this.ShortAddressChanged)
                {
                    this.ShortAddressChanged(this.ShortAddress);
                }
            }
        }
        /// <summary>
        /// Phase C on code: item forty-one of ShortAddress and item seventeen of
        /// ShortAddressMODBUS.
        /// </summary>
        [Category("Phase C Addresses"), Browsable(true)]
        public int PhaseCSPAOnEventCode
        {
            get
            {
                return _phaseCOnEvent;
            }
            set
            {
                _phaseCOnEvent = value;
                if (null != this.ShortAddressChanged)
                {
                    this.ShortAddressChanged(this.ShortAddress);
                }
            }
        }


        /// <summary>
        /// Neutral block, items forty-eight to fifty-two of ShortAddress. In ShortAddressMODBUS its
        /// four items close the string.
        /// </summary>
        [Category("Neutral Addresses"), Browsable(true)]
        public int NeutralSPAChannelNumber
        {
            get
            {
                return _neutralChannelNumber;
            }
            set
            {
                _neutralChannelNumber = value;
                if (null != this.ShortAddressChanged)
                {
                    this.ShortAddressChanged(this.ShortAddress);
                }
            }
        }

        [Category("Neutral Addresses"), Browsable(true)]
        public DOTypeDataCategory NeutralSPADataCategory
        {
            get
            {
                return _neutralDataCategory;
            }
            set
            {
                _neutralDataCategory = value;
                if (null != this.ShortAddressChanged)
                {
                    this.ShortAddressChanged(this.ShortAddress);
                }
            }
        }

        [Category("Neutral Addresses"), Browsable(true)]
        public int NeutralSPADataNumber
        {
            get
            {
                return _neutralDataNumber;
            }
            set
            {
                _neutralDataNumber = value;
                if (null != this.ShortAddressChanged)
                {
                    this.ShortAddressChanged(this.ShortAddress);
                }
            }
        }

        /// <summary>
        /// Neutral off code: item fifty-one of ShortAddress and item twenty-two, the last, of
        /// ShortAddressMODBUS.
        /// </summary>
        [Category("Neutral Addresses"), Browsable(true)]
        public int NeutralSPAOffEventCode
        {
            get
            {
                return _neutralOffEvent;
            }
            set
            {
                _neutralOffEvent = value;
                if (null != this.ShortAddressChanged)
                {
                    this.ShortAddressChanged(this.ShortAddress);
                }
            }
        }
        /// <summary>
        /// Neutral on code: item fifty-two of ShortAddress and item twenty-one of
        /// ShortAddressMODBUS, just before the final off code.
        /// </summary>
        [Category("Neutral Addresses"), Browsable(true)]
        public int NeutralSPAOnEventCode
        {
            get
            {
                return _neutralOnEvent;
            }
            set
            {
                _neutralOnEvent = value;
                if (null != this.ShortAddressChanged)
                {
                    this.ShortAddressChanged(this.ShortAddress);
                }
            }
        }


        /// <summary>
        /// Directional setters call RaiseShortAddressChanged instead of repeating the null check.
        /// The effect is the same as the plain setters, but the changed value shows up in
        /// ShortAddress only.
        /// </summary>
        [Category("DirectionalGeneral Addresses"), Browsable(true)]
        public int DirectionalGeneralChannelNumber
        {
            get
            {
                return _directionalGeneralChannelNumber;
            }
            set
            {
                _directionalGeneralChannelNumber = value;
                RaiseShortAddressChanged();
            }
        }

        [Category("DirectionalGeneral Addresses"), Browsable(true)]
        public DOTypeDataCategory DirectionalGeneralDataCategory
        {
            get
            {
                return _directionalGeneralDataCategory;
            }
            set
            {
                _directionalGeneralDataCategory = value;
                RaiseShortAddressChanged();
            }
        }

        [Category("DirectionalGeneral Addresses"), Browsable(true)]
        public int DirectionalGeneralDataNumber
        {
            get
            {
                return _directionalGeneralDataNumber;
            }
            set
            {
                _directionalGeneralDataNumber = value;
                RaiseShortAddressChanged();
            }
        }

        /// <summary>
        /// The unknown code leads the directional event codes as item eleven of ShortAddress, ahead
        /// of forward, backward and both.
        /// </summary>
        [Category("DirectionalGeneral Addresses"), Browsable(true)]
        public int DirectionalGeneralUnknownEventCode
        {
            get
            {
                return _directionalGeneralUnknownEvent;
            }
            set
            {
                _directionalGeneralUnknownEvent = value;
                RaiseShortAddressChanged();
            }
        }

        /// <summary>
        /// Item twelve of ShortAddress, between the unknown and backward codes.
        /// </summary>
        [Category("DirectionalGeneral Addresses"), Browsable(true)]
        public int DirectionalGeneralForwardEventCode
        {
            get
            {
                return _directionalGeneralFarwordEvent;
            }
            set
            {
                _directionalGeneralFarwordEvent = value;
                RaiseShortAddressChanged();
            }
        }
        /// <summary>
        /// Item thirteen of ShortAddress, just before the both code.
        /// </summary>
        [Category("DirectionalGeneral Addresses"), Browsable(true)]
        public int DirectionalGeneralbackwardEventCode
        {
            get
            {
                return _directionalGeneralBackwordEvent;
            }
            set
            {
                _directionalGeneralBackwordEvent = value;
                RaiseShortAddressChanged();
            }
        }

        /// <summary>
        /// Only the General directional block has a both code. It is item fourteen, the last of the
        /// Directional General block, and Phase A follows it directly.
        /// </summary>
        [Category("DirectionalGeneral Addresses"), Browsable(true)]
        public int DirectionalGeneralBothEventCode
        {
            get
            {
                return _directionalGeneralBothEvent;
            }
            set
            {
                _directionalGeneralBothEvent = value;
                RaiseShortAddressChanged();
            }
        }

        /// <summary>
        /// The property grid groups by the exact category text, so all six DirectionalPhsA
        /// properties must carry the same string to appear together. They fill items twenty to
        /// twenty-five of ShortAddress.
        /// </summary>
        [Category("DirectionalPhsA Addresses"), Browsable(true)]
        public int DirectionalPhsAChannelNumber
        {
            get
            {
                return _directionalPhaseAChannelNumber;
            }
            set
            {
                _directionalPhaseAChannelNumber = value;
                RaiseShortAddressChanged();
            }
        }

        [Category("DirectionalPhsA Addresses"), Browsable(true)]
        public DOTypeDataCategory DirectionalPhsADataCategory
        {
            get
            {
                return _directionalPhaseADataCategory;
            }
            set
            {
                _directionalPhaseADataCategory = value;
                RaiseShortAddressChanged();
            }
        }

        [Category("DirectionalPhsA Addresses"), Browsable(true)]
        public int DirectionalPhsADataNumber
        {
            get
            {
                return _directionalPhaseADataNumber;
            }
            set
            {
                _directionalPhaseADataNumber = value;
                RaiseShortAddressChanged();
            }
        }

        [Category("DirectionalPhsA Addresses"), Browsable(true)]
        public int DirectionalPhsAUnknownEventCode
        {
            get
            {
                return _directionalPhaseAUnknownEvent;
            }
            set
            {
                _directionalPhaseAUnknownEvent = value;
                RaiseShortAddressChanged();
            }
        }

        [Category("DirectionalPhsA Addresses"), Browsable(true)]
        public int DirectionalPhsAForwardEventCode
        {
            get
            {
                return _directionalPhaseAFarwordEvent;
            }
            set
            {
                _directionalPhaseAFarwordEvent = value;
                RaiseShortAddressChanged();
            }
        }
        [Category("DirectionalPhsA Addresses"), Browsable(true)]
        public int DirectionalPhsAbackwardEventCode
        {
            get
            {
                return _directionalPhaseABackwordEvent;
            }
            set
            {
                _directionalPhaseABackwordEvent = value;
                RaiseShortAddressChanged();
            }
        }

        /// <summary>
        /// Directional Phase B, items thirty-one to thirty-six of ShortAddress, in the same order
        /// as Directional Phase A.
        /// </summary>
        [Category("DirectionalPhsB Addresses"), Browsable(true)]
        public int DirectionalPhsBChannelNumber
        {
            get
            {
                return _directionalPhaseBChannelNumber;
            }
            set
            {
                _directionalPhaseBChannelNumber = value;
                RaiseShortAddressChanged();
            }
        }

        [Category("DirectionalPhsB Addresses"), Browsable(true)]
        public DOTypeDataCategory DirectionalPhsBDataCategory
        {
            get
            {
                return _directionalPhaseBDataCategory;
            }
            set
            {
                _directionalPhaseBDataCategory = value;
                RaiseShortAddressChanged();
            }
        }

        [Category("DirectionalPhsB Addresses"), Browsable(true)]
        public int DirectionalPhsBDataNumber
        {
            get
            {
                return _directionalPhaseBDataNumber;
            }
            set
            {
                _directionalPhaseBDataNumber = value;
                RaiseShortAddressChanged();
            }
        }

        [Category("DirectionalPhsB Addresses"), Browsable(true)]
        public int DirectionalPhsBUnknownEventCode
        {
            get
            {
                return _directionalPhaseBUnknownEvent;
            }
            set
            {
                _directionalPhaseBUnknownEvent = value;
                RaiseShortAddressChanged();
            }
        }

        [Category("DirectionalPhsB Addresses"), Browsable(true)]
        public int DirectionalPhsBForwardEventCode
        {
            get
            {
                return _directionalPhaseBFarwordEvent;
            }
            set
            {
                _directionalPhaseBFarwordEvent = value;
                RaiseShortAddressChanged();
            }
        }
        [Category("DirectionalPhsB Addresses"), Browsable(true)]
        public int DirectionalPhsBbackwardEventCode
        {
            get
            {
                return _directionalPhaseBBackwordEvent;
            }
            set
            {
                _directionalPhaseBBackwordEvent = value;
                RaiseShortAddressChanged();
            }
        }

        /// <summary>
        /// Directional Phase C, items forty-two to forty-seven of ShortAddress, in the same order
        /// as Directional Phase A.
        /// </summary>
        [Category("DirectionalPhsC Addresses"), Browsable(true)]
        public int DirectionalPhsCChannelNumber
        {
            get
            {
                return _directionalPhaseCChannelNumber;
            }
            set
            {
                _directionalPhaseCChannelNumber = value;
                RaiseShortAddressChanged();
            }
        }

        [Category("DirectionalPhsC Addresses"), Browsable(true)]
        public DOTypeDataCategory DirectionalPhsCDataCategory
        {
            get
            {
                return _directionalPhaseCDataCategory;
            }
            set
            {
                _directionalPhaseCDataCategory = value;
                RaiseShortAddressChanged();
            }
        }

        [Category("DirectionalPhsC Addresses"), Browsable(true)]
        public int DirectionalPhsCDataNumber
        {
            get
            {
                return _directionalPhaseCDataNumber;
            }
            set
            {
                _directionalPhaseCDataNumber = value;
                RaiseShortAddressChanged();
            }
        }

        [Category("DirectionalPhsC Addresses"), Browsable(true)]
        public int DirectionalPhsCUnknownEventCode
        {
            get
            {
                return _directionalPhaseCUnknownEvent;
            }
            set
            {
                _directionalPhaseCUnknownEvent = value;
                RaiseShortAddressChanged();
            }
        }

        [Category("DirectionalPhsC Addresses"), Browsable(true)]
        public int DirectionalPhsCForwardEventCode
        {
            get
            {
                return _directionalPhaseCFarwordEvent;
            }
            set
            {
                _directionalPhaseCFarwordEvent = value;
                RaiseShortAddressChanged();
            }
        }
        [Category("DirectionalPhsC Addresses"), Browsable(true)]
        public int DirectionalPhsCbackwardEventCode
        {
            get
            {
                return _directionalPhaseCBackwordEvent;
            }
            set
            {
                _directionalPhaseCBackwordEvent = value;
                RaiseShortAddressChanged();
            }
        }

        /// <summary>
        /// Directional Neutral, items fifty-three to fifty-eight of ShortAddress. Its backward code
        /// ends the string with no trailing comma.
        /// </summary>
        [Category("DirectionalNeutral Addresses"), Browsable(true)]
        public int DirectionalNeutralChannelNumber
        {
            get
            {
                return _directionalneutralChannelNumber;
            }
            set
            {
                _directionalneutralChannelNumber = value;
                RaiseShortAddressChanged();
            }
        }

        [Category("DirectionalNeutral Addresses"), Browsable(true)]
        public DOTypeDataCategory DirectionalNeutralDataCategory
        {
            get
            {
                return _directionalneutralDataCategory;
            }
            set
            {
                _directionalneutralDataCategory = value;
                RaiseShortAddressChanged();
            }
        }

        [Category("DirectionalNeutral Addresses"), Browsable(true)]
        public int DirectionalNeutralDataNumber
        {
            get
            {
                return _directionalneutralDataNumber;
            }
            set
            {
                _directionalneutralDataNumber = value;
                RaiseShortAddressChanged();
            }
        }

        [Category("DirectionalNeutral Addresses"), Browsable(true)]
        public int DirectionalNeutralUnknownEventCode
        {
            get
            {
                return _directionalneutralUnknownEvent;
            }
            set
            {
                _directionalneutralUnknownEvent = value;
                RaiseShortAddressChanged();
            }
        }

        [Category("DirectionalNeutral Addresses"), Browsable(true)]
        public int DirectionalNeutralForwardEventCode
        {
            get
            {
                return _directionalneutralFarwordEvent;
            }
            set
            {
                _directionalneutralFarwordEvent = value;
                RaiseShortAddressChanged();
            }
        }
        [Category("DirectionalNeutral Addresses"), Browsable(true)]
        public int DirectionalNeutralbackwardEventCode
        {
            get
            {
                return _directionalneutralBackwordEvent;
            }
            set
            {
                _directionalneutralBackwordEvent = value;
                RaiseShortAddressChanged();
            }
        }

        /// <summary>
        /// Browsable(false) keeps the composed string out of the property grid, while the setters
        /// still pass it to subscribers. The getter rebuilds the string from current property
        /// values on every read, and nothing is cached.
        /// </summary>
        [Browsable(false)]
        public override string ShortAddress
        {
            get
            {
		        // Produces 58 comma-separated items: CommonDataClass, DataType, then for General,
		        // Phase A, Phase B, Phase C and Neutral each plain block followed by its
		        // directional block. Items carry no names, so their meaning rests on position
		        // alone; adding, removing or reordering one shifts every later item. No value is
		        // escaped, so a comma inside CommonDataClass or DataType adds extra items.
		        // Example: CommonDataClass "X", DataType "Y" and General channel 4 give a string
		        // starting "X,Y,4," followed by the category text.
		        string str = this.CommonDataClass + "," +
                            this.DataType + "," +
                            this.GeneralSPAChannelNumber.ToString() + "," +
                            ConvertEnumTypes.GetStringFromDOTypeDataCategory(this.GeneralSPADataCategory) + "," +
                            this.GeneralSPADataNumber + "," +
                            this.GeneralSPAOffEventCode.ToString() + "," +
                            this.GeneralSPAOnEventCode.ToString()+ "," +
                            this.DirectionalGeneralChannelNumber.ToString() + "," +
                            ConvertEnumTypes.GetStringFromDOTypeDataCategory(this.DirectionalGeneralDataCategory) + "," +
                            this.DirectionalGeneralDataNumber.ToString() + "," +
                            this.DirectionalGeneralUnknownEventCode.ToString() + "," +
                            this.DirectionalGeneralForwardEventCode.ToString() + "," +
                            this.DirectionalGeneralbackwardEventCode.ToString() + ","+
                            this.DirectionalGeneralBothEventCode.ToString() + "," +
                            this.PhaseASPAChannelNumber.ToString() + "," +
                            ConvertEnumTypes.GetStringFromDOTypeDataCategory(this.PhaseASPADataCategory) + "," +
                            this.PhaseASPADataNumber.ToString() + "," +
                            this.PhaseASPAOffEventCode.ToString() + "," +
                            this.PhaseASPAOnEventCode.ToString() + "," +
                            this.DirectionalPhsAChannelNumber.ToString() + "," +
                            ConvertEnumTypes.GetStringFromDOTypeDataCategory(this.DirectionalPhsADataCategory) + "," +
                            this.DirectionalPhsADataNumber.ToString() + "," +
                            this.DirectionalPhsAUnknownEventCode.ToString() + "," +
                            this.DirectionalPhsAForwardEventCode.ToString() + "," +
                            this.DirectionalPhsAbackwardEventCode.ToString() + "," +
                            this.PhaseBSPAChannelNumber.ToString() + "," +
                            ConvertEnumTypes.GetStringFromDOTypeDataCategory(this.PhaseBSPADataCategory) + "," +
                            this.PhaseBSPADataNumber.ToString() + "," +
                            this.PhaseBSPAOffEventCode.ToString() + "," +
                            this.PhaseBSPAOnEventCode.ToString() + "," +
                            this.DirectionalPhsBChannelNumber.ToString() + "," +
                            ConvertEnumTypes.GetStringFromDOTypeDataCategory(this.DirectionalPhsBDataCategory) + "," +
                            this.DirectionalPhsBDataNumber.ToString() + "," +
                            this.DirectionalPhsBUnknownEventCode.ToString() + "," +
                            this.DirectionalPhsBForwardEventCode.ToString() + "," +
                            this.DirectionalPhsBbackwardEventCode.ToString() + "," +
                            this.PhaseCSPAChannelNumber.ToString() + "," +
                            ConvertEnumTypes.GetStringFromDOTypeDataCategory(this.PhaseCSPADataCategory) + "," +
                            this.PhaseCSPADataNumber.ToString() + "," +
                            this.PhaseCSPAOffEventCode.ToString() + "," +
                            this.PhaseCSPAOnEventCode.ToString() + "," +
                            this.DirectionalPhsCChannelNumber.ToString() + "," +
                            ConvertEnumTypes.GetStringFromDOTypeDataCategory(this.DirectionalPhsCDataCategory) + "," +
                            this.DirectionalPhsCDataNumber.ToString() + "," +
                            this.DirectionalPhsCUnknownEventCode.ToString() + "," +
                            this.DirectionalPhsCForwardEventCode.ToString() + "," +
                            this.DirectionalPhsCbackwardEventCode.ToString() + "," +
                            this.NeutralSPAChannelNumber.ToString() + "," +
                            ConvertEnumTypes.GetStringFromDOTypeDataCategory(this.NeutralSPADataCategory) + "," +
                            this.NeutralSPADataNumber.ToString() + "," +
                            this.NeutralSPAOffEventCode.ToString() + "," +
                            this.NeutralSPAOnEventCode.ToString() + "," +
                            this.DirectionalNeutralChannelNumber.ToString() + "," +
                            ConvertEnumTypes.GetStringFromDOTypeDataCategory(this.DirectionalNeutralDataCategory) + "," +
                            this.DirectionalNeutralDataNumber.ToString() + "," +
                            this.DirectionalNeutralUnknownEventCode.ToString() + "," +
                            this.DirectionalNeutralForwardEventCode.ToString() + "," +
                            this.DirectionalNeutralbackwardEventCode.ToString() ;


                return str;
            }
        }

        /// <summary>
        /// MODBUS form keeps only the five plain blocks. It drops data categories, data numbers,
        /// DataType and every directional field, so changing those leaves this string unchanged.
        /// </summary>
        [Browsable(false)]
        public override string ShortAddressMODBUS
        {
            get
            {
                // Yields 22 items: CommonDataClass, the BIT_WITH_SPA_EVENT literal, then four
                // items per block for General, Phase A, Phase B, Phase C and Neutral: entry 0 of
                // alMODBUSTEL, channel number, on code, off code. Every block reads entry 0, so
                // reading this property needs that entry to exist. Example: CommonDataClass "X",
                // entry 0 "T", General channel 3, on code 10 and off code 11 give a string
                // beginning "X,BIT_WITH_SPA_EVENT,T,3,10,11,".
                string str = this.CommonDataClass +
                        ",BIT_WITH_SPA_EVENT," +
                        this.alMODBUSTEL[0] + "," +
                        this.GeneralSPAChannelNumber.ToString() + "," +
                        this.GeneralSPAOnEventCode.ToString() + "," +
                        this.GeneralSPAOffEventCode.ToString() + "," +
                        this.alMODBUSTEL[0] + "," +
                        this.PhaseASPAChannelNumber.ToString() + "," +
                        this.PhaseASPAOnEventCode.ToString() + "," +
                        this.PhaseASPAOffEventCode.ToString() + "," +
                        this.alMODBUSTEL[0] + "," +
                        this.PhaseBSPAChannelNumber.ToString() + "," +
                        this.PhaseBSPAOnEventCode.ToString() + "," +
                        this.PhaseBSPAOffEventCode.ToString() + "," +
                        this.alMODBUSTEL[0] + "," +
                        this.PhaseCSPAChannelNumber.ToString() + "," +
                        this.PhaseCSPAOnEventCode.ToString() + "," +
                        this.PhaseCSPAOffEventCode.ToString() + "," +
                        this.alMODBUSTEL[0] + "," +
                        this.NeutralSPAChannelNumber.ToString() + "," +
                        this.NeutralSPAOnEventCode.ToString() + "," +
                        this.NeutralSPAOffEventCode.ToString();
                return str;
            }
        }
    }
}
