// Stand-in for the native types of the MFC/Win32 windows and the native tunnel dialog library,
// which are Windows-only native code and cannot be had here. They are opaque, as CAcGeModel.cs
// declares the AcGe types: the managed code only passes pointers to them around.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass]
internal struct CDialog
{
}

[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass]
internal struct CWnd
{
}

[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass]
internal struct HWND__
{
}

[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass]
internal struct CPipeSystemEnumerator
{
}

[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass]
internal struct CTunnelCrossRoom
{
}

[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass]
internal struct CTunnelSection
{
}

[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass]
internal struct IDialogDataExchange
{
}
