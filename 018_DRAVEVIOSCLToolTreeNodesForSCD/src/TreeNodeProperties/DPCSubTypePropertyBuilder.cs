/*
 * Converts the SPA address data of a DPC data object to and from one comma-separated string, and
 * resets it to fixed default values. The layout depends on the DPC sub type, and each of the four
 * handled sub types maps to one concrete properties class: DPCDOIProperties, DPCDOIBypass,
 * DPCIndicationDOIProperties or DPCSinglePoint. For a given sub type, an index means the same
 * property in CreateDPCAddressValue and SetDPCAddressValue. CreateDPCAddressValue picks the layout
 * from the object's own DPCSubType, while the two setters pick it from their subType argument, so
 * callers must pass the sub type that matches the object's class. All three methods act only when
 * type is exactly DPC; otherwise they return an empty string or leave the object unchanged.
 */
using DRAVEVIO.SCLTool.TreeNodes.TreeNodeProperties;

namespace DRAVEVIO.SCLTool.TreeNodesForSCD.TreeNodeProperties
{
    /// <summary>
    /// Maps DPC Sub Types to strings
    /// </summary>
    public class DPCSubTypePropertyBuilder
    {
        /// <summary>
        /// Create address string for DPC subType 
        /// </summary>
        public string CreateDPCAddressValue(DOIProperties doiProperty, string type)
        {
            // Returned unchanged, as an empty string, when type is not DPC or the sub type has no
            // case below.
            string sAddress = string.Empty;
            
            // This runs before the type check, so doiProperty must be a non-null
            // DPCBaseDOIProperties whatever type is. A null argument throws
            // NullReferenceException, and an object of another class throws InvalidCastException.
            DPCDOTypeSubType subTypeDPC = ((DPCBaseDOIProperties)doiProperty).DPCSubType;
            
            // String equality is ordinal and case-sensitive, so dpc or a null type yields an empty
            // string.
            if (type == "DPC")
            {
                // The branch follows the object's current DPCSubType, so changing that property
                // changes which class the object is cast to below.
                switch (subTypeDPC)
                {
                    // Produces 25 fields, indexes 0 to 24. They are: common data class, sub type,
                    // indication channel, category and number, UseReserved, and the invalid, off,
                    // on and intermediate event codes. Then come the selected channel, category,
                    // number and off/on codes, the command channel and category, select off/on,
                    // operate off/on and cancel data, and the interlock override channel, category
                    // and number. This layout has no command data number.
                    case DPCDOTypeSubType.FourSPAPointForOperation:
                        // Ints are written in decimal and bools as True or False; categories and
                        // the sub type go through ConvertEnumTypes so that the setter can map the
                        // text back. Each cast throws InvalidCastException if this sub type is set
                        // on an object of another class.
                        sAddress = doiProperty.CommonDataClass + "," +
                            ConvertEnumTypes.GetStringFromDPCDOTypeSubType(((DPCDOIProperties)doiProperty).DPCSubType) + "," +
                            ((DPCDOIProperties)doiProperty).SPAIndicationChannelNumber + "," +
                            ConvertEnumTypes.GetStringFromDOTypeDataCategory(((DPCDOIProperties)doiProperty).SPAIndicationDataCategory) + "," +
                            ((DPCDOIProperties)doiProperty).SPAIndicationDataNumber + "," +
                            ((DPCDOIProperties)doiProperty).UseReserved + "," +
                            ((DPCDOIProperties)doiProperty).SPAIndicationInvalidEventCode + "," +
                            ((DPCDOIProperties)doiProperty).SPAIndicationOffEventCode + "," +
                            ((DPCDOIProperties)doiProperty).SPAIndicationOnEventCode + "," +
                            ((DPCDOIProperties)doiProperty).SPAIndicationIntermediateEventCode + "," +
                            ((DPCDOIProperties)doiProperty).SPASelectedChannelNumber + "," +
                            ConvertEnumTypes.GetStringFromDOTypeDataCategory(((DPCDOIProperties)doiProperty).SPASelectedDataCategory) + "," +
                            ((DPCDOIProperties)doiProperty).SPASelectedDataNumber + "," +
                            ((DPCDOIProperties)doiProperty).SPASelectedOffEventCode + "," +
                            ((DPCDOIProperties)doiProperty).SPASelectedOnEventCode + "," +
                            ((DPCDOIProperties)doiProperty).SPACommandChannelNumber + "," +
                            ConvertEnumTypes.GetStringFromDOTypeDataCategory(((DPCDOIProperties)doiProperty).SPACommandDataCategory) + "," +
                            ((DPCDOIProperties)doiProperty).SPACommandSelectOffData + "," +
                            ((DPCDOIProperties)doiProperty).SPACommandselectOnData + "," +
                            ((DPCDOIProperties)doiProperty).SPACommandOperateOffData + "," +
                            ((DPCDOIProperties)doiProperty).SPACommandOperateOnData + "," +
                            ((DPCDOIProperties)doiProperty).SPACommandCancelData + "," +
                            ((DPCDOIProperties)doiProperty).InterlockOverrideSPACmdChannelNumber + "," +
                            ConvertEnumTypes.GetStringFromDOTypeDataCategory(((DPCDOIProperties)doiProperty).InterlockOverrideSPACmdDataCategory) + "," +
                            ((DPCDOIProperties)doiProperty).InterlockOverrideSPACmdDataNumber;
                        break;                    

                    // Has the same 25 leading fields as FourSPAPointForOperation, followed by
                    // seven more, 32 in all. The extras are the interlock override activate and
                    // deactivate values at indexes 25 and 26, then the synchrocheck channel,
                    // category, number, activate and deactivate values at 27 to 31.
                    case DPCDOTypeSubType.SPA_4P_ByPass:
                        // Among the seven trailing fields, only the synchrocheck category goes
                        // through ConvertEnumTypes; the rest are plain ints.
                        sAddress = doiProperty.CommonDataClass + "," +
                            ConvertEnumTypes.GetStringFromDPCDOTypeSubType(((DPCDOIBypass)doiProperty).DPCSubType) + "," +
                            ((DPCDOIBypass)doiProperty).SPAIndicationChannelNumber + "," +
                            ConvertEnumTypes.GetStringFromDOTypeDataCategory(((DPCDOIBypass)doiProperty).SPAIndicationDataCategory) + "," +
                            ((DPCDOIBypass)doiProperty).SPAIndicationDataNumber + "," +
                            ((DPCDOIBypass)doiProperty).UseReserved + "," +
                            ((DPCDOIBypass)doiProperty).SPAIndicationInvalidEventCode + "," +
                            ((DPCDOIBypass)doiProperty).SPAIndicationOffEventCode + "," +
                            ((DPCDOIBypass)doiProperty).SPAIndicationOnEventCode + "," +
                            ((DPCDOIBypass)doiProperty).SPAIndicationIntermediateEventCode + "," +
                            ((DPCDOIBypass)doiProperty).SPASelectedChannelNumber + "," +
                            ConvertEnumTypes.GetStringFromDOTypeDataCategory(((DPCDOIBypass)doiProperty).SPASelectedDataCategory) + "," +
                            ((DPCDOIBypass)doiProperty).SPASelectedDataNumber + "," +
                            ((DPCDOIBypass)doiProperty).SPASelectedOffEventCode + "," +
                            ((DPCDOIBypass)doiProperty).SPASelectedOnEventCode + "," +
                            ((DPCDOIBypass)doiProperty).SPACommandChannelNumber + "," +
                            ConvertEnumTypes.GetStringFromDOTypeDataCategory(((DPCDOIBypass)doiProperty).SPACommandDataCategory) + "," +
                            ((DPCDOIBypass)doiProperty).SPACommandSelectOffData + "," +
                            ((DPCDOIBypass)doiProperty).SPACommandselectOnData + "," +
                            ((DPCDOIBypass)doiProperty).SPACommandOperateOffData + "," +
                            ((DPCDOIBypass)doiProperty).SPACommandOperateOnData + "," +
                            ((DPCDOIBypass)doiProperty).SPACommandCancelData + "," +
                            ((DPCDOIBypass)doiProperty).InterlockOverrideSPACmdChannelNumber + "," +
                            ConvertEnumTypes.GetStringFromDOTypeDataCategory(((DPCDOIBypass)doiProperty).InterlockOverrideSPACmdDataCategory) + "," +
                            ((DPCDOIBypass)doiProperty).InterlockOverrideSPACmdDataNumber + "," +
                            ((DPCDOIBypass)doiProperty).InterlockOverrideSPAValueActivate + "," +
                            ((DPCDOIBypass)doiProperty).InertlockOverrideSPAValueDeactivate + "," +
                            ((DPCDOIBypass)doiProperty).SynchrocheckSPAcmdChannelNumber + "," +
                            ConvertEnumTypes.GetStringFromDOTypeDataCategory(((DPCDOIBypass)doiProperty).SynchrocheckSPAcmdDataCategory) + "," +
                            ((DPCDOIBypass)doiProperty).SynchrocheckSPAcmdDataNumber + "," +
                            ((DPCDOIBypass)doiProperty).SynchrocheckSPAvalueActivate + "," +
                            ((DPCDOIBypass)doiProperty).SynchrocheckSPAvalueDeActivate;
                        break;

                    // Writes only the first ten fields, indexes 0 to 9. For example, channel 3,
                    // data number 12, UseReserved false and event codes 0, 1, 2, 3 give <common
                    // data class>,<sub type text>,3,<category text>,12,False,0,1,2,3.
                    case DPCDOTypeSubType.IndicationOnly:
                        // Objects built by the DPCIndicationDOIProperties constructor land here,
                        // because that constructor sets IndicationOnly, unless DPCSubType is
                        // changed later.
                        sAddress = doiProperty.CommonDataClass + "," +
                            ConvertEnumTypes.GetStringFromDPCDOTypeSubType(((DPCIndicationDOIProperties)doiProperty).DPCSubType) + "," +
                            ((DPCIndicationDOIProperties)doiProperty).SPAIndicationChannelNumber + "," +
                            ConvertEnumTypes.GetStringFromDOTypeDataCategory(((DPCIndicationDOIProperties)doiProperty).SPAIndicationDataCategory) + "," +
                            ((DPCIndicationDOIProperties)doiProperty).SPAIndicationDataNumber + "," +
                            ((DPCIndicationDOIProperties)doiProperty).UseReserved + "," +
                            ((DPCIndicationDOIProperties)doiProperty).SPAIndicationInvalidEventCode + "," +
                            ((DPCIndicationDOIProperties)doiProperty).SPAIndicationOffEventCode + "," +
                            ((DPCIndicationDOIProperties)doiProperty).SPAIndicationOnEventCode + "," +
                            ((DPCIndicationDOIProperties)doiProperty).SPAIndicationIntermediateEventCode;
                        break;

                    // Produces 33 fields. Indexes 0 to 16 match FourSPAPointForOperation, but the
                    // command data number sits at 17, so select, operate and cancel data move up
                    // one place to 18 to 22. Then come the interlock and synchrocheck override
                    // values (23, 24), the substitute on, off and de-substitute values (25 to 27),
                    // and the substitution-enabled channel, category, number and off/on codes (28
                    // to 32).
                    case DPCDOTypeSubType.OneSPAPointForOperation:
                        // The five override and substitution values are written as plain ints, so
                        // the default of -1 set by SetDefaultDPCAddressValue appears as -1 in the
                        // string.
                        sAddress = doiProperty.CommonDataClass + "," +
                           ConvertEnumTypes.GetStringFromDPCDOTypeSubType(((DPCSinglePoint)doiProperty).DPCSubType) + "," +
                           ((DPCSinglePoint)doiProperty).SPAIndicationChannelNumber + "," +
                           ConvertEnumTypes.GetStringFromDOTypeDataCategory(((DPCSinglePoint)doiProperty).SPAIndicationDataCategory) + "," +
                           ((DPCSinglePoint)doiProperty).SPAIndicationDataNumber + "," +
                           ((DPCSinglePoint)doiProperty).UseReserved + "," +
                           ((DPCSinglePoint)doiProperty).SPAIndicationInvalidEventCode + "," +
                           ((DPCSinglePoint)doiProperty).SPAIndicationOffEventCode + "," +
                           ((DPCSinglePoint)doiProperty).SPAIndicationOnEventCode + "," +
                           ((DPCSinglePoint)doiProperty).SPAIndicationIntermediateEventCode + "," +
                           ((DPCSinglePoint)doiProperty).SPASelectedChannelNumber + "," +
                           ConvertEnumTypes.GetStringFromDOTypeDataCategory(((DPCSinglePoint)doiProperty).SPASelectedDataCategory) + "," +
                           ((DPCSinglePoint)doiProperty).SPASelectedDataNumber + "," +
                           ((DPCSinglePoint)doiProperty).SPASelectedOffEventCode + "," +                           
                           ((DPCSinglePoint)doiProperty).SPASelectedOnEventCode + "," +
                           ((DPCSinglePoint)doiProperty).SPACommandChannelNumber + "," +
                           ConvertEnumTypes.GetStringFromDOTypeDataCategory(((DPCSinglePoint)doiProperty).SPACommandDataCategory) + "," +                           
                           ((DPCSinglePoint)doiProperty).SPACommandDataNumber + "," +
                           ((DPCSinglePoint)doiProperty).SPACommandSelectOffData + "," +
                           ((DPCSinglePoint)doiProperty).SPACommandselectOnData + "," +
                           ((DPCSinglePoint)doiProperty).SPACommandOperateOffData + "," +
                           ((DPCSinglePoint)doiProperty).SPACommandOperateOnData + "," +
                           ((DPCSinglePoint)doiProperty).SPACommandCancelData + "," +
                           ((DPCSinglePoint)doiProperty).InterlockOverrideValue + "," +
                           ((DPCSinglePoint)doiProperty).SynchroCheckOverrideValue + "," +
                           ((DPCSinglePoint)doiProperty).SubstituteStValOnValue + "," +
                           ((DPCSinglePoint)doiProperty).SubstituteStValOffValue + "," +
                           ((DPCSinglePoint)doiProperty).DeSubstituteValue + "," +
                           ((DPCSinglePoint)doiProperty).substEnabledInfoSPAChannelNumber + "," +
                           ConvertEnumTypes.GetStringFromDOTypeDataCategory(((DPCSinglePoint)doiProperty).substEnabledInfoSPADataCategory) + "," +
                           ((DPCSinglePoint)doiProperty).substEnabledInfoSPADataNumber + "," +
                           ((DPCSinglePoint)doiProperty).substEnabledInfoSPAOffEventCode + "," +
                           ((DPCSinglePoint)doiProperty).substEnabledInfoSPAOnEventCode;
                        break;
                }
            }
            // The common data class at index 0 is written into the string, but SetDPCAddressValue
            // never reads it back.
            return sAddress;
        }

