namespace DRAVEVIO.SCLTool.SLDGenerate
{
    /// <summary>
    /// Line node from (X1, Y1) to (X2, Y2); the constructor fixes its node type to LineType, and
    /// TerminalId stays -1 until the line is given a connectivity node.
    /// </summary>
    public class LineNode : SLDTreeNode
    {
        #region Private Declarations

        private int _X1;
        private int _Y1;
        private int _X2;
        private int _Y2;
        private LineThickness _Thickness;
        private int _TerminalId;

        #endregion Private Declarations

        #region Constructor

        public LineNode()
        {
            this.SLDNodeType = SLDNodeType.LineType;
            _TerminalId = -1;
        }

        #endregion Constructor

        #region Public Properties

        public int X1
        {
            get { return _X1; }
            set { _X1 = value; }
        }

        public int Y1
        {
            get { return _Y1; }
            set { _Y1 = value; }
        }

        public int X2
        {
            get { return _X2; }
            set { _X2 = value; }
        }

        public int Y2
        {
            get { return _Y2; }
            set { _Y2 = value; }
        }

        public LineThickness Thickness
        {
            get { return _Thickness; }
            set { _Thickness = value; }
        }

        public int TerminalId
        {
            get { return _TerminalId; }
            set { _TerminalId = value; }
        }

        #endregion Public Properties
    }
}
