/*
 * Two 24-byte native-layout structs hold 3D vectors and points; CopyFrom copies the value at the
 * source pointer into the target through a native routine.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// Size fixes each instance at 24 bytes, though only one double is declared.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 24), NativeCppClass]
internal struct AcGeVector3d
{
    [SpecialName]
    public unsafe static void CopyFrom(AcGeVector3d* target, AcGeVector3d* source)
    {
        NativeMethods.CopyVector3d(target, source);
    }

    // Fields
    private double m_data;
}

[StructLayout(LayoutKind.Sequential, Size = 24), NativeCppClass]
internal struct AcGePoint3d
{
    [SpecialName]
    public unsafe static void CopyFrom(AcGePoint3d* target, AcGePoint3d* source)
    {
        NativeMethods.CopyPoint3d(target, source);
    }

    // Fields
    private double m_data;
}
