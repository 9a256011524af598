/*
 * Picks the property object for an ACD data object from its subtype. When type is exactly ACD, SPS
 * wraps the given properties in ACDDOIProperties and SPS_WITH_DIRECTION wraps them in
 * ACDWithDirection; every other case returns the given object.
 */
using DRAVEVIO.SCLTool.TreeNodes.TreeNodeProperties;

namespace DRAVEVIO.SCLTool.TreeNodesForSCD.TreeNodeProperties
{
    #region Sub Logical Nodes of the ACD Type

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
            // Reached for any type other than ACD, or for a subtype value outside the two cases.
            // The string comparison is ordinal and case-sensitive, so acd does not match. The
            // result is then the caller's own doiProperties, which is null if null was passed.
            if (m_DOIProperty == null)
            {
                m_DOIProperty = doiProperties;
            }
            return m_DOIProperty;
        }
    }

    #endregion Sub Logical Nodes of the ACD Type
}
