/*
 * Moves ACD data-object address settings between a comma-separated string and the typed fields of
 * a DOI properties object. SetACDAddressValue splits the string and maps fixed positions onto
 * fields according to the sub-type. SetDefaultACDAddressValue writes zero, InputData or
 * fixed-string defaults to the same fields, and CreateACDAddressValue hands back the stored
 * ShortAddress. Both setters act only when type is exactly "ACD" and the sub-type is SPS or
 * SPS_WITH_DIRECTION. Each sub-type needs its own concrete properties class behind the
 * DOIProperties reference.
 */
using System;
using DRAVEVIO.SCLTool.Utilities;
using DRAVEVIO.SCLTool.TreeNodes.TreeNodeProperties;

namespace DRAVEVIO.SCLTool.TreeNodesForSCD.TreeNodeProperties
{
	/// <summary>
	/// This class contains the core coding for the 
	/// creation of SCL Compliant string.
	/// </summary>
	public class ACDSubTypePropertyBuilder
	{
		/// <summary>
		/// Returns the stored ShortAddress as it is; the result depends on no other field and not
		/// on type.
		/// </summary>
		public string CreateACDAddressValue(DOIProperties doiProperty, string type)
		{
			return doiProperty.ShortAddress;
		}

		/// <summary>
		/// Fills the typed fields of doiProperty from sAddr, where the position of each
		/// comma-separated entry decides which field it sets; entry 0 is never read. Numeric
		/// entries go through Convert.ToInt32, so text that is not an integer, including an empty
		/// entry, throws FormatException, and too few entries throw IndexOutOfRangeException.
		/// Fields are set one after another, so a failing entry leaves the earlier fields already
		/// updated.
		/// </summary>
		public void SetACDAddressValue(DOIProperties doiProperty, ACDDOTypeSubType subType, string sAddr, string type)
		{
			// Splitting happens before any check of type or subType, so a null sAddr throws even
			// when nothing would be assigned. Empty entries are kept: "x,SPS,,4" gives four
			// entries, the third of them empty.
			string[] sParsedAddr = sAddr.Split(",".ToCharArray());
			// Ordinal, case-sensitive comparison. Any type other than exactly ACD leaves
			// doiProperty unchanged, as does any subType other than the two cases below.
			if (type == "ACD")
			{
				// The sub-type picks both the concrete class doiProperty is cast to and the index
				// layout. The two layouts share only positions 1 through 6.
				switch (subType)
				{
					// The SPS layout needs at least 29 entries and an ACDDOIProperties, or the
					// cast throws InvalidCastException. Entry 1 is the data type. Then come
					// five-entry groups of channel, data category, data number, off code and on
					// code for general (2-6), phase A (7-11), phase B (12-16), phase C (17-21) and
					// neutral (22-26). Entry 27 is the SPA parameter and 28 the bit number for
					// direction, both kept as strings. For example, the phase C data number is 17
					// + 2 = 19, and an entry "12" at position 2 sets GeneralSPAChannelNumber to
					// 12.
					case ACDDOTypeSubType.SPS:
                        ((ACDDOIProperties)doiProperty).DataType = sParsedAddr[1];
                        ((ACDDOIProperties)doiProperty).GeneralSPAChannelNumber = Convert.ToInt32(sParsedAddr[2]);
                        ((ACDDOIProperties)doiProperty).GeneralSPADataCategory = ConvertEnumTypes.GetDOTypeDataCategory(sParsedAddr[3]);
                        ((ACDDOIProperties)doiProperty).GeneralSPADataNumber = Convert.ToInt32(sParsedAddr[4]);
                        ((ACDDOIProperties)doiProperty).GeneralSPAOffEventCode = Convert.ToInt32(sParsedAddr[5]);
                        ((ACDDOIProperties)doiProperty).GeneralSPAOnEventCode = Convert.ToInt32(sParsedAddr[6]);
                        ((ACDDOIProperties)doiProperty).PhaseASPAChannelNumber = Convert.ToInt32(sParsedAddr[7]);
                        ((ACDDOIProperties)doiProperty).PhaseASPADataCategory = ConvertEnumTypes.GetDOTypeDataCategory(sParsedAddr[8]);
                        ((ACDDOIProperties)doiProperty).PhaseASPADataNumber = Convert.ToInt32(sParsedAddr[9]);
                        ((ACDDOIProperties)doiProperty).PhaseASPAOffEventCode = Convert.ToInt32(sParsedAddr[10]);
                        ((ACDDOIProperties)doiProperty).PhaseASPAOnEventCode = Convert.ToInt32(sParsedAddr[11]);
                        ((ACDDOIProperties)doiProperty).PhaseBSPAChannelNumber = Convert.ToInt32(sParsedAddr[12]);
                        ((ACDDOIProperties)doiProperty).PhaseBSPADataCategory = ConvertEnumTypes.GetDOTypeDataCategory(sParsedAddr[13]);
                        ((ACDDOIProperties)doiProperty).PhaseBSPADataNumber = Convert.ToInt32(sParsedAddr[14]);
                        ((ACDDOIProperties)doiProperty).PhaseBSPAOffEventCode = Convert.ToInt32(sParsedAddr[15]);
                        ((ACDDOIProperties)doiProperty).PhaseBSPAOnEventCode = Convert.ToInt32(sParsedAddr[16]);
                        ((ACDDOIProperties)doiProperty).PhaseCSPAChannelNumber = Convert.ToInt32(sParsedAddr[17]);
                        ((ACDDOIProperties)doiProperty).PhaseCSPADataCategory = ConvertEnumTypes.GetDOTypeDataCategory(sParsedAddr[18]);
                        ((ACDDOIProperties)doiProperty).PhaseCSPADataNumber = Convert.ToInt32(sParsedAddr[19]);
                        ((ACDDOIProperties)doiProperty).PhaseCSPAOffEventCode = Convert.ToInt32(sParsedAddr[20]);
                        ((ACDDOIProperties)doiProperty).PhaseCSPAOnEventCode = Convert.ToInt32(sParsedAddr[21]);
                        ((ACDDOIProperties)doiProperty).NeutralSPAChannelNumber = Convert.ToInt32(sParsedAddr[22]);
                        ((ACDDOIProperties)doiProperty).NeutralSPADataCategory = ConvertEnumTypes.GetDOTypeDataCategory(sParsedAddr[23]);
                        ((ACDDOIProperties)doiProperty).NeutralSPADataNumber = Convert.ToInt32(sParsedAddr[24]);
                        ((ACDDOIProperties)doiProperty).NeutralSPAOffEventCode = Convert.ToInt32(sParsedAddr[25]);
                        ((ACDDOIProperties)doiProperty).NeutralSPAOnEventCode = Convert.ToInt32(sParsedAddr[26]);
                        ((ACDDOIProperties)doiProperty).BitNumberForDirection = sParsedAddr[28];
                        ((ACDDOIProperties)doiProperty).SPAParameterForDirection = sParsedAddr[27];
						// Entries beyond index 28 are ignored.
						break;
					// The SPS_WITH_DIRECTION layout needs at least 58 entries and an
					// ACDWithDirection. After the data type at 1 and the general SPA group at 2-6,
					// each five-entry SPA group is followed by a directional group of channel,
					// data category, data number, unknown, forward and backward codes. General
					// direction at 7-13 adds a both code as its seventh entry. After it come phase
					// A at 14-18 and 19-24, phase B at 25-29 and 30-35, phase C at 36-40 and
					// 41-46, and neutral at 47-51 and 52-57. Each of these blocks takes 11
					// entries, so phase B starts at 14 + 11 = 25.
					case ACDDOTypeSubType.SPS_WITH_DIRECTION:
						((ACDWithDirection)doiProperty).DataType = sParsedAddr[1];
						((ACDWithDirection)doiProperty).GeneralSPAChannelNumber = Convert.ToInt32(sParsedAddr[2]);
						((ACDWithDirection)doiProperty).GeneralSPADataCategory = ConvertEnumTypes.GetDOTypeDataCategory(sParsedAddr[3]);
						((ACDWithDirection)doiProperty).GeneralSPADataNumber = Convert.ToInt32(sParsedAddr[4]);
						((ACDWithDirection)doiProperty).GeneralSPAOffEventCode = Convert.ToInt32(sParsedAddr[5]);
						((ACDWithDirection)doiProperty).GeneralSPAOnEventCode = Convert.ToInt32(sParsedAddr[6]);
						((ACDWithDirection)doiProperty).DirectionalGeneralChannelNumber = Convert.ToInt32(sParsedAddr[7]);
						((ACDWithDirection)doiProperty).DirectionalGeneralDataCategory = ConvertEnumTypes.GetDOTypeDataCategory(sParsedAddr[8]);
						((ACDWithDirection)doiProperty).DirectionalGeneralDataNumber = Convert.ToInt32(sParsedAddr[9]);
						((ACDWithDirection)doiProperty).DirectionalGeneralUnknownEventCode = Convert.ToInt32(sParsedAddr[10]);
						((ACDWithDirection)doiProperty).DirectionalGeneralForwardEventCode = Convert.ToInt32(sParsedAddr[11]);
						((ACDWithDirection)doiProperty).DirectionalGeneralbackwardEventCode = Convert.ToInt32(sParsedAddr[12]);
						((ACDWithDirection)doiProperty).DirectionalGeneralBothEventCode = Convert.ToInt32(sParsedAddr[13]);
						((ACDWithDirection)doiProperty).PhaseASPAChannelNumber = Convert.ToInt32(sParsedAddr[14]);
						((ACDWithDirection)doiProperty).PhaseASPADataCategory = ConvertEnumTypes.GetDOTypeDataCategory(sParsedAddr[15]);
						((ACDWithDirection)doiProperty).PhaseASPADataNumber = Convert.ToInt32(sParsedAddr[16]);
						((ACDWithDirection)doiProperty).PhaseASPAOffEventCode = Convert.ToInt32(sParsedAddr[17]);
						((ACDWithDirection)doiProperty).PhaseASPAOnEventCode = Convert.ToInt32(sParsedAddr[18]);
						((ACDWithDirection)doiProperty).DirectionalPhsAChannelNumber = Convert.ToInt32(sParsedAddr[19]);
						((ACDWithDirection)doiProperty).DirectionalPhsADataCategory = ConvertEnumTypes.GetDOTypeDataCategory(sParsedAddr[20]);
						((ACDWithDirection)doiProperty).DirectionalPhsADataNumber = Convert.ToInt32(sParsedAddr[21]);
						((ACDWithDirection)doiProperty).DirectionalPhsAUnknownEventCode = Convert.ToInt32(sParsedAddr[22]);
						((ACDWithDirection)doiProperty).DirectionalPhsAForwardEventCode = Convert.ToInt32(sParsedAddr[23]);
						((ACDWithDirection)doiProperty).DirectionalPhsAbackwardEventCode = Convert.ToInt32(sParsedAddr[24]);			
						((ACDWithDirection)doiProperty).PhaseBSPAChannelNumber = Convert.ToInt32(sParsedAddr[25]);
						((ACDWithDirection)doiProperty).PhaseBSPADataCategory = ConvertEnumTypes.GetDOTypeDataCategory(sParsedAddr[26]);
						((ACDWithDirection)doiProperty).PhaseBSPADataNumber = Convert.ToInt32(sParsedAddr[27]);
						((ACDWithDirection)doiProperty).PhaseBSPAOffEventCode = Convert.ToInt32(sParsedAddr[28]);
						((ACDWithDirection)doiProperty).PhaseBSPAOnEventCode = Convert.ToInt32(sParsedAddr[29]);
						((ACDWithDirection)doiProperty).DirectionalPhsBChannelNumber = Convert.ToInt32(sParsedAddr[30]);
						((ACDWithDirection)doiProperty).DirectionalPhsBDataCategory = ConvertEnumTypes.GetDOTypeDataCategory(sParsedAddr[31]);
						((ACDWithDirection)doiProperty).DirectionalPhsBDataNumber = Convert.ToInt32(sParsedAddr[32]);
						((ACDWithDirection)doiProperty).DirectionalPhsBUnknownEventCode = Convert.ToInt32(sParsedAddr[33]);
						((ACDWithDirection)doiProperty).DirectionalPhsBForwardEventCode = Convert.ToInt32(sParsedAddr[34]);
						((ACDWithDirection)doiProperty).DirectionalPhsBbackwardEventCode = Convert.ToInt32(sParsedAddr[35]);
						((ACDWithDirection)doiProperty).PhaseCSPAChannelNumber = Convert.ToInt32(sParsedAddr[36]);
						((ACDWithDirection)doiProperty).PhaseCSPADataCategory = ConvertEnumTypes.GetDOTypeDataCategory(sParsedAddr[37]);
						((ACDWithDirection)doiProperty).PhaseCSPADataNumber = Convert.ToInt32(sParsedAddr[38]);
						((ACDWithDirection)doiProperty).PhaseCSPAOffEventCode = Convert.ToInt32(sParsedAddr[39]);
						((ACDWithDirection)doiProperty).PhaseCSPAOnEventCode = Convert.ToInt32(sParsedAddr[40]);
						((ACDWithDirection)doiProperty).DirectionalPhsCChannelNumber = Convert.ToInt32(sParsedAddr[41]);
						((ACDWithDirection)doiProperty).DirectionalPhsCDataCategory = ConvertEnumTypes.GetDOTypeDataCategory(sParsedAddr[42]);
						((ACDWithDirection)doiProperty).DirectionalPhsCDataNumber = Convert.ToInt32(sParsedAddr[43]);
						((ACDWithDirection)doiProperty).DirectionalPhsCUnknownEventCode = Convert.ToInt32(sParsedAddr[44]);
						((ACDWithDirection)doiProperty).DirectionalPhsCForwardEventCode = Convert.ToInt32(sParsedAddr[45]);
						((ACDWithDirection)doiProperty).DirectionalPhsCbackwardEventCode = Convert.ToInt32(sParsedAddr[46]);
						((ACDWithDirection)doiProperty).NeutralSPAChannelNumber = Convert.ToInt32(sParsedAddr[47]);
						((ACDWithDirection)doiProperty).NeutralSPADataCategory = ConvertEnumTypes.GetDOTypeDataCategory(sParsedAddr[48]);
						((ACDWithDirection)doiProperty).NeutralSPADataNumber = Convert.ToInt32(sParsedAddr[49]);
						((ACDWithDirection)doiProperty).NeutralSPAOffEventCode = Convert.ToInt32(sParsedAddr[50]);
						((ACDWithDirection)doiProperty).NeutralSPAOnEventCode = Convert.ToInt32(sParsedAddr[51]);
						((ACDWithDirection)doiProperty).DirectionalNeutralChannelNumber = Convert.ToInt32(sParsedAddr[52]);
						((ACDWithDirection)doiProperty).DirectionalNeutralDataCategory = ConvertEnumTypes.GetDOTypeDataCategory(sParsedAddr[53]);
						((ACDWithDirection)doiProperty).DirectionalNeutralDataNumber = Convert.ToInt32(sParsedAddr[54]);
						((ACDWithDirection)doiProperty).DirectionalNeutralUnknownEventCode = Convert.ToInt32(sParsedAddr[55]);
						((ACDWithDirection)doiProperty).DirectionalNeutralForwardEventCode = Convert.ToInt32(sParsedAddr[56]);
						((ACDWithDirection)doiProperty).DirectionalNeutralbackwardEventCode = Convert.ToInt32(sParsedAddr[57]);
						// Entries beyond index 57 are ignored.
						break;
				}
			}
		}

