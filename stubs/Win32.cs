// Replacement for the Windows API functions that the code calls (kernel32): written from their
// callers, code pages through System.Text.Encoding, paths through System.IO.
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

partial class Module1
{
	private static uint lastError;

	[DllImport("libc", EntryPoint = "dlopen")]
	private static unsafe extern void* dlopen(sbyte* file, int mode);

	// A library that cannot be loaded gives null, as on Windows.
	internal static unsafe HINSTANCE__* LoadLibraryW(char* name)
	{
		fixed (byte* p = Encoding.UTF8.GetBytes(new string(name) + "\0"))
			return (HINSTANCE__*)dlopen((sbyte*)p, 2);
	}

	internal static uint GetLastError() { return lastError; }

	// Code page 0 is the system ANSI code page.
	private static Encoding CodePage(uint codePage)
	{
		return codePage == 0 ? Encoding.Default : Encoding.GetEncoding((int)codePage);
	}

	// A source length of -1 takes the text up to and including its terminating NUL. A
	// destination size of 0 asks for the size needed.
	internal static unsafe int MultiByteToWideChar(uint codePage, uint flags, sbyte* src, int srcLen, char* dst, int dstLen)
	{
		int n = srcLen < 0 ? (int)strlen(src) + 1 : srcLen;
		string text = CodePage(codePage).GetString((byte*)src, n);
		if (dstLen == 0) return text.Length;
		if (text.Length > dstLen) { lastError = 122; return 0; }
		for (int i = 0; i < text.Length; i++) dst[i] = text[i];
		return text.Length;
	}

	internal static unsafe int WideCharToMultiByte(uint codePage, uint flags, char* src, int srcLen, sbyte* dst, int dstLen, sbyte* defaultChar, int* usedDefault)
	{
		string text = srcLen < 0 ? new string(src) + "\0" : new string(src, 0, srcLen);
		byte[] bytes = CodePage(codePage).GetBytes(text);
		if (dstLen == 0) return bytes.Length;
		if (bytes.Length > dstLen) { lastError = 122; return 0; }
		Marshal.Copy(bytes, 0, (IntPtr)dst, bytes.Length);
		return bytes.Length;
	}

	// Without 8.3 names the short form of a path is the path itself.
	internal static unsafe uint GetShortPathNameW(char* longPath, char* shortPath, uint size)
	{
		string path = new string(longPath);
		if (size <= path.Length) return (uint)path.Length + 1;
		for (int i = 0; i < path.Length; i++) shortPath[i] = path[i];
		shortPath[path.Length] = '\0';
		return (uint)path.Length;
	}

	internal static unsafe uint GetFullPathNameA(sbyte* fileName, uint size, sbyte* buffer, sbyte** filePart)
	{
		string full;
		try { full = Path.GetFullPath(new string(fileName)); }
		catch (Exception) { lastError = 123; return 0; }
		byte[] bytes = Encoding.Default.GetBytes(full);
		if (size <= bytes.Length) return (uint)bytes.Length + 1;
		Marshal.Copy(bytes, 0, (IntPtr)buffer, bytes.Length);
		buffer[bytes.Length] = 0;
		if (filePart != null) *filePart = buffer + Encoding.Default.GetByteCount(full.Substring(0, full.LastIndexOf(Path.DirectorySeparatorChar) + 1));
		return (uint)bytes.Length;
	}
}
