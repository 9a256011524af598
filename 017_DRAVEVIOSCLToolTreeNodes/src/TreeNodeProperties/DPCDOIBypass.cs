/*
 * Holds the SPA addressing settings of a DOI under a DPC data object of the bypass subtype, and
 * flattens them into comma-separated address strings. The constructor copies the shared DOI
 * settings into the base class and fixes the subtype. Command, selected and indication values are
 * shown in a property grid, and each of their setters raises ShortAddressChanged with the freshly
 * built ShortAddress. Interlock-override, synchrocheck and scale values are hidden from the grid
 * and raise nothing. ShortAddress and ShortAddressMODBUS read every one of these properties on
 * each call, so they always reflect the latest stored values.
 */
#region

using System.ComponentModel;
using DRAVEVIO.SCLTool.Utilities;

#endregion

namespace DRAVEVIO.SCLTool.TreeNodes.TreeNodeProperties
{
    /// <summary>
    /// DOI Element located under DPC DO type with SubType = SPA_4P_ByPass 
    /// </summary>
    public class DPCDOIBypass : DPCBaseDOIProperties
    {
        #region Fields

        /// <summary>
        /// Same text as the literal written as the second item of ShortAddressMODBUS.
        /// </summary>
        private const string _subType = "REGISTER_WITH_SPA_EVENT";
        /// <summary>
        /// Backing fields for the "Command Addresses" properties: one channel, one data category
        /// and five data values (cancel, operate off/on, select off/on).
        /// </summary>
        private int _commandCancelData;
        private int _commandChannelnumber;
        private DOTypeDataCategory _commandDataCategory;
        private int _commandOperateOffData;
        private int _commandOperateOnData;
        private int _commandSelectOffData;
        private int _commandSelectOnData;
        /// <summary>
        /// Backing fields for the "Selected Addresses" properties: channel, category, data number
        /// and the off/on event codes.
        /// </summary>
        private int _selectedChannelnumber;
        private DOTypeDataCategory _selectedDataCategory;
        private int _selectedDataNumber;
        private int _selectedOffEventCode;
        private int _selectedOnEventCode;
        /// <summary>
        /// Backing fields for the "Indication Addresses" properties, with four event codes for the
        /// invalid, off, on and intermediate states.
        /// </summary>
        private int _indicationChannelnumber;
        private DOTypeDataCategory _indicationDataCategoryDPC;
        private int _indicationDataNumber;
        private int _indicationIntermediateEventCode;
        private int _indicationInvalidEventCode;
        private int _indicationOffEventCode;
        private int _indicationOnEventCode;
        /// <summary>
        /// Shown under the indication category and written into the address strings as "True" or
        /// "False", right after the indication data number.
        /// </summary>
        private bool _useReserved;
        /// <summary>
        /// Backing fields for the hidden interlock-override command address and its activate and
        /// deactivate values.
        /// </summary>
        private int _interlockOverrideChannelnumber;
        private DOTypeDataCategory _interlockOverrideDataCategory;
        private int _interlockOverrideDataNumber;
        private int _interlockOverrideSPAValueactivate;
        private int _interlockOverrideSPAValueDeactivate;
        /// <summary>
        /// Backing fields for the hidden synchrocheck command address and its activate and
        /// deactivate values.
        /// </summary>
        private int _synchrocheckSPAcmdChannelNumber;
        private DOTypeDataCategory _synchrocheckSPAcmdDataCategory;
        private int _synchrocheckSPAcmdDataNumber;
        private int _synchrocheckSPAValueActivate;
        private int _synchrocheckSPAValueDeActivate;
        /// <summary>
        /// Starts as empty, not null. It is not written into either address string.
        /// </summary>
        private string _scale = string.Empty;

        #endregion Fields

        #region Constructor

