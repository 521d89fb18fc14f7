using RalraLor;
using Xunit;

public class Code128Tests
{
	[Fact]
	public void ScanReadsACode128ThatChangesFromCodeSetBToC()
	{
		var reader = new BarcodeReader();
		Assert.Equal(1, reader.ScanBarCode(ScanTests.Data("code128.png")));
		Assert.Equal("Code128 0123456789", reader.GetBarString(1));
		Assert.Equal("CODE128", reader.GetBarStringType(1));
		reader.Dispose();
	}

	[Fact]
	public void Gs1FunctionOneIsDroppedInFrontAndSeparatesFieldsLaterAndABadCheckCharacterIsNotRead()
	{
		var reader = new BarcodeReader();
		Assert.Equal(1, reader.ScanBarCode(ScanTests.Data("gs1128.png")));
		Assert.Equal("010950110153000310ABC123\u001D2112345", reader.GetBarString(1));
		Assert.Equal("CODE128", reader.GetBarStringType(1));
		// A failed check character gives a count of 0, not a negative error.
		Assert.Equal(0, reader.ScanBarCode(ScanTests.Data("badcheck128.png")));
		reader.Dispose();
	}

	[Fact]
	public void AShortCode128IsKeptOnlyWhenReadShortCode128AsksForIt()
	{
		var reader = new BarcodeReader();
		// Without ReadShortCode128 the two-character symbol gives a count of 0.
		Assert.Equal(0, reader.ScanBarCode(ScanTests.Data("short128.png")));
		reader.ReadShortCode128 = 1;
		Assert.Equal(1, reader.ScanBarCode(ScanTests.Data("short128.png")));
		Assert.Equal("A1", reader.GetBarString(1));
		reader.Dispose();
	}
}
