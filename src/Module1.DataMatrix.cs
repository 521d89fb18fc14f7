using System.Collections.Generic;
using System.Text;

internal partial class Module1
{
    // ECC 200 sizes (ISO/IEC 16022, Table 7): rows, columns, rows and columns of a data region
    // with its finder and timing, data codewords, check codewords of a block and blocks. The last
    // six are rectangular.
    private static readonly short[] dmSizes =
    {
        10, 10, 10, 10, 3, 5, 1, 12, 12, 12, 12, 5, 7, 1, 14, 14, 14, 14, 8, 10, 1, 16, 16, 16, 16, 12, 12, 1,
        18, 18, 18, 18, 18, 14, 1, 20, 20, 20, 20, 22, 18, 1, 22, 22, 22, 22, 30, 20, 1, 24, 24, 24, 24, 36, 24, 1,
        26, 26, 26, 26, 44, 28, 1, 32, 32, 16, 16, 62, 36, 1, 36, 36, 18, 18, 86, 42, 1, 40, 40, 20, 20, 114, 48, 1,
        44, 44, 22, 22, 144, 56, 1, 48, 48, 24, 24, 174, 68, 1, 52, 52, 26, 26, 204, 42, 2, 64, 64, 16, 16, 280, 56, 2,
        72, 72, 18, 18, 368, 36, 4, 80, 80, 20, 20, 456, 48, 4, 88, 88, 22, 22, 576, 56, 4, 96, 96, 24, 24, 696, 68, 4,
        104, 104, 26, 26, 816, 56, 6, 120, 120, 20, 20, 1050, 68, 6, 132, 132, 22, 22, 1304, 62, 8, 144, 144, 24, 24, 1558, 62, 10,
        8, 18, 8, 18, 5, 7, 1, 8, 32, 8, 16, 10, 11, 1, 12, 26, 12, 26, 16, 14, 1, 12, 36, 12, 18, 22, 18, 1,
        16, 36, 16, 18, 32, 24, 1, 16, 48, 16, 24, 49, 28, 1
    };
    private const int DmRectangles = 24;

    // Nonzero when pixel (iPos, iRow) of the working bitmap is dark.
    internal static unsafe int IsDarkPixel(void* hBarcode, tagDataMatrixBarcode* dmbar, int iPos, int iRow)
    {
        tagBITMAP* bmp = (tagBITMAP*)*(int*)((byte*)hBarcode + StateWorkBitmap);
        if (iPos < 0 || iRow < 0 || iPos >= bmp->bmWidth || iRow >= bmp->bmHeight)
            return 0;
        return (((byte*)bmp->bmBits)[iRow * bmp->bmWidthBytes + (iPos >> 3)] >> (7 - (iPos & 7))) & 1;
    }

    // The width of the dark run of line row that covers column iPos; 0 on light.
    private static unsafe int _st_dm_run_width(void* hBarcode, int iPos, int row)
    {
        int left = iPos, right = iPos;
        if (IsDarkPixel(hBarcode, null, iPos, row) == 0)
            return 0;
        while (IsDarkPixel(hBarcode, null, left - 1, row) != 0)
            left--;
        while (IsDarkPixel(hBarcode, null, right + 1, row) != 0)
            right++;
        return right - left + 1;
    }

    /// <summary>
    /// Follows the dark run over column iPos from line row in direction (-1 up, 1 down), for at
    /// most max_run lines while its width stays within tolerance of target_width: each width is
    /// added to *width and each line counted in *count; *bottomLine gets the last line followed.
    /// runs and nModules are not used.
    /// </summary>
    internal static unsafe void TraceDarkRun(void* hBarcode, uint iPos, ushort* runs, int row, int target_width, int tolerance, int direction, int nModules, int* width, int* count, int max_run, int* bottomLine)
    {
        for (int k = 0; k < max_run; k++, row += direction)
        {
            int w = _st_dm_run_width(hBarcode, (int)iPos, row);
            if (w == 0 || abs(w - target_width) > tolerance)
                return;
            *width += w;
            (*count)++;
            *bottomLine = row;
        }
    }

