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
			if (GetTIFPageCount(fileName) == 0)
				return -2;
			sbyte** barCodes, barCodesType;
			fixed (byte* path = System.Text.Encoding.Default.GetBytes(fileName + "\0"))
				m_nBarCount = (short)Math.Max(0, Module1._st_scan_file(m_hBarcode, (sbyte*)path, &barCodes, &barCodesType));
			m_pBarCodes = barCodes;
			m_pBarCodesType = barCodesType;
			for (int i = 0; i < m_nBarCount && m_ResultIndex < 2048; i++, m_ResultIndex++)
			{
				byte* rec = (byte*)m_Results + m_ResultIndex * 40;
				sbyte* text = (sbyte*)*(int*)((byte*)m_pBarCodes + i * 4);
				Module1.STGetBarCodeRecord(m_hBarcode, i, (int*)rec);
				SetRecordString(rec + 24, QuotedPrintableCharSet != 0 ? DecodeQuotedPrint(text) : new String(text));
				SetRecordString(rec + 28, new String((sbyte*)*(int*)((byte*)m_pBarCodesType + i * 4)));
				*(int*)(rec + 36) = Module1.STGetBarCodeQualityScore(m_hBarcode, i);
			}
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

		// Fills pBitmap from frame page of bmp, as the engine does for its pages.
		private int GetBitmapBits(Bitmap bmp, tagBITMAP* pBitmap, int page)
		{
			return Module1._st_bitmap_bits(bmp, pBitmap, page);
		}
	}
}
