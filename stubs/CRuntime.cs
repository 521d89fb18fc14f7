// Replacement for the parts of the C runtime (msvcrt) that the engine calls and that cannot be
// bound to glibc by name: the heap, operator new/delete, the math functions and fopen_s/_wopen.
// The engine is 32-bit code that keeps pointers in 4-byte int slots, so all of its memory comes
// from one region reserved below 2 GiB.
using System;
using System.Runtime.InteropServices;
using System.Text;

internal struct _iobuf { }

partial class Module1
{
	[DllImport("libc", EntryPoint = "mmap")]
	private static extern IntPtr mmap(IntPtr addr, UIntPtr length, int prot, int flags, int fd, IntPtr offset);

	[DllImport("libc", EntryPoint = "open")]
	internal static unsafe extern int open(sbyte* path, int flags);

	private const long RegionSize = 1L << 29;
	private static readonly object heapLock = new object();
	private static unsafe byte* heapNext, heapEnd;
	// Free blocks by size class: class k holds blocks of 2^k bytes, header included.
	private static readonly int[] freeBlocks = new int[32];

	private static unsafe void ReserveRegion()
	{
		// PROT_READ|PROT_WRITE, MAP_PRIVATE|MAP_ANONYMOUS|MAP_NORESERVE|MAP_FIXED_NOREPLACE, at
		// the first free place from 64 MiB up.
		for (long hint = 1L << 26; hint + RegionSize <= int.MaxValue; hint += 1L << 26)
		{
			byte* p = (byte*)mmap((IntPtr)hint, (UIntPtr)(ulong)RegionSize, 3, 0x104022, -1, IntPtr.Zero);
			if (p == (byte*)hint)
			{
				heapNext = p;
				heapEnd = p + RegionSize;
				return;
			}
		}
		throw new OutOfMemoryException("no engine memory region below 2 GiB");
	}

	internal static unsafe void* malloc(ulong size)
	{
		if (size > RegionSize) return null;
		int k = 4;
		while ((1UL << k) < size + 8) k++;
		lock (heapLock)
		{
			if (heapEnd == null) ReserveRegion();
			byte* block = (byte*)freeBlocks[k];
			if (block != null)
				freeBlocks[k] = *(int*)(block + 8);
			else
			{
				if (heapEnd - heapNext < (1L << k)) return null;
				block = heapNext;
				heapNext += 1L << k;
			}
			*(int*)block = k;
			return block + 8;
		}
	}

	internal static unsafe void free(void* p)
	{
		if (p == null) return;
		byte* block = (byte*)p - 8;
		lock (heapLock)
		{
			*(int*)p = freeBlocks[*(int*)block];
			freeBlocks[*(int*)block] = (int)block;
		}
	}

	internal static unsafe void* calloc(ulong count, ulong size)
	{
		byte* p = (byte*)malloc(count * size);
		if (p != null)
			for (ulong i = 0; i < count * size; i++) p[i] = 0;
		return p;
	}

	internal static unsafe void* realloc(void* p, ulong size)
	{
		if (p == null) return malloc(size);
		ulong room = (1UL << *(int*)((byte*)p - 8)) - 8;
		if (size <= room) return p;
		void* q = malloc(size);
		if (q != null)
		{
			Buffer.MemoryCopy(p, q, size, room);
			free(p);
		}
		return q;
	}

	internal static unsafe void* @new(ulong size) { return malloc(size); }
	internal static unsafe void delete(void* p) { free(p); }
	internal static unsafe void ReleaseMemory(void* p) { free(p); }

	internal static double sqrt(double x) { return Math.Sqrt(x); }
	internal static double sin(double x) { return Math.Sin(x); }
	internal static double cos(double x) { return Math.Cos(x); }
	internal static double atan(double x) { return Math.Atan(x); }
	internal static double fabs(double x) { return Math.Abs(x); }

	internal static unsafe int fopen_s(_iobuf** fp, sbyte* path, sbyte* mode)
	{
		*fp = fopen(path, mode);
		return *fp == null ? Marshal.GetLastWin32Error() : 0;
	}

	internal static unsafe int _wopen(char* path, int flags, int pmode)
	{
		fixed (byte* p = Encoding.UTF8.GetBytes(new string(path) + "\0"))
			return open((sbyte*)p, flags);
	}
}
