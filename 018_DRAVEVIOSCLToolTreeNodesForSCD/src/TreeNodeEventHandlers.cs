/*
 * Declares two delegate signatures: one for DOI property events and one for tree node events.
 */
using System;

namespace DRAVEVIO.SCLTool.TreeNodesForSCD
{
    public delegate void DOIPropertyEventHandler(DOIProperties currentProperty, EventArgs myArgs);

    public delegate void TreeNodeEventHandler(object sender, EventArgs myArgs);
}
