internal unsafe partial class Module1
{
	/// <summary>
	/// Produces alternating run lengths down one pixel column, read from the last bitmap row up to
	/// the first. The column may drift sideways as it goes. Entry 0 counts the leading rows whose
	/// bit is clear, and may be zero. Each later entry counts rows until the sampled bit changes. A
	/// last entry closes the final run. Returns the entry count, at most height + 1.
	/// </summary>
	internal static int ComputeLineRuns(void* hBarcode, tagBITMAP* pBitmap, int line, ushort* out_ptr, int start, int end)
	{
		int i;
		ushort run;
		uint x;
		int n_runs;
		byte Lval;
		byte savedLval;
		int tlen;
		bool first_bit;
		int final_len;
		int final_dir;
		byte* b0;
		int a0;
		byte sample;
		byte* p;
		byte* b_stop;
		bool hold;
		tagST_BARCODE_STATE* pState = (tagST_BARCODE_STATE*)hBarcode;
		hold = false;
		// The state value at offset 1888 sets both which byte becomes the shift pattern Lval (its
		// magnitude) and which way the column drifts (its sign, just below).
		Lval = *((byte*)pState + 1911 + abs(*(int*)((byte*)pState + 1888)));
		savedLval = Lval;
		final_dir = *(int*)((byte*)pState + 1888) >= 0 ? 1 : -1;
		run = (ushort)(0x80 >> (line % 8));
		x = (uint)(line / 8);
		first_bit = true;
		i = 0;
		final_len = 0;
		a0 = 0x80;
		// b_stop is one past the last row, so p starts one row beyond it and the first decrement
		// lands it on the last row.
		b0 = ((byte*)*(int*)((byte*)pBitmap + BitmapBits));
		b_stop = b0 + *(int*)((byte*)pBitmap + BitmapHeight) * *(int*)((byte*)pBitmap + BitmapWidthBytes);
		p = b_stop + *(int*)((byte*)pBitmap + BitmapWidthBytes);

		for (n_runs = 0; n_runs < *(int*)((byte*)pBitmap + BitmapHeight); n_runs++)
		{
			p -= *(int*)((byte*)pBitmap + BitmapWidthBytes);
			sample = 0;
			// A byte index past the row width, or an address outside the bitmap, reads as a clear
			// bit instead of touching memory.
			if (x < (uint)(*(int*)((byte*)pBitmap + BitmapWidthBytes)))
			{
				byte* _pp = p + x - *(int*)((byte*)pBitmap + BitmapWidthBytes);
				if (_pp >= b0 && _pp < b_stop)
				{
					sample = (byte)(*_pp & run);
				}
			}
			// first_bit is true while inside a clear run. Each colour change stores the distance
			// since the previous change, so the output alternates clear, set, clear…
			if (first_bit)
			{
				if (sample != 0)
				{
					tlen = n_runs - final_len;
					final_len = n_runs;
					out_ptr[i] = (ushort)tlen;
					i++;
					first_bit = false;
				}
			}
			else if (sample == 0)
			{
				tlen = n_runs - final_len;
				final_len = n_runs;
				out_ptr[i] = (ushort)tlen;
				i++;
				first_bit = true;
			}
			// Lval is consulted one bit per row, MSB first, through a0. Each set bit moves the
			// sampled column one pixel right (positive direction) or left.
			if ((a0 & Lval) != 0)
			{
				if (final_dir > 0)
				{
					run = (ushort)(run >> 1);
					// At the right edge x cannot advance, so run stays 0 and every later sample
					// reads as clear; likewise at the left edge run stays 0x100, which no byte
					// value can match.
					if (run == 0 && (int)x < *(int*)((byte*)pBitmap + BitmapWidthBytes) - 1)
					{
						x++;
						run = 0x80;
					}
				}
				else
				{
					run = (ushort)(run << 1);
					if ((run & 0x100) != 0 && x > 0)
					{
						x--;
						run = 1;
					}
				}
			}
			a0 >>= 1;
			if (a0 == 0)
			{
				a0 = 0x80;
				// When the state value at 1892 is nonzero, every other group of eight rows uses
				// Lval = 0, so the column only drifts in alternate groups.
				if (*(int*)((byte*)pState + 1892) != 0)
				{
					hold = !hold;
					if (hold)
					{
						Lval = 0;
					}
					else
					{
						Lval = savedLval;
					}
				}
			}
		}
		out_ptr[i] = (ushort)(*(int*)((byte*)pBitmap + BitmapHeight) - final_len);
		i++;
		return i;
	}

