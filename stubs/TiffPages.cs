// Replacement for GDI+'s multi-page TIFF writing, which Mono's libgdiplus does not have: SaveAdd
// throws NotImplementedException, Save writes every frame whatever frame is active, and a 1-bpp
// bitmap cannot be saved as TIFF at all. CreateSubFile (under Mono) and the PDF conversion of
// ScanBarCode hand their pages to it; it writes them with the served package
// BitMiracle.LibTiff.NET. Reading TIFF pages through System.Drawing works and is kept.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using BitMiracle.LibTiff.Classic;

internal static class TiffPages
{
	/// <summary>
	/// Copies pages start to end (0-based; end is clamped to the last page) of a TIFF file into a
	/// new one: 1-bpp pages stay 1 bpp (CCITT group 4), others are written LZW. Another image
	/// (PNG, JPEG, GIF, BMP) has its pages written by WritePage, as GDI+ would write them.
	/// Returns false when nothing could be written.
	/// </summary>
	internal static bool Copy(string input, string output, int start, int end)
	{
		TiffTag[] tags = { TiffTag.IMAGEWIDTH, TiffTag.IMAGELENGTH, TiffTag.BITSPERSAMPLE, TiffTag.SAMPLESPERPIXEL, TiffTag.PHOTOMETRIC,
			TiffTag.PLANARCONFIG, TiffTag.FILLORDER, TiffTag.XRESOLUTION, TiffTag.YRESOLUTION, TiffTag.RESOLUTIONUNIT };
		using (Tiff src = Tiff.Open(input, "r"))
		using (Tiff dst = Tiff.Open(output, "w"))
		{
			if (dst == null)
				return false;
			if (src == null)
			{
				using (Bitmap bmp = new Bitmap(input))
				{
					for (int i = start; i <= Math.Min(end, bmp.GetFrameCount(FrameDimension.Page) - 1); i++)
					{
						bmp.SelectActiveFrame(FrameDimension.Page, i);
						WritePage(dst, bmp, bmp.PixelFormat == PixelFormat.Format1bppIndexed ? 1 : 24, 128);
					}
				}
				return true;
			}
			end = Math.Min(end, src.NumberOfDirectories() - 1);
			for (int i = start; i <= end; i++)
			{
				src.SetDirectory((short)i);
				foreach (TiffTag tag in tags)
				{
					FieldValue[] value = src.GetField(tag);
					if (value != null)
						dst.SetField(tag, value[0].Value);
				}
				FieldValue[] colormap = src.GetField(TiffTag.COLORMAP);
				if (colormap != null)
					dst.SetField(TiffTag.COLORMAP, colormap[0].Value, colormap[1].Value, colormap[2].Value);
				int height = src.GetField(TiffTag.IMAGELENGTH)[0].ToInt();
				dst.SetField(TiffTag.COMPRESSION, src.GetField(TiffTag.BITSPERSAMPLE)[0].ToInt() == 1 ? Compression.CCITTFAX4 : Compression.LZW);
				dst.SetField(TiffTag.ROWSPERSTRIP, height);
				dst.SetField(TiffTag.SUBFILETYPE, FileType.PAGE);
				byte[] line = new byte[src.ScanlineSize()];
				for (int y = 0; y < height; y++)
				{
					src.ReadScanline(line, y);
					dst.WriteScanline(line, y);
				}
				dst.WriteDirectory();
			}
		}
		return true;
	}

	/// <summary>
	/// Writes bmp as the next page of tif with bits 1 (black where the grey is below threshold;
	/// CCITT group 4), 8 (grey) or 24 (RGB), both of these LZW.
	/// </summary>
	internal static void WritePage(Tiff tif, Bitmap bmp, int bits, int threshold)
	{
		int width = bmp.Width, height = bmp.Height;
		tif.SetField(TiffTag.IMAGEWIDTH, width);
		tif.SetField(TiffTag.IMAGELENGTH, height);
		tif.SetField(TiffTag.BITSPERSAMPLE, bits == 24 ? 8 : bits);
		tif.SetField(TiffTag.SAMPLESPERPIXEL, bits == 24 ? 3 : 1);
		tif.SetField(TiffTag.PHOTOMETRIC, bits == 1 ? Photometric.MINISWHITE : bits == 8 ? Photometric.MINISBLACK : Photometric.RGB);
		tif.SetField(TiffTag.COMPRESSION, bits == 1 ? Compression.CCITTFAX4 : Compression.LZW);
		tif.SetField(TiffTag.PLANARCONFIG, PlanarConfig.CONTIG);
		tif.SetField(TiffTag.ROWSPERSTRIP, height);
		tif.SetField(TiffTag.XRESOLUTION, (double)bmp.HorizontalResolution);
		tif.SetField(TiffTag.YRESOLUTION, (double)bmp.VerticalResolution);
		tif.SetField(TiffTag.RESOLUTIONUNIT, ResUnit.INCH);
		tif.SetField(TiffTag.SUBFILETYPE, FileType.PAGE);

		BitmapData data = bmp.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
		byte[] argb = new byte[width * 4];
		byte[] line = new byte[bits == 1 ? (width + 7) / 8 : width * bits / 8];
		for (int y = 0; y < height; y++)
		{
			Marshal.Copy(data.Scan0 + y * data.Stride, argb, 0, argb.Length);
			Array.Clear(line, 0, line.Length);
			for (int x = 0; x < width; x++)
			{
				int grey = (argb[4 * x + 2] * 299 + argb[4 * x + 1] * 587 + argb[4 * x] * 114) / 1000;
				if (bits == 1 && grey < threshold)
					line[x >> 3] |= (byte)(0x80 >> (x & 7));
				else if (bits == 8)
					line[x] = (byte)grey;
				else if (bits == 24)
				{
					line[3 * x] = argb[4 * x + 2];
					line[3 * x + 1] = argb[4 * x + 1];
					line[3 * x + 2] = argb[4 * x];
				}
			}
			tif.WriteScanline(line, y);
		}
		bmp.UnlockBits(data);
		tif.WriteDirectory();
	}
}
