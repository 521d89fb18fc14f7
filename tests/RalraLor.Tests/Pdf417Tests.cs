using RalraLor;
using Xunit;

public class Pdf417Tests
{
	[Fact]
	public void ScanReadsAPdf417AndAMicroPdf417()
	{
		var reader = new BarcodeReader();
		Assert.Equal("Hello PDF417", ScanTests.Read(reader, "pdf.png"));
		Assert.Equal("PDF417", reader.GetBarStringType(1));
		// Both on one page: each keeps the place of its own rows.
		reader.ReadMicroPDF417 = 1;
		// The page holds a PDF417 and a Micro PDF417, so the count is 2 and the micro symbol is
		// result 2.
		Assert.Equal(2, reader.ScanBarCode(ScanTests.Data("pdfmicro.png")));
		Assert.Equal("Micro PDF", reader.GetBarString(2));
		Assert.Equal("MICROPDF417", reader.GetBarStringType(2));
		Assert.True(reader.GetBarStringRect(1).Bottom < reader.GetBarStringRect(2).Top);
		reader.Dispose();
	}

	[Fact]
	public void NumericByteAndCentrePatternSymbolsAreRead()
	{
		var reader = new BarcodeReader();
		Assert.Equal("12345678901234567890123456789012345", ScanTests.Read(reader, "pdfnum.png"));
		// Pdf417AutoUTF8 decodes the byte segment as UTF-8 to give the umlauts and the euro sign.
		reader.Pdf417AutoUTF8 = 1;
		Assert.Equal("Bytes ÄÖÜ€", ScanTests.Read(reader, "pdfbyte.png"));
		reader.ReadMicroPDF417 = 1;
		Assert.Equal("MicroPDF417 with three or four columns ABCDEFG", ScanTests.Read(reader, "mpdf3.png"));
		reader.Dispose();
	}

	[Fact]
	public void ADamagedRowNeedsErrorCorrectionAndMicroPdf417NeedsItsSetting()
	{
		var reader = new BarcodeReader();
		Assert.Equal("Hello PDF417", ScanTests.Read(reader, "pdfdamaged.png"));
		// Without error correction the damaged row leaves no result.
		reader.ErrorCorrection = 0;
		Assert.Equal("0", ScanTests.Read(reader, "pdfdamaged.png"));
		// ReadMicroPDF417 is still off in this reader, so the micro symbol gives 0.
		Assert.Equal("0", ScanTests.Read(reader, "mpdf.png"));
		reader.Dispose();
	}
}
