using RalraLor;
using Xunit;

public class EanTests
{
	[Theory]
	[InlineData("ean13.png", "5012345678900", "EAN13")]
	[InlineData("ean8.png", "12345670", "EAN8")]
	[InlineData("upca.png", "036000291452", "UPCA")]
	[InlineData("upce.png", "0012345000065", "UPCE")]
	public void ScanReadsEachEanAndUpcSymbology(string file, string value, string type)
	{
		var reader = new BarcodeReader();
		Assert.Equal(1, reader.ScanBarCode(ScanTests.Data(file)));
		Assert.Equal(value, reader.GetBarString(1));
		Assert.Equal(type, reader.GetBarStringType(1));
		reader.Dispose();
	}

	[Fact]
	public void AWrongCheckDigitIsNotReadAndUpcEIsShownAsItsEightDigitsOnRequest()
	{
		var reader = new BarcodeReader();
		Assert.Equal(0, reader.ScanBarCode(ScanTests.Data("badean13.png")));
		reader.ConvertUPCEToEAN13 = 0;
		Assert.Equal(1, reader.ScanBarCode(ScanTests.Data("upce.png")));
		// With ConvertUPCEToEAN13 off, the eight UPC-E digits are shown as they are.
		Assert.Equal("01234565", reader.GetBarString(1));
		reader.Dispose();
	}

	[Fact]
	public void AnAddOnIsAppendedOnlyWithReadEan13Supplemental()
	{
		var reader = new BarcodeReader();
		Assert.Equal(1, reader.ScanBarCode(ScanTests.Data("ean13addon5.png")));
		// The add-on is ignored until ReadEAN13Supplemental is set.
		Assert.Equal("5012345678900", reader.GetBarString(1));
		reader.ReadEAN13Supplemental = 1;
		Assert.Equal(1, reader.ScanBarCode(ScanTests.Data("ean13addon5.png")));
		// The five add-on digits 12345 are appended: 13 + 5 = 18 digits.
		Assert.Equal("501234567890012345", reader.GetBarString(1));
		Assert.Equal(1, reader.ScanBarCode(ScanTests.Data("ean13addon2.png")));
		// A two-digit add-on gives 13 + 2 = 15 digits.
		Assert.Equal("501234567890012", reader.GetBarString(1));
		reader.Dispose();
	}

	[Fact]
	public void ASymbolReadWithAndWithoutItsAddOnIsOneResultButTwoSymbolsStayTwo()
	{
		var reader = new BarcodeReader();
		reader.ReadEAN13Supplemental = 1;
		// The symbol is found both with and without its add-on, and the two readings merge into
		// one result that carries the add-on.
		Assert.Equal(1, reader.ScanBarCode(ScanTests.Data("ean13addon180.png")));
		Assert.Equal("501234567890012345", reader.GetBarString(1));
		Assert.Equal(115, reader.GetBarStringRect(1).Bottom);
		// Two separate symbols on one page stay as two results.
		Assert.Equal(2, reader.ScanBarCode(ScanTests.Data("ean13stack.png")));
		Assert.Equal("4006381333931", reader.GetBarString(2));
		reader.Dispose();
	}
}
