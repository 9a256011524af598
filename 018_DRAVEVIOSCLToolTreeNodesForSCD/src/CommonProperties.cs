/*
 * Holds the caption and description text that a property grid shows read-only under "Misc".
 * Subclasses in this document, such as the DOI and dataset property classes, fill in Description
 * from their constructors.
 */
using System.ComponentModel;
using System.Drawing.Design;
using DRAVEVIO.SCLTool.Utilities;

namespace DRAVEVIO.SCLTool.TreeNodesForSCD
{
    public class CommonProperties
    {
        internal SCLToolException _utility = new SCLToolException();
    
        /// <summary>
        /// Both fields start empty, so the getters return "" rather than null until a value is
        /// assigned.
        /// </summary>
        private string _caption = string.Empty;
        private string _desc = string.Empty;

        /// <summary>
        /// ReadOnly(true) only stops editing in the property grid, so code can still assign this
        /// through the setter.
        /// </summary>
        [Category("Misc")]
        [Browsable(true)]
        [ReadOnly(true)]
        [Description("")]
        public string Caption
        {
            set
            {
                _caption = value;
            }
            get
            {
                return _caption;
            }
        }
        [Category("Misc")]
        [Browsable(true)]
        [ReadOnly(true)]
        [Description("")]
        public string Description
        {
            set
            {
                _desc = value;
            }
            get
            {
                return _desc;
            }
        }
    }
}
