/*
 * Gathers separate native helpers: barcode width checks, byte appends to null-terminated buffers,
 * UTF-8 and ANSI path conversion, object teardown, fixed-position key checks and a holder for one
 * string pointer. The barcode helpers read a scan record through raw byte offsets. The int at
 * offset 0 counts the entries, ushort widths start at 10668, a float tolerance sits at 10664, an
 * int offset at 10800 and a flag at 10652. GetFullPathOrCopy calls GetShortFilePath and falls back
 * to copying the name as given. The four pointer-holder functions share the holder's first field:
 * Set stores it, Get reads it, Release detaches it and Free deletes it.
 */
using System.Text.RegularExpressions;
using std;

internal partial class Module1
{
	/// <summary>
	/// Returns 1 only when all seven tests pass, reading runs through the index arrays, so idxb
	/// needs at least 4 entries and idxw at least 3. Example: b0..b3 = 10, 6, 4, 3 and w0..w2 = 5,
	/// 7, 8 pass every test. 12 &lt; 10, 25 &lt; 20, 30 &lt; 10 and 8 &gt; 10 are all false, and
	/// 6-4 = 2 is not below 4-3-1 = 0, so the result is 1.
	/// </summary>
	internal static unsafe int IsValidBarPattern(void* hBarcode, ushort* inruns, int* idxb, int* idxw)
	{
		int result;
		if (inruns[idxb[1]] == inruns[idxb[2]])
		{
			result = 0;
		}
		else
		{
			if (inruns[idxw[0]] == inruns[idxw[1]])
			{
				result = 0;
			}
			else
			{
				// The ratio tests are multiplied out to avoid division. This one rejects b1 below
				// half of b0, the next rejects w0 below 0.4 of b0, and the one after rejects b1
				// below 0.4 of w0.
				if (inruns[idxb[1]] * 2 < inruns[idxb[0]])
				{
					result = 0;
				}
				else
				{
					if (inruns[idxw[0]] * 5 < inruns[idxb[0]] * 2)
					{
						result = 0;
					}
					else
					{
						if (inruns[idxb[1]] * 5 < inruns[idxw[0]] * 2)
						{
							result = 0;
						}
						else
						{
							if (inruns[idxw[2]] > inruns[idxb[0]])
							{
								result = 0;
							}
							else
							{
								// The ushort operands are promoted to int, so both differences can
								// go negative instead of wrapping.
								if (inruns[idxb[1]] - inruns[idxb[2]] < inruns[idxb[2]] - inruns[idxb[3]] - 1)
								{
									result = 0;
								}
								else
								{
									result = 1;
								}
							}
						}
					}
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Scans positions start+1 through 8 and swaps any larger value into ptr[start], so afterwards
	/// ptr[start] holds the largest of ptr[start..8]. Calling it for start 0 to 7 in turn sorts
	/// nine entries in descending order. Example: with [3, 7, 5] and start 0, 7 swaps in to give
	/// [7, 3, 5], and 5 is not larger than 7. The buffer needs at least nine elements.
	/// </summary>
	internal static unsafe void CompareSwapAt(ushort* ptr, int start)
	{
		for (int i = start + 1; i < 9; i++)
		{
			if (ptr[i] > ptr[start])
			{
				// Storing the value through short and casting it back to ushort keeps its bit
				// pattern, so no value is changed by the swap.
				short swap = (short)ptr[start];
				ptr[start] = ptr[i];
				ptr[i] = (ushort)swap;
			}
		}
	}

	/// <summary>
	/// Appends the four bytes of v, most significant first, at the current strlen end. No
	/// terminator is written, so the bytes past the end must already be zero for later strlen calls
	/// to see the new bytes. A zero byte inside v also ends the string at that byte.
	/// </summary>
	internal static unsafe void _st_encode_add_big5(byte* ptr, uint v)
	{
		int length = (int)strlen((sbyte*)ptr);
		*(sbyte*)(ptr + length) = (sbyte)((v >> 24) & 255U);
		length++;
		*(sbyte*)(ptr + length) = (sbyte)((v >> 16) & 255U);
		length++;
		*(sbyte*)(ptr + length) = (sbyte)((v >> 8) & 255U);
		length++;
		*(sbyte*)(ptr + length) = (sbyte)(v & 255U);
		length++;
	}

	/// <summary>
	/// Compares every pair i &lt; j and first clears the flag at 10652. Entries clash when the
	/// moduleSequence order and the width order disagree, or when modules are equal and widths
	/// differ by more than twice the tolerance. A clash at odd index distance sets the flag and the
	/// scan goes on. A clash at even distance ends both loops with -1. Example: modules [1, 2] and
	/// widths [5, 4] clash at distance 1, so the result is 0 with the flag set to 1.
	/// </summary>
	internal static unsafe int ValidateBarWidths(void* hBarcode, taglinearSearch* barInfo, int* moduleSequence, int ch)
	{
		*(int*)((byte*)barInfo + 10652) = 0;
		int i = 0;
		int j;
		while (i < *(int*)barInfo)
		{
			for (j = i + 1; j < *(int*)barInfo; j++)
			{
				int clash = 0;
				// Two entries clash when their module order and width order disagree. When their
				// modules are equal, they clash if the abs of their width difference is more than
				// twice the tolerance.
				if (moduleSequence[i] < moduleSequence[j])
				{
					if (*(ushort*)((byte*)barInfo + 10668 + i * 2) > *(ushort*)((byte*)barInfo + 10668 + j * 2))
					{
						clash = 1;
					}
				}
				else
				{
					if (moduleSequence[i] > moduleSequence[j])
					{
						if (*(ushort*)((byte*)barInfo + 10668 + j * 2) > *(ushort*)((byte*)barInfo + 10668 + i * 2))
						{
							clash = 1;
						}
					}
					else
					{
						float difference = (float)abs(*(ushort*)((byte*)barInfo + 10668 + i * 2) - *(ushort*)((byte*)barInfo + 10668 + j * 2));
						if ((double)difference > (double)(*(float*)((byte*)barInfo + 10664)) * 2.0)
						{
							clash = 1;
						}
					}
				}
				if (clash != 0)
				{
					// i - j is negative, and C# remainder keeps the sign of the dividend, so odd
					// distances give -1, which is still nonzero.
					if ((i - j) % 2 != 0)
					{
						*(int*)((byte*)barInfo + 10652) = 1;
					}
					else
					{
						break;
					}
				}
			}
			// j stays below the count only when the inner loop broke, so this carries that break
			// out of the outer loop.
			if (j < *(int*)barInfo)
			{
				break;
			}
			i++;
		}
		int result;
		if (i < *(int*)barInfo)
		{
			result = -1;
		}
		else
		{
			result = 0;
		}
		return result;
	}

	/// <summary>
	/// With a nonzero offset at 10800, even-indexed widths grow by it and odd-indexed widths shrink
	/// by it. Example: offset 2 turns [5, 3] into [7, 1] and returns 0, while [5, 2] becomes [7, 0]
	/// and returns -1. The test reads each width as short, so a sum above 32767 also counts as
	/// non-positive.
	/// </summary>
	internal static unsafe int ApplyBarOffset(void* hBarcode, taglinearSearch* barInfo)
	{
		int result;
		if (*(int*)((byte*)barInfo + 10800) == 0)
		{
			result = 0;
		}
		else
		{
			result = 0;
			int i = 0;
			while (i < *(int*)barInfo)
			{
				if (i % 2 != 0)
				{
					*(short*)((byte*)barInfo + 10668 + i * 2) = (short)(*(ushort*)((byte*)barInfo + 10668 + i * 2) - *(int*)((byte*)barInfo + 10800));
				}
				else
				{
					*(short*)((byte*)barInfo + 10668 + i * 2) = (short)(*(ushort*)((byte*)barInfo + 10668 + i * 2) + *(int*)((byte*)barInfo + 10800));
				}
				// Stops with -1 at the first width that becomes zero or less. Entries already
				// adjusted keep their new values.
				if (*(short*)((byte*)barInfo + 10668 + i * 2) <= 0)
				{
					result = -1;
					break;
				}
				i++;
			}
		}
		return result;
	}

	/// <summary>
	/// Records index at offset 2120 before the check. It then passes generic1d_char_check the int
	/// at 2112 plus twice the index, and returns that call's result unchanged.
	/// </summary>
	internal static unsafe int generic1d_read_func(void* hBarcode, taglinearSearch* barInfo, int index)
	{
		*(int*)((byte*)barInfo + 2120) = index;
		int result = generic1d_char_check(hBarcode, *(int*)((byte*)barInfo + 2112) + index * 2, barInfo);
		return result;
	}

	/// <summary>
	/// Appends bytes in the same way as _st_encode_add_big5: four bytes of v, high byte first, at
	/// the strlen end, with no terminator added.
	/// </summary>
	internal static unsafe void _st_encode_add_gbk(byte* ptr, uint v)
	{
		int length = (int)strlen((sbyte*)ptr);
		*(sbyte*)(ptr + length) = (sbyte)((v >> 24) & 255U);
		length++;
		*(sbyte*)(ptr + length) = (sbyte)((v >> 16) & 255U);
		length++;
		*(sbyte*)(ptr + length) = (sbyte)((v >> 8) & 255U);
		length++;
		*(sbyte*)(ptr + length) = (sbyte)(v & 255U);
		length++;
	}

	internal static unsafe void FinishBarcodeLevel(void* hBarcode, int level)
	{
	}

	/// <summary>
	/// The first call, with a null buffer, returns the needed count including the terminator, so a
	/// value of 1 means an empty input and 0 means failure. In both cases null is returned.
	/// Example: "ab" needs 3 chars, so 6 bytes are allocated. The caller owns the buffer and
	/// releases it with free.
	/// </summary>
	internal static unsafe char* Utf8ToWide2(sbyte* utf8)
	{
		char* ptr = null;
		int length = MultiByteToWideChar(65001U, 0U, utf8, -1, null, 0);
		if (length > 1)
		{
			ptr = (char*)malloc((uint)(length * 2));
			if (ptr != null)
			{
				MultiByteToWideChar(65001U, 0U, utf8, -1, ptr, length);
			}
		}
		char* result = ptr;
		return result;
	}

	/// <summary>
	/// On success the return value counts the bytes written, including the terminator, because
	/// shortLength includes it. A path-lookup failure records 2015 at offset 564 with the Win32
	/// error at 568. A conversion failure records 2016.
	/// </summary>
	internal static unsafe uint GetShortFilePath(void* hBarcode, sbyte* lpFileName, uint nBufferLength, sbyte* lpBuffer, sbyte** lpFilePart)
	{
		uint fullPathNameA = GetFullPathNameA(lpFileName, nBufferLength, lpBuffer, lpFilePart);
		uint result;
		// GetFullPathNameA returns the size it needs, counting the terminator, when the buffer is
		// too small. A result at or above nBufferLength therefore means the path did not fit.
		if (fullPathNameA == 0U || fullPathNameA >= nBufferLength)
		{
			*(int*)((byte*)hBarcode + 564) = 2015;
			*(int*)((byte*)hBarcode + 568) = (int)GetLastError();
			result = 0U;
		}
		else
		{
			// The full path is in the ANSI code page, as WideCharToMultiByte writes it back.
			int wide = MultiByteToWideChar(0U, 0U, lpBuffer, -1, null, 0);
			char* bstr = (char*)calloc((uint)wide, 2U);
			MultiByteToWideChar(0U, 0U, lpBuffer, -1, bstr, wide);
			// A call with a zero size returns the length needed including the terminator, which
			// sizes the calloc and the conversion below.
			uint shortLength = GetShortPathNameW(bstr, null, 0U);
			char* shortPath = (char*)calloc(shortLength, 2U);
			GetShortPathNameW(bstr, shortPath, shortLength);
			// Passing shortLength with its terminator makes the converted text in lpBuffer end
			// with a zero byte. It replaces the full path written by the first call.
			fullPathNameA = (uint)WideCharToMultiByte(0U, 1024U, shortPath, (int)shortLength, lpBuffer, (int)nBufferLength, null, null);
			free((void*)shortPath);
			free((void*)bstr);
			if (fullPathNameA == 0U)
			{
				*(int*)((byte*)hBarcode + 564) = 2016;
				*(int*)((byte*)hBarcode + 568) = (int)GetLastError();
			}
			result = fullPathNameA;
		}
		return result;
	}

	/// <summary>
	/// Clears the error code at 564 before the attempt. On failure it clears the code again and
	/// copies lpFileName into lpBuffer unchanged, so a caller never sees the error. Returns 1 in
	/// every case.
	/// </summary>
	internal static unsafe uint GetFullPathOrCopy(void* hBarcode, sbyte* lpFileName, uint nBufferLength, sbyte* lpBuffer, sbyte** lpFilePart)
	{
		*(int*)((byte*)hBarcode + 564) = 0;
		if (GetShortFilePath(hBarcode, lpFileName, nBufferLength, lpBuffer, lpFilePart) == 0U)
		{
			*(int*)((byte*)hBarcode + 564) = 0;
			strncpy_s(lpBuffer, nBufferLength, lpFileName, strlen(lpFileName));
		}
		uint result = 1U;
		return result;
	}

	internal static unsafe void ReleaseLibrary(DebenuPDFLibraryDLL1613* qp)
	{
		DestroyLibraryObject(qp, 0U);
	}

	/// <summary>
	/// Bit 0 of b also frees the memory. ReleaseLibrary passes 0, so only DestructPdfLibrary runs
	/// there and the memory stays with the caller.
	/// </summary>
	internal static unsafe void* DestroyLibraryObject(DebenuPDFLibraryDLL1613* a, uint b)
	{
		DestructPdfLibrary(a);
		if ((b & 1U) != 0U)
		{
			delete((void*)a);
		}
		// The same address comes back even after delete, so when bit 0 was set the caller must not
		// dereference it.
		void* result = a;
		return result;
	}

	/// <summary>
	/// Keeps everything up to and including the last byte equal to 92. If there is no such byte, or
	/// the path is empty, lastSeparator ends at -1 and zero bytes are copied.
	/// </summary>
	internal static unsafe void getFolderFromFilePath(sbyte* filePath, sbyte* folderPath, uint size)
	{
		// checked makes an out-of-range length throw instead of wrapping. An empty path gives 0 -
		// 1 = -1. Example: a path of length 10 whose last 92 byte is at index 4 copies 5 bytes.
		int lastSeparator = checked((int)strlen(filePath) - 1);
		while (lastSeparator >= 0)
		{
			if (*(sbyte*)(filePath + lastSeparator) == 92)
			{
				break;
			}
			lastSeparator--;
		}
		strncpy_s(folderPath, size, filePath, checked((uint)(lastSeparator + 1)));
	}

	/// <summary>
	/// Forwards to the CRT _time64, which also stores the time through _Time when that pointer is
	/// not null.
	/// </summary>
	internal static unsafe long GetTime64(long* _Time)
	{
		long num = _time64(_Time);
		return num;
	}

	/// <summary>
	/// Returns 1 only when each listed position of k holds its fixed byte, and stops at the first
	/// mismatch. Positions not listed are not checked. The highest index read is 31, so k needs at
	/// least 32 readable bytes.
	/// </summary>
	internal static unsafe int CheckKeyA(sbyte* k)
	{
		int result;
		if (*(sbyte*)(k + 2) != 54)
		{
			result = 0;
		}
		else
		{
			if (*(sbyte*)(k + 3) != 113)
			{
				result = 0;
			}
			else
			{
				if (*(sbyte*)(k + 7) != 56)
				{
					result = 0;
				}
				else
				{
					if (*(sbyte*)(k + 10) != 98)
					{
						result = 0;
					}
					else
					{
						if (*(sbyte*)(k + 11) != 71)
						{
							result = 0;
						}
						else
						{
							if (*(sbyte*)(k + 16) != 108)
							{
								result = 0;
							}
							else
							{
								if (*(sbyte*)(k + 17) != 81)
								{
									result = 0;
								}
								else
								{
									if (*(sbyte*)(k + 18) != 120)
									{
										result = 0;
									}
									else
									{
										if (*(sbyte*)(k + 20) != 114)
										{
											result = 0;
										}
										else
										{
											if (*(sbyte*)(k + 23) != 56)
											{
												result = 0;
											}
											else
											{
												if (*(sbyte*)(k + 24) != 97)
												{
													result = 0;
												}
												else
												{
													if (*(sbyte*)(k + 25) != 81)
													{
														result = 0;
													}
													else
													{
														if (*(sbyte*)(k + 26) != 122)
														{
															result = 0;
														}
														else
														{
															if (*(sbyte*)(k + 30) != 83)
															{
																result = 0;
															}
															else
															{
																if (*(sbyte*)(k + 31) != 66)
																{
																	result = 0;
																}
																else
																{
																	result = 1;
																}
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Follows the same rule as CheckKeyA, with a different set of positions and bytes. It also
	/// reads up to index 31, so 32 bytes must be readable.
	/// </summary>
	internal static unsafe int CheckKeyB(sbyte* k)
	{
		int result;
		if (*(sbyte*)(k + 1) != 110)
		{
			result = 0;
		}
		else
		{
			if (*(sbyte*)(k + 3) != 54)
			{
				result = 0;
			}
			else
			{
				if (*(sbyte*)(k + 4) != 102)
				{
					result = 0;
				}
				else
				{
					if (*(sbyte*)(k + 5) != 70)
					{
						result = 0;
					}
					else
					{
						if (*(sbyte*)(k + 6) != 97)
						{
							result = 0;
						}
						else
						{
							if (*(sbyte*)(k + 8) != 57)
							{
								result = 0;
							}
							else
							{
								if (*(sbyte*)(k + 11) != 50)
								{
									result = 0;
								}
								else
								{
									if (*(sbyte*)(k + 12) != 78)
									{
										result = 0;
									}
									else
									{
										if (*(sbyte*)(k + 13) != 120)
										{
											result = 0;
										}
										else
										{
											if (*(sbyte*)(k + 17) != 48)
											{
												result = 0;
											}
											else
											{
												if (*(sbyte*)(k + 18) != 104)
												{
													result = 0;
												}
												else
												{
													if (*(sbyte*)(k + 19) != 71)
													{
														result = 0;
													}
													else
													{
														if (*(sbyte*)(k + 23) != 49)
														{
															result = 0;
														}
														else
														{
															if (*(sbyte*)(k + 24) != 65)
															{
																result = 0;
															}
															else
															{
																if (*(sbyte*)(k + 25) != 122)
																{
																	result = 0;
																}
																else
																{
																	if (*(sbyte*)(k + 28) != 108)
																	{
																		result = 0;
																	}
																	else
																	{
																		if (*(sbyte*)(k + 30) != 83)
																		{
																			result = 0;
																		}
																		else
																		{
																			if (*(sbyte*)(k + 31) != 80)
																			{
																				result = 0;
																			}
																			else
																			{
																				result = 1;
																			}
																		}
																	}
																}
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Checks index 0 first and then further fixed positions up to 31. It returns 1 only when every
	/// one matches.
	/// </summary>
	internal static unsafe int CheckKeyC(sbyte* k)
	{
		int result;
		if (*k != 49)
		{
			result = 0;
		}
		else
		{
			if (*(sbyte*)(k + 2) != 109)
			{
				result = 0;
			}
			else
			{
				if (*(sbyte*)(k + 4) != 50)
				{
					result = 0;
				}
				else
				{
					if (*(sbyte*)(k + 5) != 106)
					{
						result = 0;
					}
					else
					{
						if (*(sbyte*)(k + 7) != 88)
						{
							result = 0;
						}
						else
						{
							if (*(sbyte*)(k + 8) != 99)
							{
								result = 0;
							}
							else
							{
								if (*(sbyte*)(k + 18) != 48)
								{
									result = 0;
								}
								else
								{
									if (*(sbyte*)(k + 19) != 103)
									{
										result = 0;
									}
									else
									{
										if (*(sbyte*)(k + 22) != 49)
										{
											result = 0;
										}
										else
										{
											if (*(sbyte*)(k + 23) != 113)
											{
												result = 0;
											}
											else
											{
												if (*(sbyte*)(k + 30) != 76)
												{
													result = 0;
												}
												else
												{
													if (*(sbyte*)(k + 31) != 77)
													{
														result = 0;
													}
													else
													{
														result = 1;
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Returns 1 only when all ten listed positions match. Unchecked positions of the 32 bytes can
	/// hold anything.
	/// </summary>
	internal static unsafe int CheckKeyD(sbyte* k)
	{
		int result;
		if (*(sbyte*)(k + 4) != 105)
		{
			result = 0;
		}
		else
		{
			if (*(sbyte*)(k + 7) != 57)
			{
				result = 0;
			}
			else
			{
				if (*(sbyte*)(k + 8) != 98)
				{
					result = 0;
				}
				else
				{
					if (*(sbyte*)(k + 17) != 112)
					{
						result = 0;
					}
					else
					{
						if (*(sbyte*)(k + 19) != 80)
						{
							result = 0;
						}
						else
						{
							if (*(sbyte*)(k + 22) != 102)
							{
								result = 0;
							}
							else
							{
								if (*(sbyte*)(k + 25) != 51)
								{
									result = 0;
								}
								else
								{
									if (*(sbyte*)(k + 28) != 86)
									{
										result = 0;
									}
									else
									{
										if (*(sbyte*)(k + 30) != 68)
										{
											result = 0;
										}
										else
										{
											if (*(sbyte*)(k + 31) != 66)
											{
												result = 0;
											}
											else
											{
												result = 1;
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Follows the same fixed-position rule, starting at index 0 and ending at index 31, and
	/// returns 0 at the first mismatch.
	/// </summary>
	internal static unsafe int CheckKeyE(sbyte* k)
	{
		int result;
		if (*k != 115)
		{
			result = 0;
		}
		else
		{
			if (*(sbyte*)(k + 2) != 57)
			{
				result = 0;
			}
			else
			{
				if (*(sbyte*)(k + 3) != 113)
				{
					result = 0;
				}
				else
				{
					if (*(sbyte*)(k + 5) != 122)
					{
						result = 0;
					}
					else
					{
						if (*(sbyte*)(k + 11) != 117)
						{
							result = 0;
						}
						else
						{
							if (*(sbyte*)(k + 16) != 52)
							{
								result = 0;
							}
							else
							{
								if (*(sbyte*)(k + 18) != 121)
								{
									result = 0;
								}
								else
								{
									if (*(sbyte*)(k + 21) != 54)
									{
										result = 0;
									}
									else
									{
										if (*(sbyte*)(k + 24) != 103)
										{
											result = 0;
										}
										else
										{
											if (*(sbyte*)(k + 25) != 69)
											{
												result = 0;
											}
											else
											{
												if (*(sbyte*)(k + 28) != 54)
												{
													result = 0;
												}
												else
												{
													if (*(sbyte*)(k + 30) != 68)
													{
														result = 0;
													}
													else
													{
														if (*(sbyte*)(k + 31) != 80)
														{
															result = 0;
														}
														else
														{
															result = 1;
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Checks positions from 8 through 31 only, so the first eight bytes of k never affect the
	/// result.
	/// </summary>
	internal static unsafe int CheckKeyH(sbyte* k)
	{
		int result;
		if (*(sbyte*)(k + 8) != 56)
		{
			result = 0;
		}
		else
		{
			if (*(sbyte*)(k + 9) != 54)
			{
				result = 0;
			}
			else
			{
				if (*(sbyte*)(k + 11) != 108)
				{
					result = 0;
				}
				else
				{
					if (*(sbyte*)(k + 14) != 114)
					{
						result = 0;
					}
					else
					{
						if (*(sbyte*)(k + 15) != 82)
						{
							result = 0;
						}
						else
						{
							if (*(sbyte*)(k + 18) != 50)
							{
								result = 0;
							}
							else
							{
								if (*(sbyte*)(k + 21) != 57)
								{
									result = 0;
								}
								else
								{
									if (*(sbyte*)(k + 22) != 68)
									{
										result = 0;
									}
									else
									{
										if (*(sbyte*)(k + 26) != 111)
										{
											result = 0;
										}
										else
										{
											if (*(sbyte*)(k + 27) != 51)
											{
												result = 0;
											}
											else
											{
												if (*(sbyte*)(k + 29) != 90)
												{
													result = 0;
												}
												else
												{
													if (*(sbyte*)(k + 30) != 66)
													{
														result = 0;
													}
													else
													{
														if (*(sbyte*)(k + 31) != 83)
														{
															result = 0;
														}
														else
														{
															result = 1;
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Follows the same teardown pattern as DestroyLibraryObject, but with RunAxDestructor. Bit 0
	/// of b also deletes the memory, and the address is returned either way.
	/// </summary>
	internal static unsafe void* DestroyNativeObject(NativeObject* a, uint b)
	{
		RunAxDestructor(a);
		if ((b & 1U) != 0U)
		{
			delete((void*)a);
		}
		void* result = a;
		return result;
	}

	/// <summary>
	/// Overwrites the stored pointer without deleting the old one. It returns the holder so calls
	/// can be chained.
	/// </summary>
	internal static unsafe PointerHolder* SetStringPointer(PointerHolder* a, sbyte* _Ptr)
	{
		*(sbyte**)a = _Ptr;
		return a;
	}

	/// <summary>
	/// The field keeps its value after the delete. To let the string outlive the holder, call
	/// ReleaseStringPointer first so this deletes nothing.
	/// </summary>
	internal static unsafe void FreeStringPointer(PointerHolder* a)
	{
		if (*(sbyte**)a != null)
		{
			delete((void*)(*(sbyte**)a));
		}
	}

	internal static unsafe sbyte* GetStringPointer(PointerHolder* a)
	{
		sbyte* result = *(sbyte**)a;
		return result;
	}

	/// <summary>
	/// Hands ownership to the caller and nulls the field, so a later FreeStringPointer skips the
	/// delete.
	/// </summary>
	internal static unsafe sbyte* ReleaseStringPointer(PointerHolder* a)
	{
		sbyte* ptr = *(sbyte**)a;
		*(sbyte**)a = null;
		sbyte* result = ptr;
		return result;
	}
}
