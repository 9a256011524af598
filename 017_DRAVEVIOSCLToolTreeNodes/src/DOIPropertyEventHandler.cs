/*
 * Callback signature that receives a DOIProperties object and event arguments.
 */
using System;

namespace DRAVEVIO.SCLTool.TreeNodes
{
    public delegate void DOIPropertyEventHandler(DOIProperties currentProperty, EventArgs myArgs);
}
