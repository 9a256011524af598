/*
 * Converts DOI property objects to and from one comma-separated address string, and resets such
 * objects to starting values. A string type code picks the concrete property class that each
 * method casts to. The same code must be given to CreateAddressValue and SetAddressValue for a
 * string to round-trip. CreateAddressValue writes the common data class as field 0 and then the
 * per-type fields. SetAddressValue splits on commas and reads fields back by fixed index, and none
 * of its inline cases reads field 0. ACD and DPC codes go to helper builders held in fields; build
 * errors are shown in a message box, while parse errors reach the caller.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using DRAVEVIO.SCLTool.TreeNodes.TreeNodeProperties;

namespace DRAVEVIO.SCLTool.TreeNodesForSCD.TreeNodeProperties
{
    /// <summary>
    /// The mappping of the SPA addresses in the UI and the datatypeTemplate in the SCD 
    /// </summary>
    public class DOITypeBuilder
    {

        /// <summary>
        /// Helper for the "DPC" code, created once for each DOITypeBuilder; it defines the DPC
        /// field layout and receives a DPCDOTypeSubType when parsing or defaulting.
        /// </summary>
        private DPCSubTypePropertyBuilder _dpcSubTypePropertyBuilder = new DPCSubTypePropertyBuilder();
        private SPCSubTypePropertyBuilder _spcSubTypePropertyBuilder = new SPCSubTypePropertyBuilder();
        /// <summary>
        /// Helper for the "ACD" code, created once for each DOITypeBuilder; it defines the ACD
        /// field layout and receives an ACDDOTypeSubType when parsing or defaulting.
        /// </summary>
        private ACDSubTypePropertyBuilder _acdSubTypePropertyBuilder = new ACDSubTypePropertyBuilder();

        #region Methods

        /// <summary>
        /// Create the SPA address
        /// </summary>
        /// <param name="doiProperty"> Parent Class For DOI Property Create</param>
        /// <param name="type">lndev type</param>
        /// <returns></returns>
        public string CreateAddressValue( DOIProperties doiProperty, string type )
        {
            // retValue is returned as an empty string for a type code with no case. It also stays
            // empty when a case's main concatenation throws, because the assignment happens only
            // after the whole expression has been evaluated.
            string retValue = string.Empty;
            // Every case sits inside this try. An object whose concrete class does not match the
            // code (InvalidCastException) or a null doiProperty in an inline case ends in the
            // catch below and is never thrown to the caller.
            try
            {
                // C# string switch compares ordinally and case-sensitively, so "act" or " ACT"
                // matches no case and the method returns an empty string.
                switch ( type )
                {
                    // ACT is field 0 (common data class), then field 1 DataType, then five groups:
                    // general, phase A, B, C and neutral. Each group has five fields (channel
                    // number, data category text, data number, off event code, on event code).
                    // That gives 27 fields at indices 0-26, exactly the indices SetAddressValue
                    // reads back.
                    case "ACT":
                        // Categories are written with
                        // ConvertEnumTypes.GetStringFromDOTypeDataCategory and read back with
                        // GetDOTypeDataCategory, so those two conversions must stay inverse for
                        // the string to round-trip.
                        retValue = doiProperty.CommonDataClass
                            + "," + ( ( ACTDOIProperties )doiProperty ).DataType
                            + "," + ( ( ACTDOIProperties )doiProperty ).GeneralSPAChannelNumber.ToString()
                            + "," + ConvertEnumTypes.GetStringFromDOTypeDataCategory( ( ( ACTDOIProperties )doiProperty ).GeneralSPADataCategory )
                            + "," + ( ( ACTDOIProperties )doiProperty ).GeneralSPADataNumber.ToString()
                            + "," + ( ( ACTDOIProperties )doiProperty ).GeneralSPAOffEventCode.ToString()
                            + "," + ( ( ACTDOIProperties )doiProperty ).GeneralSPAOnEventCode.ToString()
                            + "," + ( ( ACTDOIProperties )doiProperty ).PhaseASPAChannelNumber.ToString()
                            + "," + ConvertEnumTypes.GetStringFromDOTypeDataCategory( ( ( ACTDOIProperties )doiProperty ).PhaseASPADataCategory )
                            + "," + ( ( ACTDOIProperties )doiProperty ).PhaseASPADataNumber.ToString()
                            + "," + ( ( ACTDOIProperties )doiProperty ).PhaseASPAOffEventCode.ToString()
                            + "," + ( ( ACTDOIProperties )doiProperty ).PhaseASPAOnEventCode.ToString()
                            + "," + ( ( ACTDOIProperties )doiProperty ).PhaseBSPAChannelNumber.ToString()
                            + "," + ConvertEnumTypes.GetStringFromDOTypeDataCategory( ( ( ACTDOIProperties )doiProperty ).PhaseBSPADataCategory )
                            + "," + ( ( ACTDOIProperties )doiProperty ).PhaseBSPADataNumber.ToString()
                            + "," + ( ( ACTDOIProperties )doiProperty ).PhaseBSPAOffEventCode.ToString()
                            + "," + ( ( ACTDOIProperties )doiProperty ).PhaseBSPAOnEventCode.ToString()
                            + "," + ( ( ACTDOIProperties )doiProperty ).PhaseCSPAChannelNumber.ToString()
                            + "," + ConvertEnumTypes.GetStringFromDOTypeDataCategory( ( ( ACTDOIProperties )doiProperty ).PhaseCSPADataCategory )
                            + "," + ( ( ACTDOIProperties )doiProperty ).PhaseCSPADataNumber.ToString()
                            + "," + ( ( ACTDOIProperties )doiProperty ).PhaseCSPAOffEventCode.ToString()
                            + "," + ( ( ACTDOIProperties )doiProperty ).PhaseCSPAOnEventCode.ToString()
                            + "," + ( ( ACTDOIProperties )doiProperty ).NeutralSPAChannelNumber.ToString()
                            + "," + ConvertEnumTypes.GetStringFromDOTypeDataCategory( ( ( ACTDOIProperties )doiProperty ).NeutralSPADataCategory )
                            + "," + ( ( ACTDOIProperties )doiProperty ).NeutralSPADataNumber.ToString()
                            + "," + ( ( ACTDOIProperties )doiProperty ).NeutralSPAOffEventCode.ToString()
                            + "," + ( ( ACTDOIProperties )doiProperty ).NeutralSPAOnEventCode.ToString();
                        break;
                    // SPS is field 0, then channel, category, number, off event code and on event
                    // code at indices 1-5, with an optional scale at index 6.
                    case "SPS":
                        // The SPS off and on event codes are strings on the object, as
                        // SetAddressValue and SetDefaultAddressValue show, so they are written
                        // here as they are stored.
                        retValue = doiProperty.CommonDataClass
                            + "," + ( ( SPSDOIProperties )doiProperty ).SPAChannelNumber.ToString()
                            + "," + ConvertEnumTypes.GetStringFromDOTypeDataCategory( ( ( SPSDOIProperties )doiProperty ).SPADataCategory )
                            + "," + ( ( SPSDOIProperties )doiProperty ).SPADataNumber.ToString()
                            + "," + ( ( SPSDOIProperties )doiProperty ).SPAOffEventCode.ToString()
                            + "," + ( ( SPSDOIProperties )doiProperty ).SPAOnEventCode.ToString();
                        // The scale field is added only when it is not NotApplicable, so an SPS
                        // string has 6 or 7 fields. SetAddressValue tells the two apart with
                        // Addr.Length > 6.
                        if ( ( ( SPSDOIProperties )doiProperty ).Scaletype != SPSDOTypeScale.NotApplicable )
                        {
                            // Enum ToString writes the member name, which Enum.Parse in
                            // SetAddressValue turns back into the same member.
                            retValue += "," + ( ( SPSDOIProperties )doiProperty ).Scaletype.ToString();
                        }
                        break;
                    // INS is field 0, then channel, category and number at indices 1-3, with an
                    // optional scale at index 4.
                    case "INS":
                        retValue = doiProperty.CommonDataClass
                            + "," + ( ( INSDOIProperties )doiProperty ).SPAChannelNumber.ToString()
                            + "," + ConvertEnumTypes.GetStringFromDOTypeDataCategory( ( ( INSDOIProperties )doiProperty ).SPADataCategory )
                            + "," + ( ( INSDOIProperties )doiProperty ).SPADataNumber.ToString();
                        // As with SPS, a NotApplicable scale leaves the string at 4 fields, and
                        // SetAddressValue checks Addr.Length > 4. When it finds no scale, it
                        // resets the object's scale to NotApplicable.
                        if ( ( ( INSDOIProperties )doiProperty ).ScaleType != INSDOTypeScale.NotApplicable )
                        {
                            retValue += "," + ( ( INSDOIProperties )doiProperty ).ScaleType.ToString();
                        }
                        break;
                    // The ACD layout is built entirely by the ACD helper from the whole object and
                    // type code; no field is assembled here.
                    case "ACD":
                        retValue = _acdSubTypePropertyBuilder.CreateACDAddressValue( doiProperty, type );
                        break;
                    // LPL has three (flag, text) pairs at indices 1-6. Each flag is
                    // bool.ToString() upper-cased, giving "TRUE" or "FALSE", and Convert.ToBoolean
                    // reads both back regardless of case.
                    case "LPL":
                        // The text fields go out unescaped, so a comma inside Vendor,
                        // SoftwareRevision or UserDescription becomes a separator. Every later
                        // index would then shift when SetAddressValue splits the string.
                        retValue = doiProperty.CommonDataClass
                            + "," + ( ( LPLDOIProperties )doiProperty ).VendorAsaSPAParameter.ToString().ToUpper()
                            + "," + ( ( LPLDOIProperties )doiProperty ).Vendor.ToString()
                            + "," + ( ( LPLDOIProperties )doiProperty ).SoftwareRevisionAsaSPAParameter.ToString().ToUpper()
                            + "," + ( ( LPLDOIProperties )doiProperty ).SoftwareRevision.ToString()
                            + "," + ( ( LPLDOIProperties )doiProperty ).DescriptionAsaSPAParameter.ToString().ToUpper()
                            + "," + ( ( LPLDOIProperties )doiProperty ).UserDescription.ToString();
                        break;
                    case "MV":
                        // tmpMV1 and tmpMV2 hold the formatted minimum and maximum limits used as
                        // fields 8 and 9 below.
                        string tmpMV1 = string.Empty, tmpMV2 = string.Empty;
                        // This test looks at the limit's default ToString text. The defaults from
                        // SetDefaultAddressValue, -65535 and +65535, contain "65535" and take this
                        // branch, so -65535 rounds to -65535, prints "-65535" invariantly and
                        // becomes "-65535.00".
                        if ( ( ( ( MVDOIProperties )doiProperty ).MinLim.ToString() ).Contains( "65535" ) )
                        {
                            double tmp = Math.Round( ( ( MVDOIProperties )doiProperty ).MinLim, 2 );
                            tmpMV1 = tmp.ToString( CultureInfo.InvariantCulture ) + ".00";
                        }
                        else
                        {
                            // Other minimum values are rounded to two decimals by Math.Round,
                            // which rounds midpoints to even by default. They are printed with the
                            // invariant culture so the decimal separator is a point, never a comma
                            // that would split the field. For example 3.14159 gives "3.14", and a
                            // whole 12 gives "12" with no suffix.
                            double tmp = Math.Round( ( ( MVDOIProperties )doiProperty ).MinLim, 2 );
                            tmpMV1 = tmp.ToString( CultureInfo.InvariantCulture );
                        }
                        // The maximum limit follows the same two branches, so the default +65535
                        // prints as "65535.00"; a positive double prints with no plus sign.
                        if ( ( ( ( MVDOIProperties )doiProperty ).MaxLim.ToString() ).Contains( "65535" ) )
                        {
                            double tmp = Math.Round( ( ( MVDOIProperties )doiProperty ).MaxLim, 2 );
                            tmpMV2 = tmp.ToString( CultureInfo.InvariantCulture ) + ".00";
                        }
                        else
                        {
                            double tmp = Math.Round( ( ( MVDOIProperties )doiProperty ).MaxLim, 2 );
                            tmpMV2 = tmp.ToString( CultureInfo.InvariantCulture );
                        }

                        // MV has ten fields: 0 common data class, 1 DataType, 2 channel, 3
                        // category, 4 number, 5 SIUnit, 6 Multiplier, 7 number of decimals, 8
                        // minimum, 9 maximum. SIUnit and Multiplier are cast to int and written as
                        // numbers, which Enum.Parse in SetAddressValue accepts and maps back to
                        // the enum.
                        retValue = doiProperty.CommonDataClass
                            + "," + ( ( MVDOIProperties )doiProperty ).DataType.ToString()
                            + "," + ( ( MVDOIProperties )doiProperty ).SPAChannelNumber.ToString()
                            + "," + ConvertEnumTypes.GetStringFromDOTypeDataCategory( ( ( MVDOIProperties )doiProperty ).SPADataCategory )
                            + "," + ( ( MVDOIProperties )doiProperty ).SPADataNumber.ToString()
                            + "," + ( ( int )( ( MVDOIProperties )doiProperty ).SIUnit ).ToString()
                            + "," + ( ( int )( ( MVDOIProperties )doiProperty ).Multiplier ).ToString()
                            + "," + ( ( MVDOIProperties )doiProperty ).NumOfDec.ToString()
                            + "," + tmpMV1
                            + "," + tmpMV2;
                        break;

                    // CMV has the same ten-field layout as MV, but its limits are always rounded
                    // and printed invariantly with no ".00" suffix, so the default -65535 appears
                    // as "-65535". Double.Parse on the way back reads both forms to the same
                    // value.
                    case "CMV":
                        retValue = doiProperty.CommonDataClass
                            + "," + ( ( CMVDOIProperties )doiProperty ).DataType.ToString()
                            + "," + ( ( CMVDOIProperties )doiProperty ).SPAChannelNumber.ToString()
                            + "," + ConvertEnumTypes.GetStringFromDOTypeDataCategory( ( ( CMVDOIProperties )doiProperty ).SPADataCategory )
                            + "," + ( ( CMVDOIProperties )doiProperty ).SPADataNumber.ToString()
                            + "," + ( ( int )( ( CMVDOIProperties )doiProperty ).SIUnit ).ToString()
                            + "," + ( ( int )( ( CMVDOIProperties )doiProperty ).Multiplier ).ToString()
                            + "," + ( ( CMVDOIProperties )doiProperty ).NumOfDec.ToString()
                            + "," + Math.Round( ( ( CMVDOIProperties )doiProperty ).MinLim, 2 ).ToString( CultureInfo.InvariantCulture )
                            + "," + Math.Round( ( ( CMVDOIProperties )doiProperty ).MaxLim, 2 ).ToString( CultureInfo.InvariantCulture );
                        break;

                    // WYE has 24 fields. Field 1 is DataType. Fields 2-13 hold channel, category
                    // and number for phases A, B, C and neutral. Fields 14-16 hold phase SIUnit,
                    // Multiplier and number of decimals, and 17-19 the neutral ones. Fields 20-21
                    // are the phase minimum and maximum, and 22-23 the neutral ones.
                    case "WYE":
                        // WYE limits use plain ToString and are parsed back with long.Parse, so
                        // they must be whole numbers. The default 9999999999 is past the int
                        // maximum of 2147483647 and needs the long parse.
                        retValue = doiProperty.CommonDataClass
                            + "," + ( ( WYEDOIProperties )doiProperty ).DataType.ToString()
                            + "," + ( ( WYEDOIProperties )doiProperty ).PhaseASPAChannelNumber.ToString()
                            + "," + ConvertEnumTypes.GetStringFromDOTypeDataCategory( ( ( WYEDOIProperties )doiProperty ).PhaseASPADataCategory )
                            + "," + ( ( WYEDOIProperties )doiProperty ).PhaseASPADataNumber.ToString()
                            + "," + ( ( WYEDOIProperties )doiProperty ).PhaseBSPAChannelNumber.ToString()
                            + "," + ConvertEnumTypes.GetStringFromDOTypeDataCategory( ( ( WYEDOIProperties )doiProperty ).PhaseBSPADataCategory )
                            + "," + ( ( WYEDOIProperties )doiProperty ).PhaseBSPADataNumber.ToString()
                            + "," + ( ( WYEDOIProperties )doiProperty ).PhaseCSPAChannelNumber.ToString()
                            + "," + ConvertEnumTypes.GetStringFromDOTypeDataCategory( ( ( WYEDOIProperties )doiProperty ).PhaseCSPADataCategory )
                            + "," + ( ( WYEDOIProperties )doiProperty ).PhaseCSPADataNumber.ToString()
                            + "," + ( ( WYEDOIProperties )doiProperty ).NeutralSPAChannelNumber.ToString()
                            + "," + ConvertEnumTypes.GetStringFromDOTypeDataCategory( ( ( WYEDOIProperties )doiProperty ).NeutralSPADataCategory )
                            + "," + ( ( WYEDOIProperties )doiProperty ).NeutralSPADataNumber.ToString()
                            + "," + ( ( int )( ( WYEDOIProperties )doiProperty ).PhaseSIUnit ).ToString()
                            + "," + ( ( int )( ( WYEDOIProperties )doiProperty ).PhaseMultiplier ).ToString()
                            + "," + ( ( WYEDOIProperties )doiProperty ).PhaseNumOfDec.ToString()
                            + "," + ( ( int )( ( WYEDOIProperties )doiProperty ).NeuSIUnit ).ToString()
                            + "," + ( ( int )( ( WYEDOIProperties )doiProperty ).NeuMultiplier ).ToString()
                            + "," + ( ( WYEDOIProperties )doiProperty ).NeuNumOfDec.ToString()
                            + "," + ( ( WYEDOIProperties )doiProperty ).PhaseMinLim.ToString()
                            + "," + ( ( WYEDOIProperties )doiProperty ).PhaseMaxLim.ToString()
                            + "," + ( ( WYEDOIProperties )doiProperty ).NeuMinLim.ToString()
                            + "," + ( ( WYEDOIProperties )doiProperty ).NeuMaxLim.ToString();
                        break;
                    // DEL has 16 fields. Field 1 is DataType. Fields 2-10 hold three channel,
                    // category and number triples, for the AB, BC and CA properties. Field 11 is
                    // SIUnit, 12 Multiplier, 13 number of decimals, and 14 and 15 the minimum and
                    // maximum limits.
                    case "DEL":
                        retValue = doiProperty.CommonDataClass
                            + "," + ( ( DELDOIProperties )doiProperty ).DataType.ToString()
                            + "," + ( ( DELDOIProperties )doiProperty ).PhaseASPAChannelNumber.ToString()
                            + "," + ConvertEnumTypes.GetStringFromDOTypeDataCategory( ( ( DELDOIProperties )doiProperty ).PhaseABSPADataCategory )
                            + "," + ( ( DELDOIProperties )doiProperty ).PhaseASPABDataNumber.ToString()
                            + "," + ( ( DELDOIProperties )doiProperty ).PhaseBCSPAChannelNumber.ToString()
                            + "," + ConvertEnumTypes.GetStringFromDOTypeDataCategory( ( ( DELDOIProperties )doiProperty ).PhaseBCSPADataCategory )
                            + "," + ( ( DELDOIProperties )doiProperty ).PhaseBCSPADataNumber.ToString()
                            + "," + ( ( DELDOIProperties )doiProperty ).PhaseCASPAChannelNumber.ToString()
                            + "," + ConvertEnumTypes.GetStringFromDOTypeDataCategory( ( ( DELDOIProperties )doiProperty ).PhaseCASPADataCategory )
                            + "," + ( ( DELDOIProperties )doiProperty ).PhaseCASPADataNumber.ToString()
                            + "," + ( ( int )( ( DELDOIProperties )doiProperty ).SIUnit ).ToString()
                            + "," + ( ( int )( ( DELDOIProperties )doiProperty ).Multiplier ).ToString()
                            + "," + ( ( DELDOIProperties )doiProperty ).NumOfDec.ToString()
                            + "," + ( ( DELDOIProperties )doiProperty ).MinLim.ToString()
                            + "," + ( ( DELDOIProperties )doiProperty ).MaxLim.ToString();
                        break;

                    // SPC has 12 fields. Field 1 is the subtype text from
                    // GetStringFromBSCAndSPCDOTypeSubType. Fields 2-6 are the indication channel,
                    // category, number, off and on event codes. Fields 7-11 are the command
                    // channel, category, number, operate-off and operate-on data.
                    case "SPC":
                        retValue = doiProperty.CommonDataClass
                            + "," + ConvertEnumTypes.GetStringFromBSCAndSPCDOTypeSubType( ( ( SPCSinglePointDOIProperties )doiProperty ).SubType )
                            + "," + ( ( SPCSinglePointDOIProperties )doiProperty ).SPAIndicationChannelNumber.ToString()
                            + "," + ConvertEnumTypes.GetStringFromDOTypeDataCategory( ( ( SPCSinglePointDOIProperties )doiProperty ).SPAIndicationDataCategory )
                            + "," + ( ( SPCSinglePointDOIProperties )doiProperty ).SPAIndicationDataNumber.ToString()
                            + "," + ( ( SPCSinglePointDOIProperties )doiProperty ).SPAIndicationOffEventCode.ToString()
                            + "," + ( ( SPCSinglePointDOIProperties )doiProperty ).SPAIndicationOnEventCode.ToString()
                            + "," + ( ( SPCSinglePointDOIProperties )doiProperty ).SPACommandChannelNumber.ToString()
                            + "," + ConvertEnumTypes.GetStringFromDOTypeDataCategory( ( ( SPCSinglePointDOIProperties )doiProperty ).SPACommandDataCategory )
                            + "," + ( ( SPCSinglePointDOIProperties )doiProperty ).SPACommandDataNumber.ToString()
                            + "," + ( ( SPCSinglePointDOIProperties )doiProperty ).SPACommandOperateOffData.ToString()
                            + "," + ( ( SPCSinglePointDOIProperties )doiProperty ).SPACommandOperateOnData.ToString();
                        break;

                    // Only the object and type code go to the DPC helper; the subType argument
                    // that SetAddressValue passes for DPC has no counterpart here.
                    case "DPC":
                        retValue = _dpcSubTypePropertyBuilder.CreateDPCAddressValue( doiProperty, type );
                        break;

                    // INC is field 0, then indication channel, category and number at 1-3, command
                    // channel, category and number at 4-6, and an optional scale at 7.
                    case "INC":
                        retValue = doiProperty.CommonDataClass
                            + "," + ( ( INCDOIProperties )doiProperty ).SPAIndicationChannelNumber.ToString()
                            + "," + ConvertEnumTypes.GetStringFromDOTypeDataCategory( ( ( INCDOIProperties )doiProperty ).SPAIndicationDataCategory )
                            + "," + ( ( INCDOIProperties )doiProperty ).SPAIndicationDataNumber.ToString()
                            + "," + ( ( INCDOIProperties )doiProperty ).SPACommandChannelNumber.ToString()
                            + "," + ConvertEnumTypes.GetStringFromDOTypeDataCategory( ( ( INCDOIProperties )doiProperty ).SPACommandDataCategory )
                            + "," + ( ( INCDOIProperties )doiProperty ).SPACommandDataNumber.ToString();
                        // Scale is a string, and the empty value set by SetDefaultAddressValue
                        // leaves it out, giving 7 fields. SetAddressValue reads index 7 only when
                        // Addr.Length > 7.
                        if ( ( ( INCDOIProperties )doiProperty ).Scale != "" )
                        {
                            retValue += "," + ( ( INCDOIProperties )doiProperty ).Scale.ToString();
                        }
                        break;
                    // DPL has five (flag, text) pairs at indices 1-10: vendor, hardware revision,
                    // software revision, serial number and location. Flags are upper-cased as in
                    // LPL, and texts containing a comma would shift later fields in the same way.
                    case "DPL":
                        retValue = doiProperty.CommonDataClass
                            + "," + ( ( DPLDOIProperties )doiProperty ).VendorAsaSPAParameter.ToString().ToUpper()
                            + "," + ( ( DPLDOIProperties )doiProperty ).Vendor.ToString()
                            + "," + ( ( DPLDOIProperties )doiProperty ).HardwareRevisionAsaSPAParameter.ToString().ToUpper()
                            + "," + ( ( DPLDOIProperties )doiProperty ).HardwareRevision.ToString()
                            + "," + ( ( DPLDOIProperties )doiProperty ).SoftwareRevisionAsaSPAParameter.ToString().ToUpper()
                            + "," + ( ( DPLDOIProperties )doiProperty ).SoftwareRevision.ToString()
                            + "," + ( ( DPLDOIProperties )doiProperty ).SerialNumberAsaSPAParameter.ToString().ToUpper()
                            + "," + ( ( DPLDOIProperties )doiProperty ).SerialNumber.ToString()
                            + "," + ( ( DPLDOIProperties )doiProperty ).LocationAsaSPAParameter.ToString().ToUpper()
                            + "," + ( ( DPLDOIProperties )doiProperty ).Location.ToString();
                        break;
                    // RSS has 19 fields. The general group at 1-6 and the phase A group at 7-12
                    // each hold channel, category, number, a use-reversed flag, and off and on
                    // event codes. Phases B and C hold only channel, category and number, at 13-15
                    // and 16-18.
                    case "RSS":
                        // The use-reversed flags are bool text upper-cased to "TRUE" or "FALSE",
                        // which Convert.ToBoolean in SetAddressValue reads back
                        // case-insensitively.
                        retValue = doiProperty.CommonDataClass
                                    + "," + ( ( RSSDOIProperties )doiProperty ).GeneralSPAChannelNumber.ToString()
                                    + "," + ConvertEnumTypes.GetStringFromDOTypeDataCategory( ( ( RSSDOIProperties )doiProperty ).GeneralSPADataCategory )
                                    + "," + ( ( RSSDOIProperties )doiProperty ).GeneralSPADataNumber.ToString()
                                    + "," + ( ( RSSDOIProperties )doiProperty ).GeneralUseReversed.ToString().ToUpper()
                                    + "," + ( ( RSSDOIProperties )doiProperty ).GeneralSPAOffEventCode.ToString()
                                    + "," + ( ( RSSDOIProperties )doiProperty ).GeneralSPAOnEventCode.ToString()
                                    + "," + ( ( RSSDOIProperties )doiProperty ).PhaseASPAChannelNumber.ToString()
                                    + "," + ConvertEnumTypes.GetStringFromDOTypeDataCategory( ( ( RSSDOIProperties )doiProperty ).PhaseASPADataCategory )
                                    + "," + ( ( RSSDOIProperties )doiProperty ).PhaseASPADataNumber.ToString()
                                    + "," + ( ( RSSDOIProperties )doiProperty ).PhsAUseReversed.ToString().ToUpper()
                                    + "," + ( ( RSSDOIProperties )doiProperty ).PhaseASPAOffEventCode.ToString()
                                    + "," + ( ( RSSDOIProperties )doiProperty ).PhaseASPAOnEventCode.ToString()
                                    + "," + ( ( RSSDOIProperties )doiProperty ).PhaseBSPAChannelNumber.ToString()
                                    + "," + ConvertEnumTypes.GetStringFromDOTypeDataCategory( ( ( RSSDOIProperties )doiProperty ).PhaseBSPADataCategory )
                                    + "," + ( ( RSSDOIProperties )doiProperty ).PhaseBSPADataNumber.ToString()
                                    + "," + ( ( RSSDOIProperties )doiProperty ).PhaseCSPAChannelNumber.ToString()
                                    + "," + ConvertEnumTypes.GetStringFromDOTypeDataCategory( ( ( RSSDOIProperties )doiProperty ).PhaseCSPADataCategory )
                                    + "," + ( ( RSSDOIProperties )doiProperty ).PhaseCSPADataNumber.ToString();
                        break;

                }
            }
            catch( Exception e )
            {
                // The exception message is shown with the type code appended, in a modal box that
                // waits for the user to close it. The method then carries on and returns retValue,
                // so a caller can notice the failure only through an empty result.
                MessageBox.Show(e.Message + " Type is : " + type );
            }
            // The return value is the full address string on success, and an empty string for
            // unknown codes or when a main concatenation failed.
            return retValue;
        }

        /// <summary>
        /// Set the address value
        /// </summary>
        /// <param name="doiProperty"></param>
        /// <param name="sAddr"></param>
        public void SetAddressValue( DOIProperties doiProperty, DPCDOTypeSubType subType, ACDDOTypeSubType acdsubType, string sAddr, string type )
        {
            // Parses an address string with the layout CreateAddressValue writes and assigns each
            // field to the matching property of doiProperty, cast per type code. Nothing here
            // catches errors: a short string raises IndexOutOfRangeException, bad number text a
            // FormatException, and a mismatched object an InvalidCastException. Properties
            // assigned before a failure keep their new values. subType and acdsubType are used
            // only for DPC and ACD.
            string[] Addr;
            // Split keeps empty entries and does no trimming, so "a,,b" gives three fields with an
            // empty middle one, and spaces stay part of a field. Field 0, the common data class,
            // is not assigned by any inline case below.
            Addr = sAddr.Split( ",".ToCharArray() );

            // A code with no case falls to default and leaves the object as it was.
            switch ( type )
            {
                // ACT reads indices 1-26, matching the 27-field string from CreateAddressValue.
                // DataType is taken as raw text, and categories go through GetDOTypeDataCategory.
                case "ACT":
                    ( ( ACTDOIProperties )doiProperty ).DataType = Addr[ 1 ];
                    ( ( ACTDOIProperties )doiProperty ).GeneralSPAChannelNumber = Convert.ToInt32( Addr[ 2 ] );
                    ( ( ACTDOIProperties )doiProperty ).GeneralSPADataCategory = ConvertEnumTypes.GetDOTypeDataCategory( Addr[ 3 ] );
                    ( ( ACTDOIProperties )doiProperty ).GeneralSPADataNumber = Convert.ToInt32( Addr[ 4 ] );
                    ( ( ACTDOIProperties )doiProperty ).GeneralSPAOffEventCode = Convert.ToInt32( Addr[ 5 ] );
                    ( ( ACTDOIProperties )doiProperty ).GeneralSPAOnEventCode = Convert.ToInt32( Addr[ 6 ] );
                    ( ( ACTDOIProperties )doiProperty ).PhaseASPAChannelNumber = Convert.ToInt32( Addr[ 7 ] );
                    ( ( ACTDOIProperties )doiProperty ).PhaseASPADataCategory = ConvertEnumTypes.GetDOTypeDataCategory( Addr[ 8 ] );
                    ( ( ACTDOIProperties )doiProperty ).PhaseASPADataNumber = Convert.ToInt32( Addr[ 9 ] );
                    ( ( ACTDOIProperties )doiProperty ).PhaseASPAOffEventCode = Convert.ToInt32( Addr[ 10 ] );
                    ( ( ACTDOIProperties )doiProperty ).PhaseASPAOnEventCode = Convert.ToInt32( Addr[ 11 ] );
                    ( ( ACTDOIProperties )doiProperty ).PhaseBSPAChannelNumber = Convert.ToInt32( Addr[ 12 ] );
                    ( ( ACTDOIProperties )doiProperty ).PhaseBSPADataCategory = ConvertEnumTypes.GetDOTypeDataCategory( Addr[ 13 ] );
                    ( ( ACTDOIProperties )doiProperty ).PhaseBSPADataNumber = Convert.ToInt32( Addr[ 14 ] );
                    ( ( ACTDOIProperties )doiProperty ).PhaseBSPAOffEventCode = Convert.ToInt32( Addr[ 15 ] );
                    ( ( ACTDOIProperties )doiProperty ).PhaseBSPAOnEventCode = Convert.ToInt32( Addr[ 16 ] );
                    ( ( ACTDOIProperties )doiProperty ).PhaseCSPAChannelNumber = Convert.ToInt32( Addr[ 17 ] );
                    ( ( ACTDOIProperties )doiProperty ).PhaseCSPADataCategory = ConvertEnumTypes.GetDOTypeDataCategory( Addr[ 18 ] );
                    ( ( ACTDOIProperties )doiProperty ).PhaseCSPADataNumber = Convert.ToInt32( Addr[ 19 ] );
                    ( ( ACTDOIProperties )doiProperty ).PhaseCSPAOffEventCode = Convert.ToInt32( Addr[ 20 ] );
                    ( ( ACTDOIProperties )doiProperty ).PhaseCSPAOnEventCode = Convert.ToInt32( Addr[ 21 ] );
                    ( ( ACTDOIProperties )doiProperty ).NeutralSPAChannelNumber = Convert.ToInt32( Addr[ 22 ] );
                    ( ( ACTDOIProperties )doiProperty ).NeutralSPADataCategory = ConvertEnumTypes.GetDOTypeDataCategory( Addr[ 23 ] );
                    ( ( ACTDOIProperties )doiProperty ).NeutralSPADataNumber = Convert.ToInt32( Addr[ 24 ] );
                    ( ( ACTDOIProperties )doiProperty ).NeutralSPAOffEventCode = Convert.ToInt32( Addr[ 25 ] );
                    ( ( ACTDOIProperties )doiProperty ).NeutralSPAOnEventCode = Convert.ToInt32( Addr[ 26 ] );
                    break;
                // SPS off and on event codes at indices 4 and 5 are stored as raw strings with no
                // numeric conversion, so any text there is accepted.
                case "SPS":
                    ( ( SPSDOIProperties )doiProperty ).SPAChannelNumber = Convert.ToInt32( Addr[ 1 ] );
                    ( ( SPSDOIProperties )doiProperty ).SPADataCategory = ConvertEnumTypes.GetDOTypeDataCategory( Addr[ 2 ] );
                    ( ( SPSDOIProperties )doiProperty ).SPADataNumber = Convert.ToInt32( Addr[ 3 ] );
                    ( ( SPSDOIProperties )doiProperty ).SPAOffEventCode = ( Addr[ 4 ] );
                    ( ( SPSDOIProperties )doiProperty ).SPAOnEventCode = ( Addr[ 5 ] );
                    // The scale is present only in a 7-field string. When it is absent, Scaletype
                    // keeps whatever value it already had; INS below resets its scale instead.
                    // Enum.Parse here is case-sensitive, so the name must match as Enum.ToString
                    // wrote it.
                    if ( Addr.Length > 6 )
                    {
                        ( ( SPSDOIProperties )doiProperty ).Scaletype = ( SPSDOTypeScale )Enum.Parse( typeof( SPSDOTypeScale ), Addr[ 6 ].ToString() );
                    }
                    break;
                // INS reads channel, category and number from indices 1-3 and the scale from index
                // 4 when present.
                case "INS":
                    ( ( INSDOIProperties )doiProperty ).SPAChannelNumber = Convert.ToInt32( Addr[ 1 ] );
                    ( ( INSDOIProperties )doiProperty ).SPADataCategory = ConvertEnumTypes.GetDOTypeDataCategory( Addr[ 2 ] );
                    ( ( INSDOIProperties )doiProperty ).SPADataNumber = Convert.ToInt32( Addr[ 3 ] );
                    // Without a fifth field the scale is set to NotApplicable, so parsing a
                    // 4-field string always clears a scale set earlier.
                    if ( Addr.Length > 4 )
                    {
                        ( ( INSDOIProperties )doiProperty ).ScaleType = ( INSDOTypeScale )Enum.Parse( typeof( INSDOTypeScale ), Addr[ 4 ].ToString() );
                    }
                    else
                    {
                        ( ( INSDOIProperties )doiProperty ).ScaleType = INSDOTypeScale.NotApplicable;
                    }
                    break;
                // ACD parsing is handed the unsplit string and acdsubType; the ACD helper owns the
                // index layout.
                case "ACD":
                    _acdSubTypePropertyBuilder.SetACDAddressValue( doiProperty, acdsubType, sAddr, type );
                    break;
                // LPL flags at indices 1, 3 and 5 go through Convert.ToBoolean, which accepts
                // "TRUE" or "FALSE" in any case and throws FormatException on other text. The
                // texts at 2, 4 and 6 are stored as they are.
                case "LPL":
                    ( ( LPLDOIProperties )doiProperty ).VendorAsaSPAParameter = Convert.ToBoolean( Addr[ 1 ] );
                    ( ( LPLDOIProperties )doiProperty ).Vendor = Addr[ 2 ];
                    ( ( LPLDOIProperties )doiProperty ).SoftwareRevisionAsaSPAParameter = Convert.ToBoolean( Addr[ 3 ] );
                    ( ( LPLDOIProperties )doiProperty ).SoftwareRevision = Addr[ 4 ];
                    ( ( LPLDOIProperties )doiProperty ).DescriptionAsaSPAParameter = Convert.ToBoolean( Addr[ 5 ] );
                    ( ( LPLDOIProperties )doiProperty ).UserDescription = Addr[ 6 ];
                    break;
                // MV reading starts at index 2, and the object's DataType is not assigned from
                // field 1. SIUnit and Multiplier parse the integer text CreateAddressValue wrote.
                // The limits are parsed with the invariant culture, so "-65535.00" gives back
                // -65535.
                case "MV":
                    ( ( MVDOIProperties )doiProperty ).SPAChannelNumber = Convert.ToInt32( Addr[ 2 ] );
                    ( ( MVDOIProperties )doiProperty ).SPADataCategory = ConvertEnumTypes.GetDOTypeDataCategory( Addr[ 3 ] );
                    ( ( MVDOIProperties )doiProperty ).SPADataNumber = Convert.ToInt32( Addr[ 4 ] );
                    ( ( MVDOIProperties )doiProperty ).SIUnit = ( SIUnit )Enum.Parse( typeof( SIUnit ), Addr[ 5 ].ToString() );
                    ( ( MVDOIProperties )doiProperty ).Multiplier = ( Multiplier )Enum.Parse( typeof( Multiplier ), Addr[ 6 ].ToString() );
                    ( ( MVDOIProperties )doiProperty ).NumOfDec = Convert.ToInt32( Addr[ 7 ] );
                    ( ( MVDOIProperties )doiProperty ).MinLim = Double.Parse( Addr[ 8 ], CultureInfo.InvariantCulture );
                    ( ( MVDOIProperties )doiProperty ).MaxLim = Double.Parse( Addr[ 9 ], CultureInfo.InvariantCulture );
                    break;

                // CMV uses the same indices as MV and also assigns DataType from index 1; limits
                // are parsed invariantly, matching the invariant formatting on output.
                case "CMV":
                    ( ( CMVDOIProperties )doiProperty ).DataType = Addr[ 1 ];
                    ( ( CMVDOIProperties )doiProperty ).SPAChannelNumber = Convert.ToInt32( Addr[ 2 ] );
                    ( ( CMVDOIProperties )doiProperty ).SPADataCategory = ConvertEnumTypes.GetDOTypeDataCategory( Addr[ 3 ] );
                    ( ( CMVDOIProperties )doiProperty ).SPADataNumber = Convert.ToInt32( Addr[ 4 ] );
                    ( ( CMVDOIProperties )doiProperty ).SIUnit = ( SIUnit )Enum.Parse( typeof( SIUnit ), Addr[ 5 ].ToString() );
                    ( ( CMVDOIProperties )doiProperty ).Multiplier = ( Multiplier )Enum.Parse( typeof( Multiplier ), Addr[ 6 ].ToString() );
                    ( ( CMVDOIProperties )doiProperty ).NumOfDec = Convert.ToInt32( Addr[ 7 ] );
                    ( ( CMVDOIProperties )doiProperty ).MinLim = Double.Parse( Addr[ 8 ], CultureInfo.InvariantCulture );
                    ( ( CMVDOIProperties )doiProperty ).MaxLim = Double.Parse( Addr[ 9 ], CultureInfo.InvariantCulture );
                    break;
                // WYE clears IsPropertyBagChange before the assignments and sets it true again
                // after them, so every assignment in between happens with the flag false. Indices
                // 16 and 19 (the numbers of decimals) are not read. The four limits come from
                // 20-23 via long.Parse, which rejects text with a decimal point.
                case "WYE":
                    ( ( WYEDOIProperties )doiProperty ).IsPropertyBagChange = false;
                    ( ( WYEDOIProperties )doiProperty ).DataType = Addr[ 1 ];
                    ( ( WYEDOIProperties )doiProperty ).PhaseASPAChannelNumber = Convert.ToInt32( Addr[ 2 ] );
                    ( ( WYEDOIProperties )doiProperty ).PhaseASPADataCategory = ConvertEnumTypes.GetDOTypeDataCategory( Addr[ 3 ] );
                    ( ( WYEDOIProperties )doiProperty ).PhaseASPADataNumber = Convert.ToInt32( Addr[ 4 ] );
                    ( ( WYEDOIProperties )doiProperty ).PhaseBSPAChannelNumber = Convert.ToInt32( Addr[ 5 ] );
                    ( ( WYEDOIProperties )doiProperty ).PhaseBSPADataCategory = ConvertEnumTypes.GetDOTypeDataCategory( Addr[ 6 ] );
                    ( ( WYEDOIProperties )doiProperty ).PhaseBSPADataNumber = Convert.ToInt32( Addr[ 7 ] );
                    ( ( WYEDOIProperties )doiProperty ).PhaseCSPAChannelNumber = Convert.ToInt32( Addr[ 8 ] );
                    ( ( WYEDOIProperties )doiProperty ).PhaseCSPADataCategory = ConvertEnumTypes.GetDOTypeDataCategory( Addr[ 9 ] );
                    ( ( WYEDOIProperties )doiProperty ).PhaseCSPADataNumber = Convert.ToInt32( Addr[ 10 ] );
                    ( ( WYEDOIProperties )doiProperty ).NeutralSPAChannelNumber = Convert.ToInt32( Addr[ 11 ] );
                    ( ( WYEDOIProperties )doiProperty ).NeutralSPADataCategory = ConvertEnumTypes.GetDOTypeDataCategory( Addr[ 12 ] );
                    ( ( WYEDOIProperties )doiProperty ).NeutralSPADataNumber = Convert.ToInt32( Addr[ 13 ] );
                    ( ( WYEDOIProperties )doiProperty ).PhaseSIUnit = ( SIUnit )Enum.Parse( typeof( SIUnit ), Addr[ 14 ].ToString() );
                    ( ( WYEDOIProperties )doiProperty ).PhaseMultiplier = ( Multiplier )Enum.Parse( typeof( Multiplier ), Addr[ 15 ].ToString() );
                    ( ( WYEDOIProperties )doiProperty ).NeuSIUnit = ( SIUnit )Enum.Parse( typeof( SIUnit ), Addr[ 17 ].ToString() );
                    ( ( WYEDOIProperties )doiProperty ).NeuMultiplier = ( Multiplier )Enum.Parse( typeof( Multiplier ), Addr[ 18 ].ToString() );
                    ( ( WYEDOIProperties )doiProperty ).PhaseMinLim = long.Parse( Addr[ 20 ] );
                    ( ( WYEDOIProperties )doiProperty ).PhaseMaxLim = long.Parse( Addr[ 21 ] );
                    ( ( WYEDOIProperties )doiProperty ).NeuMinLim = long.Parse( Addr[ 22 ] );
                    ( ( WYEDOIProperties )doiProperty ).NeuMaxLim = long.Parse( Addr[ 23 ] );
                    ( ( WYEDOIProperties )doiProperty ).IsPropertyBagChange = true;
                    break;
                // DEL reading starts at index 2 and covers 2-12 with the same meanings as
                // CreateAddressValue's layout. The limits are then read from 14 and 15 with
                // long.Parse, and index 13 is not read.
                case "DEL":
                    ( ( DELDOIProperties )doiProperty ).PhaseASPAChannelNumber = Convert.ToInt32( Addr[ 2 ] );
                    ( ( DELDOIProperties )doiProperty ).PhaseABSPADataCategory = ConvertEnumTypes.GetDOTypeDataCategory( Addr[ 3 ] );
                    ( ( DELDOIProperties )doiProperty ).PhaseASPABDataNumber = Convert.ToInt32( Addr[ 4 ] );
                    ( ( DELDOIProperties )doiProperty ).PhaseBCSPAChannelNumber = Convert.ToInt32( Addr[ 5 ] );
                    ( ( DELDOIProperties )doiProperty ).PhaseBCSPADataCategory = ConvertEnumTypes.GetDOTypeDataCategory( Addr[ 6 ] );
                    ( ( DELDOIProperties )doiProperty ).PhaseBCSPADataNumber = Convert.ToInt32( Addr[ 7 ] );
                    ( ( DELDOIProperties )doiProperty ).PhaseCASPAChannelNumber = Convert.ToInt32( Addr[ 8 ] );
                    ( ( DELDOIProperties )doiProperty ).PhaseCASPADataCategory = ConvertEnumTypes.GetDOTypeDataCategory( Addr[ 9 ] );
                    ( ( DELDOIProperties )doiProperty ).PhaseCASPADataNumber = Convert.ToInt32( Addr[ 10 ] );
                    ( ( DELDOIProperties )doiProperty ).SIUnit = ( SIUnit )Enum.Parse( typeof( SIUnit ), Addr[ 11 ].ToString() );
                    ( ( DELDOIProperties )doiProperty ).Multiplier = ( Multiplier )Enum.Parse( typeof( Multiplier ), Addr[ 12 ].ToString() );
                    ( ( DELDOIProperties )doiProperty ).MinLim = long.Parse( Addr[ 14 ] );
                    ( ( DELDOIProperties )doiProperty ).MaxLim = long.Parse( Addr[ 15 ] );
                    break;
                // SPC does not parse the subtype text in field 1; SPCsubType is set to
                // OneSPAPointForOperation on every parse. Indication fields are then read from 2-6
                // and command fields from 7-11.
                case "SPC":
                    ( ( SPCSinglePointDOIProperties )doiProperty ).SPCsubType = BSCAndSPCDOTypeSubType.OneSPAPointForOperation;
                    ( ( SPCSinglePointDOIProperties )doiProperty ).SPAIndicationChannelNumber = Convert.ToInt32( Addr[ 2 ] );
                    ( ( SPCSinglePointDOIProperties )doiProperty ).SPAIndicationDataCategory = ConvertEnumTypes.GetDOTypeDataCategory( Addr[ 3 ] );
                    ( ( SPCSinglePointDOIProperties )doiProperty ).SPAIndicationDataNumber = Convert.ToInt32( Addr[ 4 ] );
                    ( ( SPCSinglePointDOIProperties )doiProperty ).SPAIndicationOffEventCode = Convert.ToInt32( Addr[ 5 ] );
                    ( ( SPCSinglePointDOIProperties )doiProperty ).SPAIndicationOnEventCode = Convert.ToInt32( Addr[ 6 ] );
                    ( ( SPCSinglePointDOIProperties )doiProperty ).SPACommandChannelNumber = Convert.ToInt32( Addr[ 7 ] );
                    ( ( SPCSinglePointDOIProperties )doiProperty ).SPACommandDataCategory = ConvertEnumTypes.GetDOTypeDataCategory( Addr[ 8 ] );
                    ( ( SPCSinglePointDOIProperties )doiProperty ).SPACommandDataNumber = Convert.ToInt32( Addr[ 9 ] );
                    ( ( SPCSinglePointDOIProperties )doiProperty ).SPACommandOperateOffData = Convert.ToInt32( Addr[ 10 ] );
                    ( ( SPCSinglePointDOIProperties )doiProperty ).SPACommandOperateOnData = Convert.ToInt32( Addr[ 11 ] );
                    break;
                // DPC parsing is handed subType and the unsplit string, and the DPC helper owns
                // its index layout.
                case "DPC":
                    _dpcSubTypePropertyBuilder.SetDPCAddressValue( doiProperty, subType, sAddr, type );
                    break;
                // INC reads indication fields from 1-3 and command fields from 4-6, with the same
                // category conversion as the other types.
                case "INC":
                    ( ( INCDOIProperties )doiProperty ).SPAIndicationChannelNumber = Convert.ToInt32( Addr[ 1 ] );
                    ( ( INCDOIProperties )doiProperty ).SPAIndicationDataCategory = ConvertEnumTypes.GetDOTypeDataCategory( Addr[ 2 ] );
                    ( ( INCDOIProperties )doiProperty ).SPAIndicationDataNumber = Convert.ToInt32( Addr[ 3 ] );
                    ( ( INCDOIProperties )doiProperty ).SPACommandChannelNumber = Convert.ToInt32( Addr[ 4 ] );
                    ( ( INCDOIProperties )doiProperty ).SPACommandDataCategory = ConvertEnumTypes.GetDOTypeDataCategory( Addr[ 5 ] );
                    ( ( INCDOIProperties )doiProperty ).SPACommandDataNumber = Convert.ToInt32( Addr[ 6 ] );
                    // The scale is taken only from an 8-field string. Otherwise Scale keeps its
                    // previous value rather than being cleared.
                    if ( Addr.Length > 7 )
                    {
                        ( ( INCDOIProperties )doiProperty ).Scale = Addr[ 7 ];
                    }
                    break;
                // DPL flags sit at odd indices 1-9 and go through Convert.ToBoolean; the texts sit
                // at even indices 2-10 and are stored unchanged.
                case "DPL":
                    ( ( DPLDOIProperties )doiProperty ).VendorAsaSPAParameter = Convert.ToBoolean( Addr[ 1 ] );
                    ( ( DPLDOIProperties )doiProperty ).Vendor = Addr[ 2 ];
                    ( ( DPLDOIProperties )doiProperty ).HardwareRevisionAsaSPAParameter = Convert.ToBoolean( Addr[ 3 ] );
                    ( ( DPLDOIProperties )doiProperty ).HardwareRevision = Addr[ 4 ];
                    ( ( DPLDOIProperties )doiProperty ).SoftwareRevisionAsaSPAParameter = Convert.ToBoolean( Addr[ 5 ] );
                    ( ( DPLDOIProperties )doiProperty ).SoftwareRevision = Addr[ 6 ];
                    ( ( DPLDOIProperties )doiProperty ).SerialNumberAsaSPAParameter = Convert.ToBoolean( Addr[ 7 ] );
                    ( ( DPLDOIProperties )doiProperty ).SerialNumber = Addr[ 8 ];
                    ( ( DPLDOIProperties )doiProperty ).LocationAsaSPAParameter = Convert.ToBoolean( Addr[ 9 ] );
                    ( ( DPLDOIProperties )doiProperty ).Location = Addr[ 10 ];
                    break;
                // RSS reads indices 1-18; the use-reversed flags at 4 and 10 go through
                // Convert.ToBoolean, and the rest through Convert.ToInt32 or
                // GetDOTypeDataCategory.
                case "RSS":
                    ( ( RSSDOIProperties )doiProperty ).GeneralSPAChannelNumber = Convert.ToInt32( Addr[ 1 ] );
                    ( ( RSSDOIProperties )doiProperty ).GeneralSPADataCategory = ConvertEnumTypes.GetDOTypeDataCategory( Addr[ 2 ] );
                    ( ( RSSDOIProperties )doiProperty ).GeneralSPADataNumber = Convert.ToInt32( Addr[ 3 ] );
                    ( ( RSSDOIProperties )doiProperty ).GeneralUseReversed = Convert.ToBoolean( Addr[ 4 ] );
                    ( ( RSSDOIProperties )doiProperty ).GeneralSPAOffEventCode = Convert.ToInt32( Addr[ 5 ] );
                    ( ( RSSDOIProperties )doiProperty ).GeneralSPAOnEventCode = Convert.ToInt32( Addr[ 6 ] );
                    ( ( RSSDOIProperties )doiProperty ).PhaseASPAChannelNumber = Convert.ToInt32( Addr[ 7 ] );
                    ( ( RSSDOIProperties )doiProperty ).PhaseASPADataCategory = ConvertEnumTypes.GetDOTypeDataCategory( Addr[ 8 ] );
                    ( ( RSSDOIProperties )doiProperty ).PhaseASPADataNumber = Convert.ToInt32( Addr[ 9 ] );
                    ( ( RSSDOIProperties )doiProperty ).PhsAUseReversed = Convert.ToBoolean( Addr[ 10 ] );
                    ( ( RSSDOIProperties )doiProperty ).PhaseASPAOffEventCode = Convert.ToInt32( Addr[ 11 ] );
                    ( ( RSSDOIProperties )doiProperty ).PhaseASPAOnEventCode = Convert.ToInt32( Addr[ 12 ] );
                    ( ( RSSDOIProperties )doiProperty ).PhaseBSPAChannelNumber = Convert.ToInt32( Addr[ 13 ] );
                    ( ( RSSDOIProperties )doiProperty ).PhaseBSPADataCategory = ConvertEnumTypes.GetDOTypeDataCategory( Addr[ 14 ] );
                    ( ( RSSDOIProperties )doiProperty ).PhaseBSPADataNumber = Convert.ToInt32( Addr[ 15 ] );
                    ( ( RSSDOIProperties )doiProperty ).PhaseCSPAChannelNumber = Convert.ToInt32( Addr[ 16 ] );
                    ( ( RSSDOIProperties )doiProperty ).PhaseCSPADataCategory = ConvertEnumTypes.GetDOTypeDataCategory( Addr[ 17 ] );
                    ( ( RSSDOIProperties )doiProperty ).PhaseCSPADataNumber = Convert.ToInt32( Addr[ 18 ] );

                    break;
                // A code with no case leaves the object unchanged; no error is raised for it.
                default:
                    //do nothing
                    break;
            }
        }

        /// <summary>
        /// Overwrites the address properties of doiProperty with fixed starting values for the
        /// given type code. sAddr is not read by the inline cases and is only passed on to the ACD
        /// and DPC helpers with their subtypes. wyeSubType is used only as the WYE DataType.
        /// Unknown codes leave the object unchanged, and a mismatched object throws an
        /// InvalidCastException that is not caught here.
        /// </summary>
        public void SetDefaultAddressValue( DOIProperties doiProperty, DPCDOTypeSubType subType, ACDDOTypeSubType acdsubType, string sAddr, string type, string wyeSubType )
        {
            switch ( type )
            {
                // ACT defaults DataType to "SPS", every channel, data number and event code to 0,
                // and every category to InputData. Building from these values yields the full
                // 27-field ACT string.
                case "ACT":
                    ( ( ACTDOIProperties )doiProperty ).DataType = "SPS";
                    ( ( ACTDOIProperties )doiProperty ).GeneralSPAChannelNumber = 0;
                    ( ( ACTDOIProperties )doiProperty ).GeneralSPADataCategory = DOTypeDataCategory.InputData;
                    ( ( ACTDOIProperties )doiProperty ).GeneralSPADataNumber = 0;
                    ( ( ACTDOIProperties )doiProperty ).GeneralSPAOffEventCode = 0;
                    ( ( ACTDOIProperties )doiProperty ).GeneralSPAOnEventCode = 0;
                    ( ( ACTDOIProperties )doiProperty ).PhaseASPAChannelNumber = 0;
                    ( ( ACTDOIProperties )doiProperty ).PhaseASPADataCategory = DOTypeDataCategory.InputData;
                    ( ( ACTDOIProperties )doiProperty ).PhaseASPADataNumber = 0;
                    ( ( ACTDOIProperties )doiProperty ).PhaseASPAOffEventCode = 0;
                    ( ( ACTDOIProperties )doiProperty ).PhaseASPAOnEventCode = 0;
                    ( ( ACTDOIProperties )doiProperty ).PhaseBSPAChannelNumber = 0;
                    ( ( ACTDOIProperties )doiProperty ).PhaseBSPADataCategory = DOTypeDataCategory.InputData;
                    ( ( ACTDOIProperties )doiProperty ).PhaseBSPADataNumber = 0;
                    ( ( ACTDOIProperties )doiProperty ).PhaseBSPAOffEventCode = 0;
                    ( ( ACTDOIProperties )doiProperty ).PhaseBSPAOnEventCode = 0;
                    ( ( ACTDOIProperties )doiProperty ).PhaseCSPAChannelNumber = 0;
                    ( ( ACTDOIProperties )doiProperty ).PhaseCSPADataCategory = DOTypeDataCategory.InputData;
                    ( ( ACTDOIProperties )doiProperty ).PhaseCSPADataNumber = 0;
                    ( ( ACTDOIProperties )doiProperty ).PhaseCSPAOffEventCode = 0;
                    ( ( ACTDOIProperties )doiProperty ).PhaseCSPAOnEventCode = 0;
                    ( ( ACTDOIProperties )doiProperty ).NeutralSPAChannelNumber = 0;
                    ( ( ACTDOIProperties )doiProperty ).NeutralSPADataCategory = DOTypeDataCategory.InputData;
                    ( ( ACTDOIProperties )doiProperty ).NeutralSPADataNumber = 0;
                    ( ( ACTDOIProperties )doiProperty ).NeutralSPAOffEventCode = 0;
                    ( ( ACTDOIProperties )doiProperty ).NeutralSPAOnEventCode = 0;
                    break;
                // The SPS event codes are set to the text "0" because those properties are
                // strings. The scale is set to NotApplicable, so CreateAddressValue then writes 6
                // fields with no scale.
                case "SPS":
                    ( ( SPSDOIProperties )doiProperty ).SPAChannelNumber = 0;
                    ( ( SPSDOIProperties )doiProperty ).SPADataCategory = DOTypeDataCategory.InputData;
                    ( ( SPSDOIProperties )doiProperty ).SPADataNumber = 0;
                    ( ( SPSDOIProperties )doiProperty ).SPAOffEventCode = ("0");
                    ( ( SPSDOIProperties )doiProperty ).SPAOnEventCode = ("0");
                    ( ( SPSDOIProperties )doiProperty ).Scaletype = SPSDOTypeScale.NotApplicable;
                    break;
                // INS defaults its category to Variable, while SPS uses InputData. Its
                // NotApplicable scale makes CreateAddressValue write 4 fields.
                case "INS":
                    ( ( INSDOIProperties )doiProperty ).SPAChannelNumber = 0;
                    ( ( INSDOIProperties )doiProperty ).SPADataCategory = DOTypeDataCategory.Variable;
                    ( ( INSDOIProperties )doiProperty ).SPADataNumber = 0;
                    ( ( INSDOIProperties )doiProperty ).ScaleType = INSDOTypeScale.NotApplicable;
                    break;
                // ACD defaults come from the ACD helper, which receives acdsubType and sAddr.
                case "ACD":
                    _acdSubTypePropertyBuilder.SetDefaultACDAddressValue( doiProperty, acdsubType, sAddr, type );
                    break;
                // LPL sets every flag to false, so output shows "FALSE"; the vendor gets a fixed
                // text, and the other texts "0". Any default text containing a comma would break
                // the field layout on the next parse.
                case "LPL":
                    ( ( LPLDOIProperties )doiProperty ).VendorAsaSPAParameter = false;
                    ( ( LPLDOIProperties )doiProperty ).Vendor = "DRAVEVIO";
                    ( ( LPLDOIProperties )doiProperty ).SoftwareRevisionAsaSPAParameter = false;
                    ( ( LPLDOIProperties )doiProperty ).SoftwareRevision = "0";
                    ( ( LPLDOIProperties )doiProperty ).DescriptionAsaSPAParameter = false;
                    ( ( LPLDOIProperties )doiProperty ).UserDescription = "0";
                    break;
                // MV limits default to -65535 and +65535, the values CreateAddressValue's "65535"
                // check writes as "-65535.00" and "65535.00". SIUnit.NoUnit and Multiplier.d are
                // written as their integer values, and DataType is not assigned here.
                case "MV":
                    ( ( MVDOIProperties )doiProperty ).SPAChannelNumber = 0;
                    ( ( MVDOIProperties )doiProperty ).SPADataCategory = DOTypeDataCategory.Variable;
                    ( ( MVDOIProperties )doiProperty ).SPADataNumber = 0;
                    ( ( MVDOIProperties )doiProperty ).SIUnit = SIUnit.NoUnit;
                    ( ( MVDOIProperties )doiProperty ).Multiplier = Multiplier.d;
                    ( ( MVDOIProperties )doiProperty ).NumOfDec = 0;
                    ( ( MVDOIProperties )doiProperty ).MinLim = -65535;
                    ( ( MVDOIProperties )doiProperty ).MaxLim = +65535;
                    break;

                // CMV takes the same defaults as MV, but CreateAddressValue prints its limits
                // without the ".00" suffix, as "-65535" and "65535".
                case "CMV":
                    ( ( CMVDOIProperties )doiProperty ).SPAChannelNumber = 0;
                    ( ( CMVDOIProperties )doiProperty ).SPADataCategory = DOTypeDataCategory.Variable;
                    ( ( CMVDOIProperties )doiProperty ).SPADataNumber = 0;
                    ( ( CMVDOIProperties )doiProperty ).SIUnit = SIUnit.NoUnit;
                    ( ( CMVDOIProperties )doiProperty ).Multiplier = Multiplier.d;
                    ( ( CMVDOIProperties )doiProperty ).NumOfDec = 0;
                    ( ( CMVDOIProperties )doiProperty ).MinLim = -65535;
                    ( ( CMVDOIProperties )doiProperty ).MaxLim = +65535;
                    break;
                // WYE takes DataType from wyeSubType. Channels and data numbers default to 1, not
                // 0 as in most other types. Phase and neutral limits are -9999999999 and
                // 9999999999, ten digits, past the int range, so they pass through long.Parse on
                // reading. The numbers-of-decimals properties are not assigned, and
                // IsPropertyBagChange brackets the assignments as in SetAddressValue.
                case "WYE":
                    ( ( WYEDOIProperties )doiProperty ).IsPropertyBagChange = false;
                    ( ( WYEDOIProperties )doiProperty ).DataType = wyeSubType;
                    ( ( WYEDOIProperties )doiProperty ).PhaseASPAChannelNumber = 1;
                    ( ( WYEDOIProperties )doiProperty ).PhaseASPADataCategory = DOTypeDataCategory.InputData;
                    ( ( WYEDOIProperties )doiProperty ).PhaseASPADataNumber = 1;
                    ( ( WYEDOIProperties )doiProperty ).PhaseBSPAChannelNumber = 1;
                    ( ( WYEDOIProperties )doiProperty ).PhaseBSPADataCategory = DOTypeDataCategory.InputData;
                    ( ( WYEDOIProperties )doiProperty ).PhaseBSPADataNumber = 1;
                    ( ( WYEDOIProperties )doiProperty ).PhaseCSPAChannelNumber = 1;
                    ( ( WYEDOIProperties )doiProperty ).PhaseCSPADataCategory = DOTypeDataCategory.InputData;
                    ( ( WYEDOIProperties )doiProperty ).PhaseCSPADataNumber = 1;
                    ( ( WYEDOIProperties )doiProperty ).NeutralSPAChannelNumber = 1;
                    ( ( WYEDOIProperties )doiProperty ).NeutralSPADataCategory = DOTypeDataCategory.InputData;
                    ( ( WYEDOIProperties )doiProperty ).NeutralSPADataNumber = 1;
                    ( ( WYEDOIProperties )doiProperty ).PhaseSIUnit = SIUnit.NoUnit;
                    ( ( WYEDOIProperties )doiProperty ).PhaseMultiplier = Multiplier.d;
                    ( ( WYEDOIProperties )doiProperty ).PhaseMinLim = -9999999999L;
                    ( ( WYEDOIProperties )doiProperty ).PhaseMaxLim = (9999999999L);
                    ( ( WYEDOIProperties )doiProperty ).NeuSIUnit = SIUnit.NoUnit;
                    ( ( WYEDOIProperties )doiProperty ).NeuMultiplier = Multiplier.d;
                    ( ( WYEDOIProperties )doiProperty ).NeuMinLim = -9999999999L;
                    ( ( WYEDOIProperties )doiProperty ).NeuMaxLim = (9999999999L);
                    ( ( WYEDOIProperties )doiProperty ).IsPropertyBagChange = true;
                    break;
                // DEL defaults follow WYE: channel and data numbers 1, categories InputData,
                // SIUnit NoUnit, Multiplier d, and limits of -9999999999 and 9999999999. The
                // number of decimals is not assigned.
                case "DEL":
                    ( ( DELDOIProperties )doiProperty ).PhaseASPAChannelNumber = 1;
                    ( ( DELDOIProperties )doiProperty ).PhaseABSPADataCategory = DOTypeDataCategory.InputData;
                    ( ( DELDOIProperties )doiProperty ).PhaseASPABDataNumber = 1;
                    ( ( DELDOIProperties )doiProperty ).PhaseBCSPAChannelNumber = 1;
                    ( ( DELDOIProperties )doiProperty ).PhaseBCSPADataCategory = DOTypeDataCategory.InputData;
                    ( ( DELDOIProperties )doiProperty ).PhaseBCSPADataNumber = 1;
                    ( ( DELDOIProperties )doiProperty ).PhaseCASPAChannelNumber = 1;
                    ( ( DELDOIProperties )doiProperty ).PhaseCASPADataCategory = DOTypeDataCategory.InputData;
                    ( ( DELDOIProperties )doiProperty ).PhaseCASPADataNumber = 1;
                    ( ( DELDOIProperties )doiProperty ).SIUnit = SIUnit.NoUnit;
                    ( ( DELDOIProperties )doiProperty ).Multiplier = Multiplier.d;
                    ( ( DELDOIProperties )doiProperty ).MinLim = -9999999999L;
                    ( ( DELDOIProperties )doiProperty ).MaxLim = (9999999999L);
                    break;
                // SPC sets SubType, the property CreateAddressValue reads for field 1, to
                // OneSPAPointForOperation. Both categories are set to Variable, and every channel,
                // number, event code and operate value to 0.
                case "SPC":
                    ( ( SPCSinglePointDOIProperties )doiProperty ).SubType = BSCAndSPCDOTypeSubType.OneSPAPointForOperation;
                    ( ( SPCSinglePointDOIProperties )doiProperty ).SPAIndicationChannelNumber = 0;
                    ( ( SPCSinglePointDOIProperties )doiProperty ).SPAIndicationDataCategory = DOTypeDataCategory.Variable;
                    ( ( SPCSinglePointDOIProperties )doiProperty ).SPAIndicationDataNumber = 0;
                    ( ( SPCSinglePointDOIProperties )doiProperty ).SPAIndicationOffEventCode = 0;
                    ( ( SPCSinglePointDOIProperties )doiProperty ).SPAIndicationOnEventCode = 0;
                    ( ( SPCSinglePointDOIProperties )doiProperty ).SPACommandChannelNumber = 0;
                    ( ( SPCSinglePointDOIProperties )doiProperty ).SPACommandDataCategory = DOTypeDataCategory.Variable;
                    ( ( SPCSinglePointDOIProperties )doiProperty ).SPACommandDataNumber = 0;
                    ( ( SPCSinglePointDOIProperties )doiProperty ).SPACommandOperateOffData = 0;
                    ( ( SPCSinglePointDOIProperties )doiProperty ).SPACommandOperateOnData = 0;
                    break;
                // DPC defaults come from the DPC helper, which receives subType and sAddr.
                case "DPC":
                    _dpcSubTypePropertyBuilder.SetDefaultDPCAddressValue( doiProperty, subType, sAddr, type );
                    break;
                // INC sets the indication category to Variable and the command category to
                // InputData. An empty Scale makes CreateAddressValue write 7 fields with no scale.
                case "INC":
                    ( ( INCDOIProperties )doiProperty ).SPAIndicationChannelNumber = 0;
                    ( ( INCDOIProperties )doiProperty ).SPAIndicationDataCategory = DOTypeDataCategory.Variable;
                    ( ( INCDOIProperties )doiProperty ).SPAIndicationDataNumber = 0;
                    ( ( INCDOIProperties )doiProperty ).SPACommandChannelNumber = 0;
                    ( ( INCDOIProperties )doiProperty ).SPACommandDataCategory = DOTypeDataCategory.InputData;
                    ( ( INCDOIProperties )doiProperty ).SPACommandDataNumber = 0;
                    ( ( INCDOIProperties )doiProperty ).Scale = "";
                    break;
                // DPL sets all five flags to false, the vendor to the same fixed text as LPL, and
                // the other four texts to "0".
                case "DPL":
                    ( ( DPLDOIProperties )doiProperty ).VendorAsaSPAParameter = false;
                    ( ( DPLDOIProperties )doiProperty ).Vendor = "DRAVEVIO";
                    ( ( DPLDOIProperties )doiProperty ).HardwareRevisionAsaSPAParameter = false;
                    ( ( DPLDOIProperties )doiProperty ).HardwareRevision = "0";
                    ( ( DPLDOIProperties )doiProperty ).SoftwareRevisionAsaSPAParameter = false;
                    ( ( DPLDOIProperties )doiProperty ).SoftwareRevision = "0";
                    ( ( DPLDOIProperties )doiProperty ).SerialNumberAsaSPAParameter = false;
                    ( ( DPLDOIProperties )doiProperty ).SerialNumber = "0";
                    ( ( DPLDOIProperties )doiProperty ).LocationAsaSPAParameter = false;
                    ( ( DPLDOIProperties )doiProperty ).Location = "0";
                    break;
                // RSS sets both use-reversed flags to false, every category to InputData, and
                // every channel, number and event code to 0, giving a full 19-field string when
                // built.
                case "RSS":
                    ( ( RSSDOIProperties )doiProperty ).GeneralSPAChannelNumber = 0;
                    ( ( RSSDOIProperties )doiProperty ).GeneralSPADataCategory = DOTypeDataCategory.InputData;
                    ( ( RSSDOIProperties )doiProperty ).GeneralSPADataNumber = 0;
                    ( ( RSSDOIProperties )doiProperty ).GeneralUseReversed = false;
                    ( ( RSSDOIProperties )doiProperty ).GeneralSPAOffEventCode = 0;
                    ( ( RSSDOIProperties )doiProperty ).GeneralSPAOnEventCode = 0;
                    ( ( RSSDOIProperties )doiProperty ).PhaseASPAChannelNumber = 0;
                    ( ( RSSDOIProperties )doiProperty ).PhaseASPADataCategory = DOTypeDataCategory.InputData;
                    ( ( RSSDOIProperties )doiProperty ).PhaseASPADataNumber = 0;
                    ( ( RSSDOIProperties )doiProperty ).PhsAUseReversed = false;
                    ( ( RSSDOIProperties )doiProperty ).PhaseASPAOffEventCode = 0;
                    ( ( RSSDOIProperties )doiProperty ).PhaseASPAOnEventCode = 0;
                    ( ( RSSDOIProperties )doiProperty ).PhaseBSPAChannelNumber = 0;
                    ( ( RSSDOIProperties )doiProperty ).PhaseBSPADataCategory = DOTypeDataCategory.InputData;
                    ( ( RSSDOIProperties )doiProperty ).PhaseBSPADataNumber = 0;
                    ( ( RSSDOIProperties )doiProperty ).PhaseCSPAChannelNumber = 0;
                    ( ( RSSDOIProperties )doiProperty ).PhaseCSPADataCategory = DOTypeDataCategory.InputData;
                    ( ( RSSDOIProperties )doiProperty ).PhaseCSPADataNumber = 0;
                    break;
                default:
                    //do nothing
                    break;
            }
        }
        #endregion
    }

}
