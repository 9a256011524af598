/*
 * Turns a data-object type string into the matching DOIProperties subclass, copying the common
 * fields from the supplied object, and then fills in its address values. DPC and ACD types are
 * passed to their own subtype factories; every other listed type is built directly. After
 * construction, the address is parsed from sAddr when one is given, and defaults are applied
 * otherwise, both through DOITypeBuilder. Exceptions from that step are shown as an error message
 * and are not rethrown. Each DPC variant object holds references to one object of every DPC
 * variant, with the slot for its own variant pointing back at itself.
 */
using System;
using DRAVEVIO.SCLTool.Utilities;

namespace DRAVEVIO.SCLTool.TreeNodes.TreeNodeProperties
{
    public class DOI_Properties_Factory
    {
        /// <summary>
        /// One builder per factory instance, reused by every call to AssignPropertyUsingsAddr.
        /// </summary>
        private readonly DOITypeBuilder _doiTypeBuilder = new DOITypeBuilder();
        /// <summary>
        /// Used only to show the error message when address assignment throws.
        /// </summary>
        private readonly SCLToolException _sclToolMsg = new SCLToolException();

        /// <summary>
        /// This method gets the type of the DOIProperty.
        /// Depending on the DOIProperty, the Properties are assigned.
        /// </summary>
        /// <param name="type">Type of the Properties</param>
        /// <param name="subType">Sub Type of the Properties(In case of DPC)</param>
        /// <param name="sAddr">Short Address of the Properties</param>
        /// <param name="doiProperties">Common Properties</param>
        /// <returns>DOI_Properties</returns>
        public DOIProperties GetTypeOfDOIProperty(string type, DPCDOTypeSubType subType, ACDDOTypeSubType acdsubType, string sAddr, DOIProperties doiProperties, string wyeSubType)
        {
            // Stays null for any type string not listed below, for example "DPS", and is returned
            // as null. The switch compares strings exactly, so case matters.
            DOIProperties m_DOIProperty = null;

            switch (type)
            {
                case "ACT":
                    m_DOIProperty = new ACTDOIProperties(doiProperties);
                    break;
                case "SPS":
                    m_DOIProperty = new SPSDOIProperties(doiProperties);
                    break;
                case "INS":
                    m_DOIProperty = new INSDOIProperties(doiProperties);
                    break;
                case "ACD":
                    ACDSubTypePropertyFactory m_ACDSubtype = new ACDSubTypePropertyFactory();
                    // Both subtypes are passed, but the ACD factory chooses the class from
                    // acdsubType alone. It returns doiProperties itself when no ACD subtype
                    // matches.
                    m_DOIProperty = m_ACDSubtype.GetACDSubTypeDOIProperty(type, subType, acdsubType, sAddr, doiProperties);
                    break;
                case "LPL":
                    m_DOIProperty = new LPLDOIProperties(doiProperties);
                    break;
                case "MV":
                    m_DOIProperty = new MVDOIProperties(doiProperties);
                    break;
                case "CMV":
                    m_DOIProperty = new CMVDOIProperties(doiProperties);
                    break;
                case "WYE":
                    m_DOIProperty = new WYEDOIProperties(doiProperties);
                    break;
                case "DEL":
                    m_DOIProperty = new DELDOIProperties(doiProperties);
                    break;
                case "SPC":
                    m_DOIProperty = new SPCSinglePointDOIProperties(doiProperties);
                    ((SPCSinglePointDOIProperties)m_DOIProperty).OneSPAPointForOperation = m_DOIProperty;
                    break;
                case "DPC":
                    DPCSubTypePropertyFactory m_DPCSubtype = new DPCSubTypePropertyFactory();
                    // For a subtype that matches no case, the DPC factory returns doiProperties
                    // itself rather than a new object.
                    m_DOIProperty = m_DPCSubtype.GetDPCSubTypeDOIProperty(type, subType, sAddr, doiProperties);
                    break;
                case "INC":
                    m_DOIProperty = new INCDOIProperties(doiProperties);
                    break;               
                case "DPL":
                    m_DOIProperty = new DPLDOIProperties(doiProperties);
                    break;    
                case "RSS":
                    m_DOIProperty = new RSSDOIProperties(doiProperties);
                    break;
            }

            // Runs for every type, including the case where the switch left m_DOIProperty null,
            // and always after construction, so the address values override any defaults the
            // constructor set.
            AssignPropertyUsingsAddr(m_DOIProperty, subType, acdsubType, sAddr, type, wyeSubType);

            return m_DOIProperty;
        }