    /// <summary>
    /// Collects the DataMatrix candidates of the working bitmap as targets (StateTargetList): a dark
    /// run of a line that an arm leaves at one end, on one side only (IsNearbyEdgeMatch), and the
    /// dark column through that end (ScanBarRowEdges) are the two arms of an L finder; the target
    /// holds the extremes of both. Then each target is decoded (FreeTargetList,
    /// datamatrixFromCorners).
    /// </summary>
    internal static unsafe void _st_dm_page(void* hBarcode)
    {
        byte* pState = (byte*)hBarcode;
        tagBITMAP* bmp = (tagBITMAP*)*(int*)(pState + StateWorkBitmap);
        *(int*)(pState + StateTargetList) = 0;
        for (int y = 0; y < bmp->bmHeight && _STTimeout(hBarcode) == 0; y++)
        {
            for (int x0 = 0; x0 < bmp->bmWidth; x0++)
            {
                int len = _st_dm_run_width(hBarcode, x0, y);
                if (len < 8)
                {
                    x0 += len;
                    continue;
                }
                for (int end = 0; end < 2; end++)
                {
                    int e = end == 0 ? x0 : x0 + len - 1;
                    if (IsNearbyEdgeMatch(hBarcode, null, y, e, len) != 1)
                        continue;
                    // The dark column through the end, up and down (the arm, and the run's own
                    // thickness on the other side)
                    int width = 0, count = 0, top = y, bottom = y;
                    ScanBarRowEdges(hBarcode, (uint)e, null, y, len, len, 0, &width, &count, len * 7, &bottom, &top);
                    if (count < 8 || count * 7 < len || count > len * 7)
                        continue;
                    _st_dm_add_target(hBarcode, x0, x0 + len - 1, y, e, y - top > bottom - y ? top : bottom);
                }
                x0 += len;
            }
        }
        FreeTargetList(hBarcode);
        freeDataMatrixCorners(hBarcode);
    }

    // Adds the target of an L whose arms are the run x1..x2 of line y and the column iPos up to
    // line, unless a target of about that place is listed.
    private static unsafe void _st_dm_add_target(void* hBarcode, int x1, int x2, int y, int iPos, int line)
    {
        byte* pState = (byte*)hBarcode;
        int* last = (int*)(pState + StateTargetList);
        for (byte* t = (byte*)*last; t != null; last = (int*)(t + TargetNext), t = (byte*)*last)
        {
            if (abs(*(int*)(t + TargetLeftX) - x1) <= 4 && abs(*(int*)(t + TargetRightX) - x2) <= 4
                && abs(*(int*)(t + TargetTopY) - MinOf(y, line)) <= 4 && abs(*(int*)(t + TargetBottomY) - MaxOf(y, line)) <= 4)
                return;
        }
        byte* target = (byte*)calloc(1, (ulong)sizeof(datamatrixTarget));
        if (target == null)
            return;
        *(int*)(target + TargetPage) = *(int*)(pState + StateCurrentPage);
        *(int*)(target + TargetLeftX) = *(int*)(target + TargetTopY) = int.MaxValue;
        *(int*)(target + TargetRightX) = *(int*)(target + TargetBottomY) = int.MinValue;
        UpdateTargetExtremes(hBarcode, (datamatrixTarget*)target, x1, x2, y);
        UpdateTargetExtremes(hBarcode, (datamatrixTarget*)target, iPos, iPos, line);
        *last = (int)target;
    }

