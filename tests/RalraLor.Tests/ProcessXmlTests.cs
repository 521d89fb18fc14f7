using System.IO;
using System.Linq;
using System.Xml.Linq;
using RalraLor;
using Xunit;

public class ProcessXmlTests
{
	static string Job(string body)
	{
		string path = Path.GetTempFileName();
		// The job's body holds setting tags and InputFile entries, one per line.
		File.WriteAllText(path, "<Job>\n" + body + "</Job>\n");
		return path;
	}

	[Fact]
	public void AJobScansItsFilesWithItsOwnSettingsWhichStayInTheReader()
	{
		// With ReadCode128 at 0 the job reads only the Code 39 of the mixed image. The setting
		// stays on the reader after the job, as the assertion below checks.
		string job = Job("<ReadCode128>0</ReadCode128>\n<InputFile>" + ScanTests.Data("code39and128.png") + "</InputFile>\n"
			+ "<InputFile>" + ScanTests.Data("two.png") + "</InputFile>\n");
		string output = Path.GetTempFileName();
		var reader = new BarcodeReader();
		Assert.Equal(0, reader.ProcessXML(job, output));
		Assert.Equal(0, reader.ReadCode128);

		var files = XDocument.Load(output).Root.Elements("File").ToList();
		Assert.Equal(2, files.Count);
		var first = files[0].Elements("Barcode").ToList();
		Assert.Single(first);
		Assert.Equal("MIX39", (string)first[0].Element("Value"));
		Assert.Equal("CODE39", (string)first[0].Element("Type"));
		Assert.Equal("1", (string)first[0].Element("Page"));
		var second = files[1].Elements("Barcode").Select(b => (string)b.Element("Value")).ToList();
		// The order of two symbols on one page is not fixed, so the values are sorted before the
		// comparison.
		Assert.Equal(new[] { "FIRST1", "SECOND2" }, second.OrderBy(v => v));
		reader.Dispose();
		File.Delete(job);
		File.Delete(output);
	}

	[Fact]
	public void AMissingJobAnUnreadableImageAndAnUnwritableOutputAreReportedAndAControlCharacterIsWrittenAsHex()
	{
		string output = Path.GetTempFileName();
		var reader = new BarcodeReader();
		// A missing job file returns -1.
		Assert.Equal(-1, reader.ProcessXML("/nonexistent/job.xml", output));

		string notImage = Path.GetTempFileName();
		File.WriteAllText(notImage, "not an image");
		string job = Job("<InputFile>" + notImage + "</InputFile>\n<InputFile>" + ScanTests.Data("gs1128gs.png") + "</InputFile>\n");
		Assert.Equal(0, reader.ProcessXML(job, output));
		var files = XDocument.Load(output).Root.Elements("File").ToList();
		// An unreadable image does not stop the job: its File element carries error -2, and the
		// next file is still read.
		Assert.Equal("-2", (string)files[0].Attribute("error"));
		// The control character 0x1D is written as "=1D" in the output value.
		Assert.Equal("10ABC123=1D21XYZ789", (string)files[1].Element("Barcode").Element("Value"));

		// An output file that cannot be written returns -3.
		Assert.Equal(-3, reader.ProcessXML(job, "/nonexistent/out.xml"));
		reader.Dispose();
		File.Delete(job);
		File.Delete(notImage);
		File.Delete(output);
	}
}
