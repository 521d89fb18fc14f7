/*
 * These tests check QR decoding through BarcodeReader. ScanTests.Read scans one image and returns
 * the single value, or the count as text when the count is not one. Settings are changed on the
 * same reader between scans, so each assert shows a setting's effect on the next scan.
 */
using RalraLor;
using Xunit;

public class QrTests
{
	[Fact]
	public void ScanReadsAQrCode()
	{
		var reader = new BarcodeReader();
		Assert.Equal("Hello QR", ScanTests.Read(reader, "qr.png"));
		// Result indices are 1-based; index 1 is the single symbol just read.
		Assert.Equal("QRCODE", reader.GetBarStringType(1));
		reader.Dispose();
	}

	[Fact]
	public void VersionSevenKanjiAndUtf8BytesAreRead()
	{
		var reader = new BarcodeReader();
		Assert.Equal("A longer QR Code text that needs version seven or above, with numbers 0123456789 and more words to fill it up to version seven", ScanTests.Read(reader, "qr7.png"));
		Assert.Equal("漢字テスト", ScanTests.Read(reader, "qrkanji.png"));
		// Bytes without an ECI are ISO-8859-1, unless QRCodeAutoUTF8 finds them UTF-8.
		Assert.Equal("Ã\u009Cn", ScanTests.Read(reader, "qrutf8.png").Substring(0, 3));
		reader.QRCodeAutoUTF8 = 1;
		Assert.Equal("Ünïcödé ÄÖÜ", ScanTests.Read(reader, "qrutf8.png"));
		reader.Dispose();
	}

	[Fact]
	public void AnUnmappedDoubleBytePairOfABig5GbOrShiftJisSegmentKeepsTheTextAfterIt()
	{
		var reader = new BarcodeReader();
		// Each pair that its code page does not map stays as two ISO-8859-1 characters.
		Assert.Equal("\u0081@ab\u00A1@cd\u0085@ef", ScanTests.Read(reader, "qreci.png"));
		reader.Dispose();
	}

	[Fact]
	public void FlippedModulesNeedErrorCorrectionAndAnInvertedSymbolNeedsQrCodeReadInverted()
	{
		var reader = new BarcodeReader();
		Assert.Equal("Hello QR", ScanTests.Read(reader, "qrflip.png"));
		reader.ErrorCorrection = 0;
		// With error correction off, the damaged symbol is not read at all, and Read returns the
		// count as "0".
		Assert.Equal("0", ScanTests.Read(reader, "qrflip.png"));
		Assert.Equal("0", ScanTests.Read(reader, "qrinv.png"));
		reader.QrCodeReadInverted = 1;
		Assert.Equal("Hello QR", ScanTests.Read(reader, "qrinv.png"));
		reader.Dispose();
	}
}
