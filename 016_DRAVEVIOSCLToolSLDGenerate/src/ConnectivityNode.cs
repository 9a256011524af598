/*
 * Holds a point and a flag for a connection node; the flag starts true and the point starts at (0,
 * 0), and both change only through their setters.
 */
using System.Drawing;

using DRAVEVIO.SCLTool.Utilities;

namespace DRAVEVIO.SCLTool.SLDGenerate
{
    public class ConnectivityNode
    {
        #region Private Declarations

        private Point _Coordinates;
        private bool _IsLoneConnectivityNode = true;

        #endregion Private Declarations

        #region Constructor

        public ConnectivityNode()
        {
            _Coordinates = new Point();
        }

        #endregion Constructor

        #region Public Properties

        /// <summary>
        /// Point is a value type, so the getter hands back a copy; assign a whole new Point to move
        /// the node.
        /// </summary>
        public Point Coordinates
        {
            get { return _Coordinates; }
            set { _Coordinates = value; }
        }

        public bool IsLoneConnectivityNode
        {
            get { return _IsLoneConnectivityNode; }
            set { _IsLoneConnectivityNode = value; }
        }

        #endregion Public Properties
    }
}