    /// <summary>
    /// Decodes the DataMatrix symbol within the extremes (top, right, bottom, left) of a target:
    /// the box grows over the lines outside it that still hold dark pixels; two adjacent solid
    /// sides are the L finder, the dark modules along the other two (the timing patterns) count
    /// the columns and rows; a size of the standard (a rectangular one with
    /// DataMatrixRectangleSupport) is sampled, its data regions joined and placed by
    /// _st_ecc200_array, the blocks corrected and the data decoded. The result, type DATAMATRIX,
    /// has the box as rectangle.
    /// </summary>
    internal static unsafe void datamatrixFromCorners(void* hBarcode, tagSTPOINT* corners)
    {
        int* box = stackalloc int[4];   // left, top, right, bottom
        box[0] = corners[3].x;
        box[1] = corners[0].y;
        box[2] = corners[1].x;
        box[3] = corners[2].y;
        for (int side = 0, steps = 0; side < 4 && steps < 256; side++)
        {
            if (_st_dm_side(hBarcode, box, side, 1) > 0)
            {
                box[side] += side < 2 ? -1 : 1;
                side = -1;
                steps++;
            }
        }
        // Sides 0 left, 1 top, 2 right, 3 bottom; the L is two adjacent solid sides.
        int width = box[2] - box[0] + 1, height = box[3] - box[1] + 1, corner = -1;
        for (int side = 0; side < 4; side++)
        {
            int n = side % 2 == 0 ? height : width;
            if (_st_dm_side(hBarcode, box, side, 0) * 10 >= n * 9 && _st_dm_side(hBarcode, box, (side + 1) % 4, 0) * 10 >= (side % 2 == 0 ? width : height) * 9)
                corner = side;
        }
        if (corner < 0)
            return;
        // The box corners TL, TR, BR, BL; corner c lies between sides c and c + 1. Side c is the
        // bottom arm of the symbol (the columns run along it), side c + 1 its left arm (the rows);
        // the timing patterns face them.
        float* pts = stackalloc float[8];
        pts[0] = pts[6] = box[0];
        pts[2] = pts[4] = box[2] + 1;
        pts[1] = pts[3] = box[1];
        pts[5] = pts[7] = box[3] + 1;
        int cols = 2 * _st_dm_dark_runs(hBarcode, box, (corner + 2) % 4);
        int rows = 2 * _st_dm_dark_runs(hBarcode, box, (corner + 3) % 4);
        int size;
        for (size = 0; size < dmSizes.Length / 7; size++)
            if (dmSizes[size * 7] == rows && dmSizes[size * 7 + 1] == cols
                && (size < DmRectangles || _st_setting(hBarcode, "DataMatrixRectangleSupport") != 0))
                break;
        if (size == dmSizes.Length / 7)
            return;
        // A box of this page read before (the corner list) is not read again.
        tagDataMatrixBarcode* dmbar = (tagDataMatrixBarcode*)calloc(1, (ulong)sizeof(tagDataMatrixBarcode));
        if (dmbar == null)
            return;
        InitBarcodeState(hBarcode, dmbar);
        int* key = (int*)dmbar;
        for (int k = 0; k < 4; k++)
            key[k] = box[k];
        key[4] = corner;
        key[5] = size;
        *(double*)((byte*)dmbar + BarcodeModuleSizeOffset) = (double)width / cols;
        byte* seen = ContainsMatchingCorner(hBarcode, dmbar) == 0 ? (byte*)calloc(1, (ulong)sizeof(datamatrixCorner)) : null;
        if (seen != null)
        {
            memcpy(seen, dmbar, 24);
            *(int*)(seen + 24) = *(int*)((byte*)dmbar + BarcodeMatchKeyOffset);
            *(int*)(seen + 28) = *(int*)((byte*)hBarcode + StateCurrentPage);
            *(float*)(seen + 32) = (float)width / cols;
            *(int*)(seen + CornerNextOffset) = *(int*)((byte*)hBarcode + CornerListOffset);
            *(int*)((byte*)hBarcode + CornerListOffset) = (int)seen;
        }
        ReleaseBarcodeBuffers(dmbar);
        free(dmbar);
        if (seen == null)
            return;

        // Module (c, r), r from the top, lies c + 0.5 modules along the bottom arm and
        // rows - r - 0.5 along the left arm.
        byte* bits = (byte*)malloc((ulong)(rows * cols));
        if (bits == null)
            return;
        int k0 = 2 * corner, kb = 2 * ((corner + 3) % 4), kl = 2 * ((corner + 1) % 4);
        for (int r = 0; r < rows; r++)
            for (int c = 0; c < cols; c++)
            {
                float along = (c + 0.5f) / cols, up = (rows - r - 0.5f) / rows;
                float x = pts[k0] + (pts[kb] - pts[k0]) * along + (pts[kl] - pts[k0]) * up;
                float y = pts[k0 + 1] + (pts[kb + 1] - pts[k0 + 1]) * along + (pts[kl + 1] - pts[k0 + 1]) * up;
                bits[r * cols + c] = (byte)IsDarkPixel(hBarcode, null, (int)x, (int)y);
            }

        byte* text = (byte*)malloc(4096);
        if (text != null && _st_dm_read(hBarcode, bits, size, text, 4096) == 0)
            _st_add_2d_box(hBarcode, text, "DATAMATRIX", box);
        free(text);
        free(bits);
    }