	/// <summary>
	/// Builds horizontal run lengths for the row at in_ptr, voting each pixel with the rows three
	/// above and three below. Runs alternate, starting with unset pixels. Returns 0 when either
	/// neighbour row falls outside the bitmap. Otherwise it returns the entry count, capped at the
	/// bitmap width.
	/// </summary>
	internal static int ComputeRunsFromThreeRows(void* hBarcode, tagBITMAP* pBitmap, byte* in_ptr, ushort* out_ptr, int start, int end)
	{
		uint k = 0U;
		uint sum;
		bool bitnum = true;
		int final_len = 0;
		uint width;
		uint total_bits;
		byte* pptr;
		byte* mptr;
		byte* b0;
		byte* pU;
		uint a0;
		int bCount;
		int run_length;
		uint nbytes;
		uint x;
		b0 = ((byte*)*(int*)((byte*)pBitmap + BitmapBits));
		pU = b0 + *(int*)((byte*)pBitmap + BitmapHeight) * *(int*)((byte*)pBitmap + BitmapWidthBytes);
		width = (uint)(*(int*)((byte*)pBitmap + BitmapWidth));
		nbytes = (uint)(*(int*)((byte*)pBitmap + BitmapWidthBytes));
		mptr = in_ptr - nbytes * 3;
		pptr = in_ptr + nbytes * 3;
		total_bits = 0U;
		if (mptr < b0 || pptr >= pU)
			return 0;
		for (x = 0; x < nbytes; x++, in_ptr++, mptr++, pptr++)
		{
			a0 = 0x80;
			for (bCount = 0; bCount < 8 && total_bits < width; bCount++, total_bits++)
			{
				// Each masked term is either 0 or a0, so sum > a0 means at least two of the three
				// rows have the bit set: a majority vote that ignores single-row specks.
				sum = (a0 & *in_ptr) + (a0 & *mptr) + (a0 & *pptr);
				if (bitnum)
				{
					if (sum > a0)
					{
						run_length = (int)total_bits - final_len;
						final_len = (int)total_bits;
						out_ptr[k] = (ushort)run_length;
						k++;
						// Stops once width entries are written; a change on every pixel would
						// otherwise need width + 1 slots.
						if (k >= width)
							return (int)width;
						bitnum = false;
					}
				}
				else if (sum <= a0)
				{
					run_length = (int)total_bits - final_len;
					final_len = (int)total_bits;
					out_ptr[k] = (ushort)run_length;
					k++;
					bitnum = true;
					if (k >= width)
						return (int)width;
				}
				a0 >>= 1;
			}
		}
		out_ptr[k] = (ushort)((int)width - final_len);
		k++;
		return (int)k;
	}

	/// <summary>
	/// Merges even-index runs shorter than w into their neighbours, in place. The short run and the
	/// run after it are added onto the previous kept entry. Example: [5,3,1,4,6] with w = 2 becomes
	/// [5,8,6] and returns 3. Entry 0 is never changed. When w &lt; 2 the length is returned
	/// unchanged, and a length of 0 returns 0.
	/// </summary>
	internal static uint _st_remove_spaces(ushort* runs, uint length, ushort w)
	{
		int i;
		int j;
		j = 1;
		uint result;
		if (w < 2)
			result = length;
		else if (length == 0)
			result = 0;
		else
		{
			for (i = 1; i < (int)(length - 1); i++)
			{
				if (i % 2 != 0)
				{
					runs[j] = runs[i];
					j++;
				}
				else if (runs[i] < w)
				{
					runs[j - 1] = (ushort)(runs[j - 1] + (runs[i] + runs[i + 1]));
					i++;
				}
				else
				{
					runs[j] = runs[i];
					j++;
				}
			}
			// The loop stops before the last entry unless a merge consumed it, so a remaining
			// final run is copied here.
			if (i < (int)length)
			{
				runs[j] = runs[length - 1];
				j++;
			}
			result = (uint)j;
		}
		return result;
	}

