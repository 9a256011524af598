using System.Drawing;
using System.Resources;

namespace DRAVEVIO.SCLTool.SCLGenerator.Properties
{
    /// <summary>
    /// The images of the SCL tool's window (Properties/Resources.resx).
    /// </summary>
    internal class Resources
    {
        /// <summary>
        /// Resource manager of Properties/Resources.resx.
        /// </summary>
        private static ResourceManager resourceMan;

        /// <summary>
        /// Gets the resource manager of Properties/Resources.resx.
        /// </summary>
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("DRAVEVIO.SCLTool.SCLGenerator.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// Picture of the REF542plus relay.
        /// </summary>
        internal static Bitmap REF542plus_new
        {
            get { return (Bitmap)ResourceManager.GetObject("REF542plus_new"); }
        }

        /// <summary>
        /// Logo.
        /// </summary>
        internal static Bitmap DRAVEVIO
        {
            get { return (Bitmap)ResourceManager.GetObject("DRAVEVIO"); }
        }
    }
}
