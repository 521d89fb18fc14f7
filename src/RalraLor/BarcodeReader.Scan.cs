using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;

namespace RalraLor
{
	public unsafe partial class BarcodeReader
	{
		/// <summary>
		/// Reads the barcodes on every page of an image file (TIFF, PNG, JPEG, GIF, BMP) or of a PDF
		/// (its pages rendered at PdfDpi; with ConvertPDFToTIF through a temporary TIFF, PdfBpp 1
		/// making it bilevel by ColorThreshold). With TifSplitPath set, the file is then split at
		/// its barcode pages by TifSplitMode.
		/// </summary>
		/// <param name="fileName">the image or PDF file</param>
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
			m_nBarCount = 0;
			splittingToPDF = false;
			// The file whose pages are read and split: a PDF's pages go to a temporary TIFF.
			string scanned = fileName;
			int pages;
			if (IsPdfFile(fileName))
			{
				string error;
				if (ConvertPDFToTIF != 0)
				{
					scanned = Path.GetTempFileName();
					using (var tif = BitMiracle.LibTiff.Classic.Tiff.Open(scanned, "w"))
						pages = Module1.pdfRenderPages(fileName, PdfPassword, PdfDpi, PDFBitmapTest(),
							(page, i) => TiffPages.WritePage(tif, page, PdfBpp == 1 ? 1 : 8, ColorThreshold), out error);
				}
				else
				{
					splittingToPDF = true;
					Module1._st_init_results(m_hBarcode);
					pages = Module1.pdfRenderPages(fileName, PdfPassword, PdfDpi, PDFBitmapTest(), (page, i) =>
					{
						sbyte** codes, types;
						m_nBarCount = (short)Math.Max(0, Module1._st_scan_page(m_hBarcode, page, 0, i + 1, &codes, &types));
						m_pBarCodes = codes;
						m_pBarCodesType = types;
					}, out error);
				}
				if (pages < 0)
				{
					message = error;
					if (scanned != fileName)
						File.Delete(scanned);
					return -2;
				}
			}
			else if ((pages = GetTIFPageCount(fileName)) == 0)
				return -2;
			if (!splittingToPDF)
			{
				sbyte** barCodes, barCodesType;
				fixed (byte* path = System.Text.Encoding.Default.GetBytes(scanned + "\0"))
					m_nBarCount = (short)Math.Max(0, Module1._st_scan_file(m_hBarcode, (sbyte*)path, &barCodes, &barCodesType));
				m_pBarCodes = barCodes;
				m_pBarCodesType = barCodesType;
			}
			for (int i = 0; i < m_nBarCount && m_ResultIndex < 2048; i++, m_ResultIndex++)
			{
				byte* rec = (byte*)m_Results + m_ResultIndex * 40;
				sbyte* text = (sbyte*)*(int*)((byte*)m_pBarCodes + i * 4);
				Module1.STGetBarCodeRecord(m_hBarcode, i, (int*)rec);
				SetRecordString(rec + 24, QuotedPrintableCharSet != 0 ? DecodeQuotedPrint(text) : new String(text));
				SetRecordString(rec + 28, new String((sbyte*)*(int*)((byte*)m_pBarCodesType + i * 4)));
				*(int*)(rec + 36) = Module1.STGetBarCodeQualityScore(m_hBarcode, i);
			}
			if (!String.IsNullOrEmpty(TifSplitPath))
				SplitAtBarcodePages(scanned, pages);
			if (scanned != fileName)
				File.Delete(scanned);
			GetProperties();
			return m_ResultIndex;
		}

		/// <summary>
		/// Splits the pages of the file at its barcode pages: TifSplit after each page that holds
		/// barcodes and once after the last page, from the page of the call before (the first page
		/// at first) to the current one, with the results up to that page, those of the page and
		/// their count as TifSplit's modes read them. Files are numbered from 1.
		/// </summary>
		private void SplitAtBarcodePages(string fileName, int pages)
		{
			int total = m_ResultIndex, start = 0;
			tifSplitIndex = 1;
			m_ResultIndex = 0;
			for (int page = 0; page <= pages; page++)
			{
				m_prevResultIndex = m_ResultIndex;
				while (page < pages && m_ResultIndex < total && *(int*)((byte*)m_Results + m_ResultIndex * 40 + 16) == page + 1)
					m_ResultIndex++;
				m_nBarCount = (short)(m_ResultIndex - m_prevResultIndex);
				if (m_nBarCount == 0 && page < pages)
					continue;
				TifSplit(fileName, start, Math.Min(page, pages - 1));
				start = page;
			}
		}

		private static bool IsPdfFile(string path)
		{
			try
			{
				using (FileStream file = File.OpenRead(path))
				{
					byte[] head = new byte[4];
					return file.Read(head, 0, 4) == 4 && System.Text.Encoding.ASCII.GetString(head) == "%PDF";
				}
			}
			catch (IOException)
			{
				return false;
			}
			catch (UnauthorizedAccessException)
			{
				return false;
			}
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
			return 1;
		}

		// Fills pBitmap from frame page of bmp, as the engine does for its pages.
		private int GetBitmapBits(Bitmap bmp, tagBITMAP* pBitmap, int page)
		{
			return Module1._st_bitmap_bits(bmp, pBitmap, page);
		}
	}
}