	/// <summary>
	/// Follows a bar edge upward, then downward, from (iRow, iPos), one row at a time. It requires
	/// the run just past the edge to stay within 2 pixels of the width seen first. Returns the top
	/// and bottom rows and columns where tracking stopped. Returns -1 if no width was ever
	/// measured.
	/// </summary>
	internal static int _st_find_top_of_bar(void* hBarcode, int iRow, uint iPos, int* oRow, uint* oPos, int* oBottomRow, uint* oBottomPos, int color)
	{
		int bit;
		ushort* runs;
		int run, col, sp1, n_runs;
		int distf;
		tagST_BARCODE_STATE* pState = (tagST_BARCODE_STATE*)hBarcode;
		int dist = -1;
		runs = _st_allocRuns(hBarcode);
		if (runs == null)
			return -1;
		col = (int)iPos;
		for (run = iRow; run > 0; run--)
		{
			sp1 = 0;
			// Rows are passed to _st_make_runs_ex as LineCount minus the row counter, and only a
			// window of ±10 pixels around the tracked column is requested.
			n_runs = _st_make_runs_ex(hBarcode, (tagBITMAP*)*(int*)((byte*)pState + StateWorkBitmap), *(int*)((byte*)pState + StateLineCount) - run, runs, 0, col - 10, col + 10);
			for (bit = 0; bit < n_runs; bit++)
			{
				// On the starting row the column lies inside a run, so the nearer end of that run
				// is chosen as the edge. On later rows, an edge within 2 pixels of the previous
				// column is accepted instead.
				if (run == iRow && col >= sp1 && col < sp1 + runs[bit])
				{
					if (col - sp1 > sp1 + runs[bit] - col)
					{
						sp1 += runs[bit];
						bit++;
					}
					break;
				}
				sp1 += runs[bit];
				distf = sp1 - col;
				distf = abs(distf);
				if (distf <= 2)
					break;
			}
			// No edge was found, or the edge has no run after it, so the bar ends on this row.
			if (bit >= n_runs - 1)
				break;
			if (dist >= 0)
			{
				distf = dist - runs[bit + 1];
				distf = abs(distf);
				if (distf > 2)
					break;
			}
			else
				dist = runs[bit + 1];
			col = sp1;
		}
		if (dist < 0)
		{
			free(runs);
			return -1;
		}
		*oRow = run;
		*oPos = (uint)col;
		// The downward pass starts again from the original column. It reuses dist from the upward
		// pass, so both halves follow the same width.
		col = (int)iPos;
		for (run = iRow; run < *(int*)((byte*)pState + StateLineCount); run++)
		{
			sp1 = 0;
			n_runs = _st_make_runs_ex(hBarcode, (tagBITMAP*)*(int*)((byte*)pState + StateWorkBitmap), *(int*)((byte*)pState + StateLineCount) - run, runs, 0, col - 10, col + 10);
			for (bit = 0; bit < n_runs; bit++)
			{
				if (run == iRow && col >= sp1 && col < sp1 + runs[bit])
				{
					if (col - sp1 > sp1 + runs[bit] - col)
					{
						sp1 += runs[bit];
						bit++;
					}
					break;
				}
				sp1 += runs[bit];
				distf = sp1 - col;
				distf = abs(distf);
				if (distf <= 2)
					break;
			}
			if (bit >= n_runs - 1)
				break;
			distf = dist - runs[bit + 1];
			distf = abs(distf);
			if (distf > 2)
				break;
			col = sp1;
		}
		*oBottomRow = run;
		*oBottomPos = (uint)col;
		free(runs);
		return 0;
	}

	/// <summary>
	/// Reverses a run array in place. An even length first gets a zero-length run appended at
	/// runs[length], so the buffer needs one spare slot. The result then has odd length and starts
	/// and ends with the same colour as before, keeping the alternation intact.
	/// </summary>
	internal static void _st_reverse_runs(ushort* runs, int length)
	{
		if (length % 2 == 0)
		{
			runs[length] = 0;
			length++;
		}
		uint i = 0;
		uint j = (uint)(length - 1);
		ushort exchang;
		uint length1 = (uint)(length / 2);
		for (; i < length1; i++, j--)
		{
			exchang = runs[i];
			runs[i] = runs[j];
			runs[j] = exchang;
		}
	}

	/// <summary>
	/// Cache nodes hold the runs buffer at offset 0, the length at 4, the row at 8 and the next
	/// pointer at 12. Each buffer is freed before its node.
	/// </summary>
	internal static void _st_runCacheClear(void* hBarcode)
	{
		tagST_BARCODE_STATE* pState = (tagST_BARCODE_STATE*)hBarcode;
		rundata* cr = ((rundata*)*(int*)((byte*)pState + StateRunCache));
		while (cr != null)
		{
			rundata* nxt = ((rundata*)*(int*)((byte*)cr + 12));
			free(((void*)*(int*)cr));
			free(cr);
			cr = nxt;
		}
		*(int*)((byte*)pState + StateRunCache) = 0;
	}

