/*
 * Defines a tree node that carries a displayed text string and two integer values, Xm and Ym, and
 * marks itself as text when built, so it can sit in an SLDNodesCollection like any other
 * SLDTreeNode.
 */
namespace DRAVEVIO.SCLTool.SLDGenerate
{
    public class AnnotationNode : SLDTreeNode
    {
        #region Private Declarations

        private int _Xm;
        private int _Ym;
        private string _TextDisplayed;

        #endregion Private Declarations

        #region Constructor

        public AnnotationNode()
        {
            // Setting the node type here lets code holding a plain SLDTreeNode tell annotations
            // apart from symbols, which set SymbolType instead.
            this.SLDNodeType = SLDNodeType.TextType;
        }

        #endregion Constructor

        #region Public Properties

        public string TextDisplayed
        {
            get { return _TextDisplayed; }
            set { _TextDisplayed = value; }
        }

        public int Xm
        {
            get
            {
                return _Xm;
            }
            set
            {
                _Xm = value;
            }
        }

        public int Ym
        {
            get
            {
                return _Ym;
            }
            set
            {
                _Ym = value;
            }
        }

        #endregion Public Properties
    }
}