        /// <summary>
        /// Takes the shared DOI settings from doiProperties. All address fields start at zero or
        /// the enum default until their setters run.
        /// </summary>
        public DPCDOIBypass(DOIProperties doiProperties)
        {
            // Copies the common DOI data first, then marks this node as the bypass subtype on
            // DPCSubType.
            this.SetBaseDOIProperties(doiProperties);
            this.DPCSubType = DPCDOTypeSubType.SPA_4P_ByPass;
        }

        #endregion Constructor

        #region TreeNode_Properties

        /// <summary>
        /// Each browsable setter below follows one pattern. It stores the value first, then, if any
        /// handler is attached, passes the rebuilt ShortAddress to it. Because the field is written
        /// before the string is built, the handler sees the new value. With no subscribers, the
        /// value is only stored.
        /// </summary>
        [Category("Command Addresses")]
        [Browsable(true)]
        public int SPACommandCancelData
        {
            get { return this._commandCancelData; }

            // Cancel data is the last command item in the address strings, after operate on.
            set
            {
                this._commandCancelData = value;
                if (this.ShortAddressChanged != null)
                    this.ShortAddressChanged(this.ShortAddress);
            }
        }

        /// <summary>
        /// The command channel opens the command block of the address strings: channel, category,
        /// then select off, select on, operate off, operate on and cancel, in that order.
        /// </summary>
        [Category("Command Addresses")]
        [Browsable(true)]
        public int SPACommandChannelNumber
        {
            get { return this._commandChannelnumber; }

            set
            {
                this._commandChannelnumber = value;
                if (this.ShortAddressChanged != null)
                    this.ShortAddressChanged(this.ShortAddress);
            }
        }

        /// <summary>
        /// The category is written through ConvertEnumTypes.GetStringFromDOTypeDataCategory rather
        /// than the enum's own name.
        /// </summary>
        [Category("Command Addresses")]
        [Browsable(true)]
        public DOTypeDataCategory SPACommandDataCategory
        {
            get { return this._commandDataCategory; }
            set
            {
                this._commandDataCategory = value;
                if (this.ShortAddressChanged != null)
                    this.ShortAddressChanged(this.ShortAddress);
            }
        }

        /// <summary>
        /// Written between select on and operate on in the command block.
        /// </summary>
        [Category("Command Addresses")]
        [Browsable(true)]
        public int SPACommandOperateOffData
        {
            get { return this._commandOperateOffData; }

            set
            {
                this._commandOperateOffData = value;
                if (this.ShortAddressChanged != null)
                    this.ShortAddressChanged(this.ShortAddress);
            }
        }

        /// <summary>
        /// Written just before cancel data in the command block.
        /// </summary>
        [Category("Command Addresses")]
        [Browsable(true)]
        public int SPACommandOperateOnData
        {
            get { return this._commandOperateOnData; }
            set
            {
                this._commandOperateOnData = value;
                if (this.ShortAddressChanged != null)
                    this.ShortAddressChanged(this.ShortAddress);
            }
        }

        /// <summary>
        /// Written right after the command category, before select on.
        /// </summary>
        [Category("Command Addresses")]
        [Browsable(true)]
        public int SPACommandSelectOffData
        {
            get { return this._commandSelectOffData; }

            set
            {
                this._commandSelectOffData = value;
                if (this.ShortAddressChanged != null)
                    this.ShortAddressChanged(this.ShortAddress);
            }
        }

        /// <summary>
        /// Written after select off and before operate off.
        /// </summary>
        [Category("Command Addresses")]
        [Browsable(true)]
        public int SPACommandselectOnData
        {
            get { return this._commandSelectOnData; }
            set
            {
                this._commandSelectOnData = value;
                if (this.ShortAddressChanged != null)
                    this.ShortAddressChanged(this.ShortAddress);
            }
        }

        /// <summary>
        /// The selected block follows the indication block in the address strings: channel,
        /// category, data number, off code, on code.
        /// </summary>
        [Category("Selected Addresses")]
        [Browsable(true)]
        public int SPASelectedChannelNumber
        {
            get { return this._selectedChannelnumber; }
            set
            {
                this._selectedChannelnumber = value;
                if (this.ShortAddressChanged != null)
                    this.ShortAddressChanged(this.ShortAddress);
            }
        }

