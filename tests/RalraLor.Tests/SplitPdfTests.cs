/*
 * These tests check splitting of multi-page TIFF, PNG and PDF input into part files named from
 * TifSplitPath. In that path, %d is replaced by a part number from 1 and %s by the barcode value.
 * Each test works in a fresh GUID-named temporary folder, which is deleted recursively at the end.
 * Each part is checked by its page count, using Pages, and by rescanning it with a new reader,
 * using Read, so that no setting of the splitting reader affects the check.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using RalraLor;
using Xunit;

public class SplitPdfTests
{
	static string Folder()
	{
		string folder = Path.Combine(Path.GetTempPath(), System.Guid.NewGuid().ToString());
		Directory.CreateDirectory(folder);
		return folder;
	}

	static int Pages(string file)
	{
		// Counts the page frames of a multi-page image file.
		using (var bmp = new Bitmap(file))
			return bmp.GetFrameCount(FrameDimension.Page);
	}

	// The value of the only barcode in file, or the count when it holds another number of them.
	static string Read(string file)
	{
		var reader = new BarcodeReader();
		int count = reader.ScanBarCode(file);
		// Any count other than one is returned as text, such as "0" for a part with no barcode.
		string value = count == 1 ? reader.GetBarString(1) : count.ToString();
		reader.Dispose();
		return value;
	}

	[Fact]
	public void Mode0StartsANewFileAtEachBarcodePage()
	{
		string folder = Folder();
		var reader = new BarcodeReader();
		reader.TifSplitPath = Path.Combine(folder, "part%d.tif");
		Assert.Equal(2, reader.ScanBarCode(ScanTests.Data("split.tif")));
		reader.Dispose();
		Assert.Equal(2, Directory.GetFiles(folder).Length);
		// Part 1 holds the first barcode page and the page after it; part 2 begins at the second
		// barcode page and holds only that page.
		Assert.Equal(2, Pages(Path.Combine(folder, "part1.tif")));
		Assert.Equal("CODE39", Read(Path.Combine(folder, "part1.tif")));
		Assert.Equal(1, Pages(Path.Combine(folder, "part2.tif")));
		Assert.Equal("Code128 0123456789", Read(Path.Combine(folder, "part2.tif")));
		Directory.Delete(folder, true);
	}

	[Fact]
	public void APngIsWrittenAsATiffPart()
	{
		string folder = Folder();
		var reader = new BarcodeReader();
		reader.TifSplitPath = Path.Combine(folder, "png_%d.tif");
		Assert.Equal(1, reader.ScanBarCode(ScanTests.Data("code39.png")));
		reader.Dispose();
		Assert.Equal("CODE39", Read(Path.Combine(folder, "png_1.tif")));
		Directory.Delete(folder, true);
	}

	[Fact]
	public void BracesOfThePathAndOfTheBarcodeStayInTheFileName()
	{
		string folder = Folder();
		var reader = new BarcodeReader();
		reader.TifSplitPath = Path.Combine(folder, "{p}%s.tif");
		Assert.Equal(1, reader.ScanBarCode(ScanTests.Data("brace128.png")));
		reader.Dispose();
		// "{p}" comes from the path and "Box{7}" is the barcode value put in for %s; both keep
		// their braces.
		Assert.Equal("Box{7}", Read(Path.Combine(folder, "{p}Box{7}.tif")));
		Directory.Delete(folder, true);
	}

	[Fact]
	public void ThePagesOfAPdfAreReadWithTheirPageNumbers()
	{
		var reader = new BarcodeReader();
		Assert.Equal(2, reader.ScanBarCode(ScanTests.Data("two.pdf")));
		Assert.Equal("Code128 0123456789", reader.GetBarString(1));
		Assert.Equal(1, reader.GetBarStringPage(1));
		Assert.Equal("5012345678900", reader.GetBarString(2));
		Assert.Equal(2, reader.GetBarStringPage(2));
		reader.Dispose();
	}

	[Fact]
	public void Mode2LeavesOutTheBarcodePagesAndNamesTheFileAfterTheBarcodeBeforeIt()
	{
		string folder = Folder();
		var reader = new BarcodeReader();
		reader.TifSplitPath = Path.Combine(folder, "%s.tif");
		// In mode 2 the single output file holds only the page that has no barcode, and it is
		// named after the barcode before it, so rescanning it finds nothing.
		reader.TifSplitMode = 2;
		Assert.Equal(2, reader.ScanBarCode(ScanTests.Data("split.tif")));
		reader.Dispose();
		Assert.Equal(new[] { Path.Combine(folder, "CODE39.tif") }, Directory.GetFiles(folder));
		Assert.Equal(1, Pages(Path.Combine(folder, "CODE39.tif")));
		Assert.Equal("0", Read(Path.Combine(folder, "CODE39.tif")));
		Directory.Delete(folder, true);
	}

	[Fact]
	public void AProtectedPdfNeedsItsPasswordAndSplitsIntoPdfsWithoutConversion()
	{
		string folder = Folder();
		string copy = Path.Combine(folder, "mine.pdf");
		File.Copy(ScanTests.Data("protected.pdf"), copy);
		var reader = new BarcodeReader();
		// Without the password the scan fails with -2, and message names the password.
		Assert.Equal(-2, reader.ScanBarCode(copy));
		Assert.Contains("password", reader.message);
		reader.ConvertPDFToTIF = 0;
		// Even without conversion to TIFF, the scan fails the same way, and the input file is
		// kept.
		Assert.Equal(-2, reader.ScanBarCode(copy));
		Assert.True(File.Exists(copy));
		File.Delete(copy);
		reader.PdfPassword = "secret";
		reader.TifSplitPath = Path.Combine(folder, "part%d.pdf");
		// With the password, the .pdf extension of the split path gives PDF parts, one per barcode
		// page.
		Assert.Equal(2, reader.ScanBarCode(ScanTests.Data("protected.pdf")));
		reader.Dispose();
		Assert.Equal("Code128 0123456789", Read(Path.Combine(folder, "part1.pdf")));
		Assert.Equal("5012345678900", Read(Path.Combine(folder, "part2.pdf")));
		Directory.Delete(folder, true);
	}
}
