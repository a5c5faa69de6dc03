// Stand-in for Outlook's interop types (Microsoft.Office.Interop.Outlook): Outlook can't be had here.
namespace Microsoft.Office.Interop.Outlook
{
    using System;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Collections;

    public delegate void ApplicationEvents_11_ItemContextMenuDisplayEventHandler([In, MarshalAs(UnmanagedType.Interface)] Microsoft.Office.Core.CommandBar CommandBar, [In, MarshalAs(UnmanagedType.Interface)] Selection Selection);

    public enum OlInspectorClose
    {
        olSave,
        olDiscard,
        olPromptForSave
    }

    public enum OlSaveAsType
    {
        olTXT,
        olRTF,
        olTemplate,
        olMSG,
        olDoc,
        olHTML,
        olVCard,
        olVCal,
        olICal,
        olMSGUnicode,
        olMHTML
    }

    /// <summary>
    /// Declares only Type, unlike Outlook's Recipient, which also has Name, Address and Resolve.
    /// </summary>
    [ComImport, Guid("00063045-0000-0000-C000-000000000046")]
    public interface Recipient
    {
        int Type { [DispId(0x0c15)] get; [DispId(0x0c15)] [param: In] set; }
    }

    /// <summary>
    /// Has only Add and ResolveAll, though Outlook's Recipients also has Count, Item and Remove.
    /// </summary>
    [ComImport, DefaultMember("Item"), Guid("0006303B-0000-0000-C000-000000000046")]
    public interface Recipients : IEnumerable
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(0x6f)]
        Recipient Add([In, MarshalAs(UnmanagedType.BStr)] string Name);

        [DispId(0x7e)]
        bool ResolveAll();
    }

    [ComImport, Guid("00063087-0000-0000-C000-000000000046")]
    public interface Selection : IEnumerable
    {
        int Count { [DispId(80)] get; }

        dynamic this[[In, MarshalAs(UnmanagedType.Struct)] object Index] { [DispId(0)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

    }

}
