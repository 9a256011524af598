/*
 * Holds an Xm, Ym pair, a terminal index and a SymbolDirection for a ground element, all set
 * through plain properties with no checks.
 */
using System;

using DRAVEVIO.SCLTool.Utilities;
using DRAVEVIO.SCLTool.Core;

namespace DRAVEVIO.SCLTool.SLDGenerate
{
    public class GroundElement
    {
        private int _Xm;
        private int _Ym;
        private int _TerminalIndex;
        private SymbolDirection _EarthDirection;
        /// <summary>
        /// Every integer starts at -1 and the direction at north, so values never assigned read as
        /// -1 and north.
        /// </summary>
        public GroundElement()
        {
            _Xm = -1;
            _Ym = -1;
            _TerminalIndex = -1;
            _EarthDirection = SymbolDirection.north;
        }


        public int Xm
        {
            get { return _Xm; }
            set { _Xm = value; }
        }

        public int Ym
        {
            get { return _Ym; }
            set { _Ym = value; }
        }

        /// <summary>
        /// Index reads and writes _TerminalIndex; the property name differs from the field name.
        /// </summary>
        public int Index
        {
            get { return _TerminalIndex; }
            set { _TerminalIndex = value; }
        }

        public SymbolDirection Direction
        {
            get { return _EarthDirection; }
            set { _EarthDirection = value; }
        }
    }
}