	/// <summary>
	/// Copies the runs into a new node appended at the list tail. When the tail walk takes more
	/// than 1000 steps (about 1002 or more nodes), the whole cache is cleared and the new node
	/// becomes its only entry. Returns -1 if the node cannot be allocated, otherwise 0.
	/// </summary>
	internal static int AddRunCacheEntry(void* hBarcode, ushort* runs, int length, int row)
	{
		rundata* nhold;
		int mdist = 0;
		tagST_BARCODE_STATE* pState = (tagST_BARCODE_STATE*)hBarcode;
		rundata* hold = (rundata*)malloc((uint)sizeof(rundata));
		int rc;
		if (hold == null)
			rc = -1;
		else
		{
			*(int*)hold = (int)(malloc((uint)(sizeof(ushort) * length)));
			memcpy(((void*)*(int*)hold), runs, (uint)(sizeof(ushort) * length));
			*(int*)((byte*)hold + 4) = length;
			*(int*)((byte*)hold + 8) = row;
			*(int*)((byte*)hold + 12) = 0;
			nhold = ((rundata*)*(int*)((byte*)pState + StateRunCache));
			if (nhold != null)
			{
				while (((rundata*)*(int*)((byte*)nhold + 12)) != null)
				{
					nhold = ((rundata*)*(int*)((byte*)nhold + 12));
					mdist++;
				}
				if (mdist > 1000)
				{
					_st_runCacheClear(hBarcode);
					*(int*)((byte*)pState + StateRunCache) = (int)hold;
				}
				else
					*(int*)((byte*)nhold + 12) = (int)hold;
			}
			else
				*(int*)((byte*)pState + StateRunCache) = (int)hold;
			rc = 0;
		}
		return rc;
	}

	/// <summary>
	/// Returns the first cached node whose row matches, or null. The pointer stays owned by the
	/// cache and is freed by _st_runCacheClear, which AddRunCacheEntry can also trigger.
	/// </summary>
	internal static ushort* FindCachedRuns(void* hBarcode, int row, int* pLength)
	{
		tagST_BARCODE_STATE* pState = (tagST_BARCODE_STATE*)hBarcode;
		rundata* pRun = ((rundata*)*(int*)((byte*)pState + StateRunCache));
		if (pRun != null)
		{
			while (pRun != null)
			{
				if (*(int*)((byte*)pRun + 8) == row)
				{
					*pLength = *(int*)((byte*)pRun + 4);
					return ((ushort*)*(int*)pRun);
				}
				pRun = ((rundata*)*(int*)((byte*)pRun + 12));
			}
		}
		return null;
	}

	/// <summary>
	/// Shifts a row by a slope taken from the same state fields that ComputeLineRuns uses. Example:
	/// value at 1888 = 2, value at 1892 = 0, col = 40, row = 100 gives 100 - 80/8 = 90. A nonzero
	/// value at 1364 mirrors col first, and the int cast truncates toward zero.
	/// </summary>
	internal static int _st_rowMap(void* hBarcode, int col, int row)
	{
		tagST_BARCODE_STATE* pState = (tagST_BARCODE_STATE*)hBarcode;
		if (*(ushort*)((byte*)pState + 1364) != 0)
			col = *(ushort*)((byte*)pState + 1364) - col;
		return (int)(row - (double)col * (double)(*(int*)((byte*)pState + 1888)) / (8d * (*(int*)((byte*)pState + 1892) + 1)));
	}

