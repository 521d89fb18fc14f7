using RalraLor;
using Xunit;

public class QrTests
{
	static string Read(BarcodeReader reader, string file)
	{
		int count = reader.ScanBarCode(ScanTests.Data(file));
		return count == 1 ? reader.GetBarString(1) : count.ToString();
	}

	[Fact]
	public void ScanReadsAQrCode()
	{
		var reader = new BarcodeReader();
		Assert.Equal("Hello QR", Read(reader, "qr.png"));
		Assert.Equal("QRCODE", reader.GetBarStringType(1));
		reader.Dispose();
	}

	[Fact]
	public void VersionSevenKanjiAndUtf8BytesAreRead()
	{
		var reader = new BarcodeReader();
		Assert.Equal("A longer QR Code text that needs version seven or above, with numbers 0123456789 and more words to fill it up to version seven", Read(reader, "qr7.png"));
		Assert.Equal("漢字テスト", Read(reader, "qrkanji.png"));
		// Bytes without an ECI are ISO-8859-1, unless QRCodeAutoUTF8 finds them UTF-8.
		Assert.Equal("Ã\u009Cn", Read(reader, "qrutf8.png").Substring(0, 3));
		reader.QRCodeAutoUTF8 = 1;
		Assert.Equal("Ünïcödé ÄÖÜ", Read(reader, "qrutf8.png"));
		reader.Dispose();
	}

	[Fact]
	public void FlippedModulesNeedErrorCorrectionAndAnInvertedSymbolNeedsQrCodeReadInverted()
	{
		var reader = new BarcodeReader();
		Assert.Equal("Hello QR", Read(reader, "qrflip.png"));
		reader.ErrorCorrection = 0;
		Assert.Equal("0", Read(reader, "qrflip.png"));
		Assert.Equal("0", Read(reader, "qrinv.png"));
		reader.QrCodeReadInverted = 1;
		Assert.Equal("Hello QR", Read(reader, "qrinv.png"));
		reader.Dispose();
	}
}
