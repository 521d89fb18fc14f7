/*
 * Declares fixed-size opaque value types that reserve blocks of raw memory shaped like native
 * structures, so managed code can hold them or point to them without naming their contents. Each
 * type has one private long or int field that is never used here, and the Size in its StructLayout
 * sets how many bytes the type spans. BarcodeReader keeps BARCODE_RESULTS* fields, so pointer
 * arithmetic on them steps by the size declared here.
 */
using System;
using System.Runtime.CompilerServices;
using Microsoft.VisualC;
using System.Collections.Generic;
using System.Runtime.InteropServices;

/// <summary>
/// The records from 35 to 43 bytes grow by one byte each. Only their first 8 bytes are named by the
/// long field, so OpaqueLongRecord35 leaves 27 bytes unnamed. UnsafeValueType marks a type as
/// holding a buffer that may be overrun.
/// </summary>
[MiscellaneousBits(65), NativeCppClass, UnsafeValueType]
[StructLayout(LayoutKind.Sequential, Size = 35), DebugInfoInPDB]
internal struct OpaqueLongRecord35
{
	/// <summary>
	/// This field gives the record a long's alignment, while Size, not this field, sets its length.
	/// </summary>
	private long data;
}
[MiscellaneousBits(65), NativeCppClass, UnsafeValueType]
[StructLayout(LayoutKind.Sequential, Size = 36), DebugInfoInPDB]
internal struct OpaqueLongRecord36
{
	private long data;
}
[NativeCppClass, UnsafeValueType, MiscellaneousBits(65)]
[StructLayout(LayoutKind.Sequential, Size = 37), DebugInfoInPDB]
internal struct OpaqueLongRecord37
{
	private long data;
}
[UnsafeValueType, MiscellaneousBits(65), NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 38), DebugInfoInPDB]
internal struct OpaqueLongRecord38
{
	private long data;
}
[UnsafeValueType, MiscellaneousBits(65), NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 39), DebugInfoInPDB]
internal struct OpaqueLongRecord39
{
	private long data;
}
[MiscellaneousBits(65), NativeCppClass, UnsafeValueType]
[StructLayout(LayoutKind.Sequential, Size = 40), DebugInfoInPDB]
internal struct OpaqueLongRecord40
{
	private long data;
}
[NativeCppClass, UnsafeValueType, MiscellaneousBits(65)]
[StructLayout(LayoutKind.Sequential, Size = 41), DebugInfoInPDB]
internal struct OpaqueLongRecord41
{
	private long data;
}
[MiscellaneousBits(65), NativeCppClass, UnsafeValueType]
[StructLayout(LayoutKind.Sequential, Size = 42), DebugInfoInPDB]
internal struct OpaqueLongRecord42
{
	private long data;
}
[NativeCppClass, MiscellaneousBits(65), UnsafeValueType]
[StructLayout(LayoutKind.Sequential, Size = 43), DebugInfoInPDB]
internal struct OpaqueLongRecord43
{
	private long data;
}
/// <summary>
/// The long-field pattern continues at the even sizes 62, 64, 66, 68 and 70.
/// </summary>
[UnsafeValueType, NativeCppClass, MiscellaneousBits(65)]
[StructLayout(LayoutKind.Sequential, Size = 62), DebugInfoInPDB]
internal struct OpaqueLongRecord62
{
	private long data;
}
[MiscellaneousBits(65), NativeCppClass, UnsafeValueType]
[StructLayout(LayoutKind.Sequential, Size = 64), DebugInfoInPDB]
internal struct OpaqueLongRecord64
{
	private long data;
}
[UnsafeValueType, NativeCppClass, MiscellaneousBits(65)]
[StructLayout(LayoutKind.Sequential, Size = 66), DebugInfoInPDB]
internal struct OpaqueLongRecord66
{
	private long data;
}
[UnsafeValueType, NativeCppClass, MiscellaneousBits(65)]
[StructLayout(LayoutKind.Sequential, Size = 68), DebugInfoInPDB]
internal struct OpaqueLongRecord68
{
	private long data;
}
[NativeCppClass, UnsafeValueType, MiscellaneousBits(65)]
[StructLayout(LayoutKind.Sequential, Size = 70), DebugInfoInPDB]
internal struct OpaqueLongRecord70
{
	private long data;
}
/// <summary>
/// The int-field records carry no UnsafeValueType. OpaqueIntRecord20A and 20B both span 20 bytes,
/// and 28A and 28B both span 28, yet each is a distinct type.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 20), DebugInfoInPDB, NativeCppClass, MiscellaneousBits(65)]
internal struct OpaqueIntRecord20A
{
	private int data;
}
[MiscellaneousBits(65), DebugInfoInPDB, NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 28)]
internal struct OpaqueIntRecord28A
{
	private int data;
}
[NativeCppClass, MiscellaneousBits(65), DebugInfoInPDB]
[StructLayout(LayoutKind.Sequential, Size = 20)]
internal struct OpaqueIntRecord20B
{
	private int data;
}
[DebugInfoInPDB, NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 28), MiscellaneousBits(65)]
internal struct OpaqueIntRecord28B
{
	private int data;
}
[NativeCppClass, DebugInfoInPDB, MiscellaneousBits(65)]
[StructLayout(LayoutKind.Sequential, Size = 36)]
internal struct OpaqueIntRecord36
{
	private int data;
}
[DebugInfoInPDB, NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 12), MiscellaneousBits(65)]
internal struct OpaqueIntRecord12
{
	private int data;
}
/// <summary>
/// At 48 bytes, this is the type that m_ReserveResult and m_Results in BarcodeReader point to.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 48), NativeCppClass]
[DebugInfoInPDB, MiscellaneousBits(65)]
internal struct BARCODE_RESULTS
{
	private long data;
}
/// <summary>
/// At 7480 bytes, this is the largest record in this file and the only one here with
/// MiscellaneousBits(64) rather than 65.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 7480), DebugInfoInPDB, MiscellaneousBits(64)]
[NativeCppClass]
internal struct DebenuPDFLibraryDLL1613
{
	private long data;
}
/// <summary>
/// HDC__ and HINSTANCE__ are 4 bytes each, exactly the size of their int field, so no space is left
/// unnamed.
/// </summary>
[MiscellaneousBits(65), DebugInfoInPDB, NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct HDC__
{
	private int data;
}
[MiscellaneousBits(65), NativeCppClass, DebugInfoInPDB]
[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct HINSTANCE__
{
	private int data;
}
[StructLayout(LayoutKind.Sequential, Size = 148), MiscellaneousBits(65), NativeCppClass]
[DebugInfoInPDB]
internal struct BARCODE_RECT
{
	private int data;
}
/// <summary>
/// This spans 4168 bytes with int alignment.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 4168), MiscellaneousBits(65), DebugInfoInPDB, NativeCppClass]
internal struct BLOWFISH_CTX
{
	private int data;
}
[MiscellaneousBits(65), UnsafeValueType, NativeCppClass, DebugInfoInPDB]
[StructLayout(LayoutKind.Sequential, Size = 1152)]
internal struct BarcodeInstance
{
	private long data;
}
[MiscellaneousBits(65), NativeCppClass, DebugInfoInPDB]
[StructLayout(LayoutKind.Sequential, Size = 64)]
internal struct EHExceptionRecord
{
	private long data;
	/// <summary>
	/// EHParameters spans 32 bytes, half of the 64 that its outer record reserves.
	/// </summary>
	[System.CLSCompliant(false), StructLayout(LayoutKind.Sequential, Size = 32), MiscellaneousBits(65), NativeCppClass, DebugInfoInPDB]
	public struct EHParameters
	{
		private long data;
	}
}