        /// <summary>
        /// This method assigns the values as per the short address.
        /// </summary>
        /// <param name="doiProperty">DOI Property</param>
        /// <param name="subType">DPC Sub Type</param>
        /// <param name="sAddr">Short Address</param>
        /// <param name="type">DOI Property Type</param>
        private void AssignPropertyUsingsAddr(DOIProperties doiProperty, DPCDOTypeSubType subType, ACDDOTypeSubType acdsubType, string sAddr, string type, string wyeSubType)
        {
            try
            {
                //When generating SCL file, this method will be skipped 
                if (sAddr != "" && sAddr != null)
                {
                    _doiTypeBuilder.SetAddressValue(doiProperty, subType, acdsubType, sAddr, type);
                }
                //This method will not be skipped in the WYE node scenario.
                else
                {
                    _doiTypeBuilder.SetDefaultAddressValue(doiProperty, subType, acdsubType, sAddr, type, wyeSubType);
                }
            }
            catch (Exception ex)
            {
                // The type string is appended to the exception message. The object, possibly only
                // partly filled in, is still returned to the caller.
                _sclToolMsg.SCLToolErrorMessage(ex.Message + " Type is : " + type);
            }
        }
    }

    #region Sub Logical Nodes of the DPC Type

    /// <summary>
    /// Builds one of four DPC property variants. Each variant object's four variant slots are
    /// filled: its own slot points to itself, and the other three hold fresh objects copied from
    /// the same doiProperties.
    /// </summary>
    public class DPCSubTypePropertyFactory
    {
        /// <summary>
        /// This method gets the DPCDOI Property of the DPC Logical Node
        /// </summary>
        /// <param name="type"></param>
        /// <param name="subTypeofDPC"></param>
        /// <param name="sAddr"></param>
        /// <param name="doiProperties"></param>
        /// <returns></returns>
        public DOIProperties GetDPCSubTypeDOIProperty(string type, DPCDOTypeSubType subTypeofDPC, string sAddr, DOIProperties doiProperties)
        {
            DPCDOTypeSubType subType = subTypeofDPC;
            DOIProperties m_DOIProperty = null;

            // Any type other than "DPC" skips the switch and takes the fallback below.
            if (type == "DPC")
            {
                switch (subType)
                {
                    case DPCDOTypeSubType.FourSPAPointForOperation:
                        {
                            // Example: for FourSPAPointForOperation, the returned DPCDOIProperties
                            // refers to itself in FourSPAPointForOperation and to three separately
                            // built indication, single-point and bypass objects. Four objects are
                            // created from one source.
                            m_DOIProperty = new DPCDOIProperties(doiProperties);
                            ((DPCDOIProperties)m_DOIProperty).FourSPAPointForOperation = (DPCDOIProperties)m_DOIProperty;                            
                            ((DPCDOIProperties)m_DOIProperty).IndicationForOperation = new DPCIndicationDOIProperties(doiProperties);                            
                            ((DPCDOIProperties)m_DOIProperty).OneSPAPointForOperation = new DPCSinglePoint(doiProperties);
                            ((DPCDOIProperties)m_DOIProperty).FourSPAPoint_Bypass = new DPCDOIBypass(doiProperties);
                            break;
                        }
                    case DPCDOTypeSubType.IndicationOnly:
                        {
                            // Same pattern, with the indication object as the result and its
                            // IndicationForOperation slot pointing to itself.
                            m_DOIProperty = new DPCIndicationDOIProperties(doiProperties);
                            ((DPCIndicationDOIProperties)m_DOIProperty).FourSPAPointForOperation = new DPCDOIProperties(doiProperties);
                            ((DPCIndicationDOIProperties)m_DOIProperty).IndicationForOperation = (DPCIndicationDOIProperties)m_DOIProperty;
                            ((DPCIndicationDOIProperties)m_DOIProperty).OneSPAPointForOperation = new DPCSinglePoint(doiProperties);
                            ((DPCIndicationDOIProperties)m_DOIProperty).FourSPAPoint_Bypass = new DPCDOIBypass(doiProperties);
                            break;
                        }
                    case DPCDOTypeSubType.OneSPAPointForOperation:
                        {
                            // The single-point object is the result here, and its
                            // OneSPAPointForOperation slot refers back to it.
                            m_DOIProperty = new DPCSinglePoint(doiProperties);
                            ((DPCSinglePoint)m_DOIProperty).FourSPAPointForOperation = new DPCDOIProperties(doiProperties);
                            ((DPCSinglePoint)m_DOIProperty).IndicationForOperation = new DPCIndicationDOIProperties(doiProperties);
                            ((DPCSinglePoint)m_DOIProperty).OneSPAPointForOperation = (DPCSinglePoint)m_DOIProperty;
                            ((DPCSinglePoint)m_DOIProperty).FourSPAPoint_Bypass = new DPCDOIBypass(doiProperties);
                            break;
                        }
                    case DPCDOTypeSubType.SPA_4P_ByPass:
                        {
                            // The bypass object is the result, and FourSPAPoint_Bypass is its
                            // self-reference.
                            m_DOIProperty = new DPCDOIBypass(doiProperties);
                            ((DPCDOIBypass)m_DOIProperty).FourSPAPointForOperation = new DPCDOIProperties(doiProperties);
                            ((DPCDOIBypass)m_DOIProperty).IndicationForOperation = new DPCIndicationDOIProperties(doiProperties);
                            ((DPCDOIBypass)m_DOIProperty).OneSPAPointForOperation = new DPCSinglePoint(doiProperties);
                            ((DPCDOIBypass)m_DOIProperty).FourSPAPoint_Bypass = (DPCDOIBypass)m_DOIProperty;
                            break;
                        }
                }
            }
            if (m_DOIProperty == null)
            {
                // The fallback returns the caller's own object, not a copy, so later address
                // assignment modifies that object directly.
                m_DOIProperty = doiProperties;
            }
            return m_DOIProperty;
        }

    }

