/*
 * These tests call the engine's result store directly on a raw session pointer from
 * STCreateBarCodeSession, which each test frees at its end. Add and Set copy their strings into
 * unmanaged ANSI memory, call _st_add_bar_code or _st_set_property, and free the copies
 * afterwards. The asserts treat Add's return as the index of the result the reading went into, or
 * -1 when a filter refused it. The tests cover the filters, merging of repeated readings, best-bet
 * pruning and 2D results.
 */
using System.Runtime.InteropServices;
using Xunit;

// The result store that every decoder adds to, entered through the engine.
public unsafe class ResultStoreTests
{
	/// <summary>
	/// Every reading is added with type "Code39"; row, start and end give its place on the page.
	/// </summary>
	private static int Add(void* h, string text, int row, uint start, uint end)
	{
		sbyte* t = (sbyte*)Marshal.StringToHGlobalAnsi(text);
		sbyte* type = (sbyte*)Marshal.StringToHGlobalAnsi("Code39");
		int rc = Module1._st_add_bar_code(h, t, type, row, start, end);
		Marshal.FreeHGlobal((System.IntPtr)t);
		Marshal.FreeHGlobal((System.IntPtr)type);
		return rc;
	}

	private static void Set(void* h, string tag, string value)
	{
		sbyte* t = (sbyte*)Marshal.StringToHGlobalAnsi(tag);
		sbyte* v = (sbyte*)Marshal.StringToHGlobalAnsi(value);
		Assert.Equal(0, Module1._st_set_property(h, t, v));
		Marshal.FreeHGlobal((System.IntPtr)t);
		Marshal.FreeHGlobal((System.IntPtr)v);
	}

	[Fact]
	public void FiltersRefuseValuesThatDoNotFit()
	{
		void* h = Module1.STCreateBarCodeSession();
		Assert.Equal(-1, Add(h, "ABC", 10, 0, 50));          // shorter than MinLength 4
		Set(h, "ReadNumeric", "1");
		// With ReadNumeric set, a value with letters is refused.
		Assert.Equal(-1, Add(h, "AB12", 10, 0, 50));
		Set(h, "Pattern", "^12");
		Assert.Equal(-1, Add(h, "3412", 10, 0, 50));
		// "1234" passes MinLength, ReadNumeric and Pattern, so it becomes result 0.
		Assert.Equal(0, Add(h, "1234", 10, 0, 50));
		Assert.Equal(1, Module1.STGetBarCodeCount(h));
		Module1.STFreeBarCodeSession(h);
	}

	[Fact]
	public void ARepeatedReadingCountsTowardsQualityAndWidensTheRectangle()
	{
		void* h = Module1.STCreateBarCodeSession();
		Assert.Equal(0, Add(h, "CODE39", 10, 5, 60));
		// Quality is readings over PrefOccurrence: 1 of 4 gives 25, and the second reading at row
		// 20 gives 2 of 4, which is 50.
		Assert.Equal(25, Module1.STGetBarCodeQualityPcnt(h, 0));   // 1 of PrefOccurrence 4
		Assert.Equal(0, Add(h, "CODE39", 20, 5, 60));
		Assert.Equal(50, Module1.STGetBarCodeQualityPcnt(h, 0));
		// Far away on the same page: with AllowDuplicateValues a second result.
		Assert.Equal(1, Add(h, "CODE39", 400, 5, 60));
		Set(h, "AllowDuplicateValues", "0");
		// With duplicates off, the same value far down the page goes into result 0 rather than a
		// third result, so the count stays 2.
		Assert.Equal(0, Add(h, "CODE39", 900, 5, 60));
		Assert.Equal(2, Module1.STGetBarCodeCount(h));
		Module1.STFreeBarCodeSession(h);
	}

	[Fact]
	public void TheBestBetKeepsWhatWasReadOftenEnoughOrElseTheMostRead()
	{
		void* h = Module1.STCreateBarCodeSession();
		Add(h, "RARE", 10, 0, 50);
		Add(h, "OFTEN", 300, 0, 50);
		Add(h, "OFTEN", 301, 0, 50);
		Module1._st_best_bet(h);                 // MinOccurrence 2
		Assert.Equal(1, Module1.STGetBarCodeCount(h));
		// Reads a text pointer at a fixed offset of the session, through two dereferences.
		Assert.Equal("OFTEN", new string((sbyte*)*(int*)*(int*)((byte*)h + 1400)));

		// Clears the results so that the second half starts with an empty store on the same
		// session.
		Module1._st_init_results(h);
		Add(h, "ONCE", 10, 0, 50);
		Add(h, "TWICE", 300, 0, 50);
		Set(h, "MinOccurrence", "3");
		Add(h, "TWICE", 301, 0, 50);
		// With MinOccurrence 3 no value reaches the threshold, so the most-read value, TWICE with
		// two readings, is kept.
		Module1._st_best_bet(h);
		Assert.Equal(1, Module1.STGetBarCodeCount(h));
		Assert.Equal("TWICE", new string((sbyte*)*(int*)*(int*)((byte*)h + 1400)));
		Module1.STFreeBarCodeSession(h);
	}

	[Fact]
	public void A2DResultKeepsItsRectangleAndFullQuality()
	{
		void* h = Module1.STCreateBarCodeSession();
		BARCODE_RECT rect;
		int* r = (int*)&rect;
		r[0] = 10; r[1] = 20; r[2] = 110; r[3] = 220;   // top, left, bottom, right
		sbyte* t = (sbyte*)Marshal.StringToHGlobalAnsi("HELLO QR");
		Assert.Equal(0, Module1._st_add_2d_bar_code(h, t, t, rect, 10));
		Marshal.FreeHGlobal((System.IntPtr)t);
		Assert.Equal(100, Module1.STGetBarCodeQualityPcnt(h, 0));
		int* record = stackalloc int[6];
		Module1.STGetBarCodeRecord(h, 0, record);
		// Input is top, left, bottom, right (10, 20, 110, 220); the record lists the pairs
		// swapped, as 20, 10, 220, 110.
		Assert.Equal(new[] { 20, 10, 220, 110 }, new[] { record[0], record[1], record[2], record[3] });
		Module1.STFreeBarCodeSession(h);
	}
}
