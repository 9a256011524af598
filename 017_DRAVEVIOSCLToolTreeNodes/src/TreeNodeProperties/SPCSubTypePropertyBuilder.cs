/*
 * Converts single-point control settings between the property objects and a comma-separated
 * address string. CreateSPCAddressValue writes the string. SetSPCAddressValue reads one back into
 * the object. SetDefaultSPCAddressValue keeps only the sub-type from such a string and resets
 * every other value to zero. The sub-type picks the field layout: a one-point object casts to
 * SPCSinglePointDOIProperties and uses 12 fields, while a two-point object casts to
 * SPCDOIProperties and uses 11 fields with no command data number. Each method acts only when the
 * type argument is exactly "SPC".
 */
using System;
using DRAVEVIO.SCLTool.TreeNodes.TreeNodeProperties;

namespace DRAVEVIO.SCLTool.TreeNodes.TreeNodeProperties
{
    public class SPCSubTypePropertyBuilder
    {
        /// <summary>
        /// Builds the address string from the object's SPCsubType; any sub-type other than the two
        /// handled ones, or any type other than "SPC", returns string.Empty.
        /// </summary>
        public string CreateSPCAddressValue(DOIProperties doiProperty, string type)
        {
            string empty = string.Empty;
            // The cast to SPCBaseDOIProperties, and the casts inside each case, throw
            // InvalidCastException if the object is not of the class the sub-type expects.
            switch (((SPCBaseDOIProperties)doiProperty).SPCsubType)
            {
                case BSCAndSPCDOTypeSubType.OneSPAPointForOperation:
                    {
                        if (type == "SPC")
                        {
                            // Field order is class, sub-type, indication channel, indication
                            // category, indication number, off code, on code, command channel,
                            // command category, command data number, off data, on data, which is
                            // 12 fields at indices 0 to 11 and matches what SetSPCAddressValue
                            // parses.
                            empty = doiProperty.CommonDataClass + "," + ConvertEnumTypes.GetStringFromBSCAndSPCDOTypeSubType(((SPCSinglePointDOIProperties)doiProperty).SubType) + "," + ((SPCSinglePointDOIProperties)doiProperty).SPAIndicationChannelNumber + "," + ConvertEnumTypes.GetStringFromDOTypeDataCategory(((SPCSinglePointDOIProperties)doiProperty).SPAIndicationDataCategory) + "," + ((SPCSinglePointDOIProperties)doiProperty).SPAIndicationDataNumber + "," + ((SPCSinglePointDOIProperties)doiProperty).SPAIndicationOffEventCode + "," + ((SPCSinglePointDOIProperties)doiProperty).SPAIndicationOnEventCode + "," + ((SPCSinglePointDOIProperties)doiProperty).SPACommandChannelNumber + "," + ConvertEnumTypes.GetStringFromDOTypeDataCategory(((SPCSinglePointDOIProperties)doiProperty).SPACommandDataCategory) + "," + ((SPCSinglePointDOIProperties)doiProperty).SPACommandDataNumber + "," + ((SPCSinglePointDOIProperties)doiProperty).SPACommandOperateOffData + "," + ((SPCSinglePointDOIProperties)doiProperty).SPACommandOperateOnData;
                        }
                        break;
                    }
                case BSCAndSPCDOTypeSubType.TwoSPAPointForOperation:
                    if (type == "SPC")
                    {
                        // The same layout with the command data number left out, so off data sits
                        // at index 9 and on data at index 10, which is 11 fields in all.
                        empty = doiProperty.CommonDataClass + "," + ConvertEnumTypes.GetStringFromBSCAndSPCDOTypeSubType(((SPCDOIProperties)doiProperty).SubType) + "," + ((SPCDOIProperties)doiProperty).SPAIndicationChannelNumber + "," + ConvertEnumTypes.GetStringFromDOTypeDataCategory(((SPCDOIProperties)doiProperty).SPAIndicationDataCategory) + "," + ((SPCDOIProperties)doiProperty).SPAIndicationDataNumber + "," + ((SPCDOIProperties)doiProperty).SPAIndicationOffEventCode + "," + ((SPCDOIProperties)doiProperty).SPAIndicationOnEventCode + "," + ((SPCDOIProperties)doiProperty).SPACommandChannelNumber + "," + ConvertEnumTypes.GetStringFromDOTypeDataCategory(((SPCDOIProperties)doiProperty).SPACommandDataCategory) + "," + ((SPCDOIProperties)doiProperty).SPACommandOperateOffData + "," + ((SPCDOIProperties)doiProperty).SPACommandOperateOnData;
                    }
                    break;
            }
            return empty;
        }

