using RalraLor;
using Xunit;

public class Code25CodabarTests
{
	[Theory]
	[InlineData("i25.png", "12345678", "CODE25")]
	[InlineData("s25.png", "1234567", "CODE25NI")]
	[InlineData("codabar.png", "A40156B", "CODABAR")]
	public void ScanReadsTwoOfFiveAndCodabar(string file, string value, string type)
	{
		var reader = new BarcodeReader();
		// ReadCode25ni is set in every case because standard two of five is not read without it,
		// as the next test shows.
		reader.ReadCode25ni = 1;
		Assert.Equal(1, reader.ScanBarCode(ScanTests.Data(file)));
		Assert.Equal(value, reader.GetBarString(1));
		Assert.Equal(type, reader.GetBarStringType(1));
		reader.Dispose();
	}

	[Fact]
	public void Code25ChecksumReadsOnlySymbolsWithAValidCheckDigit()
	{
		var reader = new BarcodeReader();
		reader.Code25Checksum = 1;
		// With Code25Checksum set, the plain symbol fails its check and gives no result.
		Assert.Equal(0, reader.ScanBarCode(ScanTests.Data("i25.png")));
		Assert.Equal(1, reader.ScanBarCode(ScanTests.Data("i25check.png")));
		// The trailing 7 is the check digit. It is left out of the value until ShowCheckDigit is
		// set.
		Assert.Equal("1234568", reader.GetBarString(1));
		reader.ShowCheckDigit = 1;
		Assert.Equal(1, reader.ScanBarCode(ScanTests.Data("i25check.png")));
		Assert.Equal("12345687", reader.GetBarString(1));
		reader.Dispose();
	}

	[Fact]
	public void StandardTwoOfFiveNeedsReadCode25niAndCodabarDropsItsLettersOnRequest()
	{
		var reader = new BarcodeReader();
		Assert.Equal(0, reader.ScanBarCode(ScanTests.Data("s25.png")));
		// With ShowCodabarStartStop off, the start and stop letters are dropped: "A40156B" becomes
		// "40156".
		reader.ShowCodabarStartStop = 0;
		Assert.Equal(1, reader.ScanBarCode(ScanTests.Data("codabar.png")));
		Assert.Equal("40156", reader.GetBarString(1));
		reader.Dispose();
	}
}
