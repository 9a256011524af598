/*
 * Defines a sequentially laid-out class for native interop, holding a file name and alternate name
 * as fixed inline character buffers.
 */
using System.Runtime.InteropServices;

namespace DRAVEVIO.PCM.REF542Plus.CP.DR
{
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    public class FileData
    {
        /// <summary>
        /// ByValTStr truncates longer strings so each buffer, terminator included, fits its
        /// SizeConst.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string fileName = null;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 14)]
        public string alternateFileName = null;
    }
}
