/*
 * Reads barcode results out of a lazily allocated native table of 2048 records, 40 bytes each, and
 * writes page ranges of a multi-page TIFF or PDF into separate files. Every public getter first
 * calls InitResources, takes a 1-based index checked against m_ResultIndex, and reads fixed
 * offsets in the record: 0 to 12 hold the rectangle corners, 16 the page, 20 the direction, 24 and
 * 28 two string pointers, and 36 the score. TifSplit picks the page range and the result that
 * names the output file from TifSplitMode, then hands off to PDFSplit or CreateSubFile.
 * ReleaseResources undoes InitResources, and initState lets each run at most once per cycle.
 */
using System;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace RalraLor
{
	public unsafe partial class BarcodeReader : IDisposable
	{

		private void ReleaseManagedResources()
		{
			ReleaseResources();
		}

		public string GetBarStringType(int nBarcode)
		{
			string pStr = null;
			InitResources();
			// An out-of-range index, including any index before results exist (m_ResultIndex is 0
			// right after InitResources), gives an empty string rather than an exception.
			if (nBarcode < 1 || nBarcode > m_ResultIndex)
			{
				pStr = "";
			}
			else
			{
				// Index n maps to byte (n-1)*40; the pointer at offset 28 is read as a
				// null-terminated 8-bit string.
				pStr = new String(((sbyte*)*(int*)((byte*)m_Results + ((nBarcode - 1) * 40) + 28)));
			}
			return pStr;
		}

		public Rectangle GetBarStringRect(int nBarcode)
		{
			InitResources();
			uint left, top, right, bottom;
			// Out-of-range indexes give an empty rectangle at the origin.
			if (nBarcode < 1 || nBarcode > m_ResultIndex)
			{
				right = 0;
				bottom = right;
				top = bottom;
				left = top;
			}
			else
			{
				left = (uint)*(int*)((byte*)m_Results + ((nBarcode - 1) * 40));
				top = (uint)*(int*)((byte*)m_Results + ((nBarcode - 1) * 40) + 4);
				right = (uint)*(int*)((byte*)m_Results + ((nBarcode - 1) * 40) + 8);
				bottom = (uint)*(int*)((byte*)m_Results + ((nBarcode - 1) * 40) + 12);
			}
			// Width and height are absolute differences, so reversed corners still give a positive
			// size: left 10 and right 4 give (uint)4-10, cast to int -6, and abs gives 6, while X
			// stays 10.
			return new Rectangle((int)left, (int)top, Module1.abs((int)(right - left)), Module1.abs((int)(bottom - top)));
		}

		public int GetBarStringDirection(int nBarCode)
		{
			InitResources();
			int nDirection;
			if (nBarCode < 1 || nBarCode > m_ResultIndex)
			{
				return -1;
			}
			else
			{
				nDirection = *(int*)((byte*)m_Results + ((nBarCode - 1) * 40) + 20);
				return nDirection;
			}
		}

		public int GetBarStringPage(int n)
		{
			InitResources();
			int nPage;
			if (n < 1 || n > m_ResultIndex)
			{
				return -1;
			}
			else
			{
				// A nonzero PageNo overrides the page stored in the record.
				if (0 != PageNo)
					return PageNo;
				nPage = *(int*)((byte*)m_Results + ((n - 1) * 40) + 16);
				return nPage;
			}
		}

		public int GetBarStringQualityScore(int n)
		{
			int score;
			InitResources();
			if (n < 1 || n > m_ResultIndex)
			{
				return -1;
			}
			else
			{
				score = *(int*)((byte*)m_Results + ((n - 1) * 40) + 36);
				return score;
			}
		}

		public void ReleaseResources()
		{
			// The guard makes a second call, or a call before InitResources, do nothing.
			if (!initState) return;
			Module1.STFreeBarCodeSession(m_hBarcode);
			int i;
			// All 2048 slots are freed, not just the m_ResultIndex filled ones, because
			// InitResources gave every slot its own allocations.
			for (i = 0; i < 2048; i++)
			{
				Module1.delete(((void*)*(int*)((byte*)m_Results + i * 40 + 28)));
				Module1.delete(((void*)*(int*)((byte*)m_Results + i * 40 + 24)));
			}

			Module1.delete(((void*)*(int*)((byte*)m_ReserveResult + 28)));
			Module1.delete(((void*)*(int*)((byte*)m_ReserveResult + 24)));
			Module1.delete(m_Results);
			Module1.delete(m_ReserveResult);
			initState = false;
		}

		private int CheckDemoExpiry()
		{
			// The return is 0 on every path except a server refusal for keys accepted by CheckKeyD
			// or CheckKeyE, which returns -1. The caller learns about unlicensed use through
			// requireLicenseKey and message.
			requireLicenseKey = false;

			if (LicensedCopy == 12111964)
			{
				pdflicense = 673945273;
				return 0;
			}
			else
			{
				pdflicense = 0;
				// Any key that is not exactly 32 characters skips all the key checks.
				if (LicenseKey.Length != 32)
				{
					pdflicense = 673945273;
					message = "Please contact sales@vendor.example for a trial license key";
					requireLicenseKey = true;
					return 0;
				}
				sbyte* enc = (sbyte*)Marshal.StringToHGlobalAnsi(LicenseKey).ToPointer();
				// The checks run in the order A, B, D, E, and the first match decides. Each branch
				// frees the ANSI copy before it returns.
				if (Module1.CheckKeyA(enc) != 0)
				{
					Marshal.FreeHGlobal((IntPtr)enc);

					pdflicense = 0;
					return 0;
				}
				else
				if (Module1.CheckKeyB(enc) != 0)
				{
					Marshal.FreeHGlobal((IntPtr)enc);

					pdflicense = 673945273;
					return 0;
				}
				else
				if (Module1.CheckKeyD(enc) != 0)
				{
					Marshal.FreeHGlobal((IntPtr)enc);
					if (isWindowsServer())
					{
						requireLicenseKey = true;
						message = "Not registered for use on a Server system - please contact sales@vendor.example for assistance";
						serverKeyWarning = true;
						return -1;
					}
					else
					{
						pdflicense = 0;
						return 0;
					}
				}
				else
				if (Module1.CheckKeyE(enc) != 0)
				{
					Marshal.FreeHGlobal((IntPtr)enc);

					if (isWindowsServer())
					{
						requireLicenseKey = true;
						message = "Not registered for use on a Server system - please contact sales@vendor.example for assistance";
						serverKeyWarning = true;
						return -1;
					}
					else
					{
						pdflicense = 673945273;
						return 0;
					}
				}
				pdflicense = 673945273;
				// The remaining case reads the key as a number through my_decrypt and atol. The
				// copy is freed only afterwards because my_decrypt reads it.
				int i = Module1.atol((sbyte*)Module1.my_decrypt(enc));

				Marshal.FreeHGlobal((IntPtr)enc);
				// The key value must lie after the current time and less than 6048000 seconds (70
				// days) ahead. Outside that window the copy is flagged as unregistered but still
				// returns 0.
				if ((Module1.GetTime64(null) < i) && ((Module1.GetTime64(null) + 6048000L) > i)) // License period is 10 weeks
				{
					return 0;
				}
				message = "Unregistered copy - please contact sales@vendor.example if you require an evaluation license key";
				requireLicenseKey = true;
				return 0;
			}
		}

		private sbyte* stFindDIBBits(sbyte* lpbi)
		{
			// Pixel bits start after the header, whose size is its first int, plus the palette
			// size that stPaletteSize returns.
			return (sbyte*)((byte*)lpbi + *(int*)lpbi + stPaletteSize(lpbi));
		}

		private ushort stDIBNumColors(sbyte* lpbi)
		{
			ushort retval;
			ushort wBitCount;

			// A 40-byte BITMAPINFOHEADER may give an explicit colour count at offset 32
			// (biClrUsed), and a nonzero count wins, truncated to 16 bits.
			if (*(int*)(lpbi) == 40)
			{
				uint dwClrUsed;

				dwClrUsed = *(uint*)((byte*)lpbi + 32);

				if (dwClrUsed != 0)
					return (ushort)dwClrUsed;
			}

			// The bit count sits at offset 14 in the 40-byte header and at offset 10 in the
			// shorter core header.
			if (*(int*)(lpbi) == 40)
				wBitCount = *(ushort*)((byte*)lpbi + 14);
			else
				wBitCount = *(ushort*)((byte*)lpbi + 10);

			switch (wBitCount)
			{
				case 1:
					retval = 2;
					break;

				case 4:
					retval = 16;
					break;

				case 8:
					retval = 256;
					break;

				// Depths above 8 bits, such as 24, have no palette, so they count 0 colours.
				default:
					retval = 0;
					break;
			}
			return retval;
		}

		private bool TifSplit(string strInputFilePath, int start, int end)
		{
			string strOutputFilePath;
			bool k;
			int fg;
			string pStrFilePath;
			string strKeywords;
			string extension;
			int m, h;
			string barcode;
			barcode = null;
			strKeywords = null;
			pStrFilePath = null;
			extension = null;

			// m is the index of the result whose text goes into %s, and it stays -1 when no text
			// applies. Each mode also moves start or end, which are zero-based page numbers.
			m = -1;
			if (TifSplitMode == 1)
			{
				if (m_nBarCount != 0)
					m = m_ResultIndex - 1;
				if (tifSplitIndex > 1)
					start++;
			}
			else
			if (TifSplitMode == 2)
			{
				// In mode 2, the first page is dropped when a previous barcode exists, and the
				// last page is dropped when the current page has barcodes.
				if (m_prevResultIndex != 0)
					start++;
				if (m_nBarCount != 0)
					end--;
				m = m_prevResultIndex - 1;
			}
			else
			if (TifSplitMode == 3)
			{
				start = end;
				m = m_prevResultIndex - 1;
			}
			else
			if (TifSplitMode == 99)
			{
				if (m_nBarCount != 0)
					m = 0;
				else
					m = -1;
			}
			else
			if (TifSplitMode == 4)
			{
				fg = 0;
				if (m_nBarCount > 0)
					end--;
				m = m_prevResultIndex - 1;
				if (m_nBarCount != 0)
					h = m;
				else
					h = m_ResultIndex - 1;
				// Mode 4 writes only when the text at offset 24 of result h differs from the next
				// result's text, or when h is the last result. Otherwise end becomes -1 and
				// nothing is written.
				if (h >= 0 && h + 1 < m_ResultIndex)
				{
					if (0 != Module1.strcmp(((sbyte*)*(int*)((byte*)m_Results + ((h + 1) * 40) + 24)), ((sbyte*)*(int*)((byte*)m_Results + ((h) * 40) + 24))))
						fg = 1;
				}
				if (h >= m_ResultIndex - 1)
					fg = 1;
				if (fg != 0)
				{
					int i;
					// This walks back to the first result in the run of equal texts. If every
					// earlier text matches, i ends at -1 and record 0 is used.
					for (i = h - 1; i >= 0; i--)
					{
						if (0 != Module1.strcmp(((sbyte*)*(int*)((byte*)m_Results + ((h) * 40) + 24)), ((sbyte*)*(int*)((byte*)m_Results + ((i) * 40) + 24))))
						{
							break;
						}
					}
					// The stored page is 1-based, hence the -1.
					start = *(int*)((byte*)m_Results + ((i + 1) * 40) + 16) - 1;
				}
				else
					end = -1;
			}
			else
			{
				if (m_nBarCount != 0)
					end--;
				m = m_prevResultIndex - 1;
			}

			// An empty range counts as success and consumes no output index.
			if (end < start)
				return true;
			// Braces of the path and the barcode are doubled, so that the format reads them as text.
			strOutputFilePath = TifSplitPath.Replace("{", "{{").Replace("}", "}}");

			// %d is replaced before %s, so a %d inside the barcode text stays literal.
			strOutputFilePath = strOutputFilePath.Replace("%d", "{0:####}");

			if (m >= 0)
			{
				strKeywords = new String(((sbyte*)*(int*)((byte*)m_Results + ((m) * 40) + 24)));
				strOutputFilePath = strOutputFilePath.Replace("%s", ToFileNamePart(strKeywords).Replace("{", "{{").Replace("}", "}}"));
			}
			else
			{
				strKeywords = "";
				strOutputFilePath = strOutputFilePath.Replace("%s", "");
			}
			// Without either placeholder, the index is inserted before the extension: "split.tif"
			// with index 3 becomes "split{0:####}.tif" and then "split3.tif".
			if (!TifSplitPath.Contains("%d") && !TifSplitPath.Contains("%s"))
			{
				extension = Path.GetExtension(strOutputFilePath);
				barcode = String.Concat("{0:####}", extension);
				strOutputFilePath = strOutputFilePath.Substring(0, strOutputFilePath.Length - extension.Length) + barcode;
			}

			pStrFilePath = String.Format(strOutputFilePath, tifSplitIndex);
			// The index advances even if the write below fails.
			tifSplitIndex++;
			if (splittingToPDF)
				k = PDFSplit(strInputFilePath, pStrFilePath, start, end, strKeywords);
			else
				k = CreateSubFile(strInputFilePath, pStrFilePath, start, end);
			return k;
		}

		private static string ToFileNamePart(string text)
		{
			char[] invalid = Path.GetInvalidFileNameChars();
			char[] chars = text.ToCharArray();
			for (int i = 0; i < chars.Length; i++)
			{
				// Characters that are not allowed in file names become '_'.
				if (Array.IndexOf(invalid, chars[i]) >= 0)
					chars[i] = '_';
			}
			string part = new String(chars);
			// A name made only of dots, such as "..", becomes "__" so it cannot refer to a
			// directory. An empty name stays empty.
			if (part.Length > 0 && part.Trim('.').Length == 0)
				part = part.Replace('.', '_');
			return part;
		}

		private bool CreateSubFile(string strInputFilePath, string strOutputFilePath, int start, int end)
		{
			// Mono's GDI+ cannot write multi-page TIFF files; its replacement copies the pages.
			if (Type.GetType("Mono.Runtime") != null)
				return TiffPages.Copy(strInputFilePath, strOutputFilePath, start, end);
			Bitmap pDrawingBitmap = null;
			EncoderParameters encoderExisting;
			int i;
			EncoderParameters encoderNew;
			EncoderParameters encoderNewMultiple;
			encoderNew = null;
			encoderExisting = null;
			encoderNewMultiple = null;
			EncoderParameters encoderNewMultipleBW = null;

			ImageCodecInfo[] encoders = null;
			ImageCodecInfo pCodecInfo;
			pCodecInfo = null;

			try
			{
				pDrawingBitmap = new Bitmap(strInputFilePath);

				encoderNew = new EncoderParameters();
				// In System.Drawing's EncoderValue, SaveFlag 18 is MultiFrame, which starts a
				// multi-page file. 23 is FrameDimensionPage, which SaveAdd uses to append pages.
				// Compression 4 is CCITT4.
				encoderNew.Param[0] = new EncoderParameter(Encoder.SaveFlag, 18L);

				encoderExisting = new EncoderParameters(2);
				encoderExisting.Param[0] = new EncoderParameter(Encoder.SaveFlag, 18L);

				// CCITT4 works only on bilevel images, so this set is used only for 1bpp pages.
				encoderExisting.Param[1] = new EncoderParameter(Encoder.Compression, 4L);

				encoderNewMultiple = new EncoderParameters();
				encoderNewMultiple.Param[0] = new EncoderParameter(Encoder.SaveFlag, 23L);

				encoderNewMultipleBW = new EncoderParameters(2);
				encoderNewMultipleBW.Param[0] = new EncoderParameter(Encoder.SaveFlag, 23L);

				encoderNewMultipleBW.Param[1] = new EncoderParameter(Encoder.Compression, 4L);

				encoders = ImageCodecInfo.GetImageEncoders();
				// If several encoders report image/tiff, the last one found wins.
				for (i = 0; i < encoders.Length; i++)
				{
					if (encoders[i].MimeType == "image/tiff")
						pCodecInfo = encoders[i];
				}

				// An end past the last frame is clamped, so an open-ended range copies up to the
				// final page.
				if (end >= pDrawingBitmap.GetFrameCount(FrameDimension.Page))
					end = pDrawingBitmap.GetFrameCount(FrameDimension.Page) - 1;

				for (i = start; i <= end; i++)
				{
					pDrawingBitmap.SelectActiveFrame(FrameDimension.Page, i);

					// The first page creates the file with Save, and each later page is appended
					// with SaveAdd on the same bitmap.
					if (i == start)
					{
						if (pDrawingBitmap.PixelFormat == PixelFormat.Format1bppIndexed)
						{
							pDrawingBitmap.Save(strOutputFilePath, pCodecInfo, encoderExisting);
						}
						else
						{
							pDrawingBitmap.Save(strOutputFilePath, pCodecInfo, encoderNew);
						}
					}
					else
					{
						if (pDrawingBitmap.PixelFormat == PixelFormat.Format1bppIndexed)
						{
							pDrawingBitmap.SaveAdd(encoderNewMultipleBW);
						}
						else
						{
							pDrawingBitmap.SaveAdd(encoderNewMultiple);
						}
					}
				}

				pDrawingBitmap.Dispose();
				encoderNew.Param[0].Dispose();
				encoderNewMultiple.Param[0].Dispose();
				encoderNew.Dispose();
				encoderNewMultiple.Dispose();
				encoderExisting.Param[0].Dispose();
				encoderExisting.Param[1].Dispose();
				encoderExisting.Dispose();
				encoderNewMultipleBW.Param[0].Dispose();
				encoderNewMultipleBW.Param[1].Dispose();
				encoderNewMultipleBW.Dispose();
			}
			catch (ArgumentException e)
			{
				message = e.Message;
				if (pDrawingBitmap != null)
					pDrawingBitmap.Dispose();
				return false;
			}
			catch (ExternalException e)
			{
				message = e.Message;
				if (pDrawingBitmap != null)
					pDrawingBitmap.Dispose();
				return false;
			}

			return true;
		}

		private string DecodeQuotedPrint(sbyte* barcode)
		{
			int i;
			int j;

			j = 0;
			for (i = 0; i < (int)Module1.strlen(barcode); i++)
			{
				// Output stops after 507 characters.
				if (j >= 507) break;
				// A '=' among the last two characters has no full escape and is copied as is.
				if (barcode[i] == '=' && i + 2 < (int)Module1.strlen(barcode))
				{
					// The byte is the first hextodec value times 16 plus the second: values 4 and
					// 1 give 65.
					barcode[j] = (sbyte)(hextodec(barcode[i + 1]) * 16 + hextodec(barcode[i + 2]));
					j++;
					i += 2;
				}
				else
				{
					barcode[j] = barcode[i];
					j++;
				}
			}
			string decoded = new String(barcode, 0, j);
			return decoded;
		}

		private void InitResources()
		{
			// Allocation happens once, until ReleaseResources clears initState.
			if (initState) return;
			int i;
			m_hBarcode = Module1.STCreateBarCodeSession();
			BARCODE_RESULTS* pLocalRes;
			// 81920 bytes is 2048 records of 40 bytes.
			pLocalRes = (BARCODE_RESULTS*)Module1.@new(81920);

			m_Results = pLocalRes;
			m_ReserveResult = (BARCODE_RESULTS*)Module1.@new(40);

			// Every slot gets 1-byte allocations for both string pointers, so the results code and
			// ReleaseResources can delete them without checking for empty slots.
			for (i = 0; i < 2048; i++)
			{
				*(int*)((byte*)m_Results + i * 40 + 28) = (int)((sbyte*)Module1.@new(1));
				*(int*)((byte*)m_Results + i * 40 + 24) = (int)((sbyte*)Module1.@new(1));
			}

			*(int*)((byte*)m_ReserveResult + 28) = (int)((sbyte*)Module1.@new(1));
			*(int*)((byte*)m_ReserveResult + 24) = (int)((sbyte*)Module1.@new(1));

			m_ResultIndex = 0;
			initState = true;
		}

	}
}
