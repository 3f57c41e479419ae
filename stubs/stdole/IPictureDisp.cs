// Stand-in for the OLE Automation interop assembly "stdole" (IPictureDisp), which cannot be had
// here. It declares only what the callers name: the picture interface, as a COM interface, so a
// picture object handed out by AxHost can be cast to it where COM exists.
using System.Runtime.InteropServices;

namespace stdole
{
    [ComImport, Guid("7BF80981-BF32-101A-8BBB-00AA00300CAB"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IPictureDisp
    {
    }
}