	/// <summary>
	/// Builds histograms of horizontal shifts that stay consistent across three rows of edge
	/// positions. Only every second entry from start is used. Example: r0 = 100, r1 = 103, r2 = 106
	/// gives dx = ndx = 3, so dxPositive[3] is incremented. Both arrays need maxDiff + 1 slots, and
	/// dx = 0 is counted in dxPositive.
	/// </summary>
	internal static void CountEdgeOffsets(void* hBarcode, tagBITMAP* pBitmap, int maxDiff, int start, int tolerance, ushort* r0, ushort* r1, ushort* r2, int l0, int l1, int l2, int* dxNegative, int* dxPositive)
	{
		int dx, ndx, l, width;
		int i, j, k;
		tagST_BARCODE_STATE* pState = (tagST_BARCODE_STATE*)hBarcode;
		width = *(ushort*)((byte*)pState + StateScanDirection) == 10 ? *(int*)((byte*)pBitmap + BitmapHeight) : *(int*)((byte*)pBitmap + BitmapWidth);
		for (k = start; k < l1; k += 2)
		{
			if (r1[k] == 0 || r1[k] >= width)
				continue;
			for (j = start; j < l0; j += 2)
			{
				dx = r1[k] - r0[j];
				if (dx > maxDiff)
					continue;
				l = abs(dx);
				// dx below -maxDiff means r0[j] is already too far right. The entries are treated
				// as ascending, so later ones can only be farther and the loop ends.
				if (l > maxDiff)
					break;
				for (i = start; i < l2; i += 2)
				{
					ndx = r2[i] - r1[k];
					if (ndx > maxDiff)
						break;
					l = abs(ndx);
					if (l > maxDiff)
						continue;
					l = abs(dx - ndx);
					if (l < tolerance)
					{
						if (dx < 0)
						{
							dxNegative[abs(dx)]++;
						}
						else
						{
							dxPositive[dx]++;
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Every branch yields 10, so the result is 10 whatever the line count.
	/// </summary>
	internal static int GetSlopeStepCount(void* hBarcode)
	{
		int step;
		tagST_BARCODE_STATE* pState = (tagST_BARCODE_STATE*)hBarcode;
		step = *(int*)((byte*)pState + StateLineCount) / 100;
		if (step < 10)
			step = 10;
		else if (step > 10)
			step = 10;
		return step;
	}

	/// <summary>
	/// Picks the most frequent shift in 0..step from each histogram; ties go to the larger index
	/// because of &gt;=. Returns the positive index only when its count is strictly higher,
	/// otherwise the negated negative index. Example: dxPositive[3] = 5 and dxNegative[2] = 5
	/// returns -2. All-zero histograms return -step.
	/// </summary>
	internal static int FindPeakOffset(void* hBarcode, int step, int* dxPositive, int* dxNegative)
	{
		int Nneg;
		int Pneg;
		int maxpos;
		int l;
		maxpos = 0;
		for (l = 1; l <= step; l++)
			if (dxPositive[l] >= dxPositive[maxpos])
				maxpos = l;
		Nneg = 0;
		for (l = 1; l <= step; l++)
			if (dxNegative[l] >= dxNegative[Nneg])
				Nneg = l;
		Pneg = -Nneg;
		if (dxPositive[maxpos] > dxNegative[Nneg])
			Pneg = maxpos;
		return Pneg;
	}

	/// <summary>
	/// Keeps up to six distinct angles. Angles below the minimum slope snap to 0 and negative ones
	/// are moved up by 90. An angle within the minimum slope of a stored one is dropped, and the
	/// rest are stored rounded. Example: -3.4 becomes 86.6 and is stored as 87.
	/// </summary>
	internal static void RecordDeskewAngle(void* hBarcode, double angle)
	{
		int i;
		tagST_BARCODE_STATE* pState = (tagST_BARCODE_STATE*)hBarcode;
		if (*(int*)((byte*)pState + StateDeskewCount) >= 6)
			return;
		if (fabs(angle) < _st_getDeskewMinSlope(hBarcode))
			angle = 0;
		if (angle < 0)
			angle += 90;
		for (i = 0; i < *(int*)((byte*)pState + StateDeskewCount); i++)
		{
			if (fabs(*(int*)((byte*)pState + StateDeskewAngles + i * 4) - angle) < _st_getDeskewMinSlope(hBarcode))
				break;
		}
		if (i == *(int*)((byte*)pState + StateDeskewCount))
		{
			*(int*)((byte*)pState + StateDeskewAngles + *(int*)((byte*)pState + StateDeskewCount) * 4) = (int)(angle + 0.5);
			*(int*)((byte*)pState + StateDeskewCount) = *(int*)((byte*)pState + StateDeskewCount) + 1;
		}
	}

	/// <summary>
	/// Every parity entry must equal 101. The eight values, each less 48, are then summed with
	/// weight 3 at even indices and 1 at odd ones, and the sum must be a multiple of 10. Example:
	/// values 1,0,0,0,0,0,0,7 give 3 + 7 = 10, which passes.
	/// </summary>
	internal static int ValidateEan8Checksum(void* hBarcode, sbyte* barcode, sbyte* parity)
	{
		int i;
		int s = 0;
		for (i = 0; i < 8; i++)
		{
			if (parity[i] != 101)
				return -1;
		}
		for (i = 0; i < 8; i++)
		{
			if ((i % 2) != 0)
				s = s + (barcode[i] - 48);
			else
				s = s + (barcode[i] - 48) * 3;
		}
		if ((s % 10) != 0)
			return -1;
		else
			return 0;
	}

	/// <summary>
	/// Returns the first of the 20 four-int table rows that equals runs[0..3] exactly, or -1.
	/// </summary>
	internal static int MatchDigitPattern(void* hBarcode, int* upc_table, ushort* runs)
	{
		int j;
		int i;
		for (i = 0; i < 20; i++)
		{
			for (j = 0; j < 4; j++)
				if (upc_table[i * 4 + j] != runs[j])
					break;
			if (j == 4)
				return i;
		}
		return -1;
	}

	internal static int DecodeEanDigit(void* hBarcode, ushort* runs, int iRow, uint index, float iModuleSize, uint length, int* upc_table, int* even_ch, int* odd_ch)
	{
		int rc;
		// Odd rows try the module classifier first and even rows the edge classifier first; either
		// one falls back to the other on failure.
		if (iRow % 2 != 0)
		{
			rc = ClassifyEanDigitByModules(hBarcode, runs, iRow, index, iModuleSize, length, upc_table, even_ch, odd_ch);
			if (rc < 0)
				rc = ClassifyEanDigitByEdges(hBarcode, runs, iRow, index, iModuleSize, length, upc_table, even_ch, odd_ch);
		}
		else
		{
			rc = ClassifyEanDigitByEdges(hBarcode, runs, iRow, index, iModuleSize, length, upc_table, even_ch, odd_ch);
			if (rc < 0)
				rc = ClassifyEanDigitByModules(hBarcode, runs, iRow, index, iModuleSize, length, upc_table, even_ch, odd_ch);
		}
		if (rc < 0)
		{
			*even_ch = -1;
			*odd_ch = -1;
			return -1;
		}

		// Results 0–9 are reported through even_ch; 10 and above through odd_ch as rc % 10.
		if (rc < 10)
		{
			*even_ch = rc;
			*odd_ch = -1;
		}
		else
		{
			*even_ch = -1;
			*odd_ch = rc % 10;
		}
		return rc;
	}

	internal static int CheckBarCount(void* hBarcode, taglinearSearch* barInfo)
	{
		// The unsigned cast makes a negative count fail as well as any count above 3.
		if ((uint)(*(int*)((byte*)barInfo + 2064)) > 3u)
			return -1;
		return 0;
	}

	/// <summary>
	/// Checks ordering among seven runs (byte offsets 0–12 are entries 0–6): r4 ≤ r0 ≤ r2, r4 ≤ r6
	/// ≤ r2, and r1 ≥ r3, r1 ≥ r5. Returns 1 only when all hold.
	/// </summary>
	internal static int IsValidRunPattern(void* hBarcode, ushort* runs)
	{
		if (*runs > *(ushort*)((byte*)runs + 4))
			return 0;
		if (*runs < *(ushort*)((byte*)runs + 8))
			return 0;
		if (*(ushort*)((byte*)runs + 4) < *(ushort*)((byte*)runs + 8))
			return 0;
		if (*(ushort*)((byte*)runs + 4) < *(ushort*)((byte*)runs + 12))
			return 0;
		if (*(ushort*)((byte*)runs + 8) > *(ushort*)((byte*)runs + 12))
			return 0;
		if (*(ushort*)((byte*)runs + 2) < *(ushort*)((byte*)runs + 6))
			return 0;
		if (*(ushort*)((byte*)runs + 2) < *(ushort*)((byte*)runs + 10))
			return 0;
		return 1;
	}

	internal static int _code25_check_for_barcode(void* hBarcode, int iRow, uint iPos, ushort* runs, uint index, uint length, uint quiet_size, ushort interleaved, int bar_count)
	{
		if (DecodeCode25(hBarcode, iRow, iPos, runs, index, length, quiet_size, interleaved, bar_count) == 0)
			return 0;
		return 1;
	}

	internal static void ResetBarInfoCounters(void* hBarcode, taglinearSearch* barInfo)
	{
		*(int*)((byte*)barInfo + 10616) = 1;
		*(int*)((byte*)barInfo + 10660) = 1;
	}

	/// <summary>
	/// Subtracts 2 from the count at 2064, then shifts the bytes from offset 16 down by one.
	/// Example: count 5 with bytes b0..b4 leaves count 3, bytes b1,b2,b3 and a zero at index 3.
	/// </summary>
	internal static void RemoveLastBar(void* hBarcode, taglinearSearch* barInfo)
	{
		int i;
		*(int*)((byte*)barInfo + 2064) = *(int*)((byte*)barInfo + 2064) - 2;
		for (i = 0; i < *(int*)((byte*)barInfo + 2064); i++)
			*((byte*)barInfo + 16 + i) = *((byte*)barInfo + 16 + i + 1);
		*(sbyte*)((byte*)barInfo + 16 + i) = 0;
	}

	internal static int DecodeBitPattern(void* hBarcode, ushort* runs, uint index, float iModuleSize, int length, ushort start)
	{
		int i;
		float tolerance;
		int b_code = 0;
		int bit_value;
		// The tolerance has a floor of one pixel, so very small module sizes still accept runs
		// that are off by one.
		tolerance = (float)((double)iModuleSize * (double)patchTolerance);
		tolerance += 1;
		bit_value = 0x40;
		for (i = 0; i < 7; i++)
		{
			if ((int)index + i >= length)
				return -1;
			// A run that is about patchWideRatio modules wide sets the bit, and a run about one
			// module wide clears it. Any other width fails the whole pattern. Bits fill from 0x40
			// down, giving a 7-bit code.
			if (IsClose((float)(runs[(int)index + i] / (double)patchWideRatio), iModuleSize, tolerance) != 0)
			{
				b_code |= bit_value;
			}
			else if (IsClose(runs[(int)index + i], iModuleSize, tolerance) == 0)
				return -1;
			bit_value >>= 1;
		}
		return b_code;
	}

	/// <summary>
	/// Every one of the seven runs must lie in [min, max], otherwise the result is -1. Each run
	/// index i maps to bit 256 &gt;&gt; i. Wide elements are picked either as two odd runs and one
	/// even run, or as three even runs, and any tie for a slot gives mask 0. Example:
	/// [2,1,5,2,3,4,1] yields alt mask 72 (indices 2 and 5) and mask 104 (indices 2, 5 and 3).
	/// </summary>
	internal static int ComputeParityMasks(ushort* runs, ushort min, ushort max, int* pAltMask)
	{
		int i;
		int mask;
		int maxEvenIndex = -1;
		int maxEven = 0;
		int maxOddIndex = -1;
		int maxOdd = 0;
		int secondEvenIndex = -1;
		int secondEven = 0;
		int secondOddIndex = -1;
		int secondOdd = 0;
		int thirdEvenIndex = -1;
		int thirdEven = 0;
		bool secondEvenTie = false;
		bool thirdEvenTie = false;
		bool fourthEvenTie = false;
		bool secondOddTie = false;
		for (i = 0; i < 7; i++)
		{
			if (runs[i] < min || runs[i] > max)
				return -1;
			if ((i % 2) != 0)
			{
				if (runs[i] > maxOdd)
				{
					maxOddIndex = i;
					maxOdd = runs[i];
				}
			}
			else if (runs[i] > maxEven)
			{
				maxEvenIndex = i;
				maxEven = runs[i];
			}
		}
		for (i = 0; i < 7; i++)
		{
			if ((i % 2) != 0)
			{
				if (i != maxOddIndex && runs[i] > secondOdd)
				{
					secondOddIndex = i;
					secondOdd = runs[i];
				}
			}
			else if (i != maxEvenIndex && runs[i] > secondEven)
			{
				secondEvenIndex = i;
				secondEven = runs[i];
			}
		}
		for (i = 0; i < 7; i += 2)
		{
			if (i != maxEvenIndex && i != secondEvenIndex && runs[i] > thirdEven)
			{
				thirdEvenIndex = i;
				thirdEven = runs[i];
			}
		}
		for (i = 1; i < 7; i += 2)
		{
			if (i != maxOddIndex && i != secondOddIndex && runs[i] >= secondOdd)
				secondOddTie = true;
		}
		if (secondEven >= maxEven)
			secondEvenTie = true;
		if (thirdEven >= secondEven)
			thirdEvenTie = true;
		for (i = 0; i < 7; i += 2)
		{
			if (i != maxEvenIndex && i != secondEvenIndex && i != thirdEvenIndex && runs[i] >= thirdEven)
				fourthEvenTie = true;
		}
		// The odd/even split depends on whether the widest odd run reaches the second-widest even
		// run.
		if (maxOdd >= secondEven)
		{
			if (secondEvenTie)
				*pAltMask = 0;
			else
				*pAltMask = 256 >> maxEvenIndex | 256 >> maxOddIndex;
		}
		else if (thirdEvenTie)
			*pAltMask = 0;
		else
			*pAltMask = 256 >> maxEvenIndex | 256 >> secondEvenIndex;
		if (maxOdd >= secondEven)
		{
			if (secondOddTie)
				mask = 0;
			else
				mask = 256 >> maxEvenIndex | 256 >> maxOddIndex | 256 >> secondOddIndex;
		}
		else if (fourthEvenTie)
			mask = 0;
		else
			mask = 256 >> maxEvenIndex | 256 >> secondEvenIndex | 256 >> thirdEvenIndex;
		return mask;
	}

	/// <summary>
	/// Chooses the three widest of seven runs regardless of position; strict &gt; keeps the
	/// earliest index on ties. The alt mask gets the top two and the return value all three, using
	/// bit 256 &gt;&gt; index.
	/// </summary>
	internal static int _old_st_mask_codabar(ushort* runs, ushort min, ushort max, int* pAltMask)
	{
		int i;
		int w;
		int mw;
		int second = 0;
		int third = 0;
		for (w = runs[0], mw = 0, i = 1; i < 7; i++)
		{
			if (runs[i] < min || runs[i] > max)
				return -1;
			if (runs[i] > w)
			{
				mw = i;
				w = runs[i];
			}
		}
		for (w = -1, i = 0; i < 7; i++)
		{
			if (i == mw)
				continue;
			if (runs[i] > w)
			{
				second = i;
				w = runs[i];
			}
		}
		for (w = -1, i = 0; i < 7; i++)
		{
			if (i == mw || i == second)
				continue;
			if (runs[i] > w)
			{
				third = i;
				w = runs[i];
			}
		}
		*pAltMask = 256 >> mw | 256 >> second;
		return 256 >> mw | 256 >> second | 256 >> third;
	}

	/// <summary>
	/// Walking the list dereferences the head, so the state must hold at least one properties
	/// entry. Each node is freed only after its next pointer has been read.
	/// </summary>
	internal static void _st_free_properties(void* hBarcode)
	{
		tagST_PROPERTIES* p;
		tagST_BARCODE_STATE* pState = (tagST_BARCODE_STATE*)hBarcode;
		if (((void*)*(int*)((byte*)pState + 1076)) != null)
		{
			free(((void*)*(int*)((byte*)pState + 1076)));
			*(int*)((byte*)pState + 1076) = 0;
		}
		p = ((tagST_PROPERTIES*)*(int*)((byte*)pState + StateFirstProperties));
		while (((tagST_PROPERTIES*)*(int*)((byte*)p + PropertiesNext)) != null)
		{
			tagST_PROPERTIES* p_tmp;
			p_tmp = ((tagST_PROPERTIES*)*(int*)((byte*)p + PropertiesNext));
			free(p);
			p = p_tmp;
		}
		free(p);
	}

	internal static void FreeBitmapBuffers(void* hBarcode)
	{
		tagST_BARCODE_STATE* pState = (tagST_BARCODE_STATE*)hBarcode;
		// The byte at 1928 decides whether the bitmap at 1924 is released through _STFreeBitmap
		// and freed. The buffer at 1932 is freed whenever it is non-null. All three fields are
		// reset, so a second call does nothing.
		if (*((byte*)pState + 1928) != 0)
		{
			_STFreeBitmap(hBarcode, ((tagBITMAP*)*(int*)((byte*)pState + 1924)));
			free(((void*)*(int*)((byte*)pState + 1924)));
		}
		if (((void*)*(int*)((byte*)pState + 1932)) != null)
		{
			free(((void*)*(int*)((byte*)pState + 1932)));
		}
		*(int*)((byte*)pState + 1924) = 0;
		*(int*)((byte*)pState + 1932) = 0;
		*(sbyte*)((byte*)pState + 1928) = 0;
	}

	/// <summary>
	/// Writes zero to eighteen 16-bit fields of the properties block. Fields between them, such as
	/// offsets 304 and 308–310, are left unchanged.
	/// </summary>
	internal static void disableAllBarcodeTypes(tagST_PROPERTIES* p)
	{
		*(short*)((byte*)p + 28) = 0;
		*(short*)((byte*)p + 292) = 0;
		*(short*)((byte*)p + 294) = 0;
		*(short*)((byte*)p + 296) = 0;
		*(short*)((byte*)p + 298) = 0;
		*(short*)((byte*)p + 300) = 0;
		*(short*)((byte*)p + 302) = 0;
		*(short*)((byte*)p + 306) = 0;
		*(short*)((byte*)p + 312) = 0;
		*(short*)((byte*)p + 314) = 0;
		*(short*)((byte*)p + 316) = 0;
		*(short*)((byte*)p + 318) = 0;
		*(short*)((byte*)p + 320) = 0;
		*(short*)((byte*)p + 322) = 0;
		*(short*)((byte*)p + 324) = 0;
		*(short*)((byte*)p + 326) = 0;
		*(short*)((byte*)p + 332) = 0;
		*(short*)((byte*)p + 334) = 0;
	}

	/// <summary>
	/// A nonzero rotate angle sets the page-rotated flag and returns what _st_FineImageRotate
	/// produces; otherwise the flag is cleared and the input bitmap is returned as is.
	/// </summary>
	internal static tagBITMAP* RotateBitmapIfNeeded(void* hBarcode, tagBITMAP* pBitmap, ushort bOneIsBlack)
	{
		tagST_BARCODE_STATE* pState = (tagST_BARCODE_STATE*)hBarcode;
		if (*(int*)((byte*)pState + StateRotateAngle) != 0)
		{
			*(sbyte*)((byte*)pState + StatePageRotated) = 1;
			return _st_FineImageRotate(hBarcode, pBitmap, *(int*)((byte*)pState + StateRotateAngle), bOneIsBlack);
		}
		*(sbyte*)((byte*)pState + StatePageRotated) = 0;
		return pBitmap;
	}
}
