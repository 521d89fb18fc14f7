using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace RalraLor
{
	public unsafe partial class BarcodeReader
	{
		/// <summary>
		/// Reads the barcodes on every page of an image file (TIFF, PNG, JPEG, GIF, BMP).
		/// </summary>
		/// <param name="fileName">the image file</param>
		/// <returns>the number of barcodes read, whose values and places GetBarString and its
		/// siblings give (1-based); -1 when the licence check refuses the scan and -2 when the file
		/// cannot be read, with the reason in message</returns>
		public int ScanBarCode(string fileName)
		{
			InitResources();
			if (CheckDemoExpiry() == -1)
				return -1;
			SetProperties();
			filePath = fileName;
			m_ResultIndex = 0;
			int pages = GetTIFPageCount(fileName);
			if (pages == 0)
				return -2;
			// The engine keeps the bitmap's address, so it lives in engine memory.
			tagBITMAP* pBitmap = (tagBITMAP*)Module1.malloc((ulong)sizeof(tagBITMAP));
			using (bmp = new Bitmap(fileName))
			{
				for (int page = 0; page < pages && pBitmap != null; page++)
				{
					if (GetBitmapBits(bmp, pBitmap, page) != 0)
						break;
					// A 1 bpp palette shows which bit is black; where it cannot, Photometric does
					// (0: zero is white).
					ushort bOneIsBlack = 0;
					if (pBitmap->bmBitsPixel == 1)
					{
						Color[] palette = bmp.Palette.Entries;
						bPhotometricUnknown = palette.Length < 2 || palette[0].GetBrightness() == palette[1].GetBrightness();
						bOneIsBlack = (ushort)((bPhotometricUnknown ? Photometric == 0 : palette[1].GetBrightness() < palette[0].GetBrightness()) ? 1 : 0);
					}
					Module1._st_init_results(m_hBarcode);
					*(int*)((byte*)m_hBarcode + Module1.StateCurrentPage) = page + 1;
					sbyte** barCodes, barCodesType;
					m_nBarCount = (short)Module1.DecodeBitmap(m_hBarcode, pBitmap, bmp.HorizontalResolution, bOneIsBlack, &barCodes, &barCodesType);
					m_pBarCodes = barCodes;
					m_pBarCodesType = barCodesType;
					Module1._STFreeBitmap(m_hBarcode, pBitmap);
					m_prevResultIndex = m_ResultIndex;
					for (int i = 0; i < m_nBarCount && m_ResultIndex < 2048; i++, m_ResultIndex++)
					{
						byte* rec = (byte*)m_Results + m_ResultIndex * 40;
						sbyte* text = (sbyte*)*(int*)((byte*)m_pBarCodes + i * 4);
						Module1.STGetBarCodeRecord(m_hBarcode, i, (int*)rec);
						SetRecordString(rec + 24, QuotedPrintableCharSet != 0 ? DecodeQuotedPrint(text) : new String(text));
						SetRecordString(rec + 28, new String((sbyte*)*(int*)((byte*)m_pBarCodesType + i * 4)));
						*(int*)(rec + 36) = Module1.STGetBarCodeQualityScore(m_hBarcode, i);
					}
				}
			}
			bmp = null;
			Module1.free(pBitmap);
			GetProperties();
			return m_ResultIndex;
		}

		// Replaces the string that the record slot at p points to.
		private static void SetRecordString(byte* p, string value)
		{
			byte[] bytes = System.Text.Encoding.Default.GetBytes(value);
			Module1.delete((void*)*(int*)p);
			byte* copy = (byte*)Module1.@new((ulong)bytes.Length + 1);
			Marshal.Copy(bytes, 0, (IntPtr)copy, bytes.Length);
			copy[bytes.Length] = 0;
			*(int*)p = (int)copy;
		}

		public string GetBarString(int nBarCode)
		{
			InitResources();
			if (nBarCode < 1 || nBarCode > m_ResultIndex)
				return "";
			return new String((sbyte*)*(int*)((byte*)m_Results + (nBarCode - 1) * 40 + 24));
		}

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