        /// <summary>
        /// Set address of a DPC subtype. Takes the address as input.
        /// </summary>
        public void SetDPCAddressValue(DOIProperties doiProperty, DPCDOTypeSubType subType, string sAddr, string type)
        {            
            // Runs before the type check, so a null sAddr throws NullReferenceException even when
            // type is not DPC. Fields are split on commas only, with no quoting, so no field text,
            // the common data class included, may contain a comma. A string with too few fields
            // throws IndexOutOfRangeException partway through, and properties assigned before that
            // point keep their new values.
            string[] sAddrCollection = sAddr.Split(",".ToCharArray());

            // Same ordinal, case-sensitive comparison as in CreateDPCAddressValue; any other type
            // leaves the object untouched.
            if (type == "DPC")
            {
                // The layout comes from the subType argument, but index 1 is then stored as the
                // object's DPCSubType. If the string names another sub type, the next
                // CreateDPCAddressValue call uses that other layout.
                switch (subType)
                {
                    // Reads indexes 1 to 24 of the 25-field layout. The intermediate code (9) and
                    // the cancel data (21) are assigned out of index order, but each property
                    // reads only its own index, so the order has no effect. Convert.ToInt32 throws
                    // FormatException on non-numeric text and OverflowException beyond the Int32
                    // range.
                    case DPCDOTypeSubType.FourSPAPointForOperation:
                        ((DPCDOIProperties)doiProperty).DPCSubType = ConvertEnumTypes.GetDPCDOTypeSubType(sAddrCollection[1]);
                        ((DPCDOIProperties)doiProperty).SPAIndicationChannelNumber = System.Convert.ToInt32(sAddrCollection[2]);
                        ((DPCDOIProperties)doiProperty).SPAIndicationDataCategory = ConvertEnumTypes.GetDOTypeDataCategory(sAddrCollection[3]);
                        ((DPCDOIProperties)doiProperty).SPAIndicationDataNumber = System.Convert.ToInt32(sAddrCollection[4]);
                        ((DPCDOIProperties)doiProperty).UseReserved = System.Convert.ToBoolean(sAddrCollection[5]);
                        ((DPCDOIProperties)doiProperty).SPAIndicationIntermediateEventCode = System.Convert.ToInt32(sAddrCollection[9]);
                        ((DPCDOIProperties)doiProperty).SPAIndicationInvalidEventCode = System.Convert.ToInt32(sAddrCollection[6]);
                        ((DPCDOIProperties)doiProperty).SPAIndicationOffEventCode = System.Convert.ToInt32(sAddrCollection[7]);
                        ((DPCDOIProperties)doiProperty).SPAIndicationOnEventCode = System.Convert.ToInt32(sAddrCollection[8]);
                        ((DPCDOIProperties)doiProperty).SPASelectedChannelNumber = System.Convert.ToInt32(sAddrCollection[10]);
                        ((DPCDOIProperties)doiProperty).SPASelectedDataCategory = ConvertEnumTypes.GetDOTypeDataCategory(sAddrCollection[11]);
                        ((DPCDOIProperties)doiProperty).SPASelectedDataNumber = System.Convert.ToInt32(sAddrCollection[12]);
                        ((DPCDOIProperties)doiProperty).SPASelectedOffEventCode = System.Convert.ToInt32(sAddrCollection[13]);
                        ((DPCDOIProperties)doiProperty).SPASelectedOnEventCode = System.Convert.ToInt32(sAddrCollection[14]);
                        ((DPCDOIProperties)doiProperty).SPACommandCancelData = System.Convert.ToInt32(sAddrCollection[21]);
                        ((DPCDOIProperties)doiProperty).SPACommandChannelNumber = System.Convert.ToInt32(sAddrCollection[15]);
                        ((DPCDOIProperties)doiProperty).SPACommandDataCategory = ConvertEnumTypes.GetDOTypeDataCategory(sAddrCollection[16]);
                        ((DPCDOIProperties)doiProperty).SPACommandOperateOffData = System.Convert.ToInt32(sAddrCollection[19]);
                        ((DPCDOIProperties)doiProperty).SPACommandOperateOnData = System.Convert.ToInt32(sAddrCollection[20]);
                        ((DPCDOIProperties)doiProperty).SPACommandSelectOffData = System.Convert.ToInt32(sAddrCollection[17]);
                        ((DPCDOIProperties)doiProperty).SPACommandselectOnData = System.Convert.ToInt32(sAddrCollection[18]);
                        ((DPCDOIProperties)doiProperty).InterlockOverrideSPACmdChannelNumber = System.Convert.ToInt32(sAddrCollection[22]);
                        ((DPCDOIProperties)doiProperty).InterlockOverrideSPACmdDataCategory = ConvertEnumTypes.GetDOTypeDataCategory(sAddrCollection[23]);
                        ((DPCDOIProperties)doiProperty).InterlockOverrideSPACmdDataNumber = System.Convert.ToInt32(sAddrCollection[24]);
                        break;

                    // Reads indexes 1 to 31. A string holding only the 25 FourSPAPointForOperation
                    // fields sets the properties for indexes 1 to 24 and then throws
                    // IndexOutOfRangeException at index 25.
                    case DPCDOTypeSubType.SPA_4P_ByPass:
                        ((DPCDOIBypass)doiProperty).DPCSubType = ConvertEnumTypes.GetDPCDOTypeSubType(sAddrCollection[1]);
                        ((DPCDOIBypass)doiProperty).SPAIndicationChannelNumber = System.Convert.ToInt32(sAddrCollection[2]);
                        ((DPCDOIBypass)doiProperty).SPAIndicationDataCategory = ConvertEnumTypes.GetDOTypeDataCategory(sAddrCollection[3]);
                        ((DPCDOIBypass)doiProperty).SPAIndicationDataNumber = System.Convert.ToInt32(sAddrCollection[4]);
                        ((DPCDOIBypass)doiProperty).UseReserved = System.Convert.ToBoolean(sAddrCollection[5]);
                        ((DPCDOIBypass)doiProperty).SPAIndicationIntermediateEventCode = System.Convert.ToInt32(sAddrCollection[9]);
                        ((DPCDOIBypass)doiProperty).SPAIndicationInvalidEventCode = System.Convert.ToInt32(sAddrCollection[6]);
                        ((DPCDOIBypass)doiProperty).SPAIndicationOffEventCode = System.Convert.ToInt32(sAddrCollection[7]);
                        ((DPCDOIBypass)doiProperty).SPAIndicationOnEventCode = System.Convert.ToInt32(sAddrCollection[8]);
                        ((DPCDOIBypass)doiProperty).SPASelectedChannelNumber = System.Convert.ToInt32(sAddrCollection[10]);
                        ((DPCDOIBypass)doiProperty).SPASelectedDataCategory = ConvertEnumTypes.GetDOTypeDataCategory(sAddrCollection[11]);
                        ((DPCDOIBypass)doiProperty).SPASelectedDataNumber = System.Convert.ToInt32(sAddrCollection[12]);
                        ((DPCDOIBypass)doiProperty).SPASelectedOffEventCode = System.Convert.ToInt32(sAddrCollection[13]);
                        ((DPCDOIBypass)doiProperty).SPASelectedOnEventCode = System.Convert.ToInt32(sAddrCollection[14]);
                        ((DPCDOIBypass)doiProperty).SPACommandCancelData = System.Convert.ToInt32(sAddrCollection[21]);
                        ((DPCDOIBypass)doiProperty).SPACommandChannelNumber = System.Convert.ToInt32(sAddrCollection[15]);
                        ((DPCDOIBypass)doiProperty).SPACommandDataCategory = ConvertEnumTypes.GetDOTypeDataCategory(sAddrCollection[16]);
                        ((DPCDOIBypass)doiProperty).SPACommandOperateOffData = System.Convert.ToInt32(sAddrCollection[19]);
                        ((DPCDOIBypass)doiProperty).SPACommandOperateOnData = System.Convert.ToInt32(sAddrCollection[20]);
                        ((DPCDOIBypass)doiProperty).SPACommandSelectOffData = System.Convert.ToInt32(sAddrCollection[17]);
                        ((DPCDOIBypass)doiProperty).SPACommandselectOnData = System.Convert.ToInt32(sAddrCollection[18]);
                        ((DPCDOIBypass)doiProperty).InterlockOverrideSPACmdChannelNumber = System.Convert.ToInt32(sAddrCollection[22]);
                        ((DPCDOIBypass)doiProperty).InterlockOverrideSPACmdDataCategory = ConvertEnumTypes.GetDOTypeDataCategory(sAddrCollection[23]);
                        ((DPCDOIBypass)doiProperty).InterlockOverrideSPACmdDataNumber = System.Convert.ToInt32(sAddrCollection[24]);
                        ((DPCDOIBypass)doiProperty).InterlockOverrideSPAValueActivate = System.Convert.ToInt32(sAddrCollection[25]);
                        ((DPCDOIBypass)doiProperty).InertlockOverrideSPAValueDeactivate = System.Convert.ToInt32(sAddrCollection[26]);
                        ((DPCDOIBypass)doiProperty).SynchrocheckSPAcmdChannelNumber = System.Convert.ToInt32(sAddrCollection[27]);
                        ((DPCDOIBypass)doiProperty).SynchrocheckSPAcmdDataCategory = ConvertEnumTypes.GetDOTypeDataCategory(sAddrCollection[28]);
                        ((DPCDOIBypass)doiProperty).SynchrocheckSPAcmdDataNumber = System.Convert.ToInt32(sAddrCollection[29]);
                        ((DPCDOIBypass)doiProperty).SynchrocheckSPAvalueActivate = System.Convert.ToInt32(sAddrCollection[30]);
                        ((DPCDOIBypass)doiProperty).SynchrocheckSPAvalueDeActivate = System.Convert.ToInt32(sAddrCollection[31]);
                        break;

                    // Reads indexes 1 to 9 and ignores any extra fields. UseReserved goes through
                    // Convert.ToBoolean, which accepts True or False in any letter case and throws
                    // FormatException on other text.
                    case DPCDOTypeSubType.IndicationOnly:
                        ((DPCIndicationDOIProperties)doiProperty).DPCSubType = ConvertEnumTypes.GetDPCDOTypeSubType(sAddrCollection[1]);
                        ((DPCIndicationDOIProperties)doiProperty).SPAIndicationChannelNumber = System.Convert.ToInt32(sAddrCollection[2]);
                        ((DPCIndicationDOIProperties)doiProperty).SPAIndicationDataCategory = ConvertEnumTypes.GetDOTypeDataCategory(sAddrCollection[3]);
                        ((DPCIndicationDOIProperties)doiProperty).SPAIndicationDataNumber = System.Convert.ToInt32(sAddrCollection[4]);
                        ((DPCIndicationDOIProperties)doiProperty).UseReserved = System.Convert.ToBoolean(sAddrCollection[5]);
                        ((DPCIndicationDOIProperties)doiProperty).SPAIndicationIntermediateEventCode = System.Convert.ToInt32(sAddrCollection[9]);
                        ((DPCIndicationDOIProperties)doiProperty).SPAIndicationInvalidEventCode = System.Convert.ToInt32(sAddrCollection[6]);
                        ((DPCIndicationDOIProperties)doiProperty).SPAIndicationOffEventCode = System.Convert.ToInt32(sAddrCollection[7]);
                        ((DPCIndicationDOIProperties)doiProperty).SPAIndicationOnEventCode = System.Convert.ToInt32(sAddrCollection[8]);
                        break;

                    // Reads indexes 1 to 32 using the shifted command layout: data number at 17,
                    // select off/on at 18 and 19, operate off/on at 20 and 21, and cancel at 22. A
                    // FourSPAPointForOperation string fed to this branch would misplace every
                    // command value from index 17 on.
                    case DPCDOTypeSubType.OneSPAPointForOperation:
                        ((DPCSinglePoint)doiProperty).DPCSubType = ConvertEnumTypes.GetDPCDOTypeSubType(sAddrCollection[1]);
                        ((DPCSinglePoint)doiProperty).SPAIndicationChannelNumber = System.Convert.ToInt32(sAddrCollection[2]);
                        ((DPCSinglePoint)doiProperty).SPAIndicationDataCategory = ConvertEnumTypes.GetDOTypeDataCategory(sAddrCollection[3]);
                        ((DPCSinglePoint)doiProperty).SPAIndicationDataNumber = System.Convert.ToInt32(sAddrCollection[4]);
                        ((DPCSinglePoint)doiProperty).UseReserved = System.Convert.ToBoolean(sAddrCollection[5]);
                        ((DPCSinglePoint)doiProperty).SPAIndicationIntermediateEventCode = System.Convert.ToInt32(sAddrCollection[9]);
                        ((DPCSinglePoint)doiProperty).SPAIndicationInvalidEventCode = System.Convert.ToInt32(sAddrCollection[6]);
                        ((DPCSinglePoint)doiProperty).SPAIndicationOffEventCode = System.Convert.ToInt32(sAddrCollection[7]);
                        ((DPCSinglePoint)doiProperty).SPAIndicationOnEventCode = System.Convert.ToInt32(sAddrCollection[8]);
                        ((DPCSinglePoint)doiProperty).SPASelectedChannelNumber = System.Convert.ToInt32(sAddrCollection[10]);
                        ((DPCSinglePoint)doiProperty).SPASelectedDataCategory = ConvertEnumTypes.GetDOTypeDataCategory(sAddrCollection[11]);
                        ((DPCSinglePoint)doiProperty).SPASelectedDataNumber = System.Convert.ToInt32(sAddrCollection[12]);
                        ((DPCSinglePoint)doiProperty).SPASelectedOffEventCode = System.Convert.ToInt32(sAddrCollection[13]);
                        ((DPCSinglePoint)doiProperty).SPASelectedOnEventCode = System.Convert.ToInt32(sAddrCollection[14]);
                        ((DPCSinglePoint)doiProperty).SPACommandCancelData = System.Convert.ToInt32(sAddrCollection[22]);
                        ((DPCSinglePoint)doiProperty).SPACommandChannelNumber = System.Convert.ToInt32(sAddrCollection[15]);
                        ((DPCSinglePoint)doiProperty).SPACommandDataCategory = ConvertEnumTypes.GetDOTypeDataCategory(sAddrCollection[16]);
                        ((DPCSinglePoint)doiProperty).SPACommandDataNumber = System.Convert.ToInt32(sAddrCollection[17]);
                        ((DPCSinglePoint)doiProperty).SPACommandOperateOffData = System.Convert.ToInt32(sAddrCollection[20]);
                        ((DPCSinglePoint)doiProperty).SPACommandOperateOnData = System.Convert.ToInt32(sAddrCollection[21]);
                        ((DPCSinglePoint)doiProperty).SPACommandSelectOffData = System.Convert.ToInt32(sAddrCollection[18]);
                        ((DPCSinglePoint)doiProperty).SPACommandselectOnData = System.Convert.ToInt32(sAddrCollection[19]);
                        ((DPCSinglePoint)doiProperty).InterlockOverrideValue = System.Convert.ToInt32(sAddrCollection[23]);
                        ((DPCSinglePoint)doiProperty).SynchroCheckOverrideValue = System.Convert.ToInt32(sAddrCollection[24]);
                        ((DPCSinglePoint)doiProperty).SubstituteStValOnValue = System.Convert.ToInt32(sAddrCollection[25]);
                        ((DPCSinglePoint)doiProperty).SubstituteStValOffValue = System.Convert.ToInt32(sAddrCollection[26]);
                        ((DPCSinglePoint)doiProperty).DeSubstituteValue = System.Convert.ToInt32(sAddrCollection[27]);
                        ((DPCSinglePoint)doiProperty).substEnabledInfoSPAChannelNumber = System.Convert.ToInt32(sAddrCollection[28]);
                        ((DPCSinglePoint)doiProperty).substEnabledInfoSPADataCategory = ConvertEnumTypes.GetDOTypeDataCategory(sAddrCollection[29]);
                        ((DPCSinglePoint)doiProperty).substEnabledInfoSPADataNumber = System.Convert.ToInt32(sAddrCollection[30]);
                        ((DPCSinglePoint)doiProperty).substEnabledInfoSPAOffEventCode = System.Convert.ToInt32(sAddrCollection[31]);
                        ((DPCSinglePoint)doiProperty).substEnabledInfoSPAOnEventCode = System.Convert.ToInt32(sAddrCollection[32]);
                        break;
                }
            }
        }

