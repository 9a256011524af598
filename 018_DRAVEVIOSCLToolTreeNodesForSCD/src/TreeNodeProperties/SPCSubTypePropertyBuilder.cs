/*
 * Converts the settings of an SPC data object between its property object and the comma separated
 * sAddr text, and can reset those settings. CreateSPCAddressValue writes the fields in a fixed
 * order, SetSPCAddressValue reads them back by position, and SetDefaultSPCAddressValue zeroes
 * them; all three act only when type is "SPC". Field 0 is the common data class and field 1 the
 * subtype, which picks the layout. One-point objects have twelve fields with a command data number
 * at 9, while two-point objects have eleven, so their command off and on data sit at 9 and 10
 * instead of 10 and 11.
 */
namespace DRAVEVIO.SCLTool.TreeNodesForSCD.TreeNodeProperties
{
    using System;
    using DRAVEVIO.SCLTool.Utilities;
    using DRAVEVIO.SCLTool.TreeNodes.TreeNodeProperties;

    /// <summary>
    /// Class to builder for the sAddr atrribute for the SPC SubType control 
    /// </summary>
    public class SPCSubTypePropertyBuilder
    {
        /// <summary>
        /// Create the sAddr attribute value for the SPC 
        /// </summary>
        /// <param name="doiProperty"> The DOI Properties </param>
        /// <param name="type"> Type of the DAI to built SPC</param>
        /// <returns> Returns the DAI saddr attributes</returns> 
        public String CreateSPCAddressValue(DOIProperties doiProperty, String type)
        {
            // An empty string is returned when type is not "SPC" or the subtype is neither of the
            // two handled values.
            String s = String.Empty;


            {
                // The subtype is read before type is checked, so doiProperty has to be an SPC base
                // object on every call, whatever the type.
                BSCAndSPCDOTypeSubType dPCSubType = ((SPCBaseDOIProperties)doiProperty).SPCsubType;

                // Any type other than "SPC" skips the switch and leaves the result empty.
                if (type == "SPC")
                {
                    switch (dPCSubType)
                    {
                        case BSCAndSPCDOTypeSubType.OneSPAPointForOperation:
                            // Order: class, subtype, indication channel, category, data number,
                            // off code and on code, then command channel, category, data number,
                            // off data and on data. Numbers use their default ToString and enums
                            // go through ConvertEnumTypes, and the object must be the single point
                            // class or the cast throws.
                            s = doiProperty.CommonDataClass + "," + ConvertEnumTypes.GetStringFromBSCAndSPCDOTypeSubType(((SPCSinglePointDOIProperties)doiProperty).SubType) + "," +
                                                                   ((SPCSinglePointDOIProperties)doiProperty).SPAIndicationChannelNumber + "," +
                                                                   ConvertEnumTypes.GetStringFromDOTypeDataCategory(((SPCSinglePointDOIProperties)doiProperty).SPAIndicationDataCategory) + "," +
                                                                   ((SPCSinglePointDOIProperties)doiProperty).SPAIndicationDataNumber + "," +
                                                                   ((SPCSinglePointDOIProperties)doiProperty).SPAIndicationOffEventCode + "," +
                                                                   ((SPCSinglePointDOIProperties)doiProperty).SPAIndicationOnEventCode + "," +
                                                                   ((SPCSinglePointDOIProperties)doiProperty).SPACommandChannelNumber + "," +
                                                                   ConvertEnumTypes.GetStringFromDOTypeDataCategory(((SPCSinglePointDOIProperties)doiProperty).SPACommandDataCategory) + "," +
                                                                   ((SPCSinglePointDOIProperties)doiProperty).SPACommandDataNumber + "," +
                                                                   ((SPCSinglePointDOIProperties)doiProperty).SPACommandOperateOffData + "," +
                                                                   ((SPCSinglePointDOIProperties)doiProperty).SPACommandOperateOnData;
                            break;

                        case BSCAndSPCDOTypeSubType.TwoSPAPointForOperation:
                            // Same order as the one-point case without the command data number, so
                            // a two-point object yields eleven fields, with the command off and on
                            // data last.
                            s = doiProperty.CommonDataClass + "," + ConvertEnumTypes.GetStringFromBSCAndSPCDOTypeSubType(((SPCDOIProperties)doiProperty).SubType) + "," +
                                                                   ((SPCDOIProperties)doiProperty).SPAIndicationChannelNumber + "," +
                                                                   ConvertEnumTypes.GetStringFromDOTypeDataCategory(((SPCDOIProperties)doiProperty).SPAIndicationDataCategory) + "," +
                                                                   ((SPCDOIProperties)doiProperty).SPAIndicationDataNumber + "," +
                                                                   ((SPCDOIProperties)doiProperty).SPAIndicationOffEventCode + "," +
                                                                   ((SPCDOIProperties)doiProperty).SPAIndicationOnEventCode + "," +
                                                                   ((SPCDOIProperties)doiProperty).SPACommandChannelNumber + "," +
                                                                   ConvertEnumTypes.GetStringFromDOTypeDataCategory(((SPCDOIProperties)doiProperty).SPACommandDataCategory) + "," +
                                                                   ((SPCDOIProperties)doiProperty).SPACommandOperateOffData + "," +
                                                                   ((SPCDOIProperties)doiProperty).SPACommandOperateOnData;
                            break;
                    }
                }
            }

            return s;
        }

