using DRAVEVIO.SCLTool.SCLGenerate;
using DRAVEVIO.SCLTool.Core.Interfaces;
namespace DRAVEVIO.SCLTool.SCLGenerate
{
    /// <summary>
    /// This will be factory for all kids of CID generations
    /// </summary>
    internal class CIDGenerateFactory : ISCLFactory
    {
        #region ISCLFactory Members

        /// <summary>
        /// To pass the information to LoadData.
        /// </summary>
        /// <returns>ISclGenerate</returns>
        public ISCLGenerate GetSCLGenerate()
        {
            LoadSCLData m_oLoadSCLData = new LoadSCLData(); 
            m_oLoadSCLData.SCLGenerateType = true;
          return m_oLoadSCLData;

        }

        #endregion
    }
}
