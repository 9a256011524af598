/*
 * Moves ACD addressing data between a comma-separated address string and the typed fields of a
 * DOIProperties object. SetACDAddressValue splits the string and copies each positional field into
 * the subtype's properties, converting numbers with Convert.ToInt32 and categories through
 * ConvertEnumTypes. SetDefaultACDAddressValue fills the same properties with zeros, InputData and
 * a DataType named after the subtype. Both methods act only when type is exactly "ACD" and the
 * subtype is SPS or SPS_WITH_DIRECTION, and both expect the object to be the matching subclass:
 * ACDDOIProperties or ACDWithDirection. CreateACDAddressValue builds nothing from those fields and
 * returns the object's ShortAddress as stored.
 */
using DRAVEVIO.SCLTool.TreeNodes;
using System;

namespace DRAVEVIO.SCLTool.TreeNodes.TreeNodeProperties
{
    /// <summary>
    /// Has no fields, so one instance can serve any number of objects, and its methods can be
    /// called in any order.
    /// </summary>
    public class ACDSubTypePropertyBuilder
    {
        /// <summary>
        /// Ignores type and returns ShortAddress as it is. The result depends only on what was last
        /// assigned to that property, not on the ACD fields written by the methods below.
        /// </summary>
        public string CreateACDAddressValue(DOIProperties doiProperty, string type)
        {
            return doiProperty.ShortAddress;
        }

