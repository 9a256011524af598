/*
 * Callback signature for tree node events: a sender object plus event arguments.
 */
using System;

namespace DRAVEVIO.SCLTool.TreeNodes
{
    public delegate void TreeNodeEventHandler(object sender, EventArgs myArgs);
}
