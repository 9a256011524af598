/*
 * Holds the read-only values that a tree node shows in a PropertyGrid: CommonProperties carries
 * the caption, description and child description shared by every node kind, and LNProperties adds
 * the logical node class, instance and prefix.
 */
using System.ComponentModel;
using DRAVEVIO.SCLTool.Utilities;

namespace DRAVEVIO.SCLTool.TreeNodes
{
    public class CommonProperties
    {
        /// <summary>
        /// Created with each properties object; nothing in this class calls it.
        /// </summary>
        internal SCLToolException _utility = new SCLToolException();
        private string _childdescription = string.Empty;
        private string _caption = string.Empty;
        private string _desc = string.Empty;
        /// <summary>
        /// The ReadOnly(true) attributes stop the grid from editing these values, though code can
        /// still set them through the setters.
        /// </summary>
        [Category("Basic"), Browsable(true), Description(""), ReadOnly(true)]
        public string ChildDescription
        {
            get { return _childdescription; }
            set { _childdescription = value; }
        }
        [Category("Misc"), Browsable(true), Description(""), ReadOnly(true)]
        public string Caption
        {
            get { return _caption; }
            set { _caption = value; }
        }
        [Category("Misc"), Browsable(true), Description(""), ReadOnly(true)]
        public string Description
        {
            get { return _desc; }
            set { _desc = value; }
        }
    }

    public class LNProperties : CommonProperties
    {
        private string _logicalNodeClass = string.Empty;
        private string _logicalNodeInstance = string.Empty;
        private string _logicalNodePrefix = string.Empty;
        /// <summary>
        /// Gives each new logical node properties object a fixed Description, which the grid lists
        /// under the Misc category.
        /// </summary>
        public LNProperties()
        {
            Description = "Logical Node";
        }
        [Category("Basic"), Browsable(true), ReadOnly(true), Description("")]
        public string LogicalNodeClass
        {
            get { return _logicalNodeClass; }
            set { _logicalNodeClass = value; }
        }
        [Category("Basic"), Browsable(true), ReadOnly(true), Description("")]
        public string LogicalNodeInstance
        {
            get { return _logicalNodeInstance; }
            set { _logicalNodeInstance = value; }
        }
        [Category("Basic"), Browsable(true), ReadOnly(true), Description("")]
        public string LogicalNodePrefix
        {
            get { return _logicalNodePrefix; }
            set { _logicalNodePrefix = value; }
        }
    }
}