        /// <summary>
        /// Converted to text by ConvertEnumTypes, the same way as the other three categories in the
        /// browsable groups.
        /// </summary>
        [Category("Selected Addresses")]
        [Browsable(true)]
        public DOTypeDataCategory SPASelectedDataCategory
        {
            get { return this._selectedDataCategory; }

            set
            {
                this._selectedDataCategory = value;
                if (this.ShortAddressChanged != null)
                    this.ShortAddressChanged(this.ShortAddress);
            }
        }

        /// <summary>
        /// Written right after the selected category.
        /// </summary>
        [Category("Selected Addresses")]
        [Browsable(true)]
        public int SPASelectedDataNumber
        {
            get { return this._selectedDataNumber; }
            set
            {
                this._selectedDataNumber = value;
                if (this.ShortAddressChanged != null)
                    this.ShortAddressChanged(this.ShortAddress);
            }
        }

        /// <summary>
        /// Written before the selected on code, although the property is declared after neither.
        /// </summary>
        [Category("Selected Addresses")]
        [Browsable(true)]
        public int SPASelectedOffEventCode
        {
            get { return this._selectedOffEventCode; }

            set
            {
                this._selectedOffEventCode = value;
                if (this.ShortAddressChanged != null)
                    this.ShortAddressChanged(this.ShortAddress);
            }
        }

        /// <summary>
        /// Last item of the selected block, directly before the command channel.
        /// </summary>
        [Category("Selected Addresses")]
        [Browsable(true)]
        public int SPASelectedOnEventCode
        {
            get { return this._selectedOnEventCode; }

            set
            {
                this._selectedOnEventCode = value;
                if (this.ShortAddressChanged != null)
                    this.ShortAddressChanged(this.ShortAddress);
            }
        }

        /// <summary>
        /// The indication block comes first after the subtype in both address strings: channel,
        /// category, data number, UseReserved, then the invalid, off, on and intermediate codes.
        /// </summary>
        [Category("Indication Addresses")]
        [Browsable(true)]
        public int SPAIndicationChannelNumber
        {
            get { return this._indicationChannelnumber; }

            set
            {
                this._indicationChannelnumber = value;
                if (this.ShortAddressChanged != null)
                    this.ShortAddressChanged(this.ShortAddress);
            }
        }

        /// <summary>
        /// The backing field name carries a DPC suffix, but it is read and written only through
        /// this property.
        /// </summary>
        [Category("Indication Addresses")]
        [Browsable(true)]
        public DOTypeDataCategory SPAIndicationDataCategory
        {
            get { return this._indicationDataCategoryDPC; }

            set
            {
                this._indicationDataCategoryDPC = value;
                if (this.ShortAddressChanged != null)
                    this.ShortAddressChanged(this.ShortAddress);
            }
        }

        /// <summary>
        /// Written right after the indication category and before UseReserved.
        /// </summary>
        [Category("Indication Addresses")]
        [Browsable(true)]
        public int SPAIndicationDataNumber
        {
            get { return this._indicationDataNumber; }
            set
            {
                this._indicationDataNumber = value;
                if (this.ShortAddressChanged != null)
                    this.ShortAddressChanged(this.ShortAddress);
            }
        }

        /// <summary>
        /// Last of the indication event codes in the strings, after the on code, even though it is
        /// declared first among them.
        /// </summary>
        [Category("Indication Addresses")]
        [Browsable(true)]
        public int SPAIndicationIntermediateEventCode
        {
            get { return this._indicationIntermediateEventCode; }

            set
            {
                this._indicationIntermediateEventCode = value;
                if (this.ShortAddressChanged != null)
                    this.ShortAddressChanged(this.ShortAddress);
            }
        }

