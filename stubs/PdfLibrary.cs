// Stand-in for the PDF library (a DLL that the reader loads by name). It is not available
// here: its name loads nothing, splitting a PDF fails, and its destructor has nothing to release.
partial class Module1
{
	internal static unsafe char* getPDFDllName()
	{
		return (char*)pdfDllName;
	}

	private static readonly System.IntPtr pdfDllName = System.Runtime.InteropServices.Marshal.StringToHGlobalUni("PDFLibrary.so");

	// 0: the pages were not split.
	internal static unsafe int debenuSplitPDFEx(sbyte* input, sbyte* output, int start, int end)
	{
		return 0;
	}

	internal static unsafe void ddx(DebenuPDFLibraryDLL1613* a)
	{
	}
}