        /// <summary>
        /// Parses a string laid out as CreateSPCAddressValue writes it, and field 1 chooses the
        /// layout. With fewer fields than the layout needs, indexing throws
        /// IndexOutOfRangeException. An empty or non-numeric numeric field makes Convert.ToInt32
        /// throw FormatException, which can leave the object partly updated.
        /// </summary>
        public void SetSPCAddressValue(DOIProperties doiProperty, string sAddr, string type)
        {
            char[] anyOf = ",".ToCharArray();
            // Splitting on a comma keeps empty entries, so "a,,b" gives three items, and field
            // positions stay fixed.
            string[] array = sAddr.Split(anyOf);
            // An unrecognised sub-type matches neither case, and the object is left unchanged.
            switch (ConvertEnumTypes.GetBSCAndSPCDOTypeSubType(array[1]))
            {
                // In the one-point layout index 9 is the command data number, so
                // "C,S,1,V,2,3,4,5,V,6,7,8" yields data number 6, off data 7 and on data 8.
                case BSCAndSPCDOTypeSubType.OneSPAPointForOperation:
                    if (type == "SPC")
                    {
                        ((SPCSinglePointDOIProperties)doiProperty).SPCsubType = BSCAndSPCDOTypeSubType.OneSPAPointForOperation;
                        ((SPCSinglePointDOIProperties)doiProperty).SPAIndicationChannelNumber = Convert.ToInt32(array[2]);
                        ((SPCSinglePointDOIProperties)doiProperty).SPAIndicationDataCategory = ConvertEnumTypes.GetDOTypeDataCategory(array[3]);
                        ((SPCSinglePointDOIProperties)doiProperty).SPAIndicationDataNumber = Convert.ToInt32(array[4]);
                        ((SPCSinglePointDOIProperties)doiProperty).SPAIndicationOffEventCode = Convert.ToInt32(array[5]);
                        ((SPCSinglePointDOIProperties)doiProperty).SPAIndicationOnEventCode = Convert.ToInt32(array[6]);
                        ((SPCSinglePointDOIProperties)doiProperty).SPACommandChannelNumber = Convert.ToInt32(array[7]);
                        ((SPCSinglePointDOIProperties)doiProperty).SPACommandDataCategory = ConvertEnumTypes.GetDOTypeDataCategory(array[8]);
                        ((SPCSinglePointDOIProperties)doiProperty).SPACommandDataNumber = Convert.ToInt32(array[9]);
                        ((SPCSinglePointDOIProperties)doiProperty).SPACommandOperateOffData = Convert.ToInt32(array[10]);
                        ((SPCSinglePointDOIProperties)doiProperty).SPACommandOperateOnData = Convert.ToInt32(array[11]);
                    }

                    break;

                // In the two-point layout index 9 is already the off data, so the same trailing
                // values 6,7 give off data 6 and on data 7.
                case BSCAndSPCDOTypeSubType.TwoSPAPointForOperation:
                    if (type == "SPC")
                    {
                        ((SPCDOIProperties)doiProperty).SPCsubType = BSCAndSPCDOTypeSubType.TwoSPAPointForOperation;
                        ((SPCDOIProperties)doiProperty).SPAIndicationChannelNumber = Convert.ToInt32(array[2]);
                        ((SPCDOIProperties)doiProperty).SPAIndicationDataCategory = ConvertEnumTypes.GetDOTypeDataCategory(array[3]);
                        ((SPCDOIProperties)doiProperty).SPAIndicationDataNumber = Convert.ToInt32(array[4]);
                        ((SPCDOIProperties)doiProperty).SPAIndicationOffEventCode = Convert.ToInt32(array[5]);
                        ((SPCDOIProperties)doiProperty).SPAIndicationOnEventCode = Convert.ToInt32(array[6]);
                        ((SPCDOIProperties)doiProperty).SPACommandChannelNumber = Convert.ToInt32(array[7]);
                        ((SPCDOIProperties)doiProperty).SPACommandDataCategory = ConvertEnumTypes.GetDOTypeDataCategory(array[8]);
                        ((SPCDOIProperties)doiProperty).SPACommandOperateOffData = Convert.ToInt32(array[9]);
                        ((SPCDOIProperties)doiProperty).SPACommandOperateOnData = Convert.ToInt32(array[10]);
                    }
                    break;
            }
        }

        /// <summary>
        /// Reads only field 1 of sAddr to pick the sub-type, so the string still needs at least two
        /// comma-separated items. It then sets SubType and zeroes every channel, number, event code
        /// and operate value, with both data categories set to Variable.
        /// </summary>
        public void SetDefaultSPCAddressValue(DOIProperties doiProperty, string sAddr, string type)
        {
            char[] anyOf = ",".ToCharArray();
            string[] array = sAddr.Split(anyOf);
            BSCAndSPCDOTypeSubType bSCAndSPCDOTypeSubType = ConvertEnumTypes.GetBSCAndSPCDOTypeSubType(array[1]);
            if (type == "SPC")
            {
                // Sub-types other than the two handled ones leave the object untouched.
                switch (bSCAndSPCDOTypeSubType)
                {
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
