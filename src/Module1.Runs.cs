internal partial class Module1
{
    // The direction of the line being read (1 left to right, 2 top to bottom, 4 right to left,
    // 8 bottom to top; 10 both vertical), the number of lines and the working 1-bpp bitmap.
    private const int StateScanDirection = 280;
    private const int StateLineCount = 1900;
    private const int StateWorkBitmap = 1920;

    /// <summary>
    /// The runs of one line of the 1-bpp bitmap (bit 1 is black), a white run first: row line
    /// from the left, or with a vertical direction column line from the bottom. start and end
    /// are not needed, the whole line is measured. Spaces narrower than MinSpaceBarWidth (2 or
    /// more) join the bars around them. With bUseCache the runs of a line measured before are
    /// taken from the run cache. Returns the number of runs.
    /// </summary>
    internal static unsafe int _st_make_runs_ex(void* hBarcode, tagBITMAP* pBitmap, int line, ushort* out_ptr, int bUseCache, int start, int end)
    {
        byte* pState = (byte*)hBarcode;
        int n = 0;
        ushort* cached;
        if (bUseCache != 0 && (cached = FindCachedRuns(hBarcode, line, &n)) != null)
        {
            memcpy(out_ptr, cached, (ulong)(n * 2));
            return n;
        }

        if ((*(ushort*)(pState + StateScanDirection) & 10) != 0)
            n = ComputeLineRuns(hBarcode, pBitmap, line, out_ptr, start, end);
        else
        {
            byte* row = (byte*)pBitmap->bmBits + line * pBitmap->bmWidthBytes;
            if (_st_setting(hBarcode, "UseOverSampling") != 0)
                n = ComputeRunsFromThreeRows(hBarcode, pBitmap, row, out_ptr, start, end);
            if (n == 0)
            {
                int black = 0, length = 0;
                for (int x = 0; x < pBitmap->bmWidth; x++, length++)
                {
                    if (((row[x >> 3] >> (7 - (x & 7))) & 1) != black)
                    {
                        out_ptr[n++] = (ushort)length;
                        length = 0;
                        black ^= 1;
                    }
                }
                out_ptr[n++] = (ushort)length;
            }
        }

        // MinSpaceBarWidth: narrower spaces join the bars around them.
        n = (int)_st_remove_spaces(out_ptr, (uint)n, (ushort)_st_setting(hBarcode, "MinSpaceBarWidth"));
        if (bUseCache != 0)
            AddRunCacheEntry(hBarcode, out_ptr, n, line);
        return n;
    }

    /// <summary>
    /// A run buffer long enough for any line of the working bitmap, with room for one more run.
    /// </summary>
    internal static unsafe ushort* _st_allocRuns(void* hBarcode)
    {
        byte* pState = (byte*)hBarcode;
        tagBITMAP* pBitmap = (tagBITMAP*)*(int*)(pState + StateWorkBitmap);
        int length = MaxOf(*(int*)(pState + StateBitmapWidth), *(int*)(pState + StateBitmapHeight));
        if (pBitmap != null)
            length = MaxOf(length, MaxOf(pBitmap->bmWidthBytes * 8, pBitmap->bmHeight));
        return (ushort*)malloc((ulong)(length + 2) * 2);
    }

    /// <summary>
    /// Reads line nRow of the working bitmap in each direction of scan_direction and hands the
    /// runs to every enabled linear decoder. Sets the row-hit flag when a barcode is read.
    /// Returns the number of barcodes read, or -4 when memory runs out.
    /// </summary>
    internal static unsafe int DecodeLinearRow(void* hBarcode, int nRow, ushort* scan_direction)
    {
        byte* pState = (byte*)hBarcode;
        tagBITMAP* pBitmap = (tagBITMAP*)*(int*)(pState + StateWorkBitmap);
        ushort* runs = _st_allocRuns(hBarcode);
        if (runs == null)
            return -4;

        int found = 0;
        for (int d = 1; d <= 8; d <<= 1)
        {
            if ((*scan_direction & d) == 0)
                continue;
            *(ushort*)(pState + StateScanDirection) = (ushort)d;
            int n = _st_make_runs_ex(hBarcode, pBitmap, nRow, runs, _st_setting(hBarcode, "UseRunCache"), -1, -1);
            // Runs are measured left to right and bottom to top; the other two directions read
            // them backwards.
            if (d == 2 || d == 4)
            {
                _st_reverse_runs(runs, n);
                n |= 1;
            }
            if (_st_setting(hBarcode, "ReadCode39") != 0)
                found += _st_code39_row(hBarcode, nRow, runs, n);
            if (_st_setting(hBarcode, "ReadCode128") != 0)
                found += _st_code128_row(hBarcode, nRow, runs, n);
            found += _st_ean_row(hBarcode, nRow, runs, n);
            if (_st_setting(hBarcode, "ReadCode25") != 0)
                found += _st_code25_row(hBarcode, nRow, runs, n, 1);
            if (_st_setting(hBarcode, "ReadCode25ni") != 0)
                found += _st_code25_row(hBarcode, nRow, runs, n, 0);
            if (_st_setting(hBarcode, "ReadCodabar") != 0)
                found += _st_codabar_row(hBarcode, nRow, runs, n);
            if (_st_setting(hBarcode, "ReadCode93") != 0)
                found += _st_code93_row(hBarcode, nRow, runs, n);
            if (_st_setting(hBarcode, "ReadPatchCodes") != 0)
                found += _st_patch_row(hBarcode, nRow, runs, n);
            if (_st_setting(hBarcode, "ReadDatabar") != 0)
                found += _st_databar_row(hBarcode, nRow, runs, n) + _st_databar_expanded_row(hBarcode, nRow, runs, n);
            if ((_st_setting(hBarcode, "ReadPDF417") | _st_setting(hBarcode, "ReadMicroPDF417")) != 0)
                found += _st_pdf417_row(hBarcode, nRow, runs, n);
        }

        if (found > 0)
            *(pState + StateRowHit) = 1;
        free(runs);
        return found;
    }

    /// <summary>
    /// The rectangle (top, left, bottom, right) of positions p0..p1 of the n runs of line nRow,
    /// in the direction being read.
    /// </summary>
    internal static unsafe void _st_line_rect(void* hBarcode, int nRow, int p0, int p1, ushort* runs, int n, int* rect)
    {
        int d = *(ushort*)((byte*)hBarcode + StateScanDirection);
        int length = 0;
        for (int i = 0; i < n; i++)
            length += runs[i];
        if (d == 4 || d == 8)
        {
            p0 = length - p0;
            p1 = length - p1;
        }
        int* line = stackalloc int[4] { nRow, MinOf(p0, p1), nRow, MaxOf(p0, p1) };
        for (int k = 0; k < 4; k++)
            rect[k] = line[(d & 10) != 0 ? k ^ 1 : k];
    }

    /// <summary>
    /// Adds a barcode of the given type read on line nRow between positions p0 and p1 of its
    /// n runs, in the direction being read. With longer, where another value of the type was
    /// read on this page across the same place (or up to three lines LineJump apart) in this
    /// direction, the longer of the two stays with the rectangle over both: a shorter stored
    /// value takes barcode's place, a longer one is added in barcode's place.
    /// </summary>
    internal static unsafe int _st_add_line_bar_code(void* hBarcode, sbyte* barcode, string type, int nRow, int p0, int p1, ushort* runs, int n, int longer)
    {
        byte* pState = (byte*)hBarcode;
        byte* rect = stackalloc byte[ResultRectSize];
        int* near = stackalloc int[ResultRectSize / 4];
        sbyte* name = stackalloc sbyte[type.Length + 1];
        for (int i = 0; i < type.Length; i++)
            name[i] = (sbyte)type[i];
        name[type.Length] = 0;
        _st_line_rect(hBarcode, nRow, p0, p1, runs, n, (int*)rect);
        int jump = MaxOf(_st_setting(hBarcode, "LineJump"), 1);
        for (int k = 0; k < 4; k++)
            near[k] = ((int*)rect)[k] + (k < 2 ? -3 * jump : 3 * jump);
        _st_map_rect(hBarcode, (byte*)near);
        int p1pc, p2pc;
        int* texts = (int*)*(int*)(pState + StateResultsText);
        for (int i = 0; longer != 0 && i < *(int*)(pState + StateNumBarcodesFound); i++)
        {
            int* where = (int*)*(int*)(pState + StateResultsExtraB) + i * 2;
            sbyte* stored = (sbyte*)texts[i];
            if (where[0] != *(int*)(pState + StateCurrentPage) || where[1] != *(ushort*)(pState + StateScanDirection)
                || strcmp((sbyte*)((int*)*(int*)(pState + StateResultsType))[i], name) != 0
                || strlen(stored) == strlen(barcode)
                || _st_rectcmp_overlap((BARCODE_RECT*)((byte*)*(int*)(pState + StateResultsExtraA) + i * ResultRectSize), (BARCODE_RECT*)near, &p1pc, &p2pc) == 0)
                continue;
            if (strlen(stored) >= strlen(barcode))
            {
                barcode = stored;
                continue;
            }
            sbyte* text = (sbyte*)malloc(strlen(barcode) + 1);
            if (text == null)
                return -1;
            strcpy(text, barcode);
            free(stored);
            texts[i] = (int)text;
        }
        int* r = (int*)rect;
        return _st_add_bar_codex(hBarcode, barcode, name, r[0], r[2], (uint)r[1], (uint)r[3], 0);
    }

    // The quiet zone before and after a symbol: QuietZoneSize, or half a character.
    internal static unsafe int _st_quiet_size(void* hBarcode, int charWidth)
    {
        int quiet = _st_setting(hBarcode, "QuietZoneSize");
        return quiet > 0 ? quiet : charWidth / 2;
    }
}
