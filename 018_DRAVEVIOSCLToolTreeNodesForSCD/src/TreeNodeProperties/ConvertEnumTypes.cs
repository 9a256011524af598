using DRAVEVIO.SCLTool.TreeNodes.TreeNodeProperties;
namespace DRAVEVIO.SCLTool.TreeNodesForSCD.TreeNodeProperties
{
    /// <summary>
    /// This class contain functions to convert a string to a corresponding enum and vice versa
    /// </summary>
    public class ConvertEnumTypes 
    {
        #region functions
        /// <summary>
        /// This function converts a string value to a DOTypeDataCategory enum
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static DOTypeDataCategory GetDOTypeDataCategory(string str)
        {
            if ("I" == str)
                return DOTypeDataCategory.InputData;
            else if ("O" == str)
                return DOTypeDataCategory.OutputData;
            else if ("V" == str)
                return DOTypeDataCategory.Variable;
            else
                return DOTypeDataCategory.InputData;
        }

        /// <summary>
        /// This function converts from a DOTypeDataCategory enum to a string 
        /// </summary>
        /// <param name="doTypeDataCategory"></param>
        /// <returns></returns>
        public static string GetStringFromDOTypeDataCategory(DOTypeDataCategory doTypeDataCategory)
        {
            switch (doTypeDataCategory)
            {
                case DOTypeDataCategory.InputData:
                    return "I";
                case DOTypeDataCategory.OutputData:
                    return "O";
                case DOTypeDataCategory.Variable:
                    return "V";
                default:
                    return "I";
            }
        }

        /// <summary>
        /// This function converts from a string to a ACDDOTypeSubType 
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static ACDDOTypeSubType GetACDDOTypeSubType(string str)
        {
            if (str == "SPS")
                return ACDDOTypeSubType.SPS;
            else if (str == "SPS_WITH_DIRECTION")
                return ACDDOTypeSubType.SPS_WITH_DIRECTION;

            return ACDDOTypeSubType.SPS;
        }

        /// <summary>
        /// This function converts from a string to a BSCAndSPCDOTypeSubType
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static BSCAndSPCDOTypeSubType GetBSCAndSPCDOTypeSubType(string str)
        {
            if ("SPA_1P" == str)
                return BSCAndSPCDOTypeSubType.OneSPAPointForOperation;
            else if ("SPA_2P" == str)
                return BSCAndSPCDOTypeSubType.TwoSPAPointForOperation;
            else
                return BSCAndSPCDOTypeSubType.OneSPAPointForOperation;
        }

        /// <summary>
        /// This function converts from a BSCAndSPCDOTypeSubType to a string 
        /// </summary>
        /// <param name="bscAndSPCDOTypeSubType"></param>
        /// <returns></returns>
        public static string GetStringFromBSCAndSPCDOTypeSubType(BSCAndSPCDOTypeSubType bscAndSPCDOTypeSubType)
        {
            switch (bscAndSPCDOTypeSubType)
            {
                case BSCAndSPCDOTypeSubType.OneSPAPointForOperation:
                    return "SPA_1P";
                case BSCAndSPCDOTypeSubType.TwoSPAPointForOperation:
                    return "SPA_2P";
                default:
                    return "SPA_1P";
            }
        }
       
        /// <summary>
        /// This function converts from a ACDDOTypeSubType to a string 
        /// </summary>
        /// <param name="acdDOTypeSubType"></param>
        /// <returns></returns>
        public static string GetStringFromACDDOTypeSubType(ACDDOTypeSubType acdDOTypeSubType)
        {
            switch (acdDOTypeSubType)
            {
                case ACDDOTypeSubType.SPS:
                    return "SPS";
                case ACDDOTypeSubType.SPS_WITH_DIRECTION:
                    return "SPS_WITH_DIRECTION";
                default:
                    return "SPS";
            }
        }

        /// <summary>
        /// This function converts from a string to a DPCDOTypeSubType 
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static DPCDOTypeSubType GetDPCDOTypeSubType(string str)
        {
            if ("SPA_4P" == str)
                return DPCDOTypeSubType.FourSPAPointForOperation;
            else if ("IND_ONLY" == str)
                return DPCDOTypeSubType.IndicationOnly;
            else if ("SPA_1P" == str)
                return DPCDOTypeSubType.OneSPAPointForOperation;
            else if ("SPA_4P_ByPass" == str)
                return DPCDOTypeSubType.SPA_4P_ByPass;
            return DPCDOTypeSubType.OneSPAPointForOperation;
        }

        /// <summary>
        /// This function converts from a DPCDOTypeSubType enum to a string 
        /// </summary>
        /// <param name="dpcDOTypeSubType"></param>
        /// <returns></returns>
        public static string GetStringFromDPCDOTypeSubType(DPCDOTypeSubType dpcDOTypeSubType)
        {
            switch (dpcDOTypeSubType)
            {
                case DPCDOTypeSubType.FourSPAPointForOperation:
                    return "SPA_4P";
                case DPCDOTypeSubType.IndicationOnly:
                    return "IND_ONLY";
                case DPCDOTypeSubType.OneSPAPointForOperation:
                    return "SPA_1P";
                case DPCDOTypeSubType.SPA_4P_ByPass:
                    return "SPA_4P_ByPass";
                default:
                    return "SPA_1P";
            }
        }
        #endregion
    }//class ConvertEnumTypes
}
