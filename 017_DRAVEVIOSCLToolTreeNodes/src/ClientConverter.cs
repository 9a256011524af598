using System.Collections;
using System.ComponentModel;

namespace DRAVEVIO.SCLTool.TreeNodes
{
    /// <summary>
    /// Offers the client IEDs of the CID file (OPC servers and general clients) as the drop-down list of a
    /// report client's IED name in the property grid.
    /// </summary>
    public class ClientConverter : StringConverter
    {
        /// <summary>
        /// Names of the client IEDs; the import fills them from the CID file. The fifth entry is the extra
        /// client whose communication address is asked in Client5CommNodeBox.
        /// </summary>
        public static string[] allvalues = new string[] { string.Empty, string.Empty, string.Empty, string.Empty, "Dummy" };

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return true;
        }

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            ArrayList names = new ArrayList();
            foreach (string name in allvalues)
            {
                if (name != null && name != string.Empty)
                {
                    names.Add(name);
                }
            }
            return new StandardValuesCollection(names);
        }
    }
}