    // The dark pixels of a side of the box (0 left, 1 top, 2 right, 3 bottom), or of the line
    // beyond it in direction outward (-1 or 1; 0 the side itself).
    private static unsafe int _st_dm_side(void* hBarcode, int* box, int side, int outward)
    {
        int dark = 0, line = box[side] + (side < 2 ? -1 : 1) * (outward != 0 ? 1 : 0);
        for (int p = box[side % 2 == 0 ? 1 : 0]; p <= box[side % 2 == 0 ? 3 : 2]; p++)
            dark += side % 2 == 0 ? IsDarkPixel(hBarcode, null, line, p) : IsDarkPixel(hBarcode, null, p, line);
        return dark;
    }

    // The dark runs along a side of the box
    private static unsafe int _st_dm_dark_runs(void* hBarcode, int* box, int side)
    {
        int runs = 0, before = 0;
        for (int p = box[side % 2 == 0 ? 1 : 0]; p <= box[side % 2 == 0 ? 3 : 2]; p++)
        {
            int dark = side % 2 == 0 ? IsDarkPixel(hBarcode, null, box[side], p) : IsDarkPixel(hBarcode, null, p, box[side]);
            if (dark != 0 && before == 0)
                runs++;
            before = dark;
        }
        return runs;
    }

    /// <summary>
    /// Reads the codewords of the sampled modules (rows from the top) of size: the data regions
    /// without their finders and timing joined into one mapping matrix, each module's codeword bit
    /// from _st_ecc200_array; each block corrected, then the data decoded into text. Returns 0,
    /// or -1.
    /// </summary>
    private static unsafe int _st_dm_read(void* hBarcode, byte* bits, int size, byte* text, int cap)
    {
        int rows = dmSizes[size * 7], cols = dmSizes[size * 7 + 1], fh = dmSizes[size * 7 + 2], fw = dmSizes[size * 7 + 3];
        int data = dmSizes[size * 7 + 4], ec = dmSizes[size * 7 + 5], blocks = dmSizes[size * 7 + 6];
        int nrow = rows / fh * (fh - 2), ncol = cols / fw * (fw - 2), total = data + ec * blocks;
        int* map = (int*)malloc((ulong)(nrow * ncol * 4));
        byte* cw = (byte*)calloc((ulong)total, 1);
        byte* block = (byte*)malloc((ulong)(data / blocks + 1 + ec));
        tagDMEC* dmec = (tagDMEC*)calloc(1, (ulong)sizeof(tagDMEC));
        int ret = map != null && cw != null && block != null && dmec != null ? 0 : -1;
        if (ret == 0)
        {
            _st_ecc200_array(map, nrow, ncol);
            for (int r = 0; r < nrow; r++)
                for (int c = 0; c < ncol; c++)
                {
                    int v = map[r * ncol + c];
                    if (v >= 10 && bits[(r / (fh - 2) * fh + 1 + r % (fh - 2)) * cols + c / (fw - 2) * fw + 1 + c % (fw - 2)] != 0)
                        cw[v / 10 - 1] |= (byte)(0x80 >> (v % 10 - 1));
                }
            BuildGaloisTables(dmec, 0x2D);
            for (int b = 0; ret == 0 && b < blocks; b++)
            {
                int length = data / blocks + (b < data % blocks ? 1 : 0), i;
                for (i = 0; i < length; i++)
                    block[i] = cw[b + i * blocks];
                for (i = 0; i < ec; i++)
                    block[length + i] = cw[data + b + i * blocks];
                int fixes = _st_dm_correct(dmec, block, length + ec, ec);
                if (fixes < 0 || (fixes > 0 && _st_setting(hBarcode, "ErrorCorrection") == 0))
                    ret = -1;
                for (i = 0; i < length; i++)
                    cw[b + i * blocks] = block[i];
            }
        }
        if (ret == 0)
            ret = _st_dm_decode(hBarcode, cw, data, text, cap);
        free(map);
        free(cw);
        free(block);
        free(dmec);
        return ret;
    }