        /// <summary>
        /// Set the SPC subType
        /// </summary>
        /// <param name="doiProperty">Type of the DOIProperty</param>
        /// <param name="sAddr">saddr attribute value</param>
        /// <param name="type">type of the DOI SPC</param>
        public void SetSPCAddressValue(DOIProperties doiProperty, String sAddr, String type)
        {
            // Field 0, the class, is split off but never read; only fields 1 onward are used.
            String[] sAddrParts = sAddr.Split(',');

            // Field 1 is read before type is checked, so an address without a comma throws
            // IndexOutOfRangeException even when type is not "SPC".
            BSCAndSPCDOTypeSubType dpcSubType = ConvertEnumTypes.GetBSCAndSPCDOTypeSubType(sAddrParts[1]);
            if (type == "SPC")
            {
                // Fields are assigned one by one, so a short address throws after earlier values
                // are already written. For example, a one-point address with eleven fields sets
                // the subtype and nine values, then fails on field 11. A non-numeric field makes
                // Convert.ToInt32 throw FormatException, or OverflowException beyond the Int32
                // range, likewise leaving a partial update. Fields beyond the layout are ignored.
                switch (dpcSubType)
                {
                    case BSCAndSPCDOTypeSubType.OneSPAPointForOperation:
                        ((SPCSinglePointDOIProperties)doiProperty).SPCsubType = BSCAndSPCDOTypeSubType.OneSPAPointForOperation;
                        ((SPCSinglePointDOIProperties)doiProperty).SPAIndicationChannelNumber = System.Convert.ToInt32(sAddrParts[2]);
                        ((SPCSinglePointDOIProperties)doiProperty).SPAIndicationDataCategory = ConvertEnumTypes.GetDOTypeDataCategory(sAddrParts[3]);
                        ((SPCSinglePointDOIProperties)doiProperty).SPAIndicationDataNumber = System.Convert.ToInt32(sAddrParts[4]);
                        ((SPCSinglePointDOIProperties)doiProperty).SPAIndicationOffEventCode = System.Convert.ToInt32(sAddrParts[5]);
                        ((SPCSinglePointDOIProperties)doiProperty).SPAIndicationOnEventCode = System.Convert.ToInt32(sAddrParts[6]);
                        ((SPCSinglePointDOIProperties)doiProperty).SPACommandChannelNumber = System.Convert.ToInt32(sAddrParts[7]);
                        ((SPCSinglePointDOIProperties)doiProperty).SPACommandDataCategory = ConvertEnumTypes.GetDOTypeDataCategory(sAddrParts[8]);
                        ((SPCSinglePointDOIProperties)doiProperty).SPACommandDataNumber = System.Convert.ToInt32(sAddrParts[9]);
                        ((SPCSinglePointDOIProperties)doiProperty).SPACommandOperateOffData = System.Convert.ToInt32(sAddrParts[10]);
                        ((SPCSinglePointDOIProperties)doiProperty).SPACommandOperateOnData = System.Convert.ToInt32(sAddrParts[11]);
                        break;

                    // With no command data number in this layout, command off and on data come
                    // from fields 9 and 10.
                    case BSCAndSPCDOTypeSubType.TwoSPAPointForOperation:
                        ((SPCDOIProperties)doiProperty).SPCsubType = BSCAndSPCDOTypeSubType.TwoSPAPointForOperation;
                        ((SPCDOIProperties)doiProperty).SPAIndicationChannelNumber = System.Convert.ToInt32(sAddrParts[2]);
                        ((SPCDOIProperties)doiProperty).SPAIndicationDataCategory = ConvertEnumTypes.GetDOTypeDataCategory(sAddrParts[3]);
                        ((SPCDOIProperties)doiProperty).SPAIndicationDataNumber = System.Convert.ToInt32(sAddrParts[4]);
                        ((SPCDOIProperties)doiProperty).SPAIndicationOffEventCode = System.Convert.ToInt32(sAddrParts[5]);
                        ((SPCDOIProperties)doiProperty).SPAIndicationOnEventCode = System.Convert.ToInt32(sAddrParts[6]);
                        ((SPCDOIProperties)doiProperty).SPACommandChannelNumber = System.Convert.ToInt32(sAddrParts[7]);
                        ((SPCDOIProperties)doiProperty).SPACommandDataCategory = ConvertEnumTypes.GetDOTypeDataCategory(sAddrParts[8]);
                        ((SPCDOIProperties)doiProperty).SPACommandOperateOffData = System.Convert.ToInt32(sAddrParts[9]);
                        ((SPCDOIProperties)doiProperty).SPACommandOperateOnData = System.Convert.ToInt32(sAddrParts[10]);

                        break;
                }
            }
        }

