using RalraLor;
using Xunit;

public class SettingsScanTests
{
	[Fact]
	public void NoiseReductionMaxBarcodesPerPageAndQuotedPrintableValues()
	{
		var reader = new BarcodeReader();
		Assert.Equal("0", ScanTests.Read(reader, "noisy.png"));
		reader.NoiseReduction = 1;
		Assert.Equal("CODE39", ScanTests.Read(reader, "noisy.png"));

		reader.MaxBarcodesPerPage = 1;
		Assert.Equal(1, reader.ScanBarCode(ScanTests.Data("two.png")));

		// The engine keeps the UTF-8 bytes as =XX and the reader turns them back.
		reader.QuotedPrintableCharSet = 1;
		reader.QRCodeAutoUTF8 = 1;
		Assert.Equal("Ünïcödé ÄÖÜ", ScanTests.Read(reader, "qrutf8.png"));
		reader.Dispose();
	}
}
