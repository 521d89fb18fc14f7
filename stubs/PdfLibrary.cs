// Stand-in for the PDF library (a DLL that the reader loads by name), which cannot be had here. It
// hands on to the served package Docnet.Core (pdfium): the page count and rendering of a PDF, and
// a page range split into a new PDF. pdfium gives no embedded images of a page, so a page is
// rendered whether PDFBitmapTest asks for rendering (1) or for the embedded images (0). The DLL
// name loads nothing and the destructor has nothing to release.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using Docnet.Core;
using Docnet.Core.Converters;
using Docnet.Core.Exceptions;
using Docnet.Core.Models;

partial class Module1
{
	internal static unsafe char* getPDFDllName()
	{
		return (char*)pdfDllName;
	}

	private static readonly System.IntPtr pdfDllName = System.Runtime.InteropServices.Marshal.StringToHGlobalUni("PDFLibrary.so");

	// The password of the document read last, which a split of it needs
	private static string pdfPassword;

	/// <summary>
	/// Renders every page of a PDF at dpi, on white, and hands each to onPage with its index.
	/// render (rendering or embedded images) is not used. Returns the number of pages, or -1 when
	/// the file cannot be opened (a protected one without its password), with the reason in error.
	/// </summary>
	internal static int pdfRenderPages(string path, string password, int dpi, int render, Action<Bitmap, int> onPage, out string error)
	{
		error = null;
		pdfPassword = string.IsNullOrEmpty(password) ? null : password;
		try
		{
			using (var doc = DocLib.Instance.GetDocReader(path, pdfPassword, new PageDimensions(dpi / 72.0)))
			{
				int pages = doc.GetPageCount();
				for (int i = 0; i < pages; i++)
				{
					using (var page = doc.GetPageReader(i))
					using (var bmp = new Bitmap(page.GetPageWidth(), page.GetPageHeight(), PixelFormat.Format32bppArgb))
					{
						byte[] bytes = page.GetImage(new NaiveTransparencyRemover(255, 255, 255));
						BitmapData data = bmp.LockBits(new Rectangle(0, 0, bmp.Width, bmp.Height), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
						Marshal.Copy(bytes, 0, data.Scan0, Math.Min(bytes.Length, data.Stride * bmp.Height));
						bmp.UnlockBits(data);
						bmp.SetResolution(dpi, dpi);
						onPage(bmp, i);
					}
				}
				return pages;
			}
		}
		catch (DocnetException e)
		{
			error = e.Message;
			return -1;
		}
	}

	// Writes pages start to end (0-based) of the PDF input into a new PDF output. 0: the pages were
	// not split.
	internal static unsafe int debenuSplitPDFEx(sbyte* input, sbyte* output, int start, int end)
	{
		try
		{
			string path = new string(input);
			byte[] split = pdfPassword != null ? DocLib.Instance.Split(DocLib.Instance.Unlock(path, pdfPassword), start, end)
				: DocLib.Instance.Split(path, start, end);
			File.WriteAllBytes(new string(output), split);
			return 1;
		}
		catch (DocnetException)
		{
			return 0;
		}
		catch (IOException)
		{
			return 0;
		}
	}

	internal static unsafe void DestructPdfLibrary(DebenuPDFLibraryDLL1613* a)
	{
	}
}
