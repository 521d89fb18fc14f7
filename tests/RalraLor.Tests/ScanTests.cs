/*
 * These tests scan image files from the test output's data folder with BarcodeReader and check the
 * value, type, page, place, direction and quality of each result. They also check how settings
 * change what a scan returns. Read is shared with the other test classes: it calls ScanBarCode and
 * then reads result 1 only when the count is exactly one. ScanBarCode returns the number of
 * results, and the GetBarString family takes 1-based indices.
 */
using System.Drawing;
using System.IO;
using RalraLor;
using Xunit;

public class ScanTests
{
	/// <summary>
	/// Test images are looked up under "data" beside the test assembly, not in the current
	/// directory.
	/// </summary>
	internal static string Data(string name)
	{
		return Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "data", name);
	}

	// The value of the only barcode of a test image, or the count when it holds another number.
	internal static string Read(BarcodeReader reader, string file)
	{
		int count = reader.ScanBarCode(Data(file));
		// A count of 0, or -2 for a failed file, comes back as text, so callers can compare it
		// with an expected value string.
		return count == 1 ? reader.GetBarString(1) : count.ToString();
	}

	[Fact]
	public void ScanReadsACode39WithItsValueTypePlaceAndPage()
	{
		var reader = new BarcodeReader();
		Assert.Equal(1, reader.ScanBarCode(Data("code39.png")));
		Assert.Equal("CODE39", reader.GetBarString(1));
		Assert.Equal("CODE39", reader.GetBarStringType(1));
		Assert.Equal(1, reader.GetBarStringPage(1));
		Assert.Equal(5, reader.GetBarStringQualityScore(1));
		Rectangle rect = reader.GetBarStringRect(1);
		// The bars span x 20..226 and y 0..100 of the 246 x 116 image.
		Assert.InRange(rect.Left, 15, 25);
		Assert.InRange(rect.Right, 220, 230);
		Assert.InRange(rect.Top, 0, 5);
		Assert.InRange(rect.Bottom, 95, 101);
		// An index past the last result yields an empty string rather than an error.
		Assert.Equal("", reader.GetBarString(2));
		reader.Dispose();
	}

	[Fact]
	public void BothSymbolsOfAPageAreReadAndAnIgnoreRegionHidesOne()
	{
		var reader = new BarcodeReader();
		Assert.Equal(2, reader.ScanBarCode(Data("two.png")));
		var values = new[] { reader.GetBarString(1), reader.GetBarString(2) };
		Assert.Contains("FIRST1", values);
		Assert.Contains("SECOND2", values);

		reader.SetScanRect(new Rectangle(300, 0, 300, 118));
		Assert.Equal(1, reader.ScanBarCode(Data("two.png")));
		Assert.Equal("SECOND2", reader.GetBarString(1));

		reader.SetScanRect(Rectangle.Empty);
		Assert.Equal(2, reader.ScanBarCode(Data("two.png")));
		reader.Dispose();
	}

	[Fact]
	public void EveryPageOfATiffIsReadWithItsPageNumber()
	{
		var reader = new BarcodeReader();
		Assert.Equal(2, reader.ScanBarCode(Data("pages.tif")));
		Assert.Equal("CODE39", reader.GetBarString(1));
		Assert.Equal(1, reader.GetBarStringPage(1));
		Assert.Equal("VERT39", reader.GetBarString(2));
		Assert.Equal(2, reader.GetBarStringPage(2));
		reader.Dispose();
	}

	[Fact]
	public void AVerticalSymbolIsReadByTheColumns()
	{
		var reader = new BarcodeReader();
		Assert.Equal(1, reader.ScanBarCode(Data("vertical.png")));
		Assert.Equal("VERT39", reader.GetBarString(1));
		// Either of the two vertical direction codes, 2 or 8, is accepted.
		Assert.Contains(reader.GetBarStringDirection(1), new[] { 2, 8 });
		reader.Dispose();
	}

	[Fact]
	public void ASkewedSymbolIsReadOnceSkewToleranceAsksForIt()
	{
		var reader = new BarcodeReader();
		// Turning off the 45-degree retry makes SkewTolerance the only way this image can be read.
		reader.RotateBy45IfNoBarcode = 0;
		Assert.Equal(0, reader.ScanBarCode(Data("skewed.png")));
		reader.SkewTolerance = 1;
		Assert.Equal(1, reader.ScanBarCode(Data("skewed.png")));
		Assert.Equal("CODE39", reader.GetBarString(1));
		// The rectangle is brought back onto the 274 x 212 page and holds its centre.
		Rectangle rect = reader.GetBarStringRect(1);
		Assert.True(new Rectangle(0, 0, 274, 212).Contains(rect) && rect.Contains(137, 106), rect.ToString());
		// Read straight and again on the turned page: the merged rectangle stays on the page.
		Assert.Equal(1, reader.ScanBarCode(Data("qrskew.png")));
		Assert.True(new Rectangle(0, 0, 196, 196).Contains(reader.GetBarStringRect(1)), reader.GetBarStringRect(1).ToString());
		reader.Dispose();
	}

	[Fact]
	public void TheCheckCharacterIsTestedWhenAskedForAndShownOnRequest()
	{
		var reader = new BarcodeReader();
		Assert.Equal(1, reader.ScanBarCode(Data("checkdigit.png")));
		Assert.Equal("CODE39W", reader.GetBarString(1));

		// The trailing W is then checked as the check character and removed from the value;
		// ShowCheckDigit keeps it.
		reader.Code39Checksum = 1;
		Assert.Equal(1, reader.ScanBarCode(Data("checkdigit.png")));
		Assert.Equal("CODE39", reader.GetBarString(1));
		reader.ShowCheckDigit = 1;
		Assert.Equal(1, reader.ScanBarCode(Data("checkdigit.png")));
		Assert.Equal("CODE39W", reader.GetBarString(1));
		// "9" is not the check character of "CODE3".
		Assert.Equal(0, reader.ScanBarCode(Data("code39.png")));
		reader.Dispose();
	}

	[Fact]
	public void ExtendedModeReadsTheFullAsciiPairs()
	{
		var reader = new BarcodeReader();
		Assert.Equal(1, reader.ScanBarCode(Data("extended.png")));
		Assert.Equal("A+B+C12", reader.GetBarString(1));
		// Without extended mode the pairs come back literally, for example "+B"; with it, each
		// pair becomes one character, so "+B" reads as "b".
		reader.ExtendedCode39 = 1;
		Assert.Equal(1, reader.ScanBarCode(Data("extended.png")));
		Assert.Equal("Abc12", reader.GetBarString(1));
		reader.Dispose();
	}

	[Fact]
	public void ASymbolShorterThanMinLengthIsDropped()
	{
		var reader = new BarcodeReader();
		// "AB" has 2 characters, below the default MinLength of 4, so the scan finds nothing until
		// MinLength is 2.
		Assert.Equal(0, reader.ScanBarCode(Data("short.png")));
		reader.MinLength = 2;
		Assert.Equal(1, reader.ScanBarCode(Data("short.png")));
		Assert.Equal("AB", reader.GetBarString(1));
		reader.Dispose();
	}

	[Fact]
	public void AFileThatIsNoImageGivesANegativeCount()
	{
		string path = Path.GetTempFileName();
		File.WriteAllText(path, "not an image");
		var reader = new BarcodeReader();
		reader.ScanBarCode(Data("code39.png"));
		string licence = reader.message;
		Assert.Equal(-2, reader.ScanBarCode(path));
		Assert.NotEqual(licence, reader.message);
		reader.Dispose();
		File.Delete(path);
	}
}
