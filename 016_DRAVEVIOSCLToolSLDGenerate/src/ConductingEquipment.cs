/*
 * Groups one SymbolNode with up to three Terminal objects so a piece of equipment can be handled
 * as one unit; each reference starts null and stays null until a caller assigns it, so callers
 * must check each terminal before use.
 */
namespace DRAVEVIO.SCLTool.SLDGenerate
{
    internal class ConductingEquipment
    {
        #region Private Declarations

        private SymbolNode _Symbol;
        private Terminal _FirstTerminal;
        private Terminal _SecondTerminal;
        private Terminal _ThirdTerminal;

        #endregion Private Declarations

        #region Constructor

        /// <summary>
        /// Nothing is created here; the symbol and all three terminals are left for the caller to
        /// attach.
        /// </summary>
        public ConductingEquipment()
        {
        }

        #endregion Constructor

        #region Public Properties

        public SymbolNode Symbol
        {
            get { return _Symbol; }
            set { _Symbol = value; }
        }

        public Terminal FirstTerminal
        {
            get { return _FirstTerminal; }
            set { _FirstTerminal = value; }
        }

        public Terminal SecondTerminal
        {
            get { return _SecondTerminal; }
            set { _SecondTerminal = value; }
        }

        public Terminal ThirdTerminal
        {
            get { return _ThirdTerminal; }
            set { _ThirdTerminal = value; }
        }

        #endregion Public Properties
    }
}