        /// <summary>
        /// First of the four indication event codes in the address strings.
        /// </summary>
        [Category("Indication Addresses")]
        [Browsable(true)]
        public int SPAIndicationInvalidEventCode
        {
            get { return this._indicationInvalidEventCode; }

            set
            {
                this._indicationInvalidEventCode = value;
                if (this.ShortAddressChanged != null)
                    this.ShortAddressChanged(this.ShortAddress);
            }
        }

        /// <summary>
        /// Written after the invalid code and before the on code.
        /// </summary>
        [Category("Indication Addresses")]
        [Browsable(true)]
        public int SPAIndicationOffEventCode
        {
            get { return this._indicationOffEventCode; }

            set
            {
                this._indicationOffEventCode = value;
                if (this.ShortAddressChanged != null)
                    this.ShortAddressChanged(this.ShortAddress);
            }
        }

        /// <summary>
        /// Written after the off code and before the intermediate code.
        /// </summary>
        [Category("Indication Addresses")]
        [Browsable(true)]
        public int SPAIndicationOnEventCode
        {
            get { return this._indicationOnEventCode; }

            set
            {
                this._indicationOnEventCode = value;
                if (this.ShortAddressChanged != null)
                    this.ShortAddressChanged(this.ShortAddress);
            }
        }

        /// <summary>
        /// The bool is appended by string concatenation, so the address holds "True" or "False".
        /// Setting it raises ShortAddressChanged like the other browsable settings.
        /// </summary>
        [Category("Indication Addresses")]
        [Browsable(true)]
        public bool UseReserved
        {
            get { return this._useReserved; }

            set
            {
                this._useReserved = value;
                if (this.ShortAddressChanged != null)
                    this.ShortAddressChanged(this.ShortAddress);
            }
        }

        /// <summary>
        /// The hidden properties below are plain stores. Changing one raises no
        /// ShortAddressChanged, yet its value still appears in both address strings the next time
        /// they are read.
        /// </summary>
        [Category("Miscelleneous")]
        [Browsable(false)]
        public int InterlockOverrideSPACmdChannelNumber
        {
            get { return this._interlockOverrideChannelnumber; }

            set { this._interlockOverrideChannelnumber = value; }
        }

        /// <summary>
        /// Converted through ConvertEnumTypes when the address strings are built.
        /// </summary>
        [Category("Miscelleneous")]
        [Browsable(false)]
        public DOTypeDataCategory InterlockOverrideSPACmdDataCategory
        {
            get { return this._interlockOverrideDataCategory; }

            set { this._interlockOverrideDataCategory = value; }
        }

        /// <summary>
        /// Written after the interlock-override category and before the activate value.
        /// </summary>
        [Category("Miscelleneous")]
        [Browsable(false)]
        public int InterlockOverrideSPACmdDataNumber
        {
            get { return this._interlockOverrideDataNumber; }

            set { this._interlockOverrideDataNumber = value; }
        }

        /// <summary>
        /// Written after the interlock-override data number.
        /// </summary>
        [Category("Miscelleneous")]
        [Browsable(false)]
        public int InterlockOverrideSPAValueActivate
        {
            get { return this._interlockOverrideSPAValueactivate; }

            set { this._interlockOverrideSPAValueactivate = value; }
        }

        /// <summary>
        /// Last interlock-override item, directly before the synchrocheck channel in the strings.
        /// </summary>
        [Category("Miscelleneous")]
        [Browsable(false)]
        public int InertlockOverrideSPAValueDeactivate
        {
            get { return this._interlockOverrideSPAValueDeactivate; }

            set { this._interlockOverrideSPAValueDeactivate = value; }
        }

        /// <summary>
        /// Opens the final synchrocheck block: channel, category, data number, activate,
        /// deactivate.
        /// </summary>
        [Category("Miscelleneous")]
        [Browsable(false)]
        public int SynchrocheckSPAcmdChannelNumber
        {
            get { return this._synchrocheckSPAcmdChannelNumber; }

            set { this._synchrocheckSPAcmdChannelNumber = value; }
        }

