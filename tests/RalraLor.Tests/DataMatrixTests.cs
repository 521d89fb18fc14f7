using RalraLor;
using Xunit;

public class DataMatrixTests
{
	[Fact]
	public void ScanReadsADataMatrix()
	{
		var reader = new BarcodeReader();
		Assert.Equal("Hello DM", ScanTests.Read(reader, "dm.png"));
		Assert.Equal("DATAMATRIX", reader.GetBarStringType(1));
		reader.Dispose();
	}

	[Fact]
	public void SeveralDataRegionsC40AndBase256AreRead()
	{
		var reader = new BarcodeReader();
		Assert.Equal("DataMatrix 32x32 with four regions 0123456789", ScanTests.Read(reader, "dm32.png"));
		Assert.Equal("ABCDEFGHIJKLMNOPQRSTUVWXYZ0123", ScanTests.Read(reader, "dmc40.png"));
		// Base256 bytes become the non-ASCII text only once DataMatrixAutoUTF8 decodes them as
		// UTF-8.
		reader.DataMatrixAutoUTF8 = 1;
		Assert.Equal("Bytes: ÄÖÜ äöü ß €", ScanTests.Read(reader, "dmb256.png"));
		reader.Dispose();
	}

	[Fact]
	public void FlippedModulesNeedErrorCorrectionAndARectangleNeedsItsSetting()
	{
		var reader = new BarcodeReader();
		Assert.Equal("Hello DM", ScanTests.Read(reader, "dmflip.png"));
		reader.ErrorCorrection = 0;
		// "0" is the count returned by ScanTests.Read: without error correction the flipped
		// modules give no result.
		Assert.Equal("0", ScanTests.Read(reader, "dmflip.png"));
		// The rectangular symbol is not read until DataMatrixRectangleSupport is set.
		Assert.Equal("0", ScanTests.Read(reader, "dmrect.png"));
		reader.DataMatrixRectangleSupport = 1;
		Assert.Equal("Rect DM", ScanTests.Read(reader, "dmrect.png"));
		reader.Dispose();
	}
}