    /// <summary>
    /// Corrects a block of n codewords, ec of them check codewords: the syndromes and the
    /// number of errors (the rank of their matrix) through ComputeErrorCorrection and
    /// ReduceMatrixRank, the error locator through SubstituteMatrixRows, then the positions
    /// (Chien search over the locators alpha^(n - i) that the syndromes use) and the values
    /// (Forney). Returns the number of codewords corrected, or -1.
    /// </summary>
    private static unsafe int _st_dm_correct(tagDMEC* dmec, byte* block, int n, int ec)
    {
        int* alog = (int*)dmec;
        int* sums = (int*)((byte*)dmec + DmecSumOffset);
        int* lambda = stackalloc int[ec / 2 + 1];
        int* omega = stackalloc int[ec / 2 + 1];
        int t = ec / 2, i, k;
        ComputeErrorCorrection(dmec, block, n, t, 1, 0);
        for (i = 0; i < 2 * t && sums[i] == 0; i++) ;
        if (i == 2 * t)
            return 0;
        int errors = ReduceMatrixRank(dmec, t);
        ComputeErrorCorrection(dmec, block, n, errors, 1, 0);
        if (errors == 0 || ReduceMatrixRank(dmec, errors) != errors)
            return -1;
        SubstituteMatrixRows(dmec, errors);
        lambda[0] = 1;
        for (k = 1; k <= errors; k++)
            lambda[k] = dmec->g_beta[errors - k];
        for (i = 0; i < errors; i++)
        {
            omega[i] = 0;
            for (k = 0; k <= i; k++)
                omega[i] ^= GaloisMultiply(dmec, lambda[k], sums[i - k]);
        }
        int found = 0;
        for (i = 0; i < n; i++)
        {
            int xinv = (255 - (n - i) % 255) % 255, sum = 0, num = 0, den = 0;
            for (k = 0; k <= errors; k++)
                sum ^= GaloisMultiply(dmec, lambda[k], alog[xinv * k % 255]);
            if (sum != 0)
                continue;
            for (k = 0; k < errors; k++)
                num ^= GaloisMultiply(dmec, omega[k], alog[xinv * k % 255]);
            for (k = 1; k <= errors; k += 2)
                den ^= GaloisMultiply(dmec, lambda[k], alog[xinv * (k - 1) % 255]);
            if (den == 0)
                return -1;
            block[i] ^= (byte)GaloisDivide(dmec, num, den);
            found++;
        }
        ComputeErrorCorrection(dmec, block, n, t, 1, 0);
        for (i = 0; i < 2 * t && sums[i] == 0; i++) ;
        return found == errors && i == 2 * t ? found : -1;
    }