        /// <summary>
        /// Preconditions: sAddr must not be null, and doiProperty must be an ACDDOIProperties for
        /// SPS or an ACDWithDirection for SPS_WITH_DIRECTION. If the object is the wrong class, the
        /// as-cast yields null and the first assignment throws NullReferenceException before any
        /// field is written. Fields are assigned one by one in index order, so a conversion failure
        /// midway leaves the earlier properties already changed.
        /// </summary>
        public void SetACDAddressValue(DOIProperties doiProperty, ACDDOTypeSubType subType , string sAddr, string type)
        {
            //Mapping of address string and properties
            string[] ss = sAddr.Split(",".ToCharArray());
            // The split runs before this check, so a null sAddr throws even when type is not
            // "ACD". The comparison is ordinal and case-sensitive: "acd" or " ACD" leaves the
            // object untouched. Split fields are not trimmed, so text properties such as DataType
            // and SPAParameterForDirection keep any surrounding spaces. Convert.ToInt32 accepts
            // leading and trailing whitespace but throws FormatException on an empty or
            // non-numeric field, such as one left by two adjacent commas.
            if (type == "ACD")
            {
                // The subtype decides both the string layout this method expects and the subclass
                // the object must be. The two must agree or the cast fails.
                switch (subType)
                {
                   
                    // SPS layout: index 0 is not read and index 1 is DataType. Then come five
                    // blocks of five fields (channel, data category, data number, off code, on
                    // code): General 2-6, phase A 7-11, phase B 12-16, phase C 17-21 and Neutral
                    // 22-26. Index 27 is the direction SPA parameter and index 28 the direction
                    // bit number. The string needs at least 29 fields, otherwise
                    // IndexOutOfRangeException is thrown partway through.
                    case ACDDOTypeSubType.SPS:
                        (doiProperty as ACDDOIProperties).DataType = ss[1];
                        (doiProperty as ACDDOIProperties).GeneralSPAChannelNumber = Convert.ToInt32(ss[2]);
                        (doiProperty as ACDDOIProperties).GeneralSPADataCategory = ConvertEnumTypes.GetDOTypeDataCategory(ss[3]);
                        (doiProperty as ACDDOIProperties).GeneralSPADataNumber = Convert.ToInt32(ss[4]);
                        (doiProperty as ACDDOIProperties).GeneralSPAOffEventCode = Convert.ToInt32(ss[5]);
                        (doiProperty as ACDDOIProperties).GeneralSPAOnEventCode = Convert.ToInt32(ss[6]);

                        (doiProperty as ACDDOIProperties).PhaseASPAChannelNumber = Convert.ToInt32(ss[7]);
                        (doiProperty as ACDDOIProperties).PhaseASPADataCategory = ConvertEnumTypes.GetDOTypeDataCategory(ss[8]);
                        (doiProperty as ACDDOIProperties).PhaseASPADataNumber = Convert.ToInt32(ss[9]);
                        (doiProperty as ACDDOIProperties).PhaseASPAOffEventCode = Convert.ToInt32(ss[10]);
                        (doiProperty as ACDDOIProperties).PhaseASPAOnEventCode = Convert.ToInt32(ss[11]);

                        (doiProperty as ACDDOIProperties).PhaseBSPAChannelNumber = Convert.ToInt32(ss[12]);
                        (doiProperty as ACDDOIProperties).PhaseBSPADataCategory = ConvertEnumTypes.GetDOTypeDataCategory(ss[13]);
                        (doiProperty as ACDDOIProperties).PhaseBSPADataNumber = Convert.ToInt32(ss[14]);
                        (doiProperty as ACDDOIProperties).PhaseBSPAOffEventCode = Convert.ToInt32(ss[15]);
                        (doiProperty as ACDDOIProperties).PhaseBSPAOnEventCode = Convert.ToInt32(ss[16]);

                        (doiProperty as ACDDOIProperties).PhaseCSPAChannelNumber = Convert.ToInt32(ss[17]);
                        (doiProperty as ACDDOIProperties).PhaseCSPADataCategory = ConvertEnumTypes.GetDOTypeDataCategory(ss[18]);
                        (doiProperty as ACDDOIProperties).PhaseCSPADataNumber = Convert.ToInt32(ss[19]);
                        (doiProperty as ACDDOIProperties).PhaseCSPAOffEventCode = Convert.ToInt32(ss[20]);
                        (doiProperty as ACDDOIProperties).PhaseCSPAOnEventCode = Convert.ToInt32(ss[21]);

                        (doiProperty as ACDDOIProperties).NeutralSPAChannelNumber = Convert.ToInt32(ss[22]);
                        (doiProperty as ACDDOIProperties).NeutralSPADataCategory = ConvertEnumTypes.GetDOTypeDataCategory(ss[23]);
                        (doiProperty as ACDDOIProperties).NeutralSPADataNumber = Convert.ToInt32(ss[24]);
                        (doiProperty as ACDDOIProperties).NeutralSPAOffEventCode = Convert.ToInt32(ss[25]);
                        (doiProperty as ACDDOIProperties).NeutralSPAOnEventCode = Convert.ToInt32(ss[26]);
                        
                        (doiProperty as ACDDOIProperties).BitNumberForDirection = ss[28];
                        (doiProperty as ACDDOIProperties).SPAParameterForDirection = ss[27];

                        (doiProperty as ACDDOIProperties).alSPATEL.Add(ss[2] + ss[3] + ss[4]);
                        (doiProperty as ACDDOIProperties).alMODBUSTEL.Add("0");

                        // Just before this break, alSPATEL receives the raw text of the general
                        // channel, category and number joined with no separator. For example,
                        // channel "3", category text c and number "12" add "3" + c + "12".
                        // alMODBUSTEL receives "0" at the same time. Each call appends again, so
                        // parsing the same object twice leaves duplicate entries in both lists.
                        break;
                    // SPS_WITH_DIRECTION layout: index 1 is DataType and the general SPA block is
                    // 2-6. The directional general block is 7-13: channel, category, number, then
                    // the unknown, forward, backward and both codes. Phase A, B, C and Neutral
                    // each follow as a five-field SPA block and then a six-field directional block
                    // without a both code: A 14-18 and 19-24, B 25-29 and 30-35, C 36-40 and
                    // 41-46, Neutral 47-51 and 52-57. The string needs at least 58 fields, and no
                    // direction bit or parameter entries are read in this layout.
                    case ACDDOTypeSubType.SPS_WITH_DIRECTION:
                        (doiProperty as ACDWithDirection).DataType = ss[1];
                        (doiProperty as ACDWithDirection).GeneralSPAChannelNumber = Convert.ToInt32(ss[2]);
                        (doiProperty as ACDWithDirection).GeneralSPADataCategory = ConvertEnumTypes.GetDOTypeDataCategory(ss[3]);
                        (doiProperty as ACDWithDirection).GeneralSPADataNumber = Convert.ToInt32(ss[4]);
                        (doiProperty as ACDWithDirection).GeneralSPAOffEventCode = Convert.ToInt32(ss[5]);
                        (doiProperty as ACDWithDirection).GeneralSPAOnEventCode = Convert.ToInt32(ss[6]);
                        //Directional General Value

                        (doiProperty as ACDWithDirection).DirectionalGeneralChannelNumber = Convert.ToInt32(ss[7]);
                        (doiProperty as ACDWithDirection).DirectionalGeneralDataCategory = ConvertEnumTypes.GetDOTypeDataCategory(ss[8]);
                        (doiProperty as ACDWithDirection).DirectionalGeneralDataNumber = Convert.ToInt32(ss[9]);
                        (doiProperty as ACDWithDirection).DirectionalGeneralUnknownEventCode = Convert.ToInt32(ss[10]);
                        (doiProperty as ACDWithDirection).DirectionalGeneralForwardEventCode = Convert.ToInt32(ss[11]);
                        (doiProperty as ACDWithDirection).DirectionalGeneralbackwardEventCode = Convert.ToInt32(ss[12]);
                        (doiProperty as ACDWithDirection).DirectionalGeneralBothEventCode = Convert.ToInt32(ss[13]);

                        (doiProperty as ACDWithDirection).PhaseASPAChannelNumber = Convert.ToInt32(ss[14]);
                        (doiProperty as ACDWithDirection).PhaseASPADataCategory = ConvertEnumTypes.GetDOTypeDataCategory(ss[15]);
                        (doiProperty as ACDWithDirection).PhaseASPADataNumber = Convert.ToInt32(ss[16]);
                        (doiProperty as ACDWithDirection).PhaseASPAOffEventCode = Convert.ToInt32(ss[17]);
                        (doiProperty as ACDWithDirection).PhaseASPAOnEventCode = Convert.ToInt32(ss[18]);

                        (doiProperty as ACDWithDirection).DirectionalPhsAChannelNumber = Convert.ToInt32(ss[19]);
                        (doiProperty as ACDWithDirection).DirectionalPhsADataCategory = ConvertEnumTypes.GetDOTypeDataCategory(ss[20]);
                        (doiProperty as ACDWithDirection).DirectionalPhsADataNumber = Convert.ToInt32(ss[21]);
                        (doiProperty as ACDWithDirection).DirectionalPhsAUnknownEventCode = Convert.ToInt32(ss[22]);
                        (doiProperty as ACDWithDirection).DirectionalPhsAForwardEventCode = Convert.ToInt32(ss[23]);
                        (doiProperty as ACDWithDirection).DirectionalPhsAbackwardEventCode = Convert.ToInt32(ss[24]);

                        (doiProperty as ACDWithDirection).PhaseBSPAChannelNumber = Convert.ToInt32(ss[25]);
                        (doiProperty as ACDWithDirection).PhaseBSPADataCategory = ConvertEnumTypes.GetDOTypeDataCategory(ss[26]);
                        (doiProperty as ACDWithDirection).PhaseBSPADataNumber = Convert.ToInt32(ss[27]);
                        (doiProperty as ACDWithDirection).PhaseBSPAOffEventCode = Convert.ToInt32(ss[28]);
                        (doiProperty as ACDWithDirection).PhaseBSPAOnEventCode = Convert.ToInt32(ss[29]);

                        (doiProperty as ACDWithDirection).DirectionalPhsBChannelNumber = Convert.ToInt32(ss[30]);
                        (doiProperty as ACDWithDirection).DirectionalPhsBDataCategory = ConvertEnumTypes.GetDOTypeDataCategory(ss[31]);
                        (doiProperty as ACDWithDirection).DirectionalPhsBDataNumber = Convert.ToInt32(ss[32]);
                        (doiProperty as ACDWithDirection).DirectionalPhsBUnknownEventCode = Convert.ToInt32(ss[33]);
                        (doiProperty as ACDWithDirection).DirectionalPhsBForwardEventCode = Convert.ToInt32(ss[34]);
                        (doiProperty as ACDWithDirection).DirectionalPhsBbackwardEventCode = Convert.ToInt32(ss[35]);

                        (doiProperty as ACDWithDirection).PhaseCSPAChannelNumber = Convert.ToInt32(ss[36]);
                        (doiProperty as ACDWithDirection).PhaseCSPADataCategory = ConvertEnumTypes.GetDOTypeDataCategory(ss[37]);
                        (doiProperty as ACDWithDirection).PhaseCSPADataNumber = Convert.ToInt32(ss[38]);
                        (doiProperty as ACDWithDirection).PhaseCSPAOffEventCode = Convert.ToInt32(ss[39]);
                        (doiProperty as ACDWithDirection).PhaseCSPAOnEventCode = Convert.ToInt32(ss[40]);

                        (doiProperty as ACDWithDirection).DirectionalPhsCChannelNumber = Convert.ToInt32(ss[41]);
                        (doiProperty as ACDWithDirection).DirectionalPhsCDataCategory = ConvertEnumTypes.GetDOTypeDataCategory(ss[42]);
                        (doiProperty as ACDWithDirection).DirectionalPhsCDataNumber = Convert.ToInt32(ss[43]);
                        (doiProperty as ACDWithDirection).DirectionalPhsCUnknownEventCode = Convert.ToInt32(ss[44]);
                        (doiProperty as ACDWithDirection).DirectionalPhsCForwardEventCode = Convert.ToInt32(ss[45]);
                        (doiProperty as ACDWithDirection).DirectionalPhsCbackwardEventCode = Convert.ToInt32(ss[46]);

                        (doiProperty as ACDWithDirection).NeutralSPAChannelNumber = Convert.ToInt32(ss[47]);
                        (doiProperty as ACDWithDirection).NeutralSPADataCategory = ConvertEnumTypes.GetDOTypeDataCategory(ss[48]);
                        (doiProperty as ACDWithDirection).NeutralSPADataNumber = Convert.ToInt32(ss[49]);
                        (doiProperty as ACDWithDirection).NeutralSPAOffEventCode = Convert.ToInt32(ss[50]);
                        (doiProperty as ACDWithDirection).NeutralSPAOnEventCode = Convert.ToInt32(ss[51]);

                        (doiProperty as ACDWithDirection).DirectionalNeutralChannelNumber = Convert.ToInt32(ss[52]);
                        (doiProperty as ACDWithDirection).DirectionalNeutralDataCategory = ConvertEnumTypes.GetDOTypeDataCategory(ss[53]);
                        (doiProperty as ACDWithDirection).DirectionalNeutralDataNumber = Convert.ToInt32(ss[54]);
                        (doiProperty as ACDWithDirection).DirectionalNeutralUnknownEventCode = Convert.ToInt32(ss[55]);
                        (doiProperty as ACDWithDirection).DirectionalNeutralForwardEventCode = Convert.ToInt32(ss[56]);
                        (doiProperty as ACDWithDirection).DirectionalNeutralbackwardEventCode = Convert.ToInt32(ss[57]);
                        (doiProperty as ACDWithDirection).alSPATEL.Add(ss[2] + ss[3] + ss[4]);
                        (doiProperty as ACDWithDirection).alMODBUSTEL.Add("0");
                        // The list updates just above use indices 2, 3 and 4, which hold the
                        // general SPA block in both layouts. Both subtypes therefore record their
                        // entry from the same positions and append "0" to alMODBUSTEL the same
                        // way.
                        break;
                    
                    // Unhandled subtypes leave the object and its lists unchanged, and nothing
                    // signals that no mapping was applied.
                    default:
                        break;
                    
                }
            }

        }

