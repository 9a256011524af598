/*
 * Converts the mapping settings of data object instances to comma-separated address strings and
 * back, fills in default settings for each data class, and checks parsed event codes against an
 * event reference file. CreateAddressValue and SetAddressValue share one field layout per data
 * class: field 0 is always the common data class, and every later index read back by
 * SetAddressValue (and by CheckEvent) must match the position where CreateAddressValue wrote it.
 * SetAddressValue runs CheckEvent after filling the properties for the ACT, SPS, ACD, SPC and DPC
 * classes. CheckEvent reads the channel lists that the constructor fills, loads the reference file
 * on each call, and appends any mismatch warning to the static text
 * SCLToolConstants.EventNumberMessage. The ACD and DPC classes are handed to their sub-type
 * builders for formatting, parsing and defaults.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using DRAVEVIO.SCLTool.Utilities;

namespace DRAVEVIO.SCLTool.TreeNodes.TreeNodeProperties
{
    /// <summary>
    /// Holds no per-object state between calls except the channel lookup lists built in the
    /// constructor and the sub-type builders, so one instance can format, parse and check any
    /// number of data objects in any order. Each public method switches on the same data class code
    /// string, and a code that no case matches is ignored: nothing is written and an empty string
    /// is returned.
    /// </summary>
    public class DOITypeBuilder
    {
        /// <summary>
        /// Receives every DPC call (format, parse, default) with the same address string and type,
        /// so the DPC field layout lives in that builder and CheckEvent's DPC indices have to
        /// follow it.
        /// </summary>
        private DPCSubTypePropertyBuilder _dpcSubTypePropertyBuilder = new DPCSubTypePropertyBuilder();
        private SPCSubTypePropertyBuilder _spcSubTypePropertyBuilder = new SPCSubTypePropertyBuilder();
        /// <summary>
        /// Receives every ACD call in the same way; CheckEvent later reads field 1 of the ACD
        /// string as a sub-type name ("SPS" or "SPS_WITH_DIRECTION") and higher indices up to 57,
        /// so the layout that builder writes decides which checks can run.
        /// </summary>
        private ACDSubTypePropertyBuilder _acdSubTypePropertyBuilder = new ACDSubTypePropertyBuilder();

        /// <summary>
        /// Supplies the base folder for CheckEvent, which appends
        /// "\ApplicationFolders\GUIData\ImportEvents.xml" to the path returned by
        /// GetCurrentAssemblyPath; the reference file is therefore looked up next to the running
        /// program, not in the working folder.
        /// </summary>
        private DRAVEVIO.SCLTool.Utilities.CurrentAssembly _currentAssembly = new DRAVEVIO.SCLTool.Utilities.CurrentAssembly();
        /// <summary>
        /// Channel numbers stored as strings; the ACT check uses membership here together with the
        /// object's caption ("Tr" or "OpEx") to pick between two reference entries, so a channel in
        /// this list with any other caption falls through to later branches.
        /// </summary>
        ArrayList sAddrTypeACT = new ArrayList();
        /// <summary>
        /// Channel strings that send an ACD "SPS_WITH_DIRECTION" object to the Type1 reference
        /// entry. ArrayList.Contains compares with string equality, so a value matches only if the
        /// address field, after Trim, is the same text; "050" would not match "50".
        /// </summary>
        ArrayList sAddrType1 = new ArrayList();
        ArrayList sAddrType2 = new ArrayList();
        ArrayList sAddrType3 = new ArrayList();
        ArrayList sAddrType4 = new ArrayList();
        ArrayList sAddrType5 = new ArrayList();
        ArrayList sAddrType6 = new ArrayList();
        ArrayList sAddrType7 = new ArrayList();
        ArrayList sAddrType8 = new ArrayList();
        /// <summary>
        /// Channel strings that, for ACD objects, change both the fixed codes expected in the "SPS"
        /// sub-type and the reference entry used in the "SPS_WITH_DIRECTION" sub-type; 270 and 280
        /// are then singled out again for a separate entry.
        /// </summary>
        ArrayList sAddressPDIS = new ArrayList();

        /// <summary>
        /// DOITypeBuilder constructor
        /// </summary>
        public DOITypeBuilder()
        {
            // Fills the lookup lists once per instance; CheckEvent reads them on every call, so
            // they have to be complete before SetAddressValue is first used. The lists are
            // disjoint, which is why at most one of the ACD channel-list checks applies to a given
            // channel.
            AddsAddrType1();
            AddsAddrType2();
            AddsAddrType3();
            AddsAddrType4();
            AddsAddrType5();

            // Single channel "81", which CheckEvent maps to the ACD Type4 reference entry, the
            // entry that also compares the neutral event codes.
            sAddrType6.Add("81");

            // Both channels are matched only together with the captions "Tr" or "OpEx"; with
            // another caption, "91" still reaches the general ACT check, while "260" is excluded
            // there and so is not checked at all.
            sAddrTypeACT.Add("260");
            sAddrTypeACT.Add("91");

            // Filled last, but no list depends on another, so the order of these calls has no
            // effect.
            AddsAddressPDIS();

            
        }

        /// <summary>
        /// Channels for the ACD Type1 reference entry, which compares general, phase A, phase B and
        /// phase C off/on codes but no directional or neutral codes.
        /// </summary>
        private void AddsAddrType1()
        {
            sAddrType1.AddRange(new string[]
            {
                "50", "51", "52", "53", "56", "57", "58", "59",
                "60", "61", "62", "63", "64", "65", "86", "89",
                "200", "201", "202", "203", "204", "205", "206", "207"
            });
        }

        /// <summary>
        /// Channels for the ACD Type2 reference entry, which adds the three directional general
        /// codes at fields 10 to 12 to the Type1 set, eleven expected values in all.
        /// </summary>
        private void AddsAddrType2()
        {
            sAddrType2.AddRange(new string[]
            {
                "54", "55", "210", "211", "212", "213", "214", "215", "216", "217"
            });
        }

        /// <summary>
        /// Channels for the ACD Type3 reference entry, which compares only the general off/on codes
        /// and the three directional general codes, five values in all.
        /// </summary>
        private void AddsAddrType3()
        {
            sAddrType3.AddRange(new string[]
            {
                "73", "76", "88", "190", "191", "192", "193", "194", "195", "196", "197", "198", "199"
            });
        }

        /// <summary>
        /// Channels for the ACD Type7 reference entry, which compares the general off/on codes and
        /// the neutral off/on codes at fields 50 and 51.
        /// </summary>
        private void AddsAddrType4()
        {
            sAddrType4.AddRange(new string[]
            {
                "220", "221", "222", "223", "224", "225", "226", "227"
            });
        }

        /// <summary>
        /// Channels for the ACD Type8 reference entry, the widest directional check: general,
        /// directional general, neutral, and directional neutral codes at fields 55 to 57, so the
        /// ACD address must have at least 58 fields for every comparison to run.
        /// </summary>
        private void AddsAddrType5()
        {
            sAddrType5.AddRange(new string[]
            {
                "230", "231", "232", "233", "234", "235", "236", "237"
            });
        }

        /// <summary>
        /// Two runs of nine channels each (270 to 278 and 280 to 288); the first of each run goes
        /// to the Type13 reference entry and the other sixteen go to Type12.
        /// </summary>
        private void AddsAddressPDIS()
        {
            sAddressPDIS.AddRange(new string[]
            {
                "270", "271", "272", "273", "274", "275", "276", "277", "278",
                "280", "281", "282", "283", "284", "285", "286", "287", "288"
            });
        }

        /// <summary>
        /// This method is used to create the string values for combined address of the DOType
        /// </summary>
        /// <param name="doiProperty"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public string CreateAddressValue(DOIProperties doiProperty, string type)
        {
            // Stays empty when the type matches no case, and also when a cast or conversion
            // throws, because the concatenation is fully evaluated before it is assigned; callers
            // can therefore get an empty string back after a failure.
            string sAddr = string.Empty;
            try
            {
                // Each case casts doiProperty to the properties class for that data class, so the
                // caller must pass an object of the matching class; a mismatch throws
                // InvalidCastException, which the catch below reports to the user.
                switch (type)
                {
                    // ACT layout of 27 fields: 0 class, 1 data type, then five groups of five
                    // (channel, category, data number, off code, on code) for general at 2 to 6,
                    // phase A at 7 to 11, B at 12 to 16, C at 17 to 21 and neutral at 22 to 26.
                    // SetAddressValue and CheckEvent index this exact order, with the general
                    // off/on codes at 5 and 6.
                    case (SAConstants.DO_ACT):
                        sAddr =
                            ((ACTDOIProperties)doiProperty).CommonDataClass + "," +
                            ((ACTDOIProperties)doiProperty).DataType + "," +
                            ((ACTDOIProperties)doiProperty).GeneralSPAChannelNumber + "," +
                            ConvertEnumTypes.GetStringFromDOTypeDataCategory(((ACTDOIProperties)doiProperty).GeneralSPADataCategory) + "," +
                            ((ACTDOIProperties)doiProperty).GeneralSPADataNumber + "," +
                            ((ACTDOIProperties)doiProperty).GeneralSPAOffEventCode + "," +
                            ((ACTDOIProperties)doiProperty).GeneralSPAOnEventCode + "," +
                            ((ACTDOIProperties)doiProperty).PhaseASPAChannelNumber + "," +
                            ConvertEnumTypes.GetStringFromDOTypeDataCategory(((ACTDOIProperties)doiProperty).PhaseASPADataCategory) + "," +
                            ((ACTDOIProperties)doiProperty).PhaseASPADataNumber + "," +
                            ((ACTDOIProperties)doiProperty).PhaseASPAOffEventCode + "," +
                            ((ACTDOIProperties)doiProperty).PhaseASPAOnEventCode + "," +
                            ((ACTDOIProperties)doiProperty).PhaseBSPAChannelNumber + "," +
                            ConvertEnumTypes.GetStringFromDOTypeDataCategory(((ACTDOIProperties)doiProperty).PhaseBSPADataCategory) + "," +
                            ((ACTDOIProperties)doiProperty).PhaseBSPADataNumber + "," +
                            ((ACTDOIProperties)doiProperty).PhaseBSPAOffEventCode + "," +
                            ((ACTDOIProperties)doiProperty).PhaseBSPAOnEventCode + "," +
                            ((ACTDOIProperties)doiProperty).PhaseCSPAChannelNumber + "," +
                            ConvertEnumTypes.GetStringFromDOTypeDataCategory(((ACTDOIProperties)doiProperty).PhaseCSPADataCategory) + "," +
                            ((ACTDOIProperties)doiProperty).PhaseCSPADataNumber + "," +
                            ((ACTDOIProperties)doiProperty).PhaseCSPAOffEventCode + "," +
                            ((ACTDOIProperties)doiProperty).PhaseCSPAOnEventCode + "," +
                            ((ACTDOIProperties)doiProperty).NeutralSPAChannelNumber + "," +
                            ConvertEnumTypes.GetStringFromDOTypeDataCategory(((ACTDOIProperties)doiProperty).NeutralSPADataCategory) + "," +
                            ((ACTDOIProperties)doiProperty).NeutralSPADataNumber + "," +
                            ((ACTDOIProperties)doiProperty).NeutralSPAOffEventCode + "," +
                            ((ACTDOIProperties)doiProperty).NeutralSPAOnEventCode;
                        break;
                    // SPS layout: 0 class, 1 channel, 2 category text, 3 data number, 4 off code,
                    // 5 on code, and an optional field 6. For channel 12, data number 5, off code
                    // 0 and on code 1 it yields "class,12,category,5,0,1", six fields, and
                    // SetAddressValue reads the channel back from index 1.
                    case (SAConstants.SPS):
                        sAddr =
                            ((SPSDOIProperties)doiProperty).CommonDataClass + "," +
                            ((SPSDOIProperties)doiProperty).SPAChannelNumber + "," +
                            ConvertEnumTypes.GetStringFromDOTypeDataCategory(((SPSDOIProperties)doiProperty).SPADataCategory) + "," +
                            ((SPSDOIProperties)doiProperty).SPADataNumber + "," +
                            ((SPSDOIProperties)doiProperty).SPAOffEventCode + "," +
                            ((SPSDOIProperties)doiProperty).SPAOnEventCode;
                        // The scale is written only when it differs from NotApplicable, so the
                        // field count (6 or 7) tells the parser whether a scale is present;
                        // ToString gives the enum member name, which Enum.Parse accepts on the way
                        // back.
                        if (((SPSDOIProperties)doiProperty).Scaletype != SPSDOTypeScale.NotApplicable)
                        {
                            sAddr += "," + ((SPSDOIProperties)doiProperty).Scaletype.ToString();
                        }
                        break;
                    // INS layout is the SPS layout without event codes: 0 class, 1 channel, 2
                    // category, 3 data number, and an optional scale name at index 4 under the
                    // same rule as SPS.
                    case (SAConstants.INS):
                        sAddr =
                            ((INSDOIProperties)doiProperty).CommonDataClass + "," +
                            ((INSDOIProperties)doiProperty).SPAChannelNumber + "," +
                            ConvertEnumTypes.GetStringFromDOTypeDataCategory(((INSDOIProperties)doiProperty).SPADataCategory) + "," +
                            ((INSDOIProperties)doiProperty).SPADataNumber;
                        if (((INSDOIProperties)doiProperty).ScaleType != INSDOTypeScale.NotApplicable)
                        {
                            sAddr += "," + ((INSDOIProperties)doiProperty).ScaleType.ToString();
                        }
                        break;
                    // The ACD string is built by the ACD sub-type builder; its field 1 must hold
                    // the sub-type name that CheckEvent switches on.
                    case (SAConstants.ACD):
                        sAddr = _acdSubTypePropertyBuilder.CreateACDAddressValue(doiProperty, type);
                        break;
                    // LPL layout: class, then three pairs of (flag, text) for vendor, software
                    // revision and description. Boolean ToString gives "True", ToUpper makes it
                    // "TRUE", and Convert.ToBoolean accepts either case. The round trip holds only
                    // while the text values contain no comma, since a comma would shift every
                    // later field.
                    case (SAConstants.LPL):
                        sAddr =
                            ((LPLDOIProperties)doiProperty).CommonDataClass + "," +
                            ((LPLDOIProperties)doiProperty).VendorAsaSPAParameter.ToString().ToUpper() + "," +
                            ((LPLDOIProperties)doiProperty).Vendor + "," +
                            ((LPLDOIProperties)doiProperty).SoftwareRevisionAsaSPAParameter.ToString().ToUpper() + "," +
                            ((LPLDOIProperties)doiProperty).SoftwareRevision + "," +
                            ((LPLDOIProperties)doiProperty).DescriptionAsaSPAParameter.ToString().ToUpper() + "," +
                            ((LPLDOIProperties)doiProperty).UserDescription;
                        break;
                    // MV layout of 10 fields: 0 class, 1 data type, 2 channel, 3 category, 4 data
                    // number, 5 SI unit and 6 multiplier as integer enum values, 7 decimals, 8 and
                    // 9 limits rounded to two places. For example a MinLim of 1.23456 is written
                    // as 1.23, and -65535 stays -65535.
                    case (SAConstants.MV):
                        sAddr =
                            ((MVDOIProperties)doiProperty).CommonDataClass + "," +
                            ((MVDOIProperties)doiProperty).DataType + "," +
                            ((MVDOIProperties)doiProperty).SPAChannelNumber + "," +
                            ConvertEnumTypes.GetStringFromDOTypeDataCategory(((MVDOIProperties)doiProperty).SPADataCategory) + "," +
                            ((MVDOIProperties)doiProperty).SPADataNumber + "," +
                            ((int)((MVDOIProperties)doiProperty).SIUnit) + "," +
                            ((int)((MVDOIProperties)doiProperty).Multiplier) + "," +
                            ((MVDOIProperties)doiProperty).NumOfDec + "," +
                            Math.Round(((MVDOIProperties)doiProperty).MinLim, 2).ToString(System.Globalization.CultureInfo.InvariantCulture) + "," +
                            Math.Round(((MVDOIProperties)doiProperty).MaxLim,2).ToString(System.Globalization.CultureInfo.InvariantCulture);
                        break;
                    // Same ten-field layout as MV, so the two cases parse identically by index;
                    // any change to one layout must be mirrored in the matching SetAddressValue
                    // case.
                    case (SAConstants.CMV):
                        sAddr =
                            ((CMVDOIProperties)doiProperty).CommonDataClass + "," +
                            ((CMVDOIProperties)doiProperty).DataType + "," +
                            ((CMVDOIProperties)doiProperty).SPAChannelNumber + "," +
                            ConvertEnumTypes.GetStringFromDOTypeDataCategory(((CMVDOIProperties)doiProperty).SPADataCategory) + "," +
                            ((CMVDOIProperties)doiProperty).SPADataNumber + "," +
                            ((int)((CMVDOIProperties)doiProperty).SIUnit) + "," +
                            ((int)((CMVDOIProperties)doiProperty).Multiplier) + "," +
                            ((CMVDOIProperties)doiProperty).NumOfDec + "," +
                            Math.Round(((CMVDOIProperties)doiProperty).MinLim,2).ToString(System.Globalization.CultureInfo.InvariantCulture) + "," +
                            Math.Round(((CMVDOIProperties)doiProperty).MaxLim,2).ToString(System.Globalization.CultureInfo.InvariantCulture);
                        break;
                    // WYE layout of 24 fields: 0 class, 1 data type, phases A, B, C and neutral as
                    // (channel, category, number) at 2 to 13, then phase SI unit, multiplier and
                    // decimals at 14 to 16, neutral SI unit, multiplier and decimals at 17 to 19,
                    // and phase min, phase max, neutral min and neutral max at 20 to 23, written
                    // without rounding.
                    case (SAConstants.WYE):
                        sAddr =
                            ((WYEDOIProperties)doiProperty).CommonDataClass + "," +
                            ((WYEDOIProperties)doiProperty).DataType + "," +
                            ((WYEDOIProperties)doiProperty).PhaseASPAChannelNumber + "," +
                            ConvertEnumTypes.GetStringFromDOTypeDataCategory(((WYEDOIProperties)doiProperty).PhaseASPADataCategory) + "," +
                            ((WYEDOIProperties)doiProperty).PhaseASPADataNumber + "," +
                            ((WYEDOIProperties)doiProperty).PhaseBSPAChannelNumber + "," +
                            ConvertEnumTypes.GetStringFromDOTypeDataCategory(((WYEDOIProperties)doiProperty).PhaseBSPADataCategory) + "," +
                            ((WYEDOIProperties)doiProperty).PhaseBSPADataNumber + "," +
                            ((WYEDOIProperties)doiProperty).PhaseCSPAChannelNumber + "," +
                            ConvertEnumTypes.GetStringFromDOTypeDataCategory(((WYEDOIProperties)doiProperty).PhaseCSPADataCategory) + "," +
                            ((WYEDOIProperties)doiProperty).PhaseCSPADataNumber + "," +
                            ((WYEDOIProperties)doiProperty).NeutralSPAChannelNumber + "," +
                            ConvertEnumTypes.GetStringFromDOTypeDataCategory(((WYEDOIProperties)doiProperty).NeutralSPADataCategory) + "," +
                            ((WYEDOIProperties)doiProperty).NeutralSPADataNumber + "," +
                            ((int)((WYEDOIProperties)doiProperty).PhaseSIUnit) + "," +
                            ((int)((WYEDOIProperties)doiProperty).PhaseMultiplier) + "," +
                            ((WYEDOIProperties)doiProperty).PhaseNumOfDec + "," +
                            ((int)((WYEDOIProperties)doiProperty).NeuSIUnit) + "," +
                            ((int)((WYEDOIProperties)doiProperty).NeuMultiplier) + "," +
                            ((WYEDOIProperties)doiProperty).NeuNumOfDec + "," +
                            ((WYEDOIProperties)doiProperty).PhaseMinLim + "," +
                            ((WYEDOIProperties)doiProperty).PhaseMaxLim + "," +
                            ((WYEDOIProperties)doiProperty).NeuMinLim + "," +
                            ((WYEDOIProperties)doiProperty).NeuMaxLim;
                        break;
                    // DEL layout of 16 fields: 0 class, 1 data type, the AB, BC and CA groups of
                    // (channel, category, number) at 2 to 10, then SI unit at 11, multiplier at
                    // 12, decimals at 13, and min and max limits at 14 and 15.
                    case (SAConstants.DEL):
                        sAddr =
                            ((DELDOIProperties)doiProperty).CommonDataClass + "," +
                            ((DELDOIProperties)doiProperty).DataType + "," +
                            ((DELDOIProperties)doiProperty).PhaseASPAChannelNumber + "," +
                            ConvertEnumTypes.GetStringFromDOTypeDataCategory(((DELDOIProperties)doiProperty).PhaseABSPADataCategory) + "," +
                            ((DELDOIProperties)doiProperty).PhaseASPABDataNumber + "," +
                            ((DELDOIProperties)doiProperty).PhaseBCSPAChannelNumber + "," +
                            ConvertEnumTypes.GetStringFromDOTypeDataCategory(((DELDOIProperties)doiProperty).PhaseBCSPADataCategory) + "," +
                            ((DELDOIProperties)doiProperty).PhaseBCSPADataNumber + "," +
                            ((DELDOIProperties)doiProperty).PhaseCASPAChannelNumber + "," +
                            ConvertEnumTypes.GetStringFromDOTypeDataCategory(((DELDOIProperties)doiProperty).PhaseCASPADataCategory) + "," +
                            ((DELDOIProperties)doiProperty).PhaseCASPADataNumber + "," +
                            ((int)((DELDOIProperties)doiProperty).SIUnit) + "," +
                            ((int)((DELDOIProperties)doiProperty).Multiplier) + "," +
                            ((DELDOIProperties)doiProperty).NumOfDec + "," +
                            ((DELDOIProperties)doiProperty).MinLim + "," +
                            ((DELDOIProperties)doiProperty).MaxLim;
                        break;
                    // SPC layout of 12 fields: 0 class, 1 sub-type text, indication channel,
                    // category, number, off code and on code at 2 to 6, then command channel,
                    // category and number at 7 to 9, and the operate-off and operate-on data at 10
                    // and 11. CheckEvent reads the indication channel at 2 and the event codes at
                    // 5 and 6.
                    case (SAConstants.SPC):
                        sAddr =
                            ((SPCSinglePointDOIProperties)doiProperty).CommonDataClass + "," +
                            ConvertEnumTypes.GetStringFromBSCAndSPCDOTypeSubType(((SPCSinglePointDOIProperties)doiProperty).SubType) + "," +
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
                    // The DPC string is built by the DPC sub-type builder; CheckEvent expects its
                    // field 1 to be "SPA_4P" or "IND_ONLY" and field 2 to be the channel.
                    case (SAConstants.DPC):
                        sAddr = _dpcSubTypePropertyBuilder.CreateDPCAddressValue(doiProperty, type);
                        break;

                    // INC layout: 0 class, indication channel, category and number at 1 to 3,
                    // command channel, category and number at 4 to 6, and an optional scale text
                    // at 7.
                    case (SAConstants.INC):
                        sAddr =
                            ((INCDOIProperties)doiProperty).CommonDataClass + "," +
                            ((INCDOIProperties)doiProperty).SPAIndicationChannelNumber + "," +
                            ConvertEnumTypes.GetStringFromDOTypeDataCategory(((INCDOIProperties)doiProperty).SPAIndicationDataCategory) + "," +
                            ((INCDOIProperties)doiProperty).SPAIndicationDataNumber + "," +
                            ((INCDOIProperties)doiProperty).SPACommandChannelNumber + "," +
                            ConvertEnumTypes.GetStringFromDOTypeDataCategory(((INCDOIProperties)doiProperty).SPACommandDataCategory) + "," +
                            ((INCDOIProperties)doiProperty).SPACommandDataNumber;
                        // Appends the scale only when it holds text; the SetAddressValue INC case
                        // restores it only if an eighth field is present, so an object without a
                        // scale round-trips with seven fields.
                        if (((INCDOIProperties)doiProperty).Scale != "")
                        {
                            sAddr += "," + ((INCDOIProperties)doiProperty).Scale.ToString();
                        }
                        break;
                    // DPL layout of 11 fields: class, then five (flag, text) pairs for vendor,
                    // hardware revision, software revision, serial number and location; flags are
                    // written upper-cased as in LPL, and the text values must not contain commas.
                    case (SAConstants.DPL):
                        sAddr =
                            ((DPLDOIProperties)doiProperty).CommonDataClass + "," +
                            ((DPLDOIProperties)doiProperty).VendorAsaSPAParameter.ToString().ToUpper() + "," +
                            ((DPLDOIProperties)doiProperty).Vendor + "," +
                            ((DPLDOIProperties)doiProperty).HardwareRevisionAsaSPAParameter.ToString().ToUpper() + "," +
                            ((DPLDOIProperties)doiProperty).HardwareRevision + "," +
                            ((DPLDOIProperties)doiProperty).SoftwareRevisionAsaSPAParameter.ToString().ToUpper() + "," +
                            ((DPLDOIProperties)doiProperty).SoftwareRevision + "," +
                            ((DPLDOIProperties)doiProperty).SerialNumberAsaSPAParameter.ToString().ToUpper() + "," +
                            ((DPLDOIProperties)doiProperty).SerialNumber + "," +
                            ((DPLDOIProperties)doiProperty).LocationAsaSPAParameter.ToString().ToUpper() + "," +
                            ((DPLDOIProperties)doiProperty).Location;
                        break;
                    // RSS layout of 19 fields: general and phase A each carry channel, category,
                    // number, a reversed flag and off/on codes (1 to 6 and 7 to 12), while phases
                    // B and C carry only channel, category and number (13 to 15 and 16 to 18).
                    case (SAConstants.RSS):
                        sAddr =
                            ((RSSDOIProperties)doiProperty).CommonDataClass + "," +
                            ((RSSDOIProperties)doiProperty).GeneralSPAChannelNumber + "," +
                            ConvertEnumTypes.GetStringFromDOTypeDataCategory(((RSSDOIProperties)doiProperty).GeneralSPADataCategory) + "," +
                            ((RSSDOIProperties)doiProperty).GeneralSPADataNumber + "," +
                            ((RSSDOIProperties)doiProperty).GeneralUseReversed.ToString().ToUpper() + "," +
                            ((RSSDOIProperties)doiProperty).GeneralSPAOffEventCode + "," +
                            ((RSSDOIProperties)doiProperty).GeneralSPAOnEventCode + "," +
                            ((RSSDOIProperties)doiProperty).PhaseASPAChannelNumber + "," +
                            ConvertEnumTypes.GetStringFromDOTypeDataCategory(((RSSDOIProperties)doiProperty).PhaseASPADataCategory) + "," +
                            ((RSSDOIProperties)doiProperty).PhaseASPADataNumber + "," +
                            ((RSSDOIProperties)doiProperty).PhsAUseReversed.ToString().ToUpper() + "," +
                            ((RSSDOIProperties)doiProperty).PhaseASPAOffEventCode + "," +
                            ((RSSDOIProperties)doiProperty).PhaseASPAOnEventCode + "," +
                            ((RSSDOIProperties)doiProperty).PhaseBSPAChannelNumber + "," +
                            ConvertEnumTypes.GetStringFromDOTypeDataCategory(((RSSDOIProperties)doiProperty).PhaseBSPADataCategory) + "," +
                            ((RSSDOIProperties)doiProperty).PhaseBSPADataNumber + "," +
                            ((RSSDOIProperties)doiProperty).PhaseCSPAChannelNumber + "," +
                            ConvertEnumTypes.GetStringFromDOTypeDataCategory(((RSSDOIProperties)doiProperty).PhaseCSPADataCategory) + "," +
                            ((RSSDOIProperties)doiProperty).PhaseCSPADataNumber;
                        break;
                }
            }
            catch (Exception e)
            {
                // Every exception in the switch ends here: the user sees the message together with
                // the type code, and the method still returns, so callers get an empty or
                // unchanged string instead of an exception.
                MessageBox.Show(e.Message + " " + "Type is : " + type);
            }
            // No type code in this method is ever rejected; for an unknown type the result is the
            // empty string set at the start.
            return sAddr;
        }

        /// <summary>
        /// This method is used to set the combined address for the DOType
        /// </summary>
        /// <param name="doiProperty"></param>
        /// <param name="subType"></param>
        /// <param name="acdsubType"></param>
        /// <param name="sAddr"></param>
        /// <param name="type"></param>
        public void SetAddressValue(DOIProperties doiProperty, DPCDOTypeSubType subType, ACDDOTypeSubType acdsubType,
            string sAddr, string type)
        {
            // Split keeps empty fields and does no trimming, so the indices used below count every
            // comma; a shorter string than the layout expects throws IndexOutOfRangeException,
            // which this method does not catch and passes to the caller.
            string[] addr = sAddr.Split(",".ToCharArray());
            // Field 0, the common data class, is never read back in any case; each case restores
            // only its own fields from index 1 on, and an unknown type changes nothing.
            switch (type)
            {
                // Parses the 27-field ACT layout and then adds five SPA keys, one per group, each
                // made by joining channel, category and data number with no separator; for channel
                // 12, category text "I" and number 5 the key is "12I5". Each key gets a matching
                // "0" in alMODBUSTEL so the two lists stay the same length, and each call appends
                // again, so repeated calls on one object add duplicate entries.
                case (SAConstants.DO_ACT):
                    ((ACTDOIProperties)doiProperty).DataType = addr[1];
                    ((ACTDOIProperties)doiProperty).GeneralSPAChannelNumber = Convert.ToInt32(addr[2]);
                    ((ACTDOIProperties)doiProperty).GeneralSPADataCategory = ConvertEnumTypes.GetDOTypeDataCategory(addr[3]);
                    ((ACTDOIProperties)doiProperty).GeneralSPADataNumber = Convert.ToInt32(addr[4]);
                    ((ACTDOIProperties)doiProperty).GeneralSPAOffEventCode = Convert.ToInt32(addr[5]);
                    ((ACTDOIProperties)doiProperty).GeneralSPAOnEventCode = Convert.ToInt32(addr[6]);
                    ((ACTDOIProperties)doiProperty).PhaseASPAChannelNumber = Convert.ToInt32(addr[7]);
                    ((ACTDOIProperties)doiProperty).PhaseASPADataCategory = ConvertEnumTypes.GetDOTypeDataCategory(addr[8]);
                    ((ACTDOIProperties)doiProperty).PhaseASPADataNumber = Convert.ToInt32(addr[9]);
                    ((ACTDOIProperties)doiProperty).PhaseASPAOffEventCode = Convert.ToInt32(addr[10]);
                    ((ACTDOIProperties)doiProperty).PhaseASPAOnEventCode = Convert.ToInt32(addr[11]);
                    ((ACTDOIProperties)doiProperty).PhaseBSPAChannelNumber = Convert.ToInt32(addr[12]);
                    ((ACTDOIProperties)doiProperty).PhaseBSPADataCategory = ConvertEnumTypes.GetDOTypeDataCategory(addr[13]);
                    ((ACTDOIProperties)doiProperty).PhaseBSPADataNumber = Convert.ToInt32(addr[14]);
                    ((ACTDOIProperties)doiProperty).PhaseBSPAOffEventCode = Convert.ToInt32(addr[15]);
                    ((ACTDOIProperties)doiProperty).PhaseBSPAOnEventCode = Convert.ToInt32(addr[16]);
                    ((ACTDOIProperties)doiProperty).PhaseCSPAChannelNumber = Convert.ToInt32(addr[17]);
                    ((ACTDOIProperties)doiProperty).PhaseCSPADataCategory = ConvertEnumTypes.GetDOTypeDataCategory(addr[18]);
                    ((ACTDOIProperties)doiProperty).PhaseCSPADataNumber = Convert.ToInt32(addr[19]);
                    ((ACTDOIProperties)doiProperty).PhaseCSPAOffEventCode = Convert.ToInt32(addr[20]);
                    ((ACTDOIProperties)doiProperty).PhaseCSPAOnEventCode = Convert.ToInt32(addr[21]);
                    ((ACTDOIProperties)doiProperty).NeutralSPAChannelNumber = Convert.ToInt32(addr[22]);
                    ((ACTDOIProperties)doiProperty).NeutralSPADataCategory = ConvertEnumTypes.GetDOTypeDataCategory(addr[23]);
                    ((ACTDOIProperties)doiProperty).NeutralSPADataNumber = Convert.ToInt32(addr[24]);
                    ((ACTDOIProperties)doiProperty).NeutralSPAOffEventCode = Convert.ToInt32(addr[25]);
                    ((ACTDOIProperties)doiProperty).NeutralSPAOnEventCode = Convert.ToInt32(addr[26]);

                    ((ACTDOIProperties)doiProperty).alSPATEL.Add(addr[2] + addr[3] + addr[4]);
                    ((ACTDOIProperties)doiProperty).alMODBUSTEL.Add("0");
                    ((ACTDOIProperties)doiProperty).alSPATEL.Add(addr[7] + addr[8] + addr[9]);
                    ((ACTDOIProperties)doiProperty).alMODBUSTEL.Add("0");
                    ((ACTDOIProperties)doiProperty).alSPATEL.Add(addr[12] + addr[13] + addr[14]);
                    ((ACTDOIProperties)doiProperty).alMODBUSTEL.Add("0");
                    ((ACTDOIProperties)doiProperty).alSPATEL.Add(addr[17] + addr[18] + addr[19]);
                    ((ACTDOIProperties)doiProperty).alMODBUSTEL.Add("0");
                    ((ACTDOIProperties)doiProperty).alSPATEL.Add(addr[22] + addr[23] + addr[24]);
                    ((ACTDOIProperties)doiProperty).alMODBUSTEL.Add("0");
                    // The check runs after every field has parsed, so it is skipped whenever a
                    // conversion above throws; it works on the raw string, not on the parsed
                    // properties.
                    CheckEvent(sAddr, type, doiProperty);
                    break;
                // Unlike ACT, the SPS event codes are stored as the raw field text without
                // conversion to integers, so a value such as " 1" keeps its space and is compared
                // as text by CheckEvent.
                case (SAConstants.SPS):
                    ((SPSDOIProperties)doiProperty).SPAChannelNumber = Convert.ToInt32(addr[1]);
                    ((SPSDOIProperties)doiProperty).SPADataCategory = ConvertEnumTypes.GetDOTypeDataCategory(addr[2]);
                    ((SPSDOIProperties)doiProperty).SPADataNumber = Convert.ToInt32(addr[3]);
                    ((SPSDOIProperties)doiProperty).SPAOffEventCode = addr[4];
                    ((SPSDOIProperties)doiProperty).SPAOnEventCode = addr[5];
                    ((SPSDOIProperties)doiProperty).alSPATEL.Add(addr[1] + addr[2] + addr[3]);
                    ((SPSDOIProperties)doiProperty).alMODBUSTEL.Add("0");
                    // Only a seventh field sets the scale; with six fields the object keeps
                    // whatever scale it already had, unlike INS below, which resets to
                    // NotApplicable. Enum.Parse throws ArgumentException for a name that is not a
                    // member.
                    if (addr.Length > 6)
                        ((SPSDOIProperties)doiProperty).Scaletype = (SPSDOTypeScale)Enum.Parse(typeof(SPSDOTypeScale), addr[6].ToString());
                    // SPS objects are checked against channel- and caption-specific entries in the
                    // reference file.
                    CheckEvent(sAddr, type, doiProperty);
                    break;
                // INS restores channel, category and data number and registers one SPA key; it has
                // no event codes, so no event check follows.
                case (SAConstants.INS):
                    ((INSDOIProperties)doiProperty).SPAChannelNumber = Convert.ToInt32(addr[1]);
                    ((INSDOIProperties)doiProperty).SPADataCategory = ConvertEnumTypes.GetDOTypeDataCategory(addr[2]);
                    ((INSDOIProperties)doiProperty).SPADataNumber = Convert.ToInt32(addr[3]);
                    ((INSDOIProperties)doiProperty).alSPATEL.Add(addr[1] + addr[2] + addr[3]);
                    ((INSDOIProperties)doiProperty).alMODBUSTEL.Add("0");
                    // A fifth field carries the scale name; without it the scale is reset
                    // explicitly, so parsing a shorter string clears an earlier scale.
                    if (addr.Length > 4)
                    {
                        ((INSDOIProperties)doiProperty).ScaleType = (INSDOTypeScale)Enum.Parse(typeof(INSDOTypeScale), addr[4].ToString());
                    }
                    else
                        ((INSDOIProperties)doiProperty).ScaleType = INSDOTypeScale.NotApplicable;
                    break;
                // The ACD builder parses the string with the ACD sub-type passed in by the caller;
                // the subType parameter of this method is not used for ACD.
                case (SAConstants.ACD):
                    _acdSubTypePropertyBuilder.SetACDAddressValue(doiProperty, acdsubType, sAddr, type);
                    // CheckEvent picks its ACD branch from field 1 of the string, independent of
                    // the acdsubType argument used for parsing.
                    CheckEvent(sAddr, type, doiProperty);
                    break;
                // Restores the three (flag, text) pairs; Convert.ToBoolean accepts "TRUE" or
                // "true" but throws FormatException on any other text.
                case (SAConstants.LPL):
                    ((LPLDOIProperties)doiProperty).VendorAsaSPAParameter = Convert.ToBoolean(addr[1]);
                    ((LPLDOIProperties)doiProperty).Vendor = addr[2];
                    ((LPLDOIProperties)doiProperty).SoftwareRevisionAsaSPAParameter = Convert.ToBoolean(addr[3]);
                    ((LPLDOIProperties)doiProperty).SoftwareRevision = addr[4];
                    ((LPLDOIProperties)doiProperty).DescriptionAsaSPAParameter = Convert.ToBoolean(addr[5]);
                    ((LPLDOIProperties)doiProperty).UserDescription = addr[6];
                    break;
                // Enum.Parse accepts the integer text written by CreateAddressValue, so "5" yields
                // the enum value 5 even if no member name is "5"; limits are parsed with the
                // invariant culture, so a dot is the only decimal separator accepted.
                case (SAConstants.MV):
                    ((MVDOIProperties)doiProperty).SPAChannelNumber = Convert.ToInt32(addr[2]);
                    ((MVDOIProperties)doiProperty).SPADataCategory = ConvertEnumTypes.GetDOTypeDataCategory(addr[3]);
                    ((MVDOIProperties)doiProperty).SPADataNumber = Convert.ToInt32(addr[4]);
                    ((MVDOIProperties)doiProperty).SIUnit = (SIUnit)Enum.Parse(typeof(SIUnit), addr[5].ToString());
                    ((MVDOIProperties)doiProperty).Multiplier = (Multiplier)Enum.Parse(typeof(Multiplier), addr[6].ToString());
                    ((MVDOIProperties)doiProperty).NumOfDec = Convert.ToInt32(addr[7]);
                    ((MVDOIProperties)doiProperty).MinLim = Double.Parse(addr[8], System.Globalization.CultureInfo.InvariantCulture);
                    ((MVDOIProperties)doiProperty).MaxLim = Double.Parse(addr[9], System.Globalization.CultureInfo.InvariantCulture);
                    ((MVDOIProperties)doiProperty).alSPATEL.Add(addr[2] + addr[3] + addr[4]);
                    ((MVDOIProperties)doiProperty).alMODBUSTEL.Add("0");
                    break;
                // Same indices as MV, and DataType is also restored from field 1; no SPA key is
                // added for CMV.
                case (SAConstants.CMV):
                    ((CMVDOIProperties)doiProperty).DataType = addr[1];
                    ((CMVDOIProperties)doiProperty).SPAChannelNumber = Convert.ToInt32(addr[2]);
                    ((CMVDOIProperties)doiProperty).SPADataCategory = ConvertEnumTypes.GetDOTypeDataCategory(addr[3]);
                    ((CMVDOIProperties)doiProperty).SPADataNumber = Convert.ToInt32(addr[4]);
                    ((CMVDOIProperties)doiProperty).SIUnit = (SIUnit)Enum.Parse(typeof(SIUnit), addr[5].ToString());
                    ((CMVDOIProperties)doiProperty).Multiplier = (Multiplier)Enum.Parse(typeof(Multiplier), addr[6].ToString());
                    ((CMVDOIProperties)doiProperty).NumOfDec = Convert.ToInt32(addr[7]);
                    ((CMVDOIProperties)doiProperty).MinLim = Double.Parse(addr[8], System.Globalization.CultureInfo.InvariantCulture);
                    ((CMVDOIProperties)doiProperty).MaxLim = Double.Parse(addr[9], System.Globalization.CultureInfo.InvariantCulture);
                    break;
                // IsPropertyBagChange is set false before the fields are assigned one by one and
                // true again after, so whatever that flag drives in WYEDOIProperties stays off
                // during the bulk update. If a parse throws in between, the flag is left false.
                // Limits use Int64.Parse, so they must be whole numbers, which holds for the
                // default limits of plus or minus 9999999999.
                case (SAConstants.WYE):
                    ((WYEDOIProperties)doiProperty).IsPropertyBagChange = false;
                    ((WYEDOIProperties)doiProperty).DataType = addr[1];
                    ((WYEDOIProperties)doiProperty).PhaseASPAChannelNumber = Convert.ToInt32(addr[2]);
                    ((WYEDOIProperties)doiProperty).PhaseASPADataCategory = ConvertEnumTypes.GetDOTypeDataCategory(addr[3]);
                    ((WYEDOIProperties)doiProperty).PhaseASPADataNumber = Convert.ToInt32(addr[4]);
                    ((WYEDOIProperties)doiProperty).PhaseBSPAChannelNumber = Convert.ToInt32(addr[5]);
                    ((WYEDOIProperties)doiProperty).PhaseBSPADataCategory = ConvertEnumTypes.GetDOTypeDataCategory(addr[6]);
                    ((WYEDOIProperties)doiProperty).PhaseBSPADataNumber = Convert.ToInt32(addr[7]);
                    ((WYEDOIProperties)doiProperty).PhaseCSPAChannelNumber = Convert.ToInt32(addr[8]);
                    ((WYEDOIProperties)doiProperty).PhaseCSPADataCategory = ConvertEnumTypes.GetDOTypeDataCategory(addr[9]);
                    ((WYEDOIProperties)doiProperty).PhaseCSPADataNumber = Convert.ToInt32(addr[10]);
                    ((WYEDOIProperties)doiProperty).NeutralSPAChannelNumber = Convert.ToInt32(addr[11]);
                    ((WYEDOIProperties)doiProperty).NeutralSPADataCategory = ConvertEnumTypes.GetDOTypeDataCategory(addr[12]);
                    ((WYEDOIProperties)doiProperty).NeutralSPADataNumber = Convert.ToInt32(addr[13]);
                    ((WYEDOIProperties)doiProperty).PhaseSIUnit = (SIUnit)Enum.Parse(typeof(SIUnit), addr[14].ToString());
                    ((WYEDOIProperties)doiProperty).PhaseMultiplier = (Multiplier)Enum.Parse(typeof(Multiplier), addr[15].ToString());
                    ((WYEDOIProperties)doiProperty).NeuSIUnit = (SIUnit)Enum.Parse(typeof(SIUnit), addr[17].ToString());
                    ((WYEDOIProperties)doiProperty).NeuMultiplier = (Multiplier)Enum.Parse(typeof(Multiplier), addr[18].ToString());
                    ((WYEDOIProperties)doiProperty).PhaseMinLim = Int64.Parse(addr[20], System.Globalization.CultureInfo.InvariantCulture);
                    ((WYEDOIProperties)doiProperty).PhaseMaxLim = Int64.Parse(addr[21], System.Globalization.CultureInfo.InvariantCulture);
                    ((WYEDOIProperties)doiProperty).NeuMinLim = Int64.Parse(addr[22], System.Globalization.CultureInfo.InvariantCulture);
                    ((WYEDOIProperties)doiProperty).NeuMaxLim = Int64.Parse(addr[23], System.Globalization.CultureInfo.InvariantCulture);
                    ((WYEDOIProperties)doiProperty).IsPropertyBagChange = true;

                    ((WYEDOIProperties)doiProperty).alSPATEL.Add(addr[2] + addr[3] + addr[4]);
                    ((WYEDOIProperties)doiProperty).alMODBUSTEL.Add("0");
                    ((WYEDOIProperties)doiProperty).alSPATEL.Add(addr[5] + addr[6] + addr[7]);
                    ((WYEDOIProperties)doiProperty).alMODBUSTEL.Add("0");
                    ((WYEDOIProperties)doiProperty).alSPATEL.Add(addr[8] + addr[9] + addr[10]);
                    ((WYEDOIProperties)doiProperty).alMODBUSTEL.Add("0");
                    ((WYEDOIProperties)doiProperty).alSPATEL.Add(addr[11] + addr[12] + addr[13]);
                    ((WYEDOIProperties)doiProperty).alMODBUSTEL.Add("0");
                    break;
                // DEL limits at fields 14 and 15 are parsed with Int64.Parse, so a limit written
                // with a fraction or exponent makes this case throw FormatException.
                case (SAConstants.DEL):
                    ((DELDOIProperties)doiProperty).PhaseASPAChannelNumber = Convert.ToInt32(addr[2]);
                    ((DELDOIProperties)doiProperty).PhaseABSPADataCategory = ConvertEnumTypes.GetDOTypeDataCategory(addr[3]);
                    ((DELDOIProperties)doiProperty).PhaseASPABDataNumber = Convert.ToInt32(addr[4]);
                    ((DELDOIProperties)doiProperty).PhaseBCSPAChannelNumber = Convert.ToInt32(addr[5]);
                    ((DELDOIProperties)doiProperty).PhaseBCSPADataCategory = ConvertEnumTypes.GetDOTypeDataCategory(addr[6]);
                    ((DELDOIProperties)doiProperty).PhaseBCSPADataNumber = Convert.ToInt32(addr[7]);
                    ((DELDOIProperties)doiProperty).PhaseCASPAChannelNumber = Convert.ToInt32(addr[8]);
                    ((DELDOIProperties)doiProperty).PhaseCASPADataCategory = ConvertEnumTypes.GetDOTypeDataCategory(addr[9]);
                    ((DELDOIProperties)doiProperty).PhaseCASPADataNumber = Convert.ToInt32(addr[10]);
                    ((DELDOIProperties)doiProperty).SIUnit = (SIUnit)Enum.Parse(typeof(SIUnit), addr[11].ToString());
                    ((DELDOIProperties)doiProperty).Multiplier = (Multiplier)Enum.Parse(typeof(Multiplier), addr[12].ToString());
                    ((DELDOIProperties)doiProperty).MinLim = Int64.Parse(addr[14], System.Globalization.CultureInfo.InvariantCulture);
                    ((DELDOIProperties)doiProperty).MaxLim = Int64.Parse(addr[15], System.Globalization.CultureInfo.InvariantCulture);
                    break;
                // The sub-type is fixed to OneSPAPointForOperation whatever field 1 holds, and
                // only the indication point gets an SPA key, built from fields 2 to 4.
                case (SAConstants.SPC):
                    ((SPCSinglePointDOIProperties)doiProperty).SPCsubType = BSCAndSPCDOTypeSubType.OneSPAPointForOperation;
                    ((SPCSinglePointDOIProperties)doiProperty).SPAIndicationChannelNumber = Convert.ToInt32(addr[2]);
                    ((SPCSinglePointDOIProperties)doiProperty).SPAIndicationDataCategory = ConvertEnumTypes.GetDOTypeDataCategory(addr[3]);
                    ((SPCSinglePointDOIProperties)doiProperty).SPAIndicationDataNumber = Convert.ToInt32(addr[4]);
                    ((SPCSinglePointDOIProperties)doiProperty).SPAIndicationOffEventCode = Convert.ToInt32(addr[5]);
                    ((SPCSinglePointDOIProperties)doiProperty).SPAIndicationOnEventCode = Convert.ToInt32(addr[6]);
                    ((SPCSinglePointDOIProperties)doiProperty).SPACommandChannelNumber = Convert.ToInt32(addr[7]);
                    ((SPCSinglePointDOIProperties)doiProperty).SPACommandDataCategory = ConvertEnumTypes.GetDOTypeDataCategory(addr[8]);
                    ((SPCSinglePointDOIProperties)doiProperty).SPACommandDataNumber = Convert.ToInt32(addr[9]);
                    ((SPCSinglePointDOIProperties)doiProperty).SPACommandOperateOffData = Convert.ToInt32(addr[10]);
                    ((SPCSinglePointDOIProperties)doiProperty).SPACommandOperateOnData = Convert.ToInt32(addr[11]);
                    ((SPCSinglePointDOIProperties)doiProperty).alSPATEL.Add(addr[2] + addr[3] + addr[4]);
                    ((SPCSinglePointDOIProperties)doiProperty).alMODBUSTEL.Add("0");
                    // SPC objects are checked by caption and indication channel; channels 256 to
                    // 259 are exempt in CheckEvent.
                    CheckEvent(sAddr, type, doiProperty);
                    break;
                // The DPC builder parses with the DPC sub-type from the caller; CheckEvent then
                // takes its DPC branch from field 1 of the string.
                case (SAConstants.DPC):
                    _dpcSubTypePropertyBuilder.SetDPCAddressValue(doiProperty, subType, sAddr, type);
                    CheckEvent(sAddr, type, doiProperty);
                    break;

                // Registers an SPA key from the indication point only (fields 1 to 3); the command
                // point is stored but gets no key.
                case (SAConstants.INC):
                    ((INCDOIProperties)doiProperty).SPAIndicationChannelNumber = Convert.ToInt32(addr[1]);
                    ((INCDOIProperties)doiProperty).SPAIndicationDataCategory = ConvertEnumTypes.GetDOTypeDataCategory(addr[2]);
                    ((INCDOIProperties)doiProperty).SPAIndicationDataNumber = Convert.ToInt32(addr[3]);
                    ((INCDOIProperties)doiProperty).SPACommandChannelNumber = Convert.ToInt32(addr[4]);
                    ((INCDOIProperties)doiProperty).SPACommandDataCategory = ConvertEnumTypes.GetDOTypeDataCategory(addr[5]);
                    ((INCDOIProperties)doiProperty).SPACommandDataNumber = Convert.ToInt32(addr[6]);
                    ((INCDOIProperties)doiProperty).alSPATEL.Add(addr[1] + addr[2] + addr[3]);
                    ((INCDOIProperties)doiProperty).alMODBUSTEL.Add("0");
                    // The scale is set only when an eighth field exists; otherwise the existing
                    // Scale stays unchanged.
                    if (addr.Length > 7)
                        ((INCDOIProperties)doiProperty).Scale = addr[7];
                    break;
                // Restores all five (flag, text) pairs of the DPL layout; a comma inside any text
                // value would shift the later pairs and make Convert.ToBoolean fail.
                case (SAConstants.DPL):
                    ((DPLDOIProperties)doiProperty).VendorAsaSPAParameter = Convert.ToBoolean(addr[1]);
                    ((DPLDOIProperties)doiProperty).Vendor = addr[2];
                    ((DPLDOIProperties)doiProperty).HardwareRevisionAsaSPAParameter = Convert.ToBoolean(addr[3]);
                    ((DPLDOIProperties)doiProperty).HardwareRevision = addr[4];
                    ((DPLDOIProperties)doiProperty).SoftwareRevisionAsaSPAParameter = Convert.ToBoolean(addr[5]);
                    ((DPLDOIProperties)doiProperty).SoftwareRevision = addr[6];
                    ((DPLDOIProperties)doiProperty).SerialNumberAsaSPAParameter = Convert.ToBoolean(addr[7]);
                    ((DPLDOIProperties)doiProperty).SerialNumber = addr[8];
                    ((DPLDOIProperties)doiProperty).LocationAsaSPAParameter = Convert.ToBoolean(addr[9]);
                    ((DPLDOIProperties)doiProperty).Location = addr[10];
                    break;
                // Reads the 19-field RSS layout; the reversed flags at 4 and 10 go through
                // Convert.ToBoolean, and no SPA key or event check is done for RSS.
                case (SAConstants.RSS):
                    ((RSSDOIProperties)doiProperty).GeneralSPAChannelNumber = Convert.ToInt32(addr[1]);
                    ((RSSDOIProperties)doiProperty).GeneralSPADataCategory = ConvertEnumTypes.GetDOTypeDataCategory(addr[2]);
                    ((RSSDOIProperties)doiProperty).GeneralSPADataNumber = Convert.ToInt32(addr[3]);
                    ((RSSDOIProperties)doiProperty).GeneralUseReversed = Convert.ToBoolean(addr[4]);
                    ((RSSDOIProperties)doiProperty).GeneralSPAOffEventCode = Convert.ToInt32(addr[5]);
                    ((RSSDOIProperties)doiProperty).GeneralSPAOnEventCode = Convert.ToInt32(addr[6]);
                    ((RSSDOIProperties)doiProperty).PhaseASPAChannelNumber = Convert.ToInt32(addr[7]);
                    ((RSSDOIProperties)doiProperty).PhaseASPADataCategory = ConvertEnumTypes.GetDOTypeDataCategory(addr[8]);
                    ((RSSDOIProperties)doiProperty).PhaseASPADataNumber = Convert.ToInt32(addr[9]);
                    ((RSSDOIProperties)doiProperty).PhsAUseReversed = Convert.ToBoolean(addr[10]);
                    ((RSSDOIProperties)doiProperty).PhaseASPAOffEventCode = Convert.ToInt32(addr[11]);
                    ((RSSDOIProperties)doiProperty).PhaseASPAOnEventCode = Convert.ToInt32(addr[12]);
                    ((RSSDOIProperties)doiProperty).PhaseBSPAChannelNumber = Convert.ToInt32(addr[13]);
                    ((RSSDOIProperties)doiProperty).PhaseBSPADataCategory = ConvertEnumTypes.GetDOTypeDataCategory(addr[14]);
                    ((RSSDOIProperties)doiProperty).PhaseBSPADataNumber = Convert.ToInt32(addr[15]);
                    ((RSSDOIProperties)doiProperty).PhaseCSPAChannelNumber = Convert.ToInt32(addr[16]);
                    ((RSSDOIProperties)doiProperty).PhaseCSPADataCategory = ConvertEnumTypes.GetDOTypeDataCategory(addr[17]);
                    ((RSSDOIProperties)doiProperty).PhaseCSPADataNumber = Convert.ToInt32(addr[18]);
                    break;
            }
        }

        /// <summary>
        /// This method is used to set the default address for each doiProperty
        /// </summary>
        /// <param name="doiProperty"></param>
        /// <param name="subType"></param>
        /// <param name="acdsubType"></param>
        /// <param name="sAddr"></param>
        /// <param name="type"></param>
        /// <param name="wyeSubType"></param>
        public void SetDefaultAddressValue(DOIProperties doiProperty, DPCDOTypeSubType subType, ACDDOTypeSubType acdsubType,
            string sAddr, string type, string wyeSubType)
        {
            // Sets a fixed starting value for every field of the class instead of parsing; sAddr
            // is used only by the ACD and DPC builders, and wyeSubType only by the WYE case.
            // Nothing is added to the SPA key lists here.
            switch (type)
            {
                // Every ACT group starts at channel 0, input data category and event codes 0, with
                // the data type set to the SPS constant; CheckEvent excludes channel "0" from its
                // general ACT check, so these defaults raise no warning there.
                case (SAConstants.DO_ACT):
                    ((ACTDOIProperties)doiProperty).DataType = SAConstants.SPS;
                    ((ACTDOIProperties)doiProperty).GeneralSPAChannelNumber = 0;
                    ((ACTDOIProperties)doiProperty).GeneralSPADataCategory = DOTypeDataCategory.InputData;
                    ((ACTDOIProperties)doiProperty).GeneralSPADataNumber = 0;
                    ((ACTDOIProperties)doiProperty).GeneralSPAOffEventCode = 0;
                    ((ACTDOIProperties)doiProperty).GeneralSPAOnEventCode = 0;
                    ((ACTDOIProperties)doiProperty).PhaseASPAChannelNumber = 0;
                    ((ACTDOIProperties)doiProperty).PhaseASPADataCategory = DOTypeDataCategory.InputData;
                    ((ACTDOIProperties)doiProperty).PhaseASPADataNumber = 0;
                    ((ACTDOIProperties)doiProperty).PhaseASPAOffEventCode = 0;
                    ((ACTDOIProperties)doiProperty).PhaseASPAOnEventCode = 0;
                    ((ACTDOIProperties)doiProperty).PhaseBSPAChannelNumber = 0;
                    ((ACTDOIProperties)doiProperty).PhaseBSPADataCategory = DOTypeDataCategory.InputData;
                    ((ACTDOIProperties)doiProperty).PhaseBSPADataNumber = 0;
                    ((ACTDOIProperties)doiProperty).PhaseBSPAOffEventCode = 0;
                    ((ACTDOIProperties)doiProperty).PhaseBSPAOnEventCode = 0;
                    ((ACTDOIProperties)doiProperty).PhaseCSPAChannelNumber = 0;
                    ((ACTDOIProperties)doiProperty).PhaseCSPADataCategory = DOTypeDataCategory.InputData;
                    ((ACTDOIProperties)doiProperty).PhaseCSPADataNumber = 0;
                    ((ACTDOIProperties)doiProperty).PhaseCSPAOffEventCode = 0;
                    ((ACTDOIProperties)doiProperty).PhaseCSPAOnEventCode = 0;
                    ((ACTDOIProperties)doiProperty).NeutralSPAChannelNumber = 0;
                    ((ACTDOIProperties)doiProperty).NeutralSPADataCategory = DOTypeDataCategory.InputData;
                    ((ACTDOIProperties)doiProperty).NeutralSPADataNumber = 0;
                    ((ACTDOIProperties)doiProperty).NeutralSPAOffEventCode = 0;
                    ((ACTDOIProperties)doiProperty).NeutralSPAOnEventCode = 0;
                    break;
                // Event codes are strings for SPS, so the defaults are the text "0"; scale is
                // NotApplicable, so CreateAddressValue will write six fields for a defaulted SPS
                // object.
                case (SAConstants.SPS):
                    ((SPSDOIProperties)doiProperty).SPAChannelNumber = 0;
                    ((SPSDOIProperties)doiProperty).SPADataCategory = DOTypeDataCategory.InputData;
                    ((SPSDOIProperties)doiProperty).SPADataNumber = 0;
                    ((SPSDOIProperties)doiProperty).SPAOffEventCode = "0";
                    ((SPSDOIProperties)doiProperty).SPAOnEventCode = "0";
                    ((SPSDOIProperties)doiProperty).Scaletype = SPSDOTypeScale.NotApplicable;
                    break;
                // Channel 0 with no scale, so a defaulted INS string has four fields and parsing
                // it resets the scale to NotApplicable.
                case (SAConstants.INS):
                    ((INSDOIProperties)doiProperty).SPAChannelNumber = 0;
                    ((INSDOIProperties)doiProperty).SPADataCategory = DOTypeDataCategory.InputData;
                    ((INSDOIProperties)doiProperty).SPADataNumber = 0;
                    ((INSDOIProperties)doiProperty).ScaleType = INSDOTypeScale.NotApplicable;
                    break;
                // The ACD builder sets its own defaults based on the ACD sub-type.
                case (SAConstants.ACD):
                    _acdSubTypePropertyBuilder.SetDefaultACDAddressValue(doiProperty, acdsubType, sAddr, type);
                    break;
                // Vendor gets a fixed company string and the other texts get "0"; all three flags
                // start false, so they are written as "FALSE".
                case (SAConstants.LPL):
                    ((LPLDOIProperties)doiProperty).VendorAsaSPAParameter = false;
                    ((LPLDOIProperties)doiProperty).Vendor = "DRAVEVIO";
                    ((LPLDOIProperties)doiProperty).SoftwareRevisionAsaSPAParameter = false;
                    ((LPLDOIProperties)doiProperty).SoftwareRevision = "0";
                    ((LPLDOIProperties)doiProperty).DescriptionAsaSPAParameter = false;
                    ((LPLDOIProperties)doiProperty).UserDescription = "0";
                    break;
                // Measured values start in the Variable category with no unit, multiplier d, no
                // decimals and limits of plus or minus 65535; these round to themselves in
                // CreateAddressValue.
                case (SAConstants.MV):
                    ((MVDOIProperties)doiProperty).SPAChannelNumber = 0;
                    ((MVDOIProperties)doiProperty).SPADataCategory = DOTypeDataCategory.Variable;
                    ((MVDOIProperties)doiProperty).SPADataNumber = 0;
                    ((MVDOIProperties)doiProperty).SIUnit = SIUnit.NoUnit;
                    ((MVDOIProperties)doiProperty).Multiplier = Multiplier.d;
                    ((MVDOIProperties)doiProperty).NumOfDec = 0;
                    ((MVDOIProperties)doiProperty).MinLim = -65535;
                    ((MVDOIProperties)doiProperty).MaxLim = 65535;
                    break;
                // Same starting values as MV, so defaulted MV and CMV objects produce identical
                // strings apart from field 0 and the data type.
                case (SAConstants.CMV):
                    ((CMVDOIProperties)doiProperty).SPAChannelNumber = 0;
                    ((CMVDOIProperties)doiProperty).SPADataCategory = DOTypeDataCategory.Variable;
                    ((CMVDOIProperties)doiProperty).SPADataNumber = 0;
                    ((CMVDOIProperties)doiProperty).SIUnit = SIUnit.NoUnit;
                    ((CMVDOIProperties)doiProperty).Multiplier = Multiplier.d;
                    ((CMVDOIProperties)doiProperty).NumOfDec = 0;
                    ((CMVDOIProperties)doiProperty).MinLim = -65535;
                    ((CMVDOIProperties)doiProperty).MaxLim = 65535;
                    break;
                // The data type comes from the wyeSubType argument, all four points start at
                // channel 1 and number 1, and limits are plus or minus 9999999999. That exceeds
                // the 32-bit range of 2147483647, which is why these limits are read back with
                // Int64.Parse. The IsPropertyBagChange flag is held false during the assignments
                // as in SetAddressValue.
                case (SAConstants.WYE):
                    ((WYEDOIProperties)doiProperty).IsPropertyBagChange = false;
                    ((WYEDOIProperties)doiProperty).DataType = wyeSubType;
                    ((WYEDOIProperties)doiProperty).PhaseASPAChannelNumber = 1;
                    ((WYEDOIProperties)doiProperty).PhaseASPADataCategory = DOTypeDataCategory.InputData;
                    ((WYEDOIProperties)doiProperty).PhaseASPADataNumber = 1;
                    ((WYEDOIProperties)doiProperty).PhaseBSPAChannelNumber = 1;
                    ((WYEDOIProperties)doiProperty).PhaseBSPADataCategory = DOTypeDataCategory.InputData;
                    ((WYEDOIProperties)doiProperty).PhaseBSPADataNumber = 1;
                    ((WYEDOIProperties)doiProperty).PhaseCSPAChannelNumber = 1;
                    ((WYEDOIProperties)doiProperty).PhaseCSPADataCategory = DOTypeDataCategory.InputData;
                    ((WYEDOIProperties)doiProperty).PhaseCSPADataNumber = 1;
                    ((WYEDOIProperties)doiProperty).NeutralSPAChannelNumber = 1;
                    ((WYEDOIProperties)doiProperty).NeutralSPADataCategory = DOTypeDataCategory.InputData;
                    ((WYEDOIProperties)doiProperty).NeutralSPADataNumber = 1;
                    ((WYEDOIProperties)doiProperty).PhaseSIUnit = SIUnit.NoUnit;
                    ((WYEDOIProperties)doiProperty).PhaseMultiplier = Multiplier.d;
                    ((WYEDOIProperties)doiProperty).PhaseMinLim = -9999999999;
                    ((WYEDOIProperties)doiProperty).PhaseMaxLim = 9999999999;
                    ((WYEDOIProperties)doiProperty).NeuSIUnit = SIUnit.NoUnit;
                    ((WYEDOIProperties)doiProperty).NeuMultiplier = Multiplier.d;
                    ((WYEDOIProperties)doiProperty).NeuMinLim = -9999999999;
                    ((WYEDOIProperties)doiProperty).NeuMaxLim = 9999999999;
                    ((WYEDOIProperties)doiProperty).IsPropertyBagChange = true;
                    break;
                // DEL uses the same starting values as WYE for its three phase pairs, including
                // the limits of plus or minus 9999999999, which only fit a 64-bit field.
                case (SAConstants.DEL):
                    ((DELDOIProperties)doiProperty).PhaseASPAChannelNumber = 1;
                    ((DELDOIProperties)doiProperty).PhaseABSPADataCategory = DOTypeDataCategory.InputData;
                    ((DELDOIProperties)doiProperty).PhaseASPABDataNumber = 1;
                    ((DELDOIProperties)doiProperty).PhaseBCSPAChannelNumber = 1;
                    ((DELDOIProperties)doiProperty).PhaseBCSPADataCategory = DOTypeDataCategory.InputData;
                    ((DELDOIProperties)doiProperty).PhaseBCSPADataNumber = 1;
                    ((DELDOIProperties)doiProperty).PhaseCASPAChannelNumber = 1;
                    ((DELDOIProperties)doiProperty).PhaseCASPADataCategory = DOTypeDataCategory.InputData ;
                    ((DELDOIProperties)doiProperty).PhaseCASPADataNumber = 1;
                    ((DELDOIProperties)doiProperty).SIUnit = SIUnit.NoUnit;
                    ((DELDOIProperties)doiProperty).Multiplier = Multiplier.d ;
                    ((DELDOIProperties)doiProperty).MinLim = -9999999999;
                    ((DELDOIProperties)doiProperty).MaxLim = 9999999999;
                    break;
                // Both points start at channel 0 in the Variable category with zero codes and
                // operate data; a defaulted SPC object passes CheckEvent's channel filter, so its
                // checks depend on its caption.
                case (SAConstants.SPC):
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
                // The DPC builder chooses defaults from the DPC sub-type.
                case (SAConstants.DPC):
                    _dpcSubTypePropertyBuilder.SetDefaultDPCAddressValue(doiProperty, subType, sAddr, type);
                     break;

                // Indication starts as input data and command as Variable; Scale is cleared, so
                // the formatted string has seven fields and no scale.
                case (SAConstants.INC):
                    ((INCDOIProperties)doiProperty).SPAIndicationChannelNumber = 0;
                    ((INCDOIProperties)doiProperty).SPAIndicationDataCategory = DOTypeDataCategory.InputData;
                    ((INCDOIProperties)doiProperty).SPAIndicationDataNumber = 0;
                    ((INCDOIProperties)doiProperty).SPACommandChannelNumber = 0;
                    ((INCDOIProperties)doiProperty).SPACommandDataCategory = DOTypeDataCategory.Variable;
                    ((INCDOIProperties)doiProperty).SPACommandDataNumber = 0;
                    ((INCDOIProperties)doiProperty).Scale = "";
                    break;
                // All five DPL texts start with fixed values and all flags start false, matching
                // the LPL defaults for the fields they share.
                case (SAConstants.DPL):
                    ((DPLDOIProperties)doiProperty).VendorAsaSPAParameter = false;
                    ((DPLDOIProperties)doiProperty).Vendor = "DRAVEVIO";
                    ((DPLDOIProperties)doiProperty).HardwareRevisionAsaSPAParameter = false;
                    ((DPLDOIProperties)doiProperty).HardwareRevision = "0";
                    ((DPLDOIProperties)doiProperty).SoftwareRevisionAsaSPAParameter = false;
                    ((DPLDOIProperties)doiProperty).SoftwareRevision = "0";
                    ((DPLDOIProperties)doiProperty).SerialNumberAsaSPAParameter = false;
                    ((DPLDOIProperties)doiProperty).SerialNumber = "0";
                    ((DPLDOIProperties)doiProperty).LocationAsaSPAParameter = false;
                    ((DPLDOIProperties)doiProperty).Location = "0";
                    break;
                // Both reversed flags start false and every channel, number and code is 0; RSS is
                // not checked by CheckEvent, so these defaults raise no warnings.
                case (SAConstants.RSS):
                    ((RSSDOIProperties)doiProperty).GeneralSPAChannelNumber = 0;
                    ((RSSDOIProperties)doiProperty).GeneralSPADataCategory = DOTypeDataCategory.InputData;
                    ((RSSDOIProperties)doiProperty).GeneralSPADataNumber = 0;
                    ((RSSDOIProperties)doiProperty).GeneralUseReversed = false;
                    ((RSSDOIProperties)doiProperty).GeneralSPAOffEventCode = 0;
                    ((RSSDOIProperties)doiProperty).GeneralSPAOnEventCode = 0;
                    ((RSSDOIProperties)doiProperty).PhaseASPAChannelNumber = 0;
                    ((RSSDOIProperties)doiProperty).PhaseASPADataCategory = DOTypeDataCategory.InputData;
                    ((RSSDOIProperties)doiProperty).PhaseASPADataNumber = 0;
                    ((RSSDOIProperties)doiProperty).PhsAUseReversed = false;
                    ((RSSDOIProperties)doiProperty).PhaseASPAOffEventCode = 0;
                    ((RSSDOIProperties)doiProperty).PhaseASPAOnEventCode = 0;
                    ((RSSDOIProperties)doiProperty).PhaseBSPAChannelNumber = 0;
                    ((RSSDOIProperties)doiProperty).PhaseBSPADataCategory = DOTypeDataCategory.InputData;
                    ((RSSDOIProperties)doiProperty).PhaseBSPADataNumber = 0;
                    ((RSSDOIProperties)doiProperty).PhaseCSPAChannelNumber = 0;
                    ((RSSDOIProperties)doiProperty).PhaseCSPADataCategory = DOTypeDataCategory.InputData;
                    ((RSSDOIProperties)doiProperty).PhaseCSPADataNumber = 0;
                    break;
            }
        }

        /// <summary>
        /// Compares the event codes in an address string with the values expected by
        /// ImportEvents.xml (or, for the ACD "SPS" sub-type, with fixed codes) and appends one
        /// warning line per mismatch to the shared static text SCLToolConstants.EventNumberMessage.
        /// It never changes doiProperty and never throws for a bad address string, because
        /// everything after loading the file is inside a try with an empty catch.
        /// </summary>
        internal void CheckEvent(string sAddr, string type, DOIProperties doiProperty)
        {
            // Reused for each warning; each new mismatch overwrites it before the duplicate test,
            // so only the current message is ever compared.
            string sMessage = string.Empty;
            string sValue = string.Empty;
            // A new document per call, so the reference file is re-read on every check and edits
            // to it take effect on the next parse.
            XmlDocument xmlDoc = new XmlDocument();
            // With no resolver, the document does not fetch external DTDs or entities while
            // loading the reference file.
            xmlDoc.XmlResolver = null;
            // The reference file path is built from the folder of the running assembly.
            string folderPath = _currentAssembly.GetCurrentAssemblyPath();

            folderPath += "\\ApplicationFolders" + "\\GUIData";

            // If the folder or the file is missing, the document stays empty, every
            // SelectSingleNode call returns null, and all file-based checks are skipped; only the
            // fixed-code ACD "SPS" checks still run.
            if (Directory.Exists(folderPath))
            {
                folderPath += "\\ImportEvents.xml";
                if (File.Exists(folderPath))
                {
                    // Load sits outside the try block, so a malformed reference file throws out of
                    // CheckEvent and up through SetAddressValue to its caller.
                    xmlDoc.Load(folderPath);
                }
            }

            // From here on any exception, such as an index past the end of a short address string,
            // a missing Value attribute or a null ChildDescription, is swallowed; warnings added
            // before the failure stay in the shared text and the remaining checks for this call
            // are skipped.
            try
            {
                // Same split as SetAddressValue, so the indices below refer to the layouts written
                // by CreateAddressValue and the sub-type builders; fields are not trimmed here, so
                // comparisons are exact text matches.
                String[] strArray = sAddr.Split(",".ToCharArray());
                String str = String.Empty;
                // Only ACT, SPS, SPC, ACD and DPC are checked; any other type code leaves the
                // warnings unchanged.
                switch (type)
                {
                    // ACT branches are tried in order and the first match wins; each one compares
                    // the general off and on codes at fields 5 and 6 with the first two values of
                    // the selected reference entry.
                    case (DRAVEVIO.SCLTool.Utilities.SAConstants.DO_ACT):
                        // Channel 250 is tested without Trim, so " 250" skips this branch and is
                        // handled by the later branches instead.
                        if (strArray[2].ToString() == "250")
                        {
                            // The expected codes come from the Value attribute of the first
                            // Address node under Mask/ACT/Type1.
                            sValue = "//Mask/ACT/Type1/Address";

                            XmlNode node = xmlDoc.SelectSingleNode(sValue);
                            // A missing node means no expectation, so nothing is reported for this
                            // channel.
                            if (node != null)
                            {
                                // Value holds comma-separated expected codes; here index 0 is the
                                // expected off code and index 1 the expected on code.
                                str = node.Attributes["Value"].Value;
                                String[] strArray1 = str.Split(",".ToCharArray());
                                // Comparison is on text, so a configured "01" differs from an
                                // expected "1" and raises a warning.
                                if (strArray[5].ToString() != strArray1[0])
                                {
                                    // The warning names the expected code, the untrimmed channel
                                    // text and the object's caption, one line per mismatch.
                                    sMessage = "Event " + strArray1[0] + " (GeneralSPAOffEventCode)is not configured for channel " + strArray[2] + " in ACT(" + doiProperty.Caption + ")" + "\n";
                                    // Contains searches the whole accumulated text, so checking
                                    // the same object again does not add the same line twice; the
                                    // shared text grows until other code resets it.
                                    if (!DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage.Contains(sMessage))
                                        DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage += sMessage;
                                }
                                if (strArray[6].ToString() != strArray1[1])
                                {
                                    sMessage = "Event " + strArray1[1] + " (GeneralSPAOnEventCode)is not configured for channel " + strArray[2] + " in ACT(" + doiProperty.Caption + ")" + "\n";
                                    if (!DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage.Contains(sMessage))
                                        DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage += sMessage;
                                }
                            }
                        }
                        else if (sAddrTypeACT.Contains(strArray[2].Trim()) && doiProperty.Caption == "Tr")
                        {
                            sValue = "//Mask/ACT/Type2/Address";

                            XmlNode node = xmlDoc.SelectSingleNode(sValue);
                            if (node != null)
                            {
                                str = node.Attributes["Value"].Value;
                                String[] strArray1 = str.Split(",".ToCharArray());
                                if (strArray[5].ToString() != strArray1[0])
                                {
                                    sMessage = "Event " + strArray1[0] + " (GeneralSPAOffEventCode)is not configured for channel " + strArray[2] + " in ACT(" + doiProperty.Caption + ")" + "\n";
                                    if (!DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage.Contains(sMessage))
                                        DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage += sMessage;
                                }
                                if (strArray[6].ToString() != strArray1[1])
                                {
                                    sMessage = "Event " + strArray1[1] + " (GeneralSPAOnEventCode)is not configured for channel " + strArray[2] + " in ACT(" + doiProperty.Caption + ")" + "\n";
                                    if (!DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage.Contains(sMessage))
                                        DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage += sMessage;
                                }
                            }
                        }
                        else if (sAddrTypeACT.Contains(strArray[2].Trim()) && doiProperty.Caption == "OpEx")
                        {
                            sValue = "//Mask/ACT/Type5/Address";

                            XmlNode node = xmlDoc.SelectSingleNode(sValue);
                            if (node != null)
                            {
                                str = node.Attributes["Value"].Value;
                                String[] strArray1 = str.Split(",".ToCharArray());
                                if (strArray[5].ToString() != strArray1[0])
                                {
                                    sMessage = "Event " + strArray1[0] + " (GeneralSPAOffEventCode)is not configured for channel " + strArray[2] + " in ACT(" + doiProperty.Caption + ")" + "\n";
                                    if (!DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage.Contains(sMessage))
                                        DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage += sMessage;
                                }
                                if (strArray[6].ToString() != strArray1[1])
                                {
                                    sMessage = "Event " + strArray1[1] + " (GeneralSPAOnEventCode)is not configured for channel " + strArray[2] + " in ACT(" + doiProperty.Caption + ")" + "\n";
                                    if (!DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage.Contains(sMessage))
                                        DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage += sMessage;
                                }
                            }
                        }
                        else if (strArray[2].ToString() == "74" && doiProperty.Caption == "AlmThm")
                        {
                            sValue = "//Mask/ACT/Type4/Address";

                            XmlNode node = xmlDoc.SelectSingleNode(sValue);
                            if (node != null)
                            {
                                str = node.Attributes["Value"].Value;
                                String[] strArray1 = str.Split(",".ToCharArray());
                                if (strArray[5].ToString() != strArray1[0])
                                {
                                    sMessage = "Event " + strArray1[0] + " (GeneralSPAOffEventCode)is not configured for channel " + strArray[2] + " in ACT(" + doiProperty.Caption + ")" + "\n";
                                    if (!DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage.Contains(sMessage))
                                        DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage += sMessage;
                                }
                                if (strArray[6].ToString() != strArray1[1])
                                {
                                    sMessage = "Event " + strArray1[1] + " (GeneralSPAOnEventCode)is not configured for channel " + strArray[2] + " in ACT(" + doiProperty.Caption + ")" + "\n";
                                    if (!DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage.Contains(sMessage))
                                        DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage += sMessage;
                                }
                            }
                        }
                        else if (strArray[2].ToString().Trim() != "260" && strArray[2].ToString().Trim() != "256" && strArray[2].ToString().Trim() != "257" && strArray[2].ToString().Trim() != "258" && strArray[2].ToString().Trim() != "259"
                                && strArray[2].ToString().Trim() != "180" && strArray[2].ToString().Trim() != "0")
                        {
                            sValue = "//Mask/ACT/Type3/Address";

                            XmlNode node = xmlDoc.SelectSingleNode(sValue);
                            if (node != null)
                            {
                                str = node.Attributes["Value"].Value;
                                String[] strArray1 = str.Split(",".ToCharArray());
                                if (strArray[5].ToString() != strArray1[0])
                                {
                                    sMessage = "Event " + strArray1[0] + " (GeneralSPAOffEventCode)is not configured for channel " + strArray[2] + " in ACT(" + doiProperty.Caption + ")" + "\n";
                                    if (!DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage.Contains(sMessage))
                                        DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage += sMessage;
                                }
                                if (strArray[6].ToString() != strArray1[1])
                                {
                                    sMessage = "Event " + strArray1[1] + " (GeneralSPAOnEventCode)is not configured for channel " + strArray[2] + " in ACT(" + doiProperty.Caption + ")" + "\n";
                                    if (!DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage.Contains(sMessage))
                                        DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage += sMessage;
                                }
                            }
                        }
                        break;
                    // SPS objects read their channel from field 1 and the off and on codes from
                    // fields 4 and 5 of the SPS layout.
                    case (DRAVEVIO.SCLTool.Utilities.SAConstants.SPS):
                        // Channels "98" and "0" and every channel whose text starts with "50" are
                        // exempt; the prefix test also exempts "501" or "5012", not just "50".
                        if ((strArray[1].Trim().ToString() != "98"
                            && strArray[1].Trim().ToString() != "0") && (!strArray[1].Trim().StartsWith("50")))
                        {
                            // The first lookup needs an Address node whose Channel attribute
                            // equals the trimmed channel and whose Doname equals the caption, so
                            // expectations can differ per channel and per object name.
                            sValue = "//Mask/SPS/Address[@Channel='" + strArray[1].Trim() + "'and @Doname='" + doiProperty.Caption + "']";
                            XmlNode node = xmlDoc.SelectSingleNode(sValue);
                            if (node != null)
                            {
                                str = node.Attributes["Value"].Value;
                                String[] strArray1 = str.Split(",".ToCharArray());
                                // Fields 4 and 5 of the SPS layout are compared with the first two
                                // values of the matching node.
                                if (strArray[4].ToString() != strArray1[0])
                                {
                                    sMessage = "Event " + strArray1[0] + " (GeneralSPAOffEventCode)is not configured for channel " + strArray[1] + " in SPS(" + doiProperty.Caption + ")" + "\n";
                                    if (!DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage.Contains(sMessage))
                                        DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage += sMessage;
                                }
                                if (strArray[5].ToString() != strArray1[1])
                                {
                                    sMessage = "Event " + strArray1[1] + " (GeneralSPAOnEventCode)is not configured for channel " + strArray[1] + " in SPS(" + doiProperty.Caption + ")" + "\n";
                                    if (!DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage.Contains(sMessage))
                                        DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage += sMessage;
                                }
                            }
                            else
                            {
                                // Matching by caption alone means one entry covers that object
                                // name on every channel.
                                sValue = "//Mask/SPS/Address[@Doname='" + doiProperty.Caption + "']";
                                XmlNode node1 = xmlDoc.SelectSingleNode(sValue);
                                if (node1 != null)
                                {
                                    str = node1.Attributes["Value"].Value;
                                    String[] strArray1 = str.Split(",".ToCharArray());
                                    // The caption-only entry is applied just for "EnaOpn" and
                                    // "EnaCls"; any other caption without a channel-specific entry
                                    // is not checked.
                                    if (doiProperty.Caption == "EnaOpn" || doiProperty.Caption == "EnaCls")
                                    {
                                        // An off code is accepted if it equals the reference value
                                        // or is "38" or "36", so a warning appears only when all
                                        // three differ.
                                        if (strArray[4].ToString() != strArray1[0] && strArray[4].ToString() != "38" && strArray[4].ToString() != "36")
                                        {
                                            sMessage = "Event " + strArray1[0] + " (GeneralSPAOffEventCode)is not configured for channel " + strArray[1] + " in SPS(" + doiProperty.Caption + ")" + "\n";
                                            if (!DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage.Contains(sMessage))
                                                DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage += sMessage;
                                        }

                                        // An on code is accepted if it equals the reference value
                                        // or is "37" or "39".
                                        if (strArray[5].ToString() != strArray1[1] && strArray[5].ToString() != "37" && strArray[5].ToString() != "39")
                                        {
                                            sMessage = "Event " + strArray1[1] + " (GeneralSPAOnEventCode)is not configured for channel " + strArray[1] + " in SPS(" + doiProperty.Caption + ")" + "\n";
                                            if (!DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage.Contains(sMessage))
                                                DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage += sMessage;
                                        }
                                    }
                                }
                            }

                        }
                        break;
                    // SPC reads the indication channel from field 2 and the indication off and on
                    // codes from fields 5 and 6.
                    case (DRAVEVIO.SCLTool.Utilities.SAConstants.SPC):
                        // Indication channels 256 to 259 are exempt from every SPC check; the test
                        // trims the field first, so " 257" is exempt too.
                        if (strArray[2].ToString().Trim() != "256" && strArray[2].ToString().Trim() != "257" && strArray[2].ToString().Trim() != "258" && strArray[2].ToString().Trim() != "259")
                        {
                            // The caption selects the reference entry; captions that match none of
                            // the branches below are not checked.
                            if (doiProperty.Caption == "BlkOpn")
                            {
                                sValue = "//Mask/SPC/Type1/Address";

                                XmlNode node = xmlDoc.SelectSingleNode(sValue);
                                if (node != null)
                                {
                                    str = node.Attributes["Value"].Value;
                                    String[] strArray1 = str.Split(",".ToCharArray());
                                    // For "BlkOpn" the off code may also be "15" (and the on code
                                    // "16" below), and the warning text names both accepted
                                    // values, such as "Event 3/15" for a reference value of 3.
                                    if (strArray[5].ToString() != strArray1[0] && strArray[5].ToString() != "15")
                                    {
                                        sMessage = "Event " + strArray1[0] + "/15 (SPAIndicationOffEventCode)is not configured for channel " + strArray[2] + " in SPC(" + doiProperty.Caption + ")" + "\n";
                                        if (!DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage.Contains(sMessage))
                                            DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage += sMessage;
                                    }

                                    // Same two-way acceptance for the on code: a warning appears
                                    // only when the code matches neither the reference value nor
                                    // "16".
                                    if (strArray[6].ToString() != strArray1[1] && strArray[6].ToString() != "16")
                                    {
                                        sMessage = "Event " + strArray1[1] + "/16 (SPAIndicationOnEventCode)is not configured for channel " + strArray[2] + " in SPC(" + doiProperty.Caption + ")" + "\n";
                                        if (!DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage.Contains(sMessage))
                                            DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage += sMessage;
                                    }
                                }
                            }
                            else if (doiProperty.Caption == "BlkCls")
                            {
                                // These comparisons do not trim, so " 85" goes to the Type2
                                // branch.
                                if (strArray[2].ToString().Equals("250") || strArray[2].ToString().Equals("85"))
                                {
                                    sValue = "//Mask/SPC/Type1/Address";

                                    XmlNode node = xmlDoc.SelectSingleNode(sValue);
                                    if (node != null)
                                    {
                                        str = node.Attributes["Value"].Value;
                                        String[] strArray1 = str.Split(",".ToCharArray());
                                        if (strArray[5].ToString() != strArray1[0])
                                        {
                                            sMessage = "Event " + strArray1[0] + " (SPAIndicationOffEventCode)is not configured for channel " + strArray[2] + " in SPC(" + doiProperty.Caption + ")" + "\n";
                                            if (!DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage.Contains(sMessage))
                                                DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage += sMessage;
                                        }
                                        if (strArray[6].ToString() != strArray1[1])
                                        {
                                            sMessage = "Event " + strArray1[1] + " (SPAIndicationOnEventCode)is not configured for channel " + strArray[2] + " in SPC(" + doiProperty.Caption + ")" + "\n";
                                            if (!DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage.Contains(sMessage))
                                                DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage += sMessage;
                                        }
                                    }
                                }
                                else
                                {
                                    // Type2 is the expectation for BlkCls on every channel other
                                    // than 250 and 85.
                                    sValue = "//Mask/SPC/Type2/Address";

                                    XmlNode node = xmlDoc.SelectSingleNode(sValue);
                                    if (node != null)
                                    {
                                        str = node.Attributes["Value"].Value;
                                        String[] strArray1 = str.Split(",".ToCharArray());
                                        if (strArray[5].ToString() != strArray1[0])
                                        {
                                            sMessage = "Event " + strArray1[0] + " (SPAIndicationOffEventCode)is not configured for channel " + strArray[2] + " in SPC(" + doiProperty.Caption + ")" + "\n";
                                            if (!DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage.Contains(sMessage))
                                                DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage += sMessage;
                                        }
                                        if (strArray[6].ToString() != strArray1[1])
                                        {
                                            sMessage = "Event " + strArray1[1] + " (SPAIndicationOnEventCode)is not configured for channel " + strArray[2] + " in SPC(" + doiProperty.Caption + ")" + "\n";
                                            if (!DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage.Contains(sMessage))
                                                DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage += sMessage;
                                        }
                                    }
                                }
                            }
                            else if (doiProperty.Caption == "SPCSOBinary WriteSwitching object 0-1" ||
                               doiProperty.Caption == "SPCSOSwitching object 0-1Switching object 1-0" || doiProperty.Caption == "SPCSOSwitching object 1-0Switching object 0-1")
                            {
                                sValue = "//Mask/SPC/Type3/Address";

                                XmlNode node = xmlDoc.SelectSingleNode(sValue);
                                if (node != null)
                                {
                                    str = node.Attributes["Value"].Value;
                                    String[] strArray1 = str.Split(",".ToCharArray());
                                    if (strArray[5].ToString() != strArray1[0])
                                    {
                                        // This warning omits the caption, so two such objects on
                                        // the same channel with the same expected code produce one
                                        // line, which the duplicate test then keeps only once.
                                        sMessage = "Event " + strArray1[0] + "(SPAIndicationOffEventCode)is not configured for channel " + strArray[2] + " in SPC" + "\n";
                                        if (!DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage.Contains(sMessage))
                                            DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage += sMessage;
                                    }
                                    if (strArray[6].ToString() != strArray1[1])
                                    {
                                        sMessage = "Event " + strArray1[1] + "(SPAIndicationOnEventCode)is not configured for channel " + strArray[2] + " in SPC" + "\n";
                                        if (!DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage.Contains(sMessage))
                                            DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage += sMessage;
                                    }
                                }
                            }
                        }
                        break;
                    // ACD field 1 holds the sub-type name; values other than "SPS" and
                    // "SPS_WITH_DIRECTION" are not checked.
                    case (DRAVEVIO.SCLTool.Utilities.SAConstants.ACD):
                        switch (strArray[1].ToString())
                        {
                            // The plain SPS sub-type uses fixed expected codes instead of the
                            // reference file, so these checks run even when ImportEvents.xml is
                            // missing.
                            case "SPS":
                                // Channels in the PDIS list expect off 9 and on 8; all other
                                // channels expect off 1 and on 0. For example channel "271" with
                                // codes 9 and 8 passes, while channel "12" with the same codes
                                // raises two warnings.
                                if (!sAddressPDIS.Contains(strArray[2].Trim()))
                                {
                                    // Channel "0" is exempt, so a defaulted ACD object raises no
                                    // warning.
                                    if (strArray[2].ToString().Trim() != "0")
                                    {
                                        // Fields 5 and 6 hold the general off and on codes for
                                        // this sub-type.
                                        if (strArray[5].ToString() != "1")
                                        {
                                            sMessage = "Event 1 (GeneralSPAOffEventCode)is not configured for channel " + strArray[2] + " in ACD,SPS(" + doiProperty.Caption + ")" + "\n";
                                            if (!DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage.Contains(sMessage))
                                                DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage += sMessage;
                                        }
                                        if (strArray[6].ToString() != "0")
                                        {
                                            sMessage = "Event 0 (GeneralSPAOnEventCode)is not configured for channel " + strArray[2] + " in ACD,SPS(" + doiProperty.Caption + ")" + "\n";
                                            if (!DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage.Contains(sMessage))
                                                DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage += sMessage;
                                        }
                                    }
                                }
                                else
                                {
                                    // The same "0" exemption applies to the PDIS branch, although
                                    // "0" is not in the PDIS list and cannot reach it.
                                    if (strArray[2].ToString().Trim() != "0")
                                    {
                                        // PDIS channels expect off code 9 and on code 8.
                                        if (strArray[5].ToString() != "9")
                                        {
                                            sMessage = "Event 9 (GeneralSPAOffEventCode)is not configured for channel " + strArray[2] + " in ACD,SPS(" + doiProperty.Caption + ")" + "\n";
                                            if (!DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage.Contains(sMessage))
                                                DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage += sMessage;
                                        }
                                        if (strArray[6].ToString() != "8")
                                        {
                                            sMessage = "Event 8 (GeneralSPAOnEventCode)is not configured for channel " + strArray[2] + " in ACD,SPS(" + doiProperty.Caption + ")" + "\n";
                                            if (!DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage.Contains(sMessage))
                                                DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage += sMessage;
                                        }
                                    }
                                }
                                break;
                            // The checks below are separate if statements, not an else chain, but
                            // the channel lists they test are disjoint, so a channel reaches at
                            // most one of them; a channel in none of the lists is not checked.
                            case "SPS_WITH_DIRECTION":
                                // Type1 compares eight values: general off/on at fields 5 and 6,
                                // then phase A at 17 and 18, B at 28 and 29 and C at 39 and 40,
                                // matched in order with reference values 0 to 7.
                                if (sAddrType1.Contains(strArray[2].Trim()))
                                {
                                    sValue = "//Mask/ACD/Type1/Address";

                                    XmlNode node = xmlDoc.SelectSingleNode(sValue);
                                    if (node != null)
                                    {
                                        str = node.Attributes["Value"].Value;
                                        String[] strArray1 = str.Split(",".ToCharArray());
                                        // This message has no space after "Event", so it reads
                                        // differently from the on-code message below; the
                                        // duplicate test treats the two forms as different text.
                                        if (strArray[5].ToString() != strArray1[0])
                                        {
                                            sMessage = "Event" + strArray1[0] + "(GeneralSPAOffEventCode) is not configured for channel " + strArray[2] + " in ACD,SPS_WITH_DIRECTION" + "\n";
                                            if (!DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage.Contains(sMessage))
                                                DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage += sMessage;
                                        }

                                        if (strArray[6].ToString() != strArray1[1])
                                        {
                                            sMessage = "Event " + strArray1[1] + " (GeneralSPAOnEventCode) is not configured for channel " + strArray[2] + " in ACD,SPS_WITH_DIRECTION" + "\n";
                                            if (!DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage.Contains(sMessage))
                                                DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage += sMessage;
                                        }

                                        // From here on the string needs at least 41 fields; a
                                        // shorter one stops the check at the first missing index,
                                        // keeping any warnings already added.
                                        if (strArray[17].ToString() != strArray1[2])
                                        {
                                            sMessage = "Event " + strArray1[2] + "(PhaseASPAOffEventCode) is not configured for channel " + strArray[2] + " in ACD,SPS_WITH_DIRECTION" + "\n";
                                            if (!DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage.Contains(sMessage))
                                                DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage += sMessage;
                                        }

                                        if (strArray[18].ToString() != strArray1[3])
                                        {
                                            sMessage = "Event " + strArray1[3] + "(PhaseASPAOnEventCode) is not configured for channel " + strArray[2] + " in ACD,SPS_WITH_DIRECTION" + "\n";
                                            if (!DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage.Contains(sMessage))
                                                DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage += sMessage;
                                        }

                                        if (strArray[28].ToString() != strArray1[4])
                                        {
                                            sMessage = "Event " + strArray1[4] + " (PhaseBSPAOffEventCode) is not configured for channel " + strArray[2] + " in ACD,SPS_WITH_DIRECTION" + "\n";
                                            if (!DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage.Contains(sMessage))
                                                DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage += sMessage;
                                        }

                                        if (strArray[29].ToString() != strArray1[5])
                                        {
                                            sMessage = "Event " + strArray1[5] + "(PhaseBSPAOnEventCode) is not configured for channel " + strArray[2] + " in ACD,SPS_WITH_DIRECTION" + "\n";
                                            if (!DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage.Contains(sMessage))
                                                DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage += sMessage;
                                        }


                                        if (strArray[39].ToString() != strArray1[6])
                                        {
                                            sMessage = "Event " + strArray1[6] + " (PhaseCSPAOffEventCode) is not configured for channel " + strArray[2] + " in ACD,SPS_WITH_DIRECTION" + "\n";
                                            if (!DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage.Contains(sMessage))
                                                DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage += sMessage;
                                        }

                                        if (strArray[40].ToString() != strArray1[7])
                                        {
                                            sMessage = "Event " + strArray1[7] + " (PhaseCSPAOnEventCode) is not configured for channel " + strArray[2] + " in ACD,SPS_WITH_DIRECTION" + "\n";
                                            if (!DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage.Contains(sMessage))
                                                DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage += sMessage;
                                        }

                                    }
                                }

                                // Type2 adds the three directional general codes at fields 10 to
                                // 12, so the phase codes move to reference values 5 to 10.
                                if (sAddrType2.Contains(strArray[2].Trim()))
                                {
                                    sValue = "//Mask/ACD/Type2/Address";

                                    XmlNode node = xmlDoc.SelectSingleNode(sValue);
                                    if (node != null)
                                    {
                                        str = node.Attributes["Value"].Value;
                                        String[] strArray1 = str.Split(",".ToCharArray());
                                        if (strArray[5].ToString() != strArray1[0])
                                        {
                                            sMessage = "Event" + strArray1[0] + "(GeneralSPAOffEventCode) is not configured for channel " + strArray[2] + " in ACD,SPS_WITH_DIRECTION" + "\n";
                                            if (!DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage.Contains(sMessage))
                                                DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage += sMessage;
                                        }

                                        if (strArray[6].ToString() != strArray1[1])
                                        {
                                            sMessage = "Event " + strArray1[1] + "(GeneralSPAOnEventCode) is not configured for channel " + strArray[2] + " in ACD,SPS_WITH_DIRECTION" + "\n";
                                            if (!DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage.Contains(sMessage))
                                                DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage += sMessage;
                                        }

                                        // Fields 10, 11 and 12 are matched with reference values
                                        // 2, 3 and 4, the codes the messages label as directional
                                        // unknown, forward and backward.
                                        if (strArray[10].ToString() != strArray1[2])
                                        {
                                            sMessage = "Event " + strArray1[2] + " (DirectionalGeneralUnknownEventCode) is not configured for channel " + strArray[2] + " in ACD,SPS_WITH_DIRECTION" + "\n";
                                            if (!DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage.Contains(sMessage))
                                                DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage += sMessage;
                                        }

                                        if (strArray[11].ToString() != strArray1[3])
                                        {
                                            sMessage = "Event " + strArray1[3] + " (DirectionalGeneralForwardEventCode) is not configured for channel " + strArray[2] + " in ACD,SPS_WITH_DIRECTION" + "\n";
                                            if (!DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage.Contains(sMessage))
                                                DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage += sMessage;
                                        }

                                        if (strArray[12].ToString() != strArray1[4])
                                        {
                                            sMessage = "Event " + strArray1[4] + " (DirectionalGeneralBackwardEventCode) is not configured for channel " + strArray[2] + " in ACD,SPS_WITH_DIRECTION" + "\n";
                                            if (!DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage.Contains(sMessage))
                                                DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage += sMessage;
                                        }

                                        // Phase comparisons use the same address fields as Type1
                                        // (17, 18, 28, 29, 39, 40), only their position in the
                                        // reference list changes.
                                        if (strArray[17].ToString() != strArray1[5])
                                        {
                                            sMessage = "Event " + strArray1[5] + " (PhaseASPAOffEventCode) is not configured for channel " + strArray[2] + " in ACD,SPS_WITH_DIRECTION" + "\n";
                                            if (!DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage.Contains(sMessage))
                                                DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage += sMessage;
                                        }

                                        if (strArray[18].ToString() != strArray1[6])
                                        {
                                            sMessage = "Event " + strArray1[6] + " (PhaseASPAOnEventCode) is not configured for channel " + strArray[2] + " in ACD,SPS_WITH_DIRECTION" + "\n";
                                            if (!DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage.Contains(sMessage))
                                                DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage += sMessage;
                                        }

                                        if (strArray[28].ToString() != strArray1[7])
                                        {
                                            sMessage = "Event " + strArray1[7] + " (PhaseBSPAOffEventCode) is not configured for channel " + strArray[2] + " in ACD,SPS_WITH_DIRECTION" + "\n";
                                            if (!DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage.Contains(sMessage))
                                                DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage += sMessage;
                                        }

                                        if (strArray[29].ToString() != strArray1[8])
                                        {
                                            sMessage = "Event " + strArray1[8] + " (PhaseBSPAOnEventCode) is not configured for channel " + strArray[2] + " in ACD,SPS_WITH_DIRECTION" + "\n";
                                            if (!DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage.Contains(sMessage))
                                                DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage += sMessage;
                                        }


                                        if (strArray[39].ToString() != strArray1[9])
                                        {
                                            sMessage = "Event " + strArray1[9] + " (PhaseCSPAOffEventCode) is not configured for channel " + strArray[2] + " in ACD,SPS_WITH_DIRECTION" + "\n";
                                            if (!DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage.Contains(sMessage))
                                                DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage += sMessage;
                                        }

                                        if (strArray[40].ToString() != strArray1[10])
                                        {
                                            sMessage = "Event " + strArray1[10] + " (PhaseCSPAOnEventCode) is not configured for channel " + strArray[2] + " in ACD,SPS_WITH_DIRECTION" + "\n";
                                            if (!DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage.Contains(sMessage))
                                                DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage += sMessage;
                                        }
                                    }
                                }

                                // Type3 checks only general off/on and the three directional
                                // general codes, five reference values in all.
                                if (sAddrType3.Contains(strArray[2].Trim()))
                                {
                                    sValue = "//Mask/ACD/Type3/Address";

                                    XmlNode node = xmlDoc.SelectSingleNode(sValue);
                                    if (node != null)
                                    {
                                        str = node.Attributes["Value"].Value;
                                        String[] strArray1 = str.Split(",".ToCharArray());
                                        if (strArray[5].ToString() != strArray1[0])
                                        {
                                            sMessage = "Event" + strArray1[0] + "(GeneralSPAOffEventCode) is not configured for channel " + strArray[2] + " in ACD,SPS_WITH_DIRECTION" + "\n";
                                            if (!DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage.Contains(sMessage))
                                                DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage += sMessage;
                                        }

                                        if (strArray[6].ToString() != strArray1[1])
                                        {
                                            sMessage = "Event " + strArray1[1] + "(GeneralSPAOnEventCode) is not configured for channel " + strArray[2] + " in ACD,SPS_WITH_DIRECTION" + "\n";
                                            if (!DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage.Contains(sMessage))
                                                DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage += sMessage;
                                        }

                                        if (strArray[10].ToString() != strArray1[2])
                                        {
                                            sMessage = "Event " + strArray1[2] + " (DirectionalGeneralUnknownEventCode) is not configured for channel " + strArray[2] + " in ACD,SPS_WITH_DIRECTION" + "\n";
                                            if (!DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage.Contains(sMessage))
                                                DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage += sMessage;
                                        }

                                        if (strArray[11].ToString() != strArray1[3])
                                        {
                                            sMessage = "Event " + strArray1[3] + " (DirectionalGeneralForwardEventCode) is not configured for channel " + strArray[2] + " in ACD,SPS_WITH_DIRECTION" + "\n";
                                            if (!DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage.Contains(sMessage))
                                                DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage += sMessage;
                                        }

                                        if (strArray[12].ToString() != strArray1[4])
                                        {
                                            sMessage = "Event " + strArray1[4] + " (DirectionalGeneralBackwardEventCode) is not configured for channel " + strArray[2] + " in ACD,SPS_WITH_DIRECTION" + "\n";
                                            if (!DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage.Contains(sMessage))
                                                DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage += sMessage;
                                        }
                                    }
                                }

                                // Channel 81 uses the Type4 entry: thirteen values covering
                                // general, directional general, the three phases and the neutral
                                // codes at fields 50 and 51, so the address must have at least 52
                                // fields.
                                if (sAddrType6.Contains(strArray[2].Trim()))
                                {
                                    sValue = "//Mask/ACD/Type4/Address";

                                    XmlNode node = xmlDoc.SelectSingleNode(sValue);
                                    if (node != null)
                                    {
                                        str = node.Attributes["Value"].Value;
                                        String[] strArray1 = str.Split(",".ToCharArray());
                                        if (strArray[5].ToString() != strArray1[0])
                                        {
                                            sMessage = "Event" + strArray1[0] + "(GeneralSPAOffEventCode) is not configured for channel " + strArray[2] + " in ACD,SPS_WITH_DIRECTION" + "\n";
                                            if (!DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage.Contains(sMessage))
                                                DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage += sMessage;
                                        }

                                        if (strArray[6].ToString() != strArray1[1])
                                        {
                                            sMessage = "Event " + strArray1[1] + "(GeneralSPAOnEventCode) is not configured for channel " + strArray[2] + " in ACD,SPS_WITH_DIRECTION" + "\n";
                                            if (!DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage.Contains(sMessage))
                                                DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage += sMessage;
                                        }

                                        if (strArray[10].ToString() != strArray1[2])
                                        {
                                            sMessage = "Event " + strArray1[2] + " (DirectionalGeneralUnknownEventCode) is not configured for channel " + strArray[2] + " in ACD,SPS_WITH_DIRECTION" + "\n";
                                            if (!DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage.Contains(sMessage))
                                                DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage += sMessage;
                                        }

                                        if (strArray[11].ToString() != strArray1[3])
                                        {
                                            sMessage = "Event " + strArray1[3] + " (DirectionalGeneralForwardEventCode) is not configured for channel " + strArray[2] + " in ACD,SPS_WITH_DIRECTION" + "\n";
                                            if (!DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage.Contains(sMessage))
                                                DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage += sMessage;
                                        }

                                        if (strArray[12].ToString() != strArray1[4])
                                        {
                                            sMessage = "Event " + strArray1[4] + " (DirectionalGeneralBackwardEventCode) is not configured for channel " + strArray[2] + " in ACD,SPS_WITH_DIRECTION" + "\n";
                                            if (!DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage.Contains(sMessage))
                                                DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage += sMessage;
                                        }

                                        if (strArray[17].ToString() != strArray1[5])
                                        {
                                            sMessage = "Event " + strArray1[5] + " (PhaseASPAOffEventCode) is not configured for channel " + strArray[2] + " in ACD,SPS_WITH_DIRECTION" + "\n";
                                            if (!DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage.Contains(sMessage))
                                                DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage += sMessage;
                                        }

                                        if (strArray[18].ToString() != strArray1[6])
                                        {
                                            sMessage = "Event " + strArray1[6] + " (PhaseASPAOnEventCode) is not configured for channel " + strArray[2] + " in ACD,SPS_WITH_DIRECTION" + "\n";
                                            if (!DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage.Contains(sMessage))
                                                DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage += sMessage;
                                        }

                                        if (strArray[28].ToString() != strArray1[7])
                                        {
                                            sMessage = "Event " + strArray1[7] + " (PhaseBSPAOffEventCode) is not configured for channel " + strArray[2] + " in ACD,SPS_WITH_DIRECTION" + "\n";
                                            if (!DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage.Contains(sMessage))
                                                DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage += sMessage;
                                        }

                                        if (strArray[29].ToString() != strArray1[8])
                                        {
                                            sMessage = "Event " + strArray1[8] + " (PhaseBSPAOnEventCode) is not configured for channel " + strArray[2] + " in ACD,SPS_WITH_DIRECTION" + "\n";
                                            if (!DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage.Contains(sMessage))
                                                DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage += sMessage;
                                        }

                                        if (strArray[39].ToString() != strArray1[9])
                                        {
                                            sMessage = "Event " + strArray1[9] + " (PhaseCSPAOffEventCode) is not configured for channel " + strArray[2] + " in ACD,SPS_WITH_DIRECTION" + "\n";
                                            if (!DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage.Contains(sMessage))
                                                DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage += sMessage;
                                        }

                                        if (strArray[40].ToString() != strArray1[10])
                                        {
                                            sMessage = "Event " + strArray1[10] + " (PhaseCSPAOnEventCode) is not configured for channel " + strArray[2] + " in ACD,SPS_WITH_DIRECTION" + "\n";
                                            if (!DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage.Contains(sMessage))
                                                DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage += sMessage;
                                        }

                                        // Neutral off and on at fields 50 and 51 are matched with
                                        // reference values 11 and 12.
                                        if (strArray[50].ToString() != strArray1[11])
                                        {
                                            sMessage = "Event " + strArray1[11] + " (NeutralSPAOffEventCode) is not configured for channel " + strArray[2] + " in ACD,SPS_WITH_DIRECTION" + "\n";
                                            if (!DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage.Contains(sMessage))
                                                DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage += sMessage;
                                        }

                                        if (strArray[51].ToString() != strArray1[12])
                                        {
                                            sMessage = "Event " + strArray1[12] + " (NeutralSPAOnEventCode) is not configured for channel " + strArray[2] + " in ACD,SPS_WITH_DIRECTION" + "\n";
                                            if (!DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage.Contains(sMessage))
                                                DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage += sMessage;
                                        }


                                    }
                                }

                                // Channel 260 uses the Type5 entry with only the general off/on
                                // codes compared.
                                if (strArray[2].Trim() == "260")
                                {
                                    sValue = "//Mask/ACD/Type5/Address";

                                    XmlNode node = xmlDoc.SelectSingleNode(sValue);
                                    if (node != null)
                                    {
                                        str = node.Attributes["Value"].Value;
                                        String[] strArray1 = str.Split(",".ToCharArray());
                                        if (strArray[5].ToString() != strArray1[0])
                                        {
                                            sMessage = "Event" + strArray1[0] + "(GeneralSPAOffEventCode) is not configured for channel " + strArray[2] + " in ACD,SPS_WITH_DIRECTION" + "\n";
                                            if (!DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage.Contains(sMessage))
                                                DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage += sMessage;
                                        }

                                        if (strArray[6].ToString() != strArray1[1])
                                        {
                                            sMessage = "Event " + strArray1[1] + "(GeneralSPAOnEventCode) is not configured for channel " + strArray[2] + " in ACD,SPS_WITH_DIRECTION" + "\n";
                                            if (!DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage.Contains(sMessage))
                                                DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage += sMessage;
                                        }

                                    }
                                }

                                if (strArray[2].Trim() == "257")
                                {
                                    sValue = "//Mask/ACD/Type6/Address";

                                    XmlNode node = xmlDoc.SelectSingleNode(sValue);
                                    if (node != null)
                                    {
                                        str = node.Attributes["Value"].Value;
                                        String[] strArray1 = str.Split(",".ToCharArray());
                                    }
                                }

                                // Channels 220 to 227 use the Type7 entry: general off/on and
                                // neutral off/on, with the neutral codes matched against reference
                                // values 2 and 3.
                                if (sAddrType4.Contains(strArray[2].Trim()))
                                {
                                    sValue = "//Mask/ACD/Type7/Address";

                                    XmlNode node = xmlDoc.SelectSingleNode(sValue);
                                    if (node != null)
                                    {
                                        str = node.Attributes["Value"].Value;
                                        String[] strArray1 = str.Split(",".ToCharArray());
                                        if (strArray[5].ToString() != strArray1[0])
                                        {
                                            sMessage = "Event" + strArray1[0] + "(GeneralSPAOffEventCode) is not configured for channel " + strArray[2] + " in ACD,SPS_WITH_DIRECTION" + "\n";
                                            if (!DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage.Contains(sMessage))
                                                DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage += sMessage;
                                        }

                                        if (strArray[6].ToString() != strArray1[1])
                                        {
                                            sMessage = "Event " + strArray1[1] + "(GeneralSPAOnEventCode) is not configured for channel " + strArray[2] + " in ACD,SPS_WITH_DIRECTION" + "\n";
                                            if (!DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage.Contains(sMessage))
                                                DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage += sMessage;
                                        }

                                        if (strArray[50].ToString() != strArray1[2])
                                        {
                                            sMessage = "Event " + strArray1[2] + " (NeutralSPAOffEventCode) is not configured for channel " + strArray[2] + " in ACD,SPS_WITH_DIRECTION" + "\n";
                                            if (!DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage.Contains(sMessage))
                                                DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage += sMessage;
                                        }

                                        if (strArray[51].ToString() != strArray1[3])
                                        {
                                            sMessage = "Event " + strArray1[3] + " (NeutralSPAOnEventCode) is not configured for channel " + strArray[2] + " in ACD,SPS_WITH_DIRECTION" + "\n";
                                            if (!DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage.Contains(sMessage))
                                                DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage += sMessage;
                                        }

                                    }
                                }

                                // Channels 230 to 237 use the Type8 entry with ten values: general
                                // off/on, directional general at 10 to 12, neutral at 50 and 51,
                                // and directional neutral at 55 to 57, so the address needs at
                                // least 58 fields.
                                if (sAddrType5.Contains(strArray[2].Trim()))
                                {
                                    sValue = "//Mask/ACD/Type8/Address";

                                    XmlNode node = xmlDoc.SelectSingleNode(sValue);
                                    if (node != null)
                                    {
                                        str = node.Attributes["Value"].Value;
                                        String[] strArray1 = str.Split(",".ToCharArray());
                                        if (strArray[5].ToString() != strArray1[0])
                                        {
                                            sMessage = "Event" + strArray1[0] + "(GeneralSPAOffEventCode) is not configured for channel " + strArray[2] + " in ACD,SPS_WITH_DIRECTION" + "\n";
                                            if (!DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage.Contains(sMessage))
                                                DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage += sMessage;
                                        }

                                        if (strArray[6].ToString() != strArray1[1])
                                        {
                                            sMessage = "Event " + strArray1[1] + "(GeneralSPAOnEventCode) is not configured for channel " + strArray[2] + " in ACD,SPS_WITH_DIRECTION" + "\n";
                                            if (!DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage.Contains(sMessage))
                                                DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage += sMessage;
                                        }

                                        if (strArray[10].ToString() != strArray1[2])
                                        {
                                            sMessage = "Event " + strArray1[2] + " (DirectionalGeneralUnknownEventCode) is not configured for channel " + strArray[2] + " in ACD,SPS_WITH_DIRECTION" + "\n";
                                            if (!DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage.Contains(sMessage))
                                                DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage += sMessage;
                                        }

                                        if (strArray[11].ToString() != strArray1[3])
                                        {
                                            sMessage = "Event " + strArray1[3] + " (DirectionalGeneralForwardEventCode) is not configured for channel " + strArray[2] + " in ACD,SPS_WITH_DIRECTION" + "\n";
                                            if (!DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage.Contains(sMessage))
                                                DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage += sMessage;
                                        }

                                        if (strArray[12].ToString() != strArray1[4])
                                        {
                                            sMessage = "Event " + strArray1[4] + " (DirectionalGeneralBackwardEventCode) is not configured for channel " + strArray[2] + " in ACD,SPS_WITH_DIRECTION" + "\n";
                                            if (!DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage.Contains(sMessage))
                                                DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage += sMessage;
                                        }

                                        if (strArray[50].ToString() != strArray1[5])
                                        {
                                            sMessage = "Event " + strArray1[5] + " (NeutralSPAOffEventCode) is not configured for channel " + strArray[2] + " in ACD,SPS_WITH_DIRECTION" + "\n";
                                            if (!DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage.Contains(sMessage))
                                                DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage += sMessage;
                                        }

                                        if (strArray[51].ToString() != strArray1[6])
                                        {
                                            sMessage = "Event " + strArray1[6] + " (NeutralSPAOnEventCode) is not configured for channel " + strArray[2] + " in ACD,SPS_WITH_DIRECTION" + "\n";
                                            if (!DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage.Contains(sMessage))
                                                DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage += sMessage;
                                        }

                                        // Fields 55, 56 and 57 are matched with reference values
                                        // 7, 8 and 9, the codes the messages label as directional
                                        // neutral unknown, forward and backward.
                                        if (strArray[55].ToString() != strArray1[7])
                                        {
                                            sMessage = "Event " + strArray1[7] + " (DirectionalNeutralUnknownEventCode) is not configured for channel " + strArray[2] + " in ACD,SPS_WITH_DIRECTION" + "\n";
                                            if (!DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage.Contains(sMessage))
                                                DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage += sMessage;
                                        }

                                        if (strArray[56].ToString() != strArray1[8])
                                        {
                                            sMessage = "Event " + strArray1[8] + " (DirectionalNeutralForwardEventCode) is not configured for channel " + strArray[2] + " in ACD,SPS_WITH_DIRECTION" + "\n";
                                            if (!DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage.Contains(sMessage))
                                                DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage += sMessage;
                                        }

                                        if (strArray[57].ToString() != strArray1[9])
                                        {
                                            sMessage = "Event " + strArray1[9] + " (DirectionalNeutralbackwardEventCode) is not configured for channel " + strArray[2] + " in ACD,SPS_WITH_DIRECTION" + "\n";
                                            if (!DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage.Contains(sMessage))
                                                DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage += sMessage;
                                        }

                                    }
                                }

                                if (strArray[2].Trim() == "256")
                                {
                                    sValue = "//Mask/ACD/Type9/Address";

                                    XmlNode node = xmlDoc.SelectSingleNode(sValue);
                                    if (node != null)
                                    {
                                        str = node.Attributes["Value"].Value;
                                        String[] strArray1 = str.Split(",".ToCharArray());
                                    }
                                }

                                if (sAddrType7.Contains(strArray[2].Trim()))
                                {
                                    sValue = "//Mask/ACD/Type10/Address";

                                    XmlNode node = xmlDoc.SelectSingleNode(sValue);
                                    if (node != null)
                                    {
                                        str = node.Attributes["Value"].Value;
                                        String[] strArray1 = str.Split(",".ToCharArray());
                                        if (strArray[5].ToString() != strArray1[0])
                                        {
                                            sMessage = "Event" + strArray1[0] + "(GeneralSPAOffEventCode) is not configured for channel " + strArray[2] + " in ACD,SPS_WITH_DIRECTION" + "\n";
                                            if (!DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage.Contains(sMessage))
                                                DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage += sMessage;
                                        }

                                        if (strArray[6].ToString() != strArray1[1])
                                        {
                                            sMessage = "Event " + strArray1[1] + "(GeneralSPAOnEventCode) is not configured for channel " + strArray[2] + " in ACD,SPS_WITH_DIRECTION" + "\n";
                                            if (!DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage.Contains(sMessage))
                                                DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage += sMessage;
                                        }

                                        if (strArray[17].ToString() != strArray1[2])
                                        {
                                            sMessage = "Event " + strArray1[2] + " (PhsA SPA off event) is not configured for channel " + strArray[2] + " in ACD,SPS_WITH_DIRECTION" + "\n";
                                            if (!DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage.Contains(sMessage))
                                                DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage += sMessage;
                                        }

                                        if (strArray[18].ToString() != strArray1[3])
                                        {
                                            sMessage = "Event " + strArray1[3] + " (PhsA SPA on event) is not configured for channel " + strArray[2] + " in ACD,SPS_WITH_DIRECTION" + "\n";
                                            if (!DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage.Contains(sMessage))
                                                DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage += sMessage;
                                        }

                                        if (strArray[28].ToString() != strArray1[4])
                                        {
                                            sMessage = "Event " + strArray1[4] + " (PhsB SPA off event) is not configured for channel " + strArray[2] + " in ACD,SPS_WITH_DIRECTION" + "\n";
                                            if (!DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage.Contains(sMessage))
                                                DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage += sMessage;
                                        }

                                        if (strArray[29].ToString() != strArray1[5])
                                        {
                                            sMessage = "Event " + strArray1[5] + " (PhsB SPA on event) is not configured for channel " + strArray[2] + " in ACD,SPS_WITH_DIRECTION" + "\n";
                                            if (!DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage.Contains(sMessage))
                                                DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage += sMessage;
                                        }

                                        if (strArray[39].ToString() != strArray1[6])
                                        {
                                            sMessage = "Event " + strArray1[6] + " (PhsC SPA off event) is not configured for channel " + strArray[2] + " in ACD,SPS_WITH_DIRECTION" + "\n";
                                            if (!DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage.Contains(sMessage))
                                                DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage += sMessage;
                                        }

                                        if (strArray[40].ToString() != strArray1[7])
                                        {
                                            sMessage = "Event " + strArray1[7] + " (PhsC SPA on event) is not configured for channel " + strArray[2] + " in ACD,SPS_WITH_DIRECTION" + "\n";
                                            if (!DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage.Contains(sMessage))
                                                DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage += sMessage;
                                        }

                                    }
                                }

                                // PDIS channels split into two entries: 270 and 280 use Type13,
                                // the other sixteen channels use Type12.
                                if (sAddressPDIS.Contains(strArray[2].Trim()))
                                {
                                    // The comparison is on untrimmed text, so " 270" passes the
                                    // trimmed list test above but then goes to Type12.
                                    if (strArray[2].ToString() != "270" && strArray[2].ToString() != "280")
                                    {
                                        // Type12 holds thirteen values: general 5 and 6,
                                        // directional 10 to 12, phases at 17/18, 28/29 and 39/40,
                                        // and neutral at 50 and 51.
                                        sValue = "//Mask/ACD/Type12/Address";

                                        XmlNode node = xmlDoc.SelectSingleNode(sValue);
                                        if (node != null)
                                        {
                                            str = node.Attributes["Value"].Value;
                                            String[] strArray1 = str.Split(",".ToCharArray());
                                            if (strArray[5].ToString() != strArray1[0])
                                            {
                                                sMessage = "Event" + strArray1[0] + "(GeneralSPAOffEventCode) is not configured for channel " + strArray[2] + " in ACD,SPS_WITH_DIRECTION" + "\n";
                                                if (!DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage.Contains(sMessage))
                                                    DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage += sMessage;
                                            }

                                            if (strArray[6].ToString() != strArray1[1])
                                            {
                                                sMessage = "Event " + strArray1[1] + "(GeneralSPAOnEventCode) is not configured for channel " + strArray[2] + " in ACD,SPS_WITH_DIRECTION" + "\n";
                                                if (!DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage.Contains(sMessage))
                                                    DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage += sMessage;
                                            }

                                            // Fields 10 to 12 here reuse the general message
                                            // wording, so the warning text does not say which of
                                            // the three codes differs.
                                            if (strArray[10].ToString() != strArray1[2])
                                            {
                                                sMessage = "Event" + strArray1[2] + "(GeneralSPAOffEventCode) is not configured for channel " + strArray[2] + " in ACD,SPS_WITH_DIRECTION" + "\n";
                                                if (!DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage.Contains(sMessage))
                                                    DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage += sMessage;
                                            }

                                            if (strArray[11].ToString() != strArray1[3])
                                            {
                                                sMessage = "Event " + strArray1[3] + "(GeneralSPAOnEventCode) is not configured for channel " + strArray[2] + " in ACD,SPS_WITH_DIRECTION" + "\n";
                                                if (!DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage.Contains(sMessage))
                                                    DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage += sMessage;
                                            }

                                            if (strArray[12].ToString() != strArray1[4])
                                            {
                                                sMessage = "Event " + strArray1[4] + "(GeneralSPAOnEventCode) is not configured for channel " + strArray[2] + " in ACD,SPS_WITH_DIRECTION" + "\n";
                                                if (!DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage.Contains(sMessage))
                                                    DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage += sMessage;
                                            }

                                            if (strArray[17].ToString() != strArray1[5])
                                            {
                                                sMessage = "Event " + strArray1[5] + " (PhsA SPA off event) is not configured for channel " + strArray[2] + " in ACD,SPS_WITH_DIRECTION" + "\n";
                                                if (!DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage.Contains(sMessage))
                                                    DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage += sMessage;
                                            }

                                            if (strArray[18].ToString() != strArray1[6])
                                            {
                                                sMessage = "Event " + strArray1[6] + " (PhsA SPA on event) is not configured for channel " + strArray[2] + " in ACD,SPS_WITH_DIRECTION" + "\n";
                                                if (!DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage.Contains(sMessage))
                                                    DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage += sMessage;
                                            }

                                            if (strArray[28].ToString() != strArray1[7])
                                            {
                                                sMessage = "Event " + strArray1[7] + " (PhsB SPA off event) is not configured for channel " + strArray[2] + " in ACD,SPS_WITH_DIRECTION" + "\n";
                                                if (!DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage.Contains(sMessage))
                                                    DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage += sMessage;
                                            }

                                            if (strArray[29].ToString() != strArray1[8])
                                            {
                                                sMessage = "Event " + strArray1[8] + " (PhsB SPA on event) is not configured for channel " + strArray[2] + " in ACD,SPS_WITH_DIRECTION" + "\n";
                                                if (!DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage.Contains(sMessage))
                                                    DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage += sMessage;
                                            }

                                            if (strArray[39].ToString() != strArray1[9])
                                            {
                                                sMessage = "Event " + strArray1[9] + " (PhsC SPA off event) is not configured for channel " + strArray[2] + " in ACD,SPS_WITH_DIRECTION" + "\n";
                                                if (!DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage.Contains(sMessage))
                                                    DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage += sMessage;
                                            }

                                            if (strArray[40].ToString() != strArray1[10])
                                            {
                                                sMessage = "Event " + strArray1[10] + " (PhsC SPA on event) is not configured for channel " + strArray[2] + " in ACD,SPS_WITH_DIRECTION" + "\n";
                                                if (!DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage.Contains(sMessage))
                                                    DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage += sMessage;
                                            }

                                            // Fields 50 and 51 are the neutral codes in the ACD
                                            // layout, though these messages reuse the phase C
                                            // wording.
                                            if (strArray[50].ToString() != strArray1[11])
                                            {
                                                sMessage = "Event " + strArray1[11] + " (PhsC SPA off event) is not configured for channel " + strArray[2] + " in ACD,SPS_WITH_DIRECTION" + "\n";
                                                if (!DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage.Contains(sMessage))
                                                    DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage += sMessage;
                                            }

                                            if (strArray[51].ToString() != strArray1[12])
                                            {
                                                sMessage = "Event " + strArray1[12] + " (PhsC SPA on event) is not configured for channel " + strArray[2] + " in ACD,SPS_WITH_DIRECTION" + "\n";
                                                if (!DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage.Contains(sMessage))
                                                    DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage += sMessage;
                                            }

                                        }
                                    }
                                    else
                                    {
                                        // Type13 holds fourteen values: the Type12 set plus field
                                        // 13 after the directional codes, which shifts every later
                                        // comparison by one reference position.
                                        sValue = "//Mask/ACD/Type13/Address";

                                        XmlNode node = xmlDoc.SelectSingleNode(sValue);
                                        if (node != null)
                                        {
                                            str = node.Attributes["Value"].Value;
                                            String[] strArray1 = str.Split(",".ToCharArray());
                                            if (strArray[5].ToString() != strArray1[0])
                                            {
                                                sMessage = "Event" + strArray1[0] + "(GeneralSPAOffEventCode) is not configured for channel " + strArray[2] + " in ACD,SPS_WITH_DIRECTION" + "\n";
                                                if (!DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage.Contains(sMessage))
                                                    DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage += sMessage;
                                            }

                                            if (strArray[6].ToString() != strArray1[1])
                                            {
                                                sMessage = "Event " + strArray1[1] + "(GeneralSPAOnEventCode) is not configured for channel " + strArray[2] + " in ACD,SPS_WITH_DIRECTION" + "\n";
                                                if (!DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage.Contains(sMessage))
                                                    DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage += sMessage;
                                            }

                                            if (strArray[10].ToString() != strArray1[2])
                                            {
                                                sMessage = "Event" + strArray1[2] + "(GeneralSPAOffEventCode) is not configured for channel " + strArray[2] + " in ACD,SPS_WITH_DIRECTION" + "\n";
                                                if (!DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage.Contains(sMessage))
                                                    DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage += sMessage;
                                            }

                                            if (strArray[11].ToString() != strArray1[3])
                                            {
                                                sMessage = "Event " + strArray1[3] + "(GeneralSPAOnEventCode) is not configured for channel " + strArray[2] + " in ACD,SPS_WITH_DIRECTION" + "\n";
                                                if (!DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage.Contains(sMessage))
                                                    DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage += sMessage;
                                            }

                                            if (strArray[12].ToString() != strArray1[4])
                                            {
                                                sMessage = "Event " + strArray1[4] + "(GeneralSPAOnEventCode) is not configured for channel " + strArray[2] + " in ACD,SPS_WITH_DIRECTION" + "\n";
                                                if (!DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage.Contains(sMessage))
                                                    DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage += sMessage;
                                            }

                                            // Field 13 is the extra field compared only for
                                            // channels 270 and 280, matched with reference value
                                            // 5.
                                            if (strArray[13].ToString() != strArray1[5])
                                            {
                                                sMessage = "Event " + strArray1[5] + "(GeneralSPAOnEventCode) is not configured for channel " + strArray[2] + " in ACD,SPS_WITH_DIRECTION" + "\n";
                                                if (!DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage.Contains(sMessage))
                                                    DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage += sMessage;
                                            }

                                            if (strArray[17].ToString() != strArray1[6])
                                            {
                                                sMessage = "Event " + strArray1[6] + " (PhsA SPA off event) is not configured for channel " + strArray[2] + " in ACD,SPS_WITH_DIRECTION" + "\n";
                                                if (!DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage.Contains(sMessage))
                                                    DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage += sMessage;
                                            }

                                            if (strArray[18].ToString() != strArray1[7])
                                            {
                                                sMessage = "Event " + strArray1[7] + " (PhsA SPA on event) is not configured for channel " + strArray[2] + " in ACD,SPS_WITH_DIRECTION" + "\n";
                                                if (!DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage.Contains(sMessage))
                                                    DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage += sMessage;
                                            }

                                            if (strArray[28].ToString() != strArray1[8])
                                            {
                                                sMessage = "Event " + strArray1[8] + " (PhsB SPA off event) is not configured for channel " + strArray[2] + " in ACD,SPS_WITH_DIRECTION" + "\n";
                                                if (!DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage.Contains(sMessage))
                                                    DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage += sMessage;
                                            }

                                            if (strArray[29].ToString() != strArray1[9])
                                            {
                                                sMessage = "Event " + strArray1[9] + " (PhsB SPA on event) is not configured for channel " + strArray[2] + " in ACD,SPS_WITH_DIRECTION" + "\n";
                                                if (!DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage.Contains(sMessage))
                                                    DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage += sMessage;
                                            }

                                            if (strArray[39].ToString() != strArray1[10])
                                            {
                                                sMessage = "Event " + strArray1[10] + " (PhsC SPA off event) is not configured for channel " + strArray[2] + " in ACD,SPS_WITH_DIRECTION" + "\n";
                                                if (!DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage.Contains(sMessage))
                                                    DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage += sMessage;
                                            }

                                            if (strArray[40].ToString() != strArray1[11])
                                            {
                                                sMessage = "Event " + strArray1[11] + " (PhsC SPA on event) is not configured for channel " + strArray[2] + " in ACD,SPS_WITH_DIRECTION" + "\n";
                                                if (!DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage.Contains(sMessage))
                                                    DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage += sMessage;
                                            }

                                            if (strArray[50].ToString() != strArray1[12])
                                            {
                                                sMessage = "Event " + strArray1[12] + " (PhsC SPA off event) is not configured for channel " + strArray[2] + " in ACD,SPS_WITH_DIRECTION" + "\n";
                                                if (!DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage.Contains(sMessage))
                                                    DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage += sMessage;
                                            }

                                            if (strArray[51].ToString() != strArray1[13])
                                            {
                                                sMessage = "Event " + strArray1[13] + " (PhsC SPA on event) is not configured for channel " + strArray[2] + " in ACD,SPS_WITH_DIRECTION" + "\n";
                                                if (!DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage.Contains(sMessage))
                                                    DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage += sMessage;
                                            }

                                        }
                                    }
                                }
                                // Ends the SPS_WITH_DIRECTION checks; warnings from all matched
                                // comparisons have been added by this point.
                                break;
                        }

                        break;
                    // DPC field 1 names the sub-type; only "SPA_4P" and "IND_ONLY" are checked.
                    case (DRAVEVIO.SCLTool.Utilities.SAConstants.DPC):
                        switch (strArray[1].ToString())
                        {
                            // SPA_4P compares six fields with six reference values: 6 to 9 and 13
                            // to 14, which the messages label as invalid, off, on, intermediate,
                            // selected-off and selected-on codes.
                            case "SPA_4P":
                                // Type1 is chosen when ChildDescription contains the first marker
                                // text or field 6 equals "8"; either condition is enough. A null
                                // ChildDescription throws here and the catch ends the check
                                // without a warning.
                                if (doiProperty.ChildDescription.Contains("Earthing SwitchSwitching object 4-4 H") ||
                                    strArray[6].ToString() == "8")
                                {
                                    sValue = "//Mask/DPC4P/Type1/Address";

                                    XmlNode node = xmlDoc.SelectSingleNode(sValue);
                                    if (node != null)
                                    {
                                        str = node.Attributes["Value"].Value;
                                        String[] strArray1 = str.Split(",".ToCharArray());
                                        // Field 6 is compared with reference value 0; when field 6
                                        // selected this branch by being "8", it passes only if the
                                        // reference value is also "8".
                                        if (strArray[6].ToString() != strArray1[0])
                                        {
                                            sMessage = "Event " + strArray1[0] + " (SPAIndicationInvalidEventCode)is not configured for channel " +
                                                strArray[2] + " in DPC_SPA_4P(" + doiProperty.Caption + ")" + "\n";
                                            if (!SCLToolConstants.EventNumberMessage.Contains(sMessage))
                                                SCLToolConstants.EventNumberMessage += sMessage;
                                        }
                                        if (strArray[7].ToString() != strArray1[1])
                                        {
                                            sMessage = "Event " + strArray1[1] + " (SPAIndicationOffEventCode)is not configured for channel " +
                                                strArray[2] + " in DPC_SPA_4P(" + doiProperty.Caption + ")" + "\n";
                                            if (!SCLToolConstants.EventNumberMessage.Contains(sMessage))
                                                SCLToolConstants.EventNumberMessage += sMessage;
                                        }
                                        if (strArray[8].ToString() != strArray1[2])
                                        {
                                            sMessage = "Event " + strArray1[2] + " (SPAIndicationOnEventCode)is not configured for channel " +
                                                strArray[2] + " in DPC_SPA_4P(" + doiProperty.Caption + ")" + "\n";
                                            if (!SCLToolConstants.EventNumberMessage.Contains(sMessage))
                                                SCLToolConstants.EventNumberMessage += sMessage;
                                        }
                                        if (strArray[9].ToString() != strArray1[3])
                                        {
                                            sMessage = "Event " + strArray1[3] + " (SPAIndicationIntermediateEventCode)is not configured for channel " +
                                                strArray[2] + " in DPC_SPA_4P(" + doiProperty.Caption + ")" + "\n";
                                            if (!SCLToolConstants.EventNumberMessage.Contains(sMessage))
                                                SCLToolConstants.EventNumberMessage += sMessage;
                                        }
                                        // Fields 13 and 14 are matched with reference values 4 and
                                        // 5, so the DPC string must have at least 15 fields for
                                        // these checks.
                                        if (strArray[13].ToString() != strArray1[4])
                                        {
                                            sMessage = "Event " + strArray1[4] + " (SPASelectedOffEventCode)is not configured for channel " +
                                                strArray[2] + " in DPC_SPA_4P(" + doiProperty.Caption + ")" + "\n";
                                            if (!SCLToolConstants.EventNumberMessage.Contains(sMessage))
                                                SCLToolConstants.EventNumberMessage += sMessage;
                                        }
                                        if (strArray[14].ToString() != strArray1[5])
                                        {
                                            sMessage = "Event " + strArray1[5] + " (SPASelectedOnEventCode)is not configured for channel " +
                                                strArray[2] + " in DPC_SPA_4P(" + doiProperty.Caption + ")" + "\n";
                                            if (!SCLToolConstants.EventNumberMessage.Contains(sMessage))
                                                SCLToolConstants.EventNumberMessage += sMessage;
                                        }
                                    }
                                }
                                else if (doiProperty.ChildDescription.Contains("DisconnectorSwitching object 4-4 H") ||
                                       strArray[7].ToString() == "2")
                                {
                                    // Type2 is chosen when ChildDescription contains the second
                                    // marker text or field 7 equals "2", but only if the Type1
                                    // test above failed.
                                    sValue = "//Mask/DPC4P/Type2/Address";

                                    XmlNode node = xmlDoc.SelectSingleNode(sValue);
                                    if (node != null)
                                    {
                                        str = node.Attributes["Value"].Value;
                                        String[] strArray1 = str.Split(",".ToCharArray());
                                        if (strArray[6].ToString() != strArray1[0])
                                        {
                                            sMessage = "Event " + strArray1[0] + " (SPAIndicationInvalidEventCode)is not configured for channel " +
                                                strArray[2] + " in DPC_SPA_4P(" + doiProperty.Caption + ")" + "\n";
                                            if (!SCLToolConstants.EventNumberMessage.Contains(sMessage))
                                                SCLToolConstants.EventNumberMessage += sMessage;
                                        }
                                        if (strArray[7].ToString() != strArray1[1])
                                        {
                                            sMessage = "Event " + strArray1[1] + " (SPAIndicationOffEventCode)is not configured for channel " +
                                                strArray[2] + " in DPC_SPA_4P(" + doiProperty.Caption + ")" + "\n";
                                            if (!SCLToolConstants.EventNumberMessage.Contains(sMessage))
                                                SCLToolConstants.EventNumberMessage += sMessage;
                                        }
                                        if (strArray[8].ToString() != strArray1[2])
                                        {
                                            sMessage = "Event " + strArray1[2] + " (SPAIndicationOnEventCode)is not configured for channel " +
                                                strArray[2] + " in DPC_SPA_4P(" + doiProperty.Caption + ")" + "\n";
                                            if (!SCLToolConstants.EventNumberMessage.Contains(sMessage))
                                                SCLToolConstants.EventNumberMessage += sMessage;
                                        }
                                        if (strArray[9].ToString() != strArray1[3])
                                        {
                                            sMessage = "Event " + strArray1[3] + " (SPAIndicationIntermediateEventCode)is not configured for channel " +
                                                strArray[2] + " in DPC_SPA_4P(" + doiProperty.Caption + ")" + "\n";
                                            if (!SCLToolConstants.EventNumberMessage.Contains(sMessage))
                                                SCLToolConstants.EventNumberMessage += sMessage;
                                        }
                                        if (strArray[13].ToString() != strArray1[4])
                                        {
                                            sMessage = "Event " + strArray1[4] + " (SPASelectedOffEventCode)is not configured for channel " +
                                                strArray[2] + " in DPC_SPA_4P(" + doiProperty.Caption + ")" + "\n";
                                            if (!SCLToolConstants.EventNumberMessage.Contains(sMessage))
                                                SCLToolConstants.EventNumberMessage += sMessage;
                                        }
                                        if (strArray[14].ToString() != strArray1[5])
                                        {
                                            sMessage = "Event " + strArray1[5] + " (SPASelectedOnEventCode)is not configured for channel " +
                                                strArray[2] + " in DPC_SPA_4P(" + doiProperty.Caption + ")" + "\n";
                                            if (!SCLToolConstants.EventNumberMessage.Contains(sMessage))
                                                SCLToolConstants.EventNumberMessage += sMessage;
                                        }
                                    }
                                }
                                else
                                {
                                    // Every other SPA_4P object uses Type3 with the same six
                                    // comparisons.
                                    sValue = "//Mask/DPC4P/Type3/Address";

                                    XmlNode node = xmlDoc.SelectSingleNode(sValue);
                                    if (node != null)
                                    {
                                        str = node.Attributes["Value"].Value;
                                        String[] strArray1 = str.Split(",".ToCharArray());
                                        if (strArray[6].ToString() != strArray1[0])
                                        {
                                            sMessage = "Event " + strArray1[0] + " (SPAIndicationInvalidEventCode)is not configured for channel " +
                                                strArray[2] + " in DPC_SPA_4P(" + doiProperty.Caption + ")" + "\n";
                                            if (!SCLToolConstants.EventNumberMessage.Contains(sMessage))
                                                SCLToolConstants.EventNumberMessage += sMessage;
                                        }
                                        if (strArray[7].ToString() != strArray1[1])
                                        {
                                            sMessage = "Event " + strArray1[1] + " (SPAIndicationOffEventCode)is not configured for channel " +
                                                strArray[2] + " in DPC_SPA_4P(" + doiProperty.Caption + ")" + "\n";
                                            if (!SCLToolConstants.EventNumberMessage.Contains(sMessage))
                                                SCLToolConstants.EventNumberMessage += sMessage;
                                        }
                                        if (strArray[8].ToString() != strArray1[2])
                                        {
                                            sMessage = "Event " + strArray1[2] + " (SPAIndicationOnEventCode)is not configured for channel " +
                                                strArray[2] + " in DPC_SPA_4P(" + doiProperty.Caption + ")" + "\n";
                                            if (!SCLToolConstants.EventNumberMessage.Contains(sMessage))
                                                SCLToolConstants.EventNumberMessage += sMessage;
                                        }
                                        if (strArray[9].ToString() != strArray1[3])
                                        {
                                            sMessage = "Event " + strArray1[3] + " (SPAIndicationIntermediateEventCode)is not configured for channel " +
                                                strArray[2] + " in DPC_SPA_4P(" + doiProperty.Caption + ")" + "\n";
                                            if (!SCLToolConstants.EventNumberMessage.Contains(sMessage))
                                                SCLToolConstants.EventNumberMessage += sMessage;
                                        }
                                        if (strArray[13].ToString() != strArray1[4])
                                        {
                                            sMessage = "Event " + strArray1[4] + " (SPASelectedOffEventCode)is not configured for channel " +
                                                strArray[2] + " in DPC_SPA_4P(" + doiProperty.Caption + ")" + "\n";
                                            if (!SCLToolConstants.EventNumberMessage.Contains(sMessage))
                                                SCLToolConstants.EventNumberMessage += sMessage;
                                        }
                                        if (strArray[14].ToString() != strArray1[5])
                                        {
                                            sMessage = "Event " + strArray1[5] + " (SPASelectedOnEventCode)is not configured for channel " +
                                                strArray[2] + " in DPC_SPA_4P(" + doiProperty.Caption + ")" + "\n";
                                            if (!SCLToolConstants.EventNumberMessage.Contains(sMessage))
                                                SCLToolConstants.EventNumberMessage += sMessage;
                                        }
                                    }
                                }
                                break;
                            // IND_ONLY compares only fields 6 to 9 with reference values 0 to 3,
                            // choosing Type1, Type2 or Type3 by the same tests as SPA_4P.
                            case "IND_ONLY":
                                // Channel "390" is exempt from all IND_ONLY checks; the test is on
                                // untrimmed text.
                                if (strArray[2].ToString() != "390")
                                {
                                    // Same selection as SPA_4P: the first marker text or field 6
                                    // "8" picks Type1.
                                    if (doiProperty.ChildDescription.Contains("Earthing SwitchSwitching object 4-4 H") ||
                                      strArray[6].ToString() == "8")
                                    {
                                        sValue = "//Mask/DPCIND/Type1/Address";

                                        XmlNode node = xmlDoc.SelectSingleNode(sValue);
                                        if (node != null)
                                        {
                                            str = node.Attributes["Value"].Value;
                                            String[] strArray1 = str.Split(",".ToCharArray());
                                            // Field 6 against reference value 0; the remaining
                                            // fields follow in order up to field 9.
                                            if (strArray[6].ToString() != strArray1[0])
                                            {
                                                sMessage = "Event " + strArray1[0] + " (SPAIndicationInvalidEventCode)is not configured for channel " +
                                                    strArray[2] + " in DPC_IND_ONLY(" + doiProperty.Caption + ")" + "\n";
                                                if (!SCLToolConstants.EventNumberMessage.Contains(sMessage))
                                                    SCLToolConstants.EventNumberMessage += sMessage;
                                            }
                                            if (strArray[7].ToString() != strArray1[1])
                                            {
                                                sMessage = "Event " + strArray1[1] + " (SPAIndicationOffEventCode)is not configured for channel " +
                                                    strArray[2] + " in DPC_IND_ONLY(" + doiProperty.Caption + ")" + "\n";
                                                if (!SCLToolConstants.EventNumberMessage.Contains(sMessage))
                                                    SCLToolConstants.EventNumberMessage += sMessage;
                                            }
                                            if (strArray[8].ToString() != strArray1[2])
                                            {
                                                sMessage = "Event " + strArray1[2] + " (SPAIndicationOnEventCode)is not configured for channel " +
                                                    strArray[2] + " in DPC_IND_ONLY(" + doiProperty.Caption + ")" + "\n";
                                                if (!SCLToolConstants.EventNumberMessage.Contains(sMessage))
                                                    SCLToolConstants.EventNumberMessage += sMessage;
                                            }
                                            if (strArray[9].ToString() != strArray1[3])
                                            {
                                                sMessage = "Event " + strArray1[3] + " (SPAIndicationIntermediateEventCode)is not configured for channel " +
                                                    strArray[2] + " in DPC_IND_ONLY(" + doiProperty.Caption + ")" + "\n";
                                                if (!SCLToolConstants.EventNumberMessage.Contains(sMessage))
                                                    SCLToolConstants.EventNumberMessage += sMessage;
                                            }
                                        }
                                    }
                                    else if (doiProperty.ChildDescription.Contains("DisconnectorSwitching object 4-4 H") ||
                                       strArray[7].ToString() == "2")
                                    {
                                        // Second marker text or field 7 "2" picks Type2 after
                                        // Type1 has been ruled out.
                                        sValue = "//Mask/DPCIND/Type2/Address";

                                        XmlNode node = xmlDoc.SelectSingleNode(sValue);
                                        if (node != null)
                                        {
                                            str = node.Attributes["Value"].Value;
                                            String[] strArray1 = str.Split(",".ToCharArray());
                                            if (strArray[6].ToString() != strArray1[0])
                                            {
                                                sMessage = "Event " + strArray1[0] + " (SPAIndicationInvalidEventCode)is not configured for channel " +
                                                    strArray[2] + " in DPC_IND_ONLY(" + doiProperty.Caption + ")" + "\n";
                                                if (!SCLToolConstants.EventNumberMessage.Contains(sMessage))
                                                    SCLToolConstants.EventNumberMessage += sMessage;
                                            }
                                            if (strArray[7].ToString() != strArray1[1])
                                            {
                                                sMessage = "Event " + strArray1[1] + " (SPAIndicationOffEventCode)is not configured for channel " +
                                                    strArray[2] + " in DPC_IND_ONLY(" + doiProperty.Caption + ")" + "\n";
                                                if (!SCLToolConstants.EventNumberMessage.Contains(sMessage))
                                                    SCLToolConstants.EventNumberMessage += sMessage;
                                            }
                                            if (strArray[8].ToString() != strArray1[2])
                                            {
                                                sMessage = "Event " + strArray1[2] + " (SPAIndicationOnEventCode)is not configured for channel " +
                                                    strArray[2] + " in DPC_IND_ONLY(" + doiProperty.Caption + ")" + "\n";
                                                if (!SCLToolConstants.EventNumberMessage.Contains(sMessage))
                                                    SCLToolConstants.EventNumberMessage += sMessage;
                                            }
                                            if (strArray[9].ToString() != strArray1[3])
                                            {
                                                sMessage = "Event " + strArray1[3] + " (SPAIndicationIntermediateEventCode)is not configured for channel " +
                                                    strArray[2] + " in DPC_IND_ONLY(" + doiProperty.Caption + ")" + "\n";
                                                if (!SCLToolConstants.EventNumberMessage.Contains(sMessage))
                                                    SCLToolConstants.EventNumberMessage += sMessage;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Every other IND_ONLY object uses the Type3 entry.
                                        sValue = "//Mask/DPCIND/Type3/Address";

                                        XmlNode node = xmlDoc.SelectSingleNode(sValue);
                                        if (node != null)
                                        {
                                            str = node.Attributes["Value"].Value;
                                            String[] strArray1 = str.Split(",".ToCharArray());
                                            if (strArray[6].ToString() != strArray1[0])
                                            {
                                                sMessage = "Event " + strArray1[0] + " (SPAIndicationInvalidEventCode)is not configured for channel " +
                                                    strArray[2] + " in DPC_IND_ONLY(" + doiProperty.Caption + ")" + "\n";
                                                if (!SCLToolConstants.EventNumberMessage.Contains(sMessage))
                                                    SCLToolConstants.EventNumberMessage += sMessage;
                                            }
                                            if (strArray[7].ToString() != strArray1[1])
                                            {
                                                sMessage = "Event " + strArray1[1] + " (SPAIndicationOffEventCode)is not configured for channel " +
                                                    strArray[2] + " in DPC_IND_ONLY(" + doiProperty.Caption + ")" + "\n";
                                                if (!SCLToolConstants.EventNumberMessage.Contains(sMessage))
                                                    SCLToolConstants.EventNumberMessage += sMessage;
                                            }
                                            if (strArray[8].ToString() != strArray1[2])
                                            {
                                                sMessage = "Event " + strArray1[2] + " (SPAIndicationOnEventCode)is not configured for channel " +
                                                    strArray[2] + " in DPC_IND_ONLY(" + doiProperty.Caption + ")" + "\n";
                                                if (!SCLToolConstants.EventNumberMessage.Contains(sMessage))
                                                    SCLToolConstants.EventNumberMessage += sMessage;
                                            }
                                            if (strArray[9].ToString() != strArray1[3])
                                            {
                                                sMessage = "Event " + strArray1[3] + " (SPAIndicationIntermediateEventCode)is not configured for channel " +
                                                    strArray[2] + " in DPC_IND_ONLY(" + doiProperty.Caption + ")" + "\n";
                                                if (!SCLToolConstants.EventNumberMessage.Contains(sMessage))
                                                    SCLToolConstants.EventNumberMessage += sMessage;
                                            }
                                        }
                                    }
                                }
                                // Ends the IND_ONLY checks; selected-state codes are not compared
                                // for this sub-type.
                                break;
                        }
                        // Ends the DPC checks; an unknown DPC sub-type name leaves the warnings
                        // unchanged.
                        break;
                }
            }
            catch (Exception)
            {}
            
        }
           
    }
}
