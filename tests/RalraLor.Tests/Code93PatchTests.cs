using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using RalraLor;
using Xunit;

public class Code93PatchTests
{
	// Draws a patch code, "W" for a wide bar and "N" for a narrow one, at Kodak's proportions
	// (wide 2.5 narrow, narrow spaces): narrow 10 pixels, between white margins.
	static string DrawPatch(string bars)
	{
		// The random name keeps tests that run at the same time apart. The test deletes the file
		// at its end.
		string path = Path.Combine(Path.GetTempPath(), System.Guid.NewGuid() + ".png");
		using (var bitmap = new Bitmap(300, 150))
		using (var g = Graphics.FromImage(bitmap))
		{
			g.Clear(Color.White);
			// The bars start after an 80-pixel white margin. "NWNW" ends at 80 + 20 + 35 + 20 + 25
			// = 180, which leaves 120 white pixels on the right.
			int x = 80;
			foreach (char bar in bars)
			{
				int width = bar == 'W' ? 25 : 10;
				g.FillRectangle(Brushes.Black, x, 0, width, 150);
				// Every bar is followed by a narrow 10-pixel space.
				x += width + 10;
			}
			bitmap.Save(path, ImageFormat.Png);
		}
		return path;
	}

	[Fact]
	public void ScanReadsACode93()
	{
		var reader = new BarcodeReader();
		Assert.Equal(1, reader.ScanBarCode(ScanTests.Data("code93.png")));
		Assert.Equal("CODE93 TEST", reader.GetBarString(1));
		Assert.Equal("CODE93", reader.GetBarStringType(1));
		reader.Dispose();
	}

	[Fact]
	public void APatchCodeIsReadByItsNameOnlyWithReadPatchCodes()
	{
		string path = DrawPatch("NWNW");
		var reader = new BarcodeReader();
		// The drawn patch gives a count of 0 until ReadPatchCodes is set.
		Assert.Equal(0, reader.ScanBarCode(path));
		reader.ReadPatchCodes = 1;
		Assert.Equal(1, reader.ScanBarCode(path));
		Assert.Equal("T", reader.GetBarString(1));
		Assert.Equal("PATCH", reader.GetBarStringType(1));
		reader.Dispose();
		File.Delete(path);
	}

	[Fact]
	public void Code93ReadsFullAsciiThroughItsShiftsAndNothingWithABadCheckCharacter()
	{
		var reader = new BarcodeReader();
		Assert.Equal(1, reader.ScanBarCode(ScanTests.Data("code93ascii.png")));
		Assert.Equal("Code93 mixed", reader.GetBarString(1));
		// A bad check character gives a count of 0, not an error.
		Assert.Equal(0, reader.ScanBarCode(ScanTests.Data("badcode93.png")));
		reader.Dispose();
	}
}
