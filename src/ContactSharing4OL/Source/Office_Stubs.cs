namespace Microsoft.Office.Core
{
    using System;
    using System.Runtime.InteropServices;

    [ComImport, TypeIdentifier, Guid("000C0396-0000-0000-C000-000000000046")]
    public interface IRibbonExtensibility
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(1)]
        string GetCustomUI([In, MarshalAs(UnmanagedType.BStr)] string RibbonID);
    }

    [TypeIdentifier("2df8d04c-5bfa-101b-bde5-00aa0044de52", "Microsoft.Office.Core._CommandBarButtonEvents_ClickEventHandler")]
    public delegate void _CommandBarButtonEvents_ClickEventHandler([In, MarshalAs(UnmanagedType.Interface)] CommandBarButton Ctrl, [In, Out] ref bool CancelDefault);

}