        /// <summary>
        /// Set default address of a DPC subtype.
        /// </summary>
        public void SetDefaultDPCAddressValue(DOIProperties doiProperty, DPCDOTypeSubType subType, string sAddr, string type)
        {
            // Follows the same type and subType rules as SetDPCAddressValue and throws the same
            // InvalidCastException when subType does not match the object's class.
            if (type == "DPC")
            {
                // Sub types without a case leave every property as it was.
                switch (subType)
                {
                    // Sets DPCSubType to this case's own sub type, so a later
                    // CreateDPCAddressValue takes the same layout. Channels, data numbers and
                    // event codes become 0, every category becomes InputData and UseReserved
                    // becomes false. The command data get fixed values: cancel 10, operate off and
                    // on 11, select off 6 and select on 7.
                    case DPCDOTypeSubType.FourSPAPointForOperation:
                        ((DPCDOIProperties)doiProperty).DPCSubType = DPCDOTypeSubType.FourSPAPointForOperation;
                        ((DPCDOIProperties)doiProperty).SPAIndicationChannelNumber = 0;
                        ((DPCDOIProperties)doiProperty).SPAIndicationDataCategory = DOTypeDataCategory.InputData;
                        ((DPCDOIProperties)doiProperty).SPAIndicationDataNumber = 0;
                        ((DPCDOIProperties)doiProperty).UseReserved = false;
                        ((DPCDOIProperties)doiProperty).SPAIndicationIntermediateEventCode = 0;
                        ((DPCDOIProperties)doiProperty).SPAIndicationInvalidEventCode = 0;
                        ((DPCDOIProperties)doiProperty).SPAIndicationOffEventCode = 0;
                        ((DPCDOIProperties)doiProperty).SPAIndicationOnEventCode = 0;
                        ((DPCDOIProperties)doiProperty).SPASelectedChannelNumber = 0;
                        ((DPCDOIProperties)doiProperty).SPASelectedDataCategory = DOTypeDataCategory.InputData;
                        ((DPCDOIProperties)doiProperty).SPASelectedDataNumber = 0;
                        ((DPCDOIProperties)doiProperty).SPASelectedOffEventCode = 0;
                        ((DPCDOIProperties)doiProperty).SPASelectedOnEventCode = 0;
                        ((DPCDOIProperties)doiProperty).SPACommandCancelData = 10;
                        ((DPCDOIProperties)doiProperty).SPACommandChannelNumber = 0;
                        ((DPCDOIProperties)doiProperty).SPACommandDataCategory = DOTypeDataCategory.InputData;
                        ((DPCDOIProperties)doiProperty).SPACommandOperateOffData = 11;
                        ((DPCDOIProperties)doiProperty).SPACommandOperateOnData = 11;
                        ((DPCDOIProperties)doiProperty).SPACommandSelectOffData = 6;
                        ((DPCDOIProperties)doiProperty).SPACommandselectOnData = 7;
                        ((DPCDOIProperties)doiProperty).InterlockOverrideSPACmdChannelNumber = 0;
                        ((DPCDOIProperties)doiProperty).InterlockOverrideSPACmdDataCategory = DOTypeDataCategory.InputData;
                        ((DPCDOIProperties)doiProperty).InterlockOverrideSPACmdDataNumber = 0;
                        break;

                    // Differs from FourSPAPointForOperation in two ways. First, the selected,
                    // command, interlock override and synchrocheck addresses use the Variable
                    // category, while the indication address stays InputData. Second, the extra
                    // values are interlock activate and deactivate 0, synchrocheck channel 6, data
                    // number 16, activate 1 and deactivate 0.
                    case DPCDOTypeSubType.SPA_4P_ByPass:
                        ((DPCDOIBypass)doiProperty).DPCSubType = DPCDOTypeSubType.SPA_4P_ByPass;
                        ((DPCDOIBypass)doiProperty).SPAIndicationChannelNumber = 0;
                        ((DPCDOIBypass)doiProperty).SPAIndicationDataCategory = DOTypeDataCategory.InputData;
                        ((DPCDOIBypass)doiProperty).SPAIndicationDataNumber = 0;
                        ((DPCDOIBypass)doiProperty).UseReserved = false;
                        ((DPCDOIBypass)doiProperty).SPAIndicationIntermediateEventCode = 0;
                        ((DPCDOIBypass)doiProperty).SPAIndicationInvalidEventCode = 0;
                        ((DPCDOIBypass)doiProperty).SPAIndicationOffEventCode = 0;
                        ((DPCDOIBypass)doiProperty).SPAIndicationOnEventCode = 0;
                        ((DPCDOIBypass)doiProperty).SPASelectedChannelNumber = 0;
                        ((DPCDOIBypass)doiProperty).SPASelectedDataCategory = DOTypeDataCategory.Variable;
                        ((DPCDOIBypass)doiProperty).SPASelectedDataNumber = 0;
                        ((DPCDOIBypass)doiProperty).SPASelectedOffEventCode = 0;
                        ((DPCDOIBypass)doiProperty).SPASelectedOnEventCode = 0;
                        ((DPCDOIBypass)doiProperty).SPACommandCancelData = 10;
                        ((DPCDOIBypass)doiProperty).SPACommandChannelNumber = 0;
                        ((DPCDOIBypass)doiProperty).SPACommandDataCategory = DOTypeDataCategory.Variable;
                        ((DPCDOIBypass)doiProperty).SPACommandOperateOffData = 11;
                        ((DPCDOIBypass)doiProperty).SPACommandOperateOnData = 11;
                        ((DPCDOIBypass)doiProperty).SPACommandSelectOffData = 6;
                        ((DPCDOIBypass)doiProperty).SPACommandselectOnData = 7;
                        ((DPCDOIBypass)doiProperty).InterlockOverrideSPACmdChannelNumber = 0;
                        ((DPCDOIBypass)doiProperty).InterlockOverrideSPACmdDataCategory = DOTypeDataCategory.Variable;
                        ((DPCDOIBypass)doiProperty).InterlockOverrideSPACmdDataNumber = 0;
                        ((DPCDOIBypass)doiProperty).InterlockOverrideSPAValueActivate = 0;
                        ((DPCDOIBypass)doiProperty).InertlockOverrideSPAValueDeactivate = 0;
                        ((DPCDOIBypass)doiProperty).SynchrocheckSPAcmdChannelNumber = 6;
                        ((DPCDOIBypass)doiProperty).SynchrocheckSPAcmdDataCategory = DOTypeDataCategory.Variable;
                        ((DPCDOIBypass)doiProperty).SynchrocheckSPAcmdDataNumber = 16;
                        ((DPCDOIBypass)doiProperty).SynchrocheckSPAvalueActivate = 1;
                        ((DPCDOIBypass)doiProperty).SynchrocheckSPAvalueDeActivate = 0;
                        break;

                    // Resets only DPCSubType and the eight indication properties, which are
                    // exactly the fields CreateDPCAddressValue writes for this sub type.
                    case DPCDOTypeSubType.IndicationOnly:
                        ((DPCIndicationDOIProperties)doiProperty).DPCSubType = DPCDOTypeSubType.IndicationOnly;
                        ((DPCIndicationDOIProperties)doiProperty).SPAIndicationChannelNumber = 0;
                        ((DPCIndicationDOIProperties)doiProperty).SPAIndicationDataCategory = DOTypeDataCategory.InputData;
                        ((DPCIndicationDOIProperties)doiProperty).SPAIndicationDataNumber = 0;
                        ((DPCIndicationDOIProperties)doiProperty).UseReserved = false;
                        ((DPCIndicationDOIProperties)doiProperty).SPAIndicationInvalidEventCode = 0;
                        ((DPCIndicationDOIProperties)doiProperty).SPAIndicationOffEventCode = 0;
                        ((DPCIndicationDOIProperties)doiProperty).SPAIndicationOnEventCode = 0;
                        ((DPCIndicationDOIProperties)doiProperty).SPAIndicationIntermediateEventCode = 0;
                        break;

                    // Uses the same address and command defaults as FourSPAPointForOperation, plus
                    // a command data number of 0. The interlock, synchrocheck, substitute on,
                    // substitute off and de-substitute values start at -1. The
                    // substitution-enabled address starts at channel 0, InputData, number 0 and
                    // event codes 0.
                    case DPCDOTypeSubType.OneSPAPointForOperation:
                        ((DPCSinglePoint)doiProperty).DPCSubType = DPCDOTypeSubType.OneSPAPointForOperation;
                        ((DPCSinglePoint)doiProperty).SPAIndicationChannelNumber = 0;
                        ((DPCSinglePoint)doiProperty).SPAIndicationDataCategory = DOTypeDataCategory.InputData;
                        ((DPCSinglePoint)doiProperty).SPAIndicationDataNumber = 0;
                        ((DPCSinglePoint)doiProperty).UseReserved = false;
                        ((DPCSinglePoint)doiProperty).SPAIndicationIntermediateEventCode = 0;
                        ((DPCSinglePoint)doiProperty).SPAIndicationInvalidEventCode = 0;
                        ((DPCSinglePoint)doiProperty).SPAIndicationOffEventCode = 0;
                        ((DPCSinglePoint)doiProperty).SPAIndicationOnEventCode = 0;
                        ((DPCSinglePoint)doiProperty).SPASelectedChannelNumber = 0;
                        ((DPCSinglePoint)doiProperty).SPASelectedDataCategory = DOTypeDataCategory.InputData;
                        ((DPCSinglePoint)doiProperty).SPASelectedDataNumber = 0;  
                        ((DPCSinglePoint)doiProperty).SPASelectedOffEventCode = 0;
                        ((DPCSinglePoint)doiProperty).SPASelectedOnEventCode = 0;
                        ((DPCSinglePoint)doiProperty).SPACommandCancelData = 10;
                        ((DPCSinglePoint)doiProperty).SPACommandChannelNumber = 0;
                        ((DPCSinglePoint)doiProperty).SPACommandDataCategory = DOTypeDataCategory.InputData;
                        ((DPCSinglePoint)doiProperty).SPACommandDataNumber = 0;                        
                        ((DPCSinglePoint)doiProperty).SPACommandOperateOffData = 11;
                        ((DPCSinglePoint)doiProperty).SPACommandOperateOnData = 11;
                        ((DPCSinglePoint)doiProperty).SPACommandSelectOffData = 6;
                        ((DPCSinglePoint)doiProperty).SPACommandselectOnData = 7;
                        ((DPCSinglePoint)doiProperty).InterlockOverrideValue = -1;
                        ((DPCSinglePoint)doiProperty).SynchroCheckOverrideValue = -1;
                        ((DPCSinglePoint)doiProperty).SubstituteStValOnValue = -1;
                        ((DPCSinglePoint)doiProperty).SubstituteStValOffValue = -1;
                        ((DPCSinglePoint)doiProperty).DeSubstituteValue = -1;
                        ((DPCSinglePoint)doiProperty).substEnabledInfoSPAChannelNumber = 0;
                        ((DPCSinglePoint)doiProperty).substEnabledInfoSPADataCategory = DOTypeDataCategory.InputData;
                        ((DPCSinglePoint)doiProperty).substEnabledInfoSPADataNumber = 0;
                        ((DPCSinglePoint)doiProperty).substEnabledInfoSPAOffEventCode = 0;
                        ((DPCSinglePoint)doiProperty).substEnabledInfoSPAOnEventCode = 0;
                        break;
                }
            }
        }
    }
}