    /// <summary>
    /// Decodes the data codewords: ASCII (pairs of digits, upper shift, FNC1, the 05 and 06
    /// macros, ECI), C40 and Text and X12 (DecodeBase40Pair), EDIFACT (UnpackFourSixBitValues)
    /// and Base 256 (UnscrambleCodeword). The bytes are taken as ISO-8859-1, or as UTF-8 where
    /// DataMatrixAutoUTF8 is set and they form it; text gets them as UTF-8. Returns 0, or -1.
    /// </summary>
    private static unsafe int _st_dm_decode(void* hBarcode, byte* cw, int n, byte* text, int cap)
    {
        var bytes = new List<byte>();
        string trailer = "";
        int* c = stackalloc int[4];
        int i = 0, upper = 0, mode = 0;
        while (i < n)
        {
            if (mode == 0)
            {
                int v = cw[i++];
                if (v == 0 || v == 129)
                    break;
                if (v <= 128)
                {
                    bytes.Add((byte)(v - 1 + upper));
                    upper = 0;
                }
                else if (v <= 229)
                {
                    bytes.Add((byte)('0' + (v - 130) / 10));
                    bytes.Add((byte)('0' + (v - 130) % 10));
                }
                else if (v == 232)
                {
                    if (bytes.Count > 0)
                        bytes.Add(0x1D);
                }
                else if (v == 235)
                    upper = 128;
                else if (v == 236 || v == 237)
                {
                    foreach (char ch in "[)>\u001E0" + (v == 236 ? "5" : "6") + "\u001D")
                        bytes.Add((byte)ch);
                    trailer = "\u001E\u0004";
                }
                else if (v == 241)
                    i += i < n && cw[i] <= 127 ? 1 : i < n && cw[i] <= 191 ? 2 : 3;
                else if (v == 233)
                    i += 3;
                else if (v != 234)
                    mode = v;
                continue;
            }
            if (mode == 231)
            {
                // Base 256: a length, then that many bytes (all the rest for 0)
                int length = UnscrambleCodeword(cw[i], i + 1);
                i++;
                if (length > 249 && i < n)
                {
                    length = (length - 249) * 250 + UnscrambleCodeword(cw[i], i + 1);
                    i++;
                }
                for (int end = length == 0 ? n : MinOf(n, i + length); i < end; i++)
                    bytes.Add((byte)UnscrambleCodeword(cw[i], i + 1));
                mode = 0;
            }
            else if (mode == 240)
            {
                // EDIFACT: four 6-bit values in three codewords, 31 returns to ASCII
                if (i + 3 > n)
                {
                    mode = 0;
                    continue;
                }
                UnpackFourSixBitValues(hBarcode, null, cw + i, c);
                i += 3;
                for (int k = 0; k < 4 && mode != 0; k++)
                {
                    if (c[k] == 31)
                        mode = 0;
                    else
                        bytes.Add((byte)(c[k] < 32 ? c[k] + 64 : c[k]));
                }
            }
            else
            {
                // C40 (230), Text (239), X12 (238): three values in two codewords, 254 returns
                if (cw[i] == 254 || i + 2 > n)
                {
                    i += cw[i] == 254 ? 1 : 0;
                    mode = 0;
                    continue;
                }
                DecodeBase40Pair(hBarcode, null, cw + i, c);
                i += 2;
                for (int k = 0; k < 3; k++)
                    _st_dm_base40(mode, c[k], bytes, &upper);
            }
        }
        foreach (char ch in trailer)
            bytes.Add((byte)ch);

        return _st_bytes_text(hBarcode, bytes, "DataMatrixAutoUTF8", text, cap);
    }

    // Adds the character of one C40, Text or X12 value; *upper holds the state: the shift set in
    // the low byte (0 basic, 1 to 3), 128 above it for an upper shift pending.
    private static unsafe void _st_dm_base40(int mode, int v, List<byte> bytes, int* state)
    {
        int shift = *state >> 8, upper = *state & 0xFF, ch = -1;
        *state = upper;
        if (mode == 238)
            ch = v == 0 ? 13 : v == 1 ? '*' : v == 2 ? '>' : v == 3 ? ' ' : v < 14 ? '0' + v - 4 : 'A' + v - 14;
        else if (shift == 0)
        {
            if (v < 3)
                *state = upper | (v + 1) << 8;
            else
                ch = v == 3 ? ' ' : v < 14 ? '0' + v - 4 : (mode == 239 ? 'a' : 'A') + v - 14;
        }
        else if (shift == 1)
            ch = v;
        else if (shift == 2)
        {
            if (v == 27)
                ch = 0x1D;
            else if (v == 30)
                *state = 128;
            else
                ch = v < 15 ? '!' + v : v < 22 ? ':' + v - 15 : '[' + v - 22;
        }
        else
            ch = mode == 239 ? (v == 0 ? '`' : v < 27 ? 'A' + v - 1 : '{' + v - 27) : 96 + v;
        if (ch >= 0)
        {
            bytes.Add((byte)(ch + upper));
            *state &= ~0xFF;
        }
    }
}