		/// <summary>
		/// Resets the same fields that SetACDAddressValue fills. DataType becomes the sub-type's
		/// name, every channel, data number and event code becomes 0 and every data category
		/// InputData. For SPS the direction bit number becomes "0" and the SPA parameter an empty
		/// string. sAddr is not read here, so it may be null.
		/// </summary>
		public void SetDefaultACDAddressValue(DOIProperties doiProperty, ACDDOTypeSubType subType, string sAddr, string type)
		{
			// Same gate as SetACDAddressValue: only type ACD with subType SPS or
			// SPS_WITH_DIRECTION changes anything.
			if (type == "ACD")
			{
				// Each case writes every field that the matching parse case writes, so no value
				// from an earlier parse survives a reset.
				switch (subType)
				{
					// Needs an ACDDOIProperties, or the cast throws InvalidCastException.
					case ACDDOTypeSubType.SPS:
                        ((ACDDOIProperties)doiProperty).DataType = "SPS";
                        ((ACDDOIProperties)doiProperty).GeneralSPAChannelNumber = 0;
                        ((ACDDOIProperties)doiProperty).GeneralSPADataCategory = DOTypeDataCategory.InputData;
                        ((ACDDOIProperties)doiProperty).GeneralSPADataNumber = 0;
                        ((ACDDOIProperties)doiProperty).GeneralSPAOffEventCode = 0;
                        ((ACDDOIProperties)doiProperty).GeneralSPAOnEventCode = 0;
                        ((ACDDOIProperties)doiProperty).PhaseASPAChannelNumber = 0;
                        ((ACDDOIProperties)doiProperty).PhaseASPADataCategory = DOTypeDataCategory.InputData;
                        ((ACDDOIProperties)doiProperty).PhaseASPADataNumber = 0;
                        ((ACDDOIProperties)doiProperty).PhaseASPAOffEventCode = 0;
                        ((ACDDOIProperties)doiProperty).PhaseASPAOnEventCode = 0;
                        ((ACDDOIProperties)doiProperty).PhaseBSPAChannelNumber = 0;
                        ((ACDDOIProperties)doiProperty).PhaseBSPADataCategory = DOTypeDataCategory.InputData;
                        ((ACDDOIProperties)doiProperty).PhaseBSPADataNumber = 0;
                        ((ACDDOIProperties)doiProperty).PhaseBSPAOffEventCode = 0;
                        ((ACDDOIProperties)doiProperty).PhaseBSPAOnEventCode = 0;
                        ((ACDDOIProperties)doiProperty).PhaseCSPAChannelNumber = 0;
                        ((ACDDOIProperties)doiProperty).PhaseCSPADataCategory = DOTypeDataCategory.InputData;
                        ((ACDDOIProperties)doiProperty).PhaseCSPADataNumber = 0;
                        ((ACDDOIProperties)doiProperty).PhaseCSPAOffEventCode = 0;
                        ((ACDDOIProperties)doiProperty).PhaseCSPAOnEventCode = 0;
                        ((ACDDOIProperties)doiProperty).NeutralSPAChannelNumber = 0;
                        ((ACDDOIProperties)doiProperty).NeutralSPADataCategory = DOTypeDataCategory.InputData;
                        ((ACDDOIProperties)doiProperty).NeutralSPADataNumber = 0;
                        ((ACDDOIProperties)doiProperty).NeutralSPAOffEventCode = 0;
                        ((ACDDOIProperties)doiProperty).NeutralSPAOnEventCode = 0;
                        ((ACDDOIProperties)doiProperty).BitNumberForDirection = "0";
                        ((ACDDOIProperties)doiProperty).SPAParameterForDirection = "";
						break;
					// Needs an ACDWithDirection. The defaults cover both the SPA groups and the
					// directional groups, including the general both code.
					case ACDDOTypeSubType.SPS_WITH_DIRECTION:
						((ACDWithDirection)doiProperty).DataType = "SPS_WITH_DIRECTION";
						((ACDWithDirection)doiProperty).GeneralSPAChannelNumber = 0;
						((ACDWithDirection)doiProperty).GeneralSPADataCategory = DOTypeDataCategory.InputData;
						((ACDWithDirection)doiProperty).GeneralSPADataNumber = 0;
						((ACDWithDirection)doiProperty).GeneralSPAOffEventCode = 0;
						((ACDWithDirection)doiProperty).GeneralSPAOnEventCode = 0;
						((ACDWithDirection)doiProperty).DirectionalGeneralChannelNumber = 0;
						((ACDWithDirection)doiProperty).DirectionalGeneralDataCategory = DOTypeDataCategory.InputData;
						((ACDWithDirection)doiProperty).DirectionalGeneralDataNumber = 0;
						((ACDWithDirection)doiProperty).DirectionalGeneralUnknownEventCode = 0;
						((ACDWithDirection)doiProperty).DirectionalGeneralForwardEventCode = 0;
						((ACDWithDirection)doiProperty).DirectionalGeneralbackwardEventCode = 0;
						((ACDWithDirection)doiProperty).DirectionalGeneralBothEventCode = 0;
						((ACDWithDirection)doiProperty).PhaseASPAChannelNumber = 0;
						((ACDWithDirection)doiProperty).PhaseASPADataCategory = DOTypeDataCategory.InputData;
						((ACDWithDirection)doiProperty).PhaseASPADataNumber = 0;
						((ACDWithDirection)doiProperty).PhaseASPAOffEventCode = 0;
						((ACDWithDirection)doiProperty).PhaseASPAOnEventCode = 0;
						((ACDWithDirection)doiProperty).DirectionalPhsAChannelNumber = 0;
						((ACDWithDirection)doiProperty).DirectionalPhsADataCategory = DOTypeDataCategory.InputData;
						((ACDWithDirection)doiProperty).DirectionalPhsADataNumber = 0;
						((ACDWithDirection)doiProperty).DirectionalPhsAUnknownEventCode = 0;
						((ACDWithDirection)doiProperty).DirectionalPhsAForwardEventCode = 0;
						((ACDWithDirection)doiProperty).DirectionalPhsAbackwardEventCode = 0;			
						((ACDWithDirection)doiProperty).PhaseBSPAChannelNumber = 0;
						((ACDWithDirection)doiProperty).PhaseBSPADataCategory = DOTypeDataCategory.InputData;
						((ACDWithDirection)doiProperty).PhaseBSPADataNumber = 0;
						((ACDWithDirection)doiProperty).PhaseBSPAOffEventCode = 0;
						((ACDWithDirection)doiProperty).PhaseBSPAOnEventCode = 0;
						((ACDWithDirection)doiProperty).DirectionalPhsBChannelNumber = 0;
						((ACDWithDirection)doiProperty).DirectionalPhsBDataCategory = DOTypeDataCategory.InputData;
						((ACDWithDirection)doiProperty).DirectionalPhsBDataNumber = 0;
						((ACDWithDirection)doiProperty).DirectionalPhsBUnknownEventCode = 0;
						((ACDWithDirection)doiProperty).DirectionalPhsBForwardEventCode = 0;
						((ACDWithDirection)doiProperty).DirectionalPhsBbackwardEventCode = 0;
						((ACDWithDirection)doiProperty).PhaseCSPAChannelNumber = 0;
						((ACDWithDirection)doiProperty).PhaseCSPADataCategory = DOTypeDataCategory.InputData;
						((ACDWithDirection)doiProperty).PhaseCSPADataNumber = 0;
						((ACDWithDirection)doiProperty).PhaseCSPAOffEventCode = 0;
						((ACDWithDirection)doiProperty).PhaseCSPAOnEventCode = 0;
						((ACDWithDirection)doiProperty).DirectionalPhsCChannelNumber = 0;
						((ACDWithDirection)doiProperty).DirectionalPhsCDataCategory = DOTypeDataCategory.InputData;
						((ACDWithDirection)doiProperty).DirectionalPhsCDataNumber = 0;
						((ACDWithDirection)doiProperty).DirectionalPhsCUnknownEventCode = 0;
						((ACDWithDirection)doiProperty).DirectionalPhsCForwardEventCode = 0;
						((ACDWithDirection)doiProperty).DirectionalPhsCbackwardEventCode = 0;
						((ACDWithDirection)doiProperty).NeutralSPAChannelNumber = 0;
						((ACDWithDirection)doiProperty).NeutralSPADataCategory = DOTypeDataCategory.InputData;
						((ACDWithDirection)doiProperty).NeutralSPADataNumber = 0;
						((ACDWithDirection)doiProperty).NeutralSPAOffEventCode = 0;
						((ACDWithDirection)doiProperty).NeutralSPAOnEventCode = 0;
						((ACDWithDirection)doiProperty).DirectionalNeutralChannelNumber = 0;
						((ACDWithDirection)doiProperty).DirectionalNeutralDataCategory = DOTypeDataCategory.InputData;
						((ACDWithDirection)doiProperty).DirectionalNeutralDataNumber = 0;
						((ACDWithDirection)doiProperty).DirectionalNeutralUnknownEventCode = 0;
						((ACDWithDirection)doiProperty).DirectionalNeutralForwardEventCode = 0;
						((ACDWithDirection)doiProperty).DirectionalNeutralbackwardEventCode = 0;
						break;
				}
			}
		}
	}
}