    #endregion Sub Logical Nodes of the DPC Type

    #region Sub Logical Nodes of the ACD Type

    /// <summary>
    /// Chooses the ACD property class from subTypeofACD alone: SPS gives ACDDOIProperties, and
    /// SPS_WITH_DIRECTION gives ACDWithDirection.
    /// </summary>
    public class ACDSubTypePropertyFactory
    {
        /// <summary>
        /// This method gets the ACDDOI Property of the ACD Logical Node
        /// </summary>
        /// <param name="type"></param>
        /// <param name="subTypeofDPC"></param>
        /// <param name="subTypeofACD"></param>
        /// <param name="sAddr"></param>
        /// <param name="doiProperties"></param>
        /// <returns></returns>
        public DOIProperties GetACDSubTypeDOIProperty(string type, DPCDOTypeSubType subTypeofDPC, ACDDOTypeSubType subTypeofACD, string sAddr, DOIProperties doiProperties)
        {
            DOIProperties m_DOIProperty = null;

            if (type == "ACD")
            {
                switch (subTypeofACD)
                {
                    case ACDDOTypeSubType.SPS:
                        m_DOIProperty = new ACDDOIProperties(doiProperties);
                        break;
                    case ACDDOTypeSubType.SPS_WITH_DIRECTION:
                        m_DOIProperty = new ACDWithDirection(doiProperties);
                        break;
                }
            }
            if (m_DOIProperty == null)
            {
                // As in the DPC factory, an unmatched type or subtype returns the passed-in object
                // itself.
                m_DOIProperty = doiProperties;
            }
            return m_DOIProperty;
        }
    }

    #endregion Sub Logical Nodes of the ACD Type

}
