// Stand-in for the property-dialog DLL (MCPropDS) that CMCPropDSDllCaller calls: a plain stand-in that shows no dialog, notes the parent window in PropertyDialogParents and answers IDCANCEL (2), as the dialog closed with Cancel would.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

internal partial class Module1
{
    internal delegate int MCPropDSShowPropertyDialogFn(IntPtr hwndParent);

    internal static readonly List<long> PropertyDialogParents = new List<long>();
    private static readonly MCPropDSShowPropertyDialogFn mcPropDSShowPropertyDialog = MCPropDSShowPropertyDialog;

    /// <summary>The library's entry point as the caller finds it.</summary>
    internal static readonly IntPtr MCPropDSShowPropertyDialogAddress = Marshal.GetFunctionPointerForDelegate(mcPropDSShowPropertyDialog);

    internal static int MCPropDSShowPropertyDialog(IntPtr hwndParent)
    {
        lock (PropertyDialogParents) PropertyDialogParents.Add((long)hwndParent);
        return 2;
    }
}
