/*
 * A tree node for a drawn symbol, holding its centre, size, direction, standard, HMI version, type
 * strings, channel number and combined type. IntersectionChecker treats (Xm, Ym) as the centre of
 * a square whose side is Size cast to int, so changing Size, Xm or Ym changes which lines count as
 * touching the symbol.
 */
using System;
using System.Drawing;

namespace DRAVEVIO.SCLTool.SLDGenerate
{
    public class SymbolNode : SLDTreeNode
    {
        #region Private Declarations

        private int _Xm;
        private int _Ym;
        private string _ChannelNo;
        private SymbolDirection _SymbolDir;
        private SymbolStandard _SymbolStandard;
        private SLDHMIVersion _SLDHMIVersion;
        private string _SubType;
        private string _Type;
        private SymbolSize _SymbolSize;
        private CombinedType _CombinedType;

        #endregion Private Declarations

        #region Constructor

        public SymbolNode()
        {
            // New symbols start at SmallVer4 size, uncombined and at HMIHw4; Dir and Standard keep
            // their enums' default values, and ChannelNo, SubType and Type stay null until set.
            this.SLDNodeType = SLDNodeType.SymbolType;
            _SymbolSize = SymbolSize.SmallVer4;
            _CombinedType = CombinedType.None;
            this.HMIVersion = SLDHMIVersion.HMIHw4;
        }

        #endregion Constructor

        #region Public Properties

        public string ChannelNo
        {
            get { return _ChannelNo; }
            set { _ChannelNo = value; }
        }

        public SymbolDirection Dir
        {
            get { return _SymbolDir; }
            set { _SymbolDir = value; }
        }

        public SymbolStandard Standard
        {
            get { return _SymbolStandard; }
            set { _SymbolStandard = value; }
        }

        public SLDHMIVersion HMIVersion
        {
            get { return _SLDHMIVersion; }
            set { _SLDHMIVersion = value; }
        }

        public string SubType
        {
            get { return _SubType; }
            set { _SubType = value; }
        }

        public string Type
        {
            get { return _Type; }
            set { _Type = value; }
        }

        /// <summary>
        /// Its integer value is used directly as the side length in IsSymbolIntersecting, so
        /// renumbering the SymbolSize enum changes hit testing.
        /// </summary>
        public SymbolSize Size
        {
            get { return _SymbolSize; }
            set { _SymbolSize = value; }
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

        public CombinedType CombinedType
        {
            get { return _CombinedType; }
            set { _CombinedType = value; }
        }

        #endregion Public Properties
    }
}