        /// <summary>
        /// Converted through ConvertEnumTypes, like the other categories.
        /// </summary>
        [Category("Miscelleneous")]
        [Browsable(false)]
        public DOTypeDataCategory SynchrocheckSPAcmdDataCategory
        {
            get { return this._synchrocheckSPAcmdDataCategory; }

            set { this._synchrocheckSPAcmdDataCategory = value; }
        }

        /// <summary>
        /// Written between the synchrocheck category and its activate value.
        /// </summary>
        [Category("Miscelleneous")]
        [Browsable(false)]
        public int SynchrocheckSPAcmdDataNumber
        {
            get { return this._synchrocheckSPAcmdDataNumber; }
            set { this._synchrocheckSPAcmdDataNumber = value; }
        }

        /// <summary>
        /// Second to last item of both address strings.
        /// </summary>
        [Category("Miscelleneous")]
        [Browsable(false)]
        public int SynchrocheckSPAvalueActivate
        {
            get { return this._synchrocheckSPAValueActivate; }

            set { this._synchrocheckSPAValueActivate = value; }
        }

        /// <summary>
        /// The last item of both address strings; the trailing empty string appended after it adds
        /// nothing.
        /// </summary>
        [Category("Miscelleneous")]
        [Browsable(false)]
        public int SynchrocheckSPAvalueDeActivate
        {
            get { return this._synchrocheckSPAValueDeActivate; }

            set { this._synchrocheckSPAValueDeActivate = value; }
        }

        /// <summary>
        /// Stored only; neither address string reads it.
        /// </summary>
        [Browsable(false)]
        [Category("Miscelleneous")]
        public string Scale
        {
            get { return this._scale; }
            set { this._scale = value; }
        }


        #endregion TreeNode_Properties

        #region Public_Properties

        /// <summary>
        /// Builds 32 comma-separated items with no trailing comma. The order is CommonDataClass,
        /// the SubType text, 8 indication items, 5 selected items, 7 command items, 5
        /// interlock-override items and 5 synchrocheck items. Ints use their default text and bools
        /// become "True" or "False". For example, with indication channel 3, data number 12 and
        /// UseReserved false, the indication part begins "3,&lt;category&gt;,12,False,". The string
        /// is rebuilt on every read, including each time a browsable setter raises
        /// ShortAddressChanged.
        /// </summary>
        [Browsable(false)]
        public override string ShortAddress
        {
            get
            {
                // The subtype text comes from SubType through ConvertEnumTypes, not from the
                // DPCSubType set in the constructor.
                return this.CommonDataClass + "," + ConvertEnumTypes.GetStringFromDPCDOTypeSubType(this.SubType) + ","
                       + this.SPAIndicationChannelNumber + "," +
                       ConvertEnumTypes.GetStringFromDOTypeDataCategory(this.SPAIndicationDataCategory) + "," +
                       this.SPAIndicationDataNumber + "," + this.UseReserved + "," +
                       this.SPAIndicationInvalidEventCode + ","
                       + this.SPAIndicationOffEventCode + "," + this.SPAIndicationOnEventCode + "," +
                       this.SPAIndicationIntermediateEventCode + "," + this.SPASelectedChannelNumber + "," +
                       ConvertEnumTypes.GetStringFromDOTypeDataCategory(this.SPASelectedDataCategory) + ","
                       + this.SPASelectedDataNumber + "," + this.SPASelectedOffEventCode + "," +
                       this.SPASelectedOnEventCode + "," +
                       this.SPACommandChannelNumber + "," +
                       ConvertEnumTypes.GetStringFromDOTypeDataCategory(this.SPACommandDataCategory) + ","
                       + this.SPACommandSelectOffData + "," + this.SPACommandselectOnData + "," +
                       this.SPACommandOperateOffData + "," +
                       this.SPACommandOperateOnData + "," + this.SPACommandCancelData + "," +
                       this.InterlockOverrideSPACmdChannelNumber + ","
                       +
                       ConvertEnumTypes.GetStringFromDOTypeDataCategory(this.InterlockOverrideSPACmdDataCategory) + "," +
                       this.InterlockOverrideSPACmdDataNumber + "," + this.InterlockOverrideSPAValueActivate + "," +
                       this.InertlockOverrideSPAValueDeactivate +
                       "," + this.SynchrocheckSPAcmdChannelNumber + "," +
                       ConvertEnumTypes.GetStringFromDOTypeDataCategory(this.SynchrocheckSPAcmdDataCategory) + ","
                       + this.SynchrocheckSPAcmdDataNumber + "," + this.SynchrocheckSPAvalueActivate + "," +
                       this.SynchrocheckSPAvalueDeActivate + "";
            }
        }