        /// <summary>
        /// Resets the ACD fields to a neutral state without parsing: numbers become 0, categories
        /// InputData, and DataType takes the subtype's name. No splitting or conversion happens, so
        /// only the type check and the subclass precondition can change the outcome. A wrong
        /// subclass still throws NullReferenceException at the first assignment, before anything is
        /// written.
        /// </summary>
        public void SetDefaultACDAddressValue(DOIProperties doiProperty, ACDDOTypeSubType subType, string sAddr, string type)
        {
            // Uses the same ordinal, case-sensitive test as SetACDAddressValue. Any other type
            // value returns with nothing changed.
            if (type == "ACD")
            {
                switch (subType)
                {
                    // DataType "SPS" is the enum member's name as text. BitNumberForDirection gets
                    // "0" and SPAParameterForDirection gets an empty string. alSPATEL and
                    // alMODBUSTEL are not touched, so entries appended by an earlier
                    // SetACDAddressValue call remain after this reset.
                    case ACDDOTypeSubType.SPS:
                        (doiProperty as ACDDOIProperties).DataType = "SPS";
                        (doiProperty as ACDDOIProperties).GeneralSPAChannelNumber = 0;
                        (doiProperty as ACDDOIProperties).GeneralSPADataCategory = DOTypeDataCategory.InputData;
                        (doiProperty as ACDDOIProperties).GeneralSPADataNumber = 0;
                        (doiProperty as ACDDOIProperties).GeneralSPAOffEventCode = 0;
                        (doiProperty as ACDDOIProperties).GeneralSPAOnEventCode = 0;

                        (doiProperty as ACDDOIProperties).PhaseASPAChannelNumber = 0;
                        (doiProperty as ACDDOIProperties).PhaseASPADataCategory = DOTypeDataCategory.InputData;
                        (doiProperty as ACDDOIProperties).PhaseASPADataNumber = 0;
                        (doiProperty as ACDDOIProperties).PhaseASPAOffEventCode = 0;
                        (doiProperty as ACDDOIProperties).PhaseASPAOnEventCode = 0;

                        (doiProperty as ACDDOIProperties).PhaseBSPAChannelNumber = 0;
                        (doiProperty as ACDDOIProperties).PhaseBSPADataCategory = DOTypeDataCategory.InputData;
                        (doiProperty as ACDDOIProperties).PhaseBSPADataNumber = 0;
                        (doiProperty as ACDDOIProperties).PhaseBSPAOffEventCode = 0;
                        (doiProperty as ACDDOIProperties).PhaseBSPAOnEventCode = 0;

                        (doiProperty as ACDDOIProperties).PhaseCSPAChannelNumber = 0;
                        (doiProperty as ACDDOIProperties).PhaseCSPADataCategory = DOTypeDataCategory.InputData;
                        (doiProperty as ACDDOIProperties).PhaseCSPADataNumber = 0;
                        (doiProperty as ACDDOIProperties).PhaseCSPAOffEventCode = 0;
                        (doiProperty as ACDDOIProperties).PhaseCSPAOnEventCode = 0;

                        (doiProperty as ACDDOIProperties).NeutralSPAChannelNumber = 0;
                        (doiProperty as ACDDOIProperties).NeutralSPADataCategory = DOTypeDataCategory.InputData;
                        (doiProperty as ACDDOIProperties).NeutralSPADataNumber = 0;
                        (doiProperty as ACDDOIProperties).NeutralSPAOffEventCode = 0;
                        (doiProperty as ACDDOIProperties).NeutralSPAOnEventCode = 0;

                        (doiProperty as ACDDOIProperties).BitNumberForDirection = "0";
                        (doiProperty as ACDDOIProperties).SPAParameterForDirection = "";

                        // This break is reached only after every SPS field has been reset, since
                        // none of these assignments converts input.
                        break;
                    // Resets the general, directional general, phase A, B, C and Neutral blocks to
                    // 0 and InputData, in the same order the parsing method reads them. DataType
                    // becomes "SPS_WITH_DIRECTION". As in parsing, neither method sets a direction
                    // bit or parameter field for this subtype.
                    case ACDDOTypeSubType.SPS_WITH_DIRECTION:
                        (doiProperty as ACDWithDirection).DataType = "SPS_WITH_DIRECTION";
                        (doiProperty as ACDWithDirection).GeneralSPAChannelNumber = 0;
                        (doiProperty as ACDWithDirection).GeneralSPADataCategory = DOTypeDataCategory.InputData;
                        (doiProperty as ACDWithDirection).GeneralSPADataNumber = 0;
                        (doiProperty as ACDWithDirection).GeneralSPAOffEventCode = 0;
                        (doiProperty as ACDWithDirection).GeneralSPAOnEventCode = 0;
                        //Directional General Value

                        (doiProperty as ACDWithDirection).DirectionalGeneralChannelNumber = 0;
                        (doiProperty as ACDWithDirection).DirectionalGeneralDataCategory = DOTypeDataCategory.InputData;
                        (doiProperty as ACDWithDirection).DirectionalGeneralDataNumber = 0;
                        (doiProperty as ACDWithDirection).DirectionalGeneralUnknownEventCode = 0;
                        (doiProperty as ACDWithDirection).DirectionalGeneralForwardEventCode = 0;
                        (doiProperty as ACDWithDirection).DirectionalGeneralbackwardEventCode = 0;
                        (doiProperty as ACDWithDirection).DirectionalGeneralBothEventCode = 0;

                        (doiProperty as ACDWithDirection).PhaseASPAChannelNumber = 0;
                        (doiProperty as ACDWithDirection).PhaseASPADataCategory = DOTypeDataCategory.InputData;
                        (doiProperty as ACDWithDirection).PhaseASPADataNumber = 0;
                        (doiProperty as ACDWithDirection).PhaseASPAOffEventCode = 0;
                        (doiProperty as ACDWithDirection).PhaseASPAOnEventCode = 0;

                        (doiProperty as ACDWithDirection).DirectionalPhsAChannelNumber = 0;
                        (doiProperty as ACDWithDirection).DirectionalPhsADataCategory = DOTypeDataCategory.InputData;
                        (doiProperty as ACDWithDirection).DirectionalPhsADataNumber = 0;
                        (doiProperty as ACDWithDirection).DirectionalPhsAUnknownEventCode = 0;
                        (doiProperty as ACDWithDirection).DirectionalPhsAForwardEventCode = 0;
                        (doiProperty as ACDWithDirection).DirectionalPhsAbackwardEventCode = 0;

                        (doiProperty as ACDWithDirection).PhaseBSPAChannelNumber = 0;
                        (doiProperty as ACDWithDirection).PhaseBSPADataCategory = DOTypeDataCategory.InputData;
                        (doiProperty as ACDWithDirection).PhaseBSPADataNumber = 0;
                        (doiProperty as ACDWithDirection).PhaseBSPAOffEventCode = 0;
                        (doiProperty as ACDWithDirection).PhaseBSPAOnEventCode = 0;

                        (doiProperty as ACDWithDirection).DirectionalPhsBChannelNumber = 0;
                        (doiProperty as ACDWithDirection).DirectionalPhsBDataCategory = DOTypeDataCategory.InputData;
                        (doiProperty as ACDWithDirection).DirectionalPhsBDataNumber = 0;
                        (doiProperty as ACDWithDirection).DirectionalPhsBUnknownEventCode = 0;
                        (doiProperty as ACDWithDirection).DirectionalPhsBForwardEventCode = 0;
                        (doiProperty as ACDWithDirection).DirectionalPhsBbackwardEventCode = 0;

                        (doiProperty as ACDWithDirection).PhaseCSPAChannelNumber = 0;
                        (doiProperty as ACDWithDirection).PhaseCSPADataCategory = DOTypeDataCategory.InputData;
                        (doiProperty as ACDWithDirection).PhaseCSPADataNumber = 0;
                        (doiProperty as ACDWithDirection).PhaseCSPAOffEventCode = 0;
                        (doiProperty as ACDWithDirection).PhaseCSPAOnEventCode = 0;

                        (doiProperty as ACDWithDirection).DirectionalPhsCChannelNumber = 0;
                        (doiProperty as ACDWithDirection).DirectionalPhsCDataCategory = DOTypeDataCategory.InputData;
                        (doiProperty as ACDWithDirection).DirectionalPhsCDataNumber = 0;
                        (doiProperty as ACDWithDirection).DirectionalPhsCUnknownEventCode = 0;
                        (doiProperty as ACDWithDirection).DirectionalPhsCForwardEventCode = 0;
                        (doiProperty as ACDWithDirection).DirectionalPhsCbackwardEventCode = 0;

                        (doiProperty as ACDWithDirection).NeutralSPAChannelNumber = 0;
                        (doiProperty as ACDWithDirection).NeutralSPADataCategory = DOTypeDataCategory.InputData;
                        (doiProperty as ACDWithDirection).NeutralSPADataNumber = 0;
                        (doiProperty as ACDWithDirection).NeutralSPAOffEventCode = 0;
                        (doiProperty as ACDWithDirection).NeutralSPAOnEventCode = 0;

                        (doiProperty as ACDWithDirection).DirectionalNeutralChannelNumber = 0;
                        (doiProperty as ACDWithDirection).DirectionalNeutralDataCategory = DOTypeDataCategory.InputData;
                        (doiProperty as ACDWithDirection).DirectionalNeutralDataNumber = 0;
                        (doiProperty as ACDWithDirection).DirectionalNeutralUnknownEventCode = 0;
                        (doiProperty as ACDWithDirection).DirectionalNeutralForwardEventCode = 0;
                        (doiProperty as ACDWithDirection).DirectionalNeutralbackwardEventCode = 0;

                        // As in the SPS reset, the two lists keep whatever entries they already
                        // held.
                        break;

                    // Other subtypes change nothing, matching the parsing method's default case.
                    default:
                        break;

                }
            }
        }
    }
}
