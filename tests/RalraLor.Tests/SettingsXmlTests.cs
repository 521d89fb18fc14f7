/*
 * These tests cover saving and loading BarcodeReader settings as XML files in temporary paths,
 * deleted at the end. A round trip shows that changed and default values survive. Other tests show
 * that loading is not all-or-nothing: an unknown tag or a bad number makes LoadXMLSettings return
 * a negative value, but the valid elements are still applied. A missing file leaves the fields as
 * they were.
 */
using System.IO;
using RalraLor;
using Xunit;

public class SettingsXmlTests
{
	private static string TempFile(string text)
	{
		string path = Path.GetTempFileName();
		// With null text the empty temporary file is kept, so that ExportXMLSettings can write to
		// it.
		if (text != null) File.WriteAllText(path, text);
		return path;
	}

	[Fact]
	public void ExportedSettingsLoadIntoANewReader()
	{
		string path = TempFile(null);
		using (var reader = new BarcodeReader())
		{
			reader.MinLength = 7;
			reader.ReadCode128 = 0;
			reader.Code128Lenient = 3;
			// A leading space and the characters < > & must survive XML escaping on the way out
			// and back.
			reader.Pattern = " ^(?<p>[0-9]+)&$";
			Assert.Equal(0, reader.ExportXMLSettings(path));
		}
		// Throws when the exported file is not well-formed XML.
		System.Xml.Linq.XDocument.Load(path);
		using (var reader = new BarcodeReader())
		{
			Assert.Equal(0, reader.LoadXMLSettings(path));
			Assert.Equal(7, reader.MinLength);
			Assert.Equal(0, reader.ReadCode128);
			Assert.Equal((short)3, reader.Code128Lenient);
			Assert.Equal(" ^(?<p>[0-9]+)&$", reader.Pattern);
			// Untouched fields load back with their defaults, here MaxLength 999.
			Assert.Equal(999, reader.MaxLength);
		}
		File.Delete(path);
	}

	[Fact]
	public void AMissingFileFailsAndLeavesTheFields()
	{
		using (var reader = new BarcodeReader())
		{
			reader.MinLength = 6;
			Assert.True(reader.LoadXMLSettings("/nonexistent/settings.xml") < 0);
			Assert.Equal(6, reader.MinLength);
		}
	}

	[Theory]
	[InlineData("<Settings><NoSuchSetting>1</NoSuchSetting><MinLength>5</MinLength></Settings>", 5, 999)]
	[InlineData("<Settings><MinLength>five</MinLength><MaxLength>50</MaxLength></Settings>", 4, 50)]
	public void AnUnknownTagOrBadNumberFailsButTheRestLoads(string xml, int minLength, int maxLength)
	{
		string path = TempFile(xml);
		using (var reader = new BarcodeReader())
		{
			Assert.True(reader.LoadXMLSettings(path) < 0);
			Assert.Equal(minLength, reader.MinLength);
			// In the second case "five" fails, so MinLength keeps its default of 4 while MaxLength
			// 50 still loads.
			Assert.Equal(maxLength, reader.MaxLength);
		}
		File.Delete(path);
	}

	[Fact]
	public void AQuotedStringValueLosesItsQuotes()
	{
		string path = TempFile("<?xml version=\"1.0\"?>\n<Settings>\n  <TifSplitPath>\"out %d.tif\"</TifSplitPath>\n  <LineJump> 3 </LineJump>\n</Settings>\n");
		using (var reader = new BarcodeReader())
		{
			Assert.Equal(0, reader.LoadXMLSettings(path));
			Assert.Equal("out %d.tif", reader.TifSplitPath);
			Assert.Equal(3, reader.LineJump);
		}
		File.Delete(path);
	}
}
