/*
 * Declares a COM-imported interface through which managed code reads a sketch line's start and end
 * points and asks the line to become infinite; the runtime forwards each call to the unmanaged
 * object.
 */
namespace SldWorks
{
  using System;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;

  /// <summary>
  /// The GUID is the interface identity the runtime requests when casting a COM object to this
  /// type, so it must match the unmanaged definition.
  /// </summary>
  [Guid("83A33DC1-27C5-11CE-BFD4-00400513BB57")]
  [ComImport]
  [TypeLibType(4176)]
  public interface ISketchLine
  {
    /// <summary>
    /// The point arrives as a VARIANT and is unpacked into whatever managed object it holds.
    /// </summary>
    [DispId(1)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Struct)]
    object GetStartPoint();

    [DispId(2)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    double IGetStartPoint();

    [DispId(3)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Struct)]
    object GetEndPoint();

    [DispId(4)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    double IGetEndPoint();

    /// <summary>
    /// Late-bound form returning an IDispatch object, while IGetStartPoint2 returns the same point
    /// typed as SketchPoint.
    /// </summary>
    [DispId(5)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    object GetStartPoint2();

    [DispId(6)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    SketchPoint IGetStartPoint2();

    [DispId(7)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    object GetEndPoint2();

    [DispId(8)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    SketchPoint IGetEndPoint2();

    [DispId(11)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool MakeInfinite();
  }
}
