/*
 * Holds an index and a list of end points for one terminal of a ConductingEquipment; the index
 * starts at -1 and the list empty.
 */
using System.Collections;

namespace DRAVEVIO.SCLTool.SLDGenerate
{
    internal class Terminal
    {
        #region Private Declarations

        private ArrayList _EndPointsList;
        private int _TerminalIndex;

        #endregion Private Declarations
                
        #region Constructor

        public Terminal()
        {
            _TerminalIndex = -1;
            _EndPointsList = new ArrayList();
        }

        #endregion Constructor

        #region Public Properties

        /// <summary>
        /// Only the reference is read-only; callers can add and remove end points on the returned
        /// ArrayList directly.
        /// </summary>
        public ArrayList EndPointsList
        {
            get { return _EndPointsList; }
        }

        public int TerminalIndex
        {
            get { return _TerminalIndex; }
            set { _TerminalIndex = value; }
        }
        
        #endregion Public Properties
    }
}
