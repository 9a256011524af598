/*
 * Builds the DOIProperties object for a DPC logical node from a generic DOIProperties and a DPC
 * sub-type. GetDPCSubTypeDOIProperty creates one of four DPC property classes from the given
 * source object. It then fills the created object's four cross-links. The link that matches the
 * chosen sub-type points back at the created object, and the other three point at new instances
 * built from the same source. For any other type string or sub-type, the input object is returned
 * as it is.
 */
using DRAVEVIO.SCLTool.TreeNodes.TreeNodeProperties;

namespace DRAVEVIO.SCLTool.TreeNodesForSCD.TreeNodeProperties
{
    #region Sub Logical Nodes of the DPC Type

    /// <summary>
    /// Holds no state, so one instance can serve any number of calls.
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

            // The match is exact and case-sensitive, so "dpc" or " DPC" skips the switch and goes
            // to the fallback below.
            if (type == "DPC")
            {
                switch (subType)
                {
                    // The created DPCDOIProperties is itself the FourSPAPointForOperation link.
                    // The other three links are separate new objects, each constructed from the
                    // same doiProperties.
                    case DPCDOTypeSubType.FourSPAPointForOperation:
                        {
                            m_DOIProperty = new DPCDOIProperties(doiProperties);
                            ((DPCDOIProperties)m_DOIProperty).FourSPAPointForOperation = (DPCDOIProperties)m_DOIProperty;                            
                            ((DPCDOIProperties)m_DOIProperty).IndicationForOperation = new DPCIndicationDOIProperties(doiProperties);                            
                            ((DPCDOIProperties)m_DOIProperty).OneSPAPointForOperation = new DPCSinglePoint(doiProperties);
                            ((DPCDOIProperties)m_DOIProperty).FourSPAPoint_Bypass = new DPCDOIBypass(doiProperties);
                            break;
                        }
                    // Same pattern, but the result is the indication object, and
                    // IndicationForOperation refers back to it.
                    case DPCDOTypeSubType.IndicationOnly:
                        {
                            m_DOIProperty = new DPCIndicationDOIProperties(doiProperties);
                            ((DPCIndicationDOIProperties)m_DOIProperty).FourSPAPointForOperation = new DPCDOIProperties(doiProperties);
                            ((DPCIndicationDOIProperties)m_DOIProperty).IndicationForOperation = (DPCIndicationDOIProperties)m_DOIProperty;
                            ((DPCIndicationDOIProperties)m_DOIProperty).OneSPAPointForOperation = new DPCSinglePoint(doiProperties);
                            ((DPCIndicationDOIProperties)m_DOIProperty).FourSPAPoint_Bypass = new DPCDOIBypass(doiProperties);
                            break;
                        }
                    // Same pattern, but the result is the single-point object, and
                    // OneSPAPointForOperation refers back to it.
                    case DPCDOTypeSubType.OneSPAPointForOperation:
                        {
                            m_DOIProperty = new DPCSinglePoint(doiProperties);
                            ((DPCSinglePoint)m_DOIProperty).FourSPAPointForOperation = new DPCDOIProperties(doiProperties);
                            ((DPCSinglePoint)m_DOIProperty).IndicationForOperation = new DPCIndicationDOIProperties(doiProperties);
                            ((DPCSinglePoint)m_DOIProperty).OneSPAPointForOperation = (DPCSinglePoint)m_DOIProperty;
                            ((DPCSinglePoint)m_DOIProperty).FourSPAPoint_Bypass = new DPCDOIBypass(doiProperties);
                            break;
                        }
                    // Same pattern, but the result is the bypass object, and FourSPAPoint_Bypass
                    // refers back to it.
                    case DPCDOTypeSubType.SPA_4P_ByPass:
                        {
                            m_DOIProperty = new DPCDOIBypass(doiProperties);
                            ((DPCDOIBypass)m_DOIProperty).FourSPAPointForOperation = new DPCDOIProperties(doiProperties);
                            ((DPCDOIBypass)m_DOIProperty).IndicationForOperation = new DPCIndicationDOIProperties(doiProperties);
                            ((DPCDOIBypass)m_DOIProperty).OneSPAPointForOperation = new DPCSinglePoint(doiProperties);
                            ((DPCDOIBypass)m_DOIProperty).FourSPAPoint_Bypass = (DPCDOIBypass)m_DOIProperty;
                            break;
                        }
                }
            }
            // m_DOIProperty is still null here when type is not "DPC" or the sub-type matches none
            // of the four cases. The caller then gets back the same doiProperties reference it
            // passed in, or null if it passed null.
            if (m_DOIProperty == null)
            {
                m_DOIProperty = doiProperties;
            }
            return m_DOIProperty;
        }

    }

    #endregion Sub Logical Nodes of the DPC Type
}
