using RalraLor;
using Xunit;

public class DatabarTests
{
	[Theory]
	[InlineData("databar.png", "(01)09501101530003", "DATABAR")]
	[InlineData("databarltd.png", "(01)09501101530003", "DATABARLIMITED")]
	[InlineData("databarexp.png", "(01)98898765432106(3202)012345(15)991231", "DATABAREXPANDED")]
	public void ScanReadsEachKindOfDatabar(string file, string value, string type)
	{
		var reader = new BarcodeReader();
		Assert.Equal(value, ScanTests.Read(reader, file));
		Assert.Equal(type, reader.GetBarStringType(1));
		reader.Dispose();
	}

	[Fact]
	public void ABadChecksumIsNotReadAndReadDatabarOffReadsNone()
	{
		var reader = new BarcodeReader();
		// "0" is a count, not a value: a bad checksum gives no result.
		Assert.Equal("0", ScanTests.Read(reader, "databarbad.png"));
		// Turning ReadDatabar off stops plain and Expanded symbols alike.
		reader.ReadDatabar = 0;
		Assert.Equal("0", ScanTests.Read(reader, "databar.png"));
		Assert.Equal("0", ScanTests.Read(reader, "databarexp.png"));
		reader.Dispose();
	}
}
