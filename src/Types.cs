/*
 * Declares the engine's records with explicit layouts, so that unsafe code can reach their fields
 * at fixed byte offsets and step through arrays of them by their declared Size.
 * tagST_BARCODE_STATE holds the head of the property records, which link to each other through
 * next and prev. tagBITMAP describes the packed 1-bpp image whose rows the run code reads. XMLSTR
 * is the in-memory buffer that the XML settings reader fills and consumes.
 */
using System.Runtime.InteropServices;

// The engine's own structures, in the 32-bit layout that their offsets imply. A pointer member
// is an int slot with a pointer-typed property of the member's name (all engine memory lies
// below 2 GiB, so the slot holds it whole).

[StructLayout(LayoutKind.Explicit, Size = 4616)]
internal unsafe struct tagST_BARCODE_STATE
{
	[FieldOffset(0)] private int ps_head_slot;
	/// <summary>
	/// Stored as the int at offset 0 and cast to and from a tagST_PROPERTIES pointer on each
	/// access.
	/// </summary>
	public tagST_PROPERTIES* ps_head { get { return (tagST_PROPERTIES*)ps_head_slot; } set { ps_head_slot = (int)value; } }
	[FieldOffset(1352)] public int iSizeHE;
	[FieldOffset(1356)] public int iSizeVE;
	[FieldOffset(4612)] public int iUTF8;
}

[StructLayout(LayoutKind.Explicit, Size = 480)]
internal unsafe struct tagST_PROPERTIES
{
	[FieldOffset(472)] private int next_slot;
	[FieldOffset(476)] private int prev_slot;
	public tagST_PROPERTIES* next { get { return (tagST_PROPERTIES*)next_slot; } set { next_slot = (int)value; } }
	public tagST_PROPERTIES* prev { get { return (tagST_PROPERTIES*)prev_slot; } set { prev_slot = (int)value; } }
}

[StructLayout(LayoutKind.Explicit, Size = 24)]
internal unsafe struct tagBITMAP
{
	[FieldOffset(0)] public int bmType;
	[FieldOffset(4)] public int bmWidth;
	[FieldOffset(8)] public int bmHeight;
	/// <summary>
	/// Row stride: row line starts at bmBits + line * bmWidthBytes, and pixel x sits in byte x
	/// &gt;&gt; 3 at bit 7 - (x &amp; 7), so x = 10 is byte 1, mask 0x20.
	/// </summary>
	[FieldOffset(12)] public int bmWidthBytes;
	[FieldOffset(16)] public ushort bmPlanes;
	[FieldOffset(18)] public ushort bmBitsPixel;
	[FieldOffset(20)] private int bmBits_slot;
	public void* bmBits { get { return (void*)bmBits_slot; } set { bmBits_slot = (int)value; } }
}

/// <summary>
/// With no fields, the explicit Size alone reserves the record's bytes.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 16)]
internal unsafe struct rundata { }

[StructLayout(LayoutKind.Explicit, Size = 8)]
internal struct tagSTPOINT
{
	[FieldOffset(0)] public int x;
	[FieldOffset(4)] public int y;
}

// An in-memory text reader: num is the read position.
[StructLayout(LayoutKind.Explicit, Size = 12)]
internal unsafe struct XMLSTR
{
	/// <summary>
	/// Reading stops with -1 once num reaches length, so text needs no terminator.
	/// </summary>
	[FieldOffset(0)] public int num;
	[FieldOffset(4)] private int text_slot;
	[FieldOffset(8)] public int length;
	public sbyte* text { get { return (sbyte*)text_slot; } set { text_slot = (int)value; } }
}

[StructLayout(LayoutKind.Explicit, Size = 10804)]
internal unsafe struct taglinearSearch
{
	/// <summary>
	/// 2048 bytes from offset 16 end at 2064, where barCLen starts.
	/// </summary>
	[FieldOffset(16)] public fixed sbyte barS[2048];
	[FieldOffset(2064)] public int barCLen;
	[FieldOffset(2240)] public int S_Len;
	[FieldOffset(2244)] public int newCodeLen;
	[FieldOffset(2248)] public fixed sbyte banhei[1024];
	[FieldOffset(3272)] public fixed sbyte wwush[1024];
}

[StructLayout(LayoutKind.Explicit, Size = 8748)]
internal struct tabqrCode
{
	[FieldOffset(8740)] public int iQrType;
}

[StructLayout(LayoutKind.Explicit, Size = 8504)]
internal struct tagDataMatrixBarcode { }

[StructLayout(LayoutKind.Explicit, Size = 44)]
internal struct datamatrixCorner { }

[StructLayout(LayoutKind.Explicit, Size = 92)]
internal struct datamatrixTarget { }

[StructLayout(LayoutKind.Explicit, Size = 24)]
internal struct targetArea { }

[StructLayout(LayoutKind.Explicit, Size = 9568)]
internal unsafe struct tagDMEC
{
	/// <summary>
	/// 36 * 37 ints take 5328 bytes, ending at 9420 where g_beta starts; g_beta's 148 bytes end at
	/// 9568, the struct's Size.
	/// </summary>
	[FieldOffset(4092)] public fixed int g_Alpha[36 * 37];
	[FieldOffset(9420)] public fixed int g_beta[37];
}

[StructLayout(LayoutKind.Explicit, Size = 524)]
internal struct tagpdf417Barcode
{
	[FieldOffset(516)] public int EC_LEVEL;
	[FieldOffset(520)] public int NC;
}

[StructLayout(LayoutKind.Explicit, Size = 16)]
internal struct tagpdf417Column { }

/// <summary>
/// Without StructLayout the fields keep their declared order.
/// </summary>
internal unsafe struct tagRSS14Barcode
{
	public fixed int hashChar[4];
	public int I_1, I_2;
	public fixed sbyte code[16];
}

internal unsafe struct tagRSSLimitedBarcode
{
	public fixed int hashChar[2];
	public fixed sbyte code[16];
}

internal unsafe struct tagRSSExpandedBarcode
{
	public int length;
	public int stage_flag;
	public fixed int pattern[22];
	public fixed int hashChar[22];
	public fixed sbyte code[80];
}
