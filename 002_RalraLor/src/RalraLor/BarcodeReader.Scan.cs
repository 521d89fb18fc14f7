using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace RalraLor
{
	public unsafe partial class BarcodeReader
	{
		// Barcodes within rect (left, top, right, bottom in the session) are ignored. An empty
		// rectangle removes it.
		private int SetScanRect(Rectangle rect, int nMode)
		{
			int* r = (int*)((byte*)m_hBarcode + Module1.StateIgnoreRect);
			r[0] = rect.Left;
			r[1] = rect.Top;
			r[2] = rect.Right;
			r[3] = rect.Bottom;
			return 0;
		}

		// Fills pBitmap from frame page of bmp: 1 bpp images as they are, any other as 8-bit grey.
		// The bits are copied into engine memory (the caller frees bmBits). Returns 0, or -1.
		private int GetBitmapBits(Bitmap bmp, tagBITMAP* pBitmap, int page)
		{
			if (page > 0)
				bmp.SelectActiveFrame(FrameDimension.Page, page);
			int width = bmp.Width, height = bmp.Height;
			bool mono = bmp.PixelFormat == PixelFormat.Format1bppIndexed;
			m_bmData = bmp.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadOnly,
				mono ? PixelFormat.Format1bppIndexed : PixelFormat.Format32bppArgb);
			int stride = mono ? (width + 31) / 32 * 4 : (width + 3) / 4 * 4;
			byte* bits = (byte*)Module1.malloc((ulong)(stride * height));
			if (bits != null)
			{
				for (int y = 0; y < height; y++)
				{
					byte* src = (byte*)m_bmData.Scan0 + y * m_bmData.Stride;
					byte* dst = bits + y * stride;
					if (mono)
						Buffer.MemoryCopy(src, dst, stride, stride);
					else
						for (int x = 0; x < width; x++, src += 4)
							dst[x] = (byte)((src[2] * 299 + src[1] * 587 + src[0] * 114) / 1000);
				}
			}
			bmp.UnlockBits(m_bmData);
			if (bits == null)
				return -1;
			pBitmap->bmType = 0;
			pBitmap->bmWidth = width;
			pBitmap->bmHeight = height;
			pBitmap->bmWidthBytes = stride;
			pBitmap->bmPlanes = 1;
			pBitmap->bmBitsPixel = (ushort)(mono ? 1 : 8);
			pBitmap->bmBits = bits;
			return 0;
		}
	}
}
