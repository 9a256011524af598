using System.Collections.Generic;

namespace DRAVEVIO.SCLTool.SCLGenerator
{
    /// <summary>
    /// A collection of protection properties.
    /// </summary>
    public class ProtectionPropertyCollection
    {
        /// <summary>
        /// The protection properties.
        /// </summary>
        public List<ProtectionProperty> _protectionPropertyCollection = new List<ProtectionProperty>();
    }
}