        /// <summary>
        /// To set the default value for the sAddr for the SPC
        /// </summary>
        public void SetDefaultSPCAddressValue(DOIProperties doiProperty, String sAddr, String type)
        {
            // Only field 1 of sAddr is used here, to pick which object layout is reset, so the
            // text needs at least two comma separated parts.
            String[] sAddrParts = sAddr.Split(',');

            BSCAndSPCDOTypeSubType dPCSubType = ConvertEnumTypes.GetBSCAndSPCDOTypeSubType(sAddrParts[1]);

            // Any type other than "SPC" leaves the object untouched, once field 1 has been parsed.
            if (type == "SPC")
            {
                switch (dPCSubType)
                {
                    // Every number is set to 0 and both data categories to Variable, and this case
                    // also clears the command data number. Unlike SetSPCAddressValue, the SubType
                    // property is written here.
                    case BSCAndSPCDOTypeSubType.OneSPAPointForOperation:
                        ((SPCSinglePointDOIProperties)doiProperty).SubType = BSCAndSPCDOTypeSubType.OneSPAPointForOperation;
                        ((SPCSinglePointDOIProperties)doiProperty).SPAIndicationChannelNumber = 0;
                        ((SPCSinglePointDOIProperties)doiProperty).SPAIndicationDataCategory = DOTypeDataCategory.Variable;
                        ((SPCSinglePointDOIProperties)doiProperty).SPAIndicationDataNumber = 0;
                        ((SPCSinglePointDOIProperties)doiProperty).SPAIndicationOffEventCode = 0;
                        ((SPCSinglePointDOIProperties)doiProperty).SPAIndicationOnEventCode = 0;
                        ((SPCSinglePointDOIProperties)doiProperty).SPACommandChannelNumber = 0;
                        ((SPCSinglePointDOIProperties)doiProperty).SPACommandDataCategory = DOTypeDataCategory.Variable;
                        ((SPCSinglePointDOIProperties)doiProperty).SPACommandDataNumber = 0;
                        ((SPCSinglePointDOIProperties)doiProperty).SPACommandOperateOffData = 0;
                        ((SPCSinglePointDOIProperties)doiProperty).SPACommandOperateOnData = 0;
                        break;

                    // Same reset without the command data number, which two-point objects do not
                    // have.
                    case BSCAndSPCDOTypeSubType.TwoSPAPointForOperation:
                        ((SPCDOIProperties)doiProperty).SubType = BSCAndSPCDOTypeSubType.TwoSPAPointForOperation;
                        ((SPCDOIProperties)doiProperty).SPAIndicationChannelNumber = 0;
                        ((SPCDOIProperties)doiProperty).SPAIndicationDataCategory = DOTypeDataCategory.Variable;
                        ((SPCDOIProperties)doiProperty).SPAIndicationDataNumber = 0;
                        ((SPCDOIProperties)doiProperty).SPAIndicationOffEventCode = 0;
                        ((SPCDOIProperties)doiProperty).SPAIndicationOnEventCode = 0;
                        ((SPCDOIProperties)doiProperty).SPACommandChannelNumber = 0;
                        ((SPCDOIProperties)doiProperty).SPACommandDataCategory = DOTypeDataCategory.Variable;
                        ((SPCDOIProperties)doiProperty).SPACommandOperateOffData = 0;
                        ((SPCDOIProperties)doiProperty).SPACommandOperateOnData = 0;
                        break;
                }
            }
        }
    }
}