        /// <summary>
        /// Produces the same items as ShortAddress, with two more inserted after CommonDataClass:
        /// the fixed text REGISTER_WITH_SPA_EVENT and element 0 of the inherited alMODBUSTEL. That
        /// gives 34 items. It is not sent through ShortAddressChanged by any setter here.
        /// </summary>
        [Browsable(false)]
        public override string ShortAddressMODBUS
        {
            get
            {
                // Element 0 of alMODBUSTEL is read on every call, so that entry must exist
                // whenever this getter runs. Everything after the subtype matches ShortAddress
                // item for item.
                return this.CommonDataClass + ",REGISTER_WITH_SPA_EVENT," + this.alMODBUSTEL[0] + "," + ConvertEnumTypes.GetStringFromDPCDOTypeSubType(this.SubType) + ","
                                           + this.SPAIndicationChannelNumber + "," +
                                           ConvertEnumTypes.GetStringFromDOTypeDataCategory(this.SPAIndicationDataCategory) + "," +
                                           this.SPAIndicationDataNumber + "," + this.UseReserved + "," +
                                           this.SPAIndicationInvalidEventCode + ","
                                           + this.SPAIndicationOffEventCode + "," + this.SPAIndicationOnEventCode + "," +
                                           this.SPAIndicationIntermediateEventCode + "," + this.SPASelectedChannelNumber + "," +
                                           ConvertEnumTypes.GetStringFromDOTypeDataCategory(this.SPASelectedDataCategory) + ","
                                           + this.SPASelectedDataNumber + "," + this.SPASelectedOffEventCode + "," +
                                           this.SPASelectedOnEventCode + "," +
                                           this.SPACommandChannelNumber + "," +
                                           ConvertEnumTypes.GetStringFromDOTypeDataCategory(this.SPACommandDataCategory) + ","
                                           + this.SPACommandSelectOffData + "," + this.SPACommandselectOnData + "," +
                                           this.SPACommandOperateOffData + "," +
                                           this.SPACommandOperateOnData + "," + this.SPACommandCancelData + "," +
                                           this.InterlockOverrideSPACmdChannelNumber + ","
                                           +
                                           ConvertEnumTypes.GetStringFromDOTypeDataCategory(this.InterlockOverrideSPACmdDataCategory) + "," +
                                           this.InterlockOverrideSPACmdDataNumber + "," + this.InterlockOverrideSPAValueActivate + "," +
                                           this.InertlockOverrideSPAValueDeactivate +
                                           "," + this.SynchrocheckSPAcmdChannelNumber + "," +
                                           ConvertEnumTypes.GetStringFromDOTypeDataCategory(this.SynchrocheckSPAcmdDataCategory) + ","
                                           + this.SynchrocheckSPAcmdDataNumber + "," + this.SynchrocheckSPAvalueActivate + "," +
                                           this.SynchrocheckSPAvalueDeActivate + "";
            }
        }

        #endregion Public_Properties
    }
}
