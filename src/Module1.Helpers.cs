/*
 * Gathers small helpers for the symbol decoders and the native memory they use. Row decoders such
 * as DecodeUpcEanRow and DecodePdf417Row retry with a second strategy or offset when the first
 * attempt fails. Geometry, range and size checks return 1 or 0, or 0 and -1, for callers to branch
 * on. ReadBits feeds DecodeRssCharacters, the FillCornerBlock methods place the eight bits of one
 * codeword into a module grid through SetModuleBit, and several members turn values into character
 * codes. The rest wrap native calls and manage ownership of malloc'd wide strings, destroyed
 * objects and a pointer slot, and a number of members have empty bodies or return fixed values.
 */
using System;

partial class Module1
{
    /// <summary>
    /// Widens to double, takes the absolute value through the fabs overload that accepts a double,
    /// and narrows back to float, so fabs(float) and fabsf give the same result.
    /// </summary>
    internal static float fabsf(float _X)
    {
        float result = (float)Module1.fabs((double)_X);
        return result;
    }

    /// <summary>
    /// Delegates to labs, which is bound to the C runtime abs entry point, so int.MinValue follows
    /// that function's behavior instead of throwing as Math.Abs does.
    /// </summary>
    internal static int abs(int _X)
    {
        int result = Module1.labs(_X);
        return result;
    }

    internal static float fabs(float _X)
    {
        float result = Module1.fabsf(_X);
        return result;
    }

    /// <summary>
    /// Returns 1 when a and b differ by at most t, inclusive, else 0. For example a 1.0, b 1.25 and
    /// t 0.25 give 1, while a negative t never matches because the absolute difference cannot be
    /// below zero.
    /// </summary>
    internal static ushort IsClose(float a, float b, float t)
    {
        return (ushort)((Module1.fabs(a - b) <= t) ? 1 : 0);
    }

    /// <summary>
    /// oldSize is not used; the block is resized by realloc alone, so the returned pointer, not
    /// ptr, is the live block afterwards.
    /// </summary>
    internal static unsafe void* myRealloc(void* ptr, ulong oldSize, ulong newSize)
    {
        void* result = Module1.realloc(ptr, newSize);
        return result;
    }

    /// <summary>
    /// Forwards to _st_make_runs_ex with -1 for both trailing arguments; the row, output pointer
    /// and cache flag pass through unchanged.
    /// </summary>
    internal static unsafe int _st_make_runs(void* hBarcode, tagBITMAP* pBitmap, int line, ushort* out_ptr, int bUseCache)
    {
        int result = Module1._st_make_runs_ex(hBarcode, pBitmap, line, out_ptr, bUseCache, -1, -1);
        return result;
    }

    /// <summary>
    /// Returns 10 whether or not _st_is2DRecognitionEnabled reports nonzero, so the result does not
    /// depend on that setting.
    /// </summary>
    internal static unsafe int _st_getDeskewMinSlope(void* hBarcode)
    {
        int result;
        if (Module1._st_is2DRecognitionEnabled(hBarcode) != 0)
        {
            result = 10;
        }
        else
        {
            result = 10;
        }
        return result;
    }

    /// <summary>
    /// Odd rows try ClassifyEanDigitByModules first and even rows try ClassifyEanDigitByEdges
    /// first; each falls back to the other decoder when the first returns a negative value.
    /// </summary>
    internal static unsafe int DecodeUpcEanRow(void* hBarcode, ushort* runs, int iRow, uint index, float iModuleSize, uint length, int* upc_table, int* even_ch, int* odd_ch)
    {
        // rc holds the first decoder's result and is overwritten only when that result is
        // negative, so a non-negative first answer is final.
        int rc;
        if (iRow % 2 != 0)
        {
            rc = Module1.ClassifyEanDigitByModules(hBarcode, runs, iRow, index, iModuleSize, length, upc_table, even_ch, odd_ch);
            if (rc < 0)
            {
                rc = Module1.ClassifyEanDigitByEdges(hBarcode, runs, iRow, index, iModuleSize, length, upc_table, even_ch, odd_ch);
            }
        }
        else
        {
            rc = Module1.ClassifyEanDigitByEdges(hBarcode, runs, iRow, index, iModuleSize, length, upc_table, even_ch, odd_ch);
            if (rc < 0)
            {
                rc = Module1.ClassifyEanDigitByModules(hBarcode, runs, iRow, index, iModuleSize, length, upc_table, even_ch, odd_ch);
            }
        }
        int result;
        // Both decoders failed, so both parity outputs are set to -1 and a caller reading either
        // one sees no digit.
        if (rc < 0)
        {
            *even_ch = -1;
            *odd_ch = -1;
            result = -1;
        }
        else
        {
            // Results 0–9 are reported as an even-parity digit. Results of 10 and above give an
            // odd-parity digit as rc % 10, for example 13 gives odd digit 3.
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
            // The raw rc is returned, not the digit, so a caller can still tell an even result
            // (below 10) from an odd one (10 or more).
            result = rc;
        }
        return result;
    }

    /// <summary>
    /// Comparator with a qsort-style signature over int elements. It compares instead of
    /// subtracting, so pairs such as int.MinValue and 1 cannot overflow into the wrong sign.
    /// </summary>
    internal static unsafe int CompareIntegers(void* elem1, void* elem2)
    {
        int result_it;
        int i = *(int*)elem1;
        int j = *(int*)elem2;
        if (i > j)
        {
            result_it = 1;
        }
        else if (i < j)
        {
            result_it = -1;
        }
        else
        {
            result_it = 0;
        }
        return result_it;
    }

    /// <summary>
    /// Has an empty body; calling it changes nothing.
    /// </summary>
    internal static unsafe void _STCreateSplitFiles(void* hBarcode)
    {
    }

    /// <summary>
    /// Maps the percentage from STGetBarCodeQualityPcnt onto 1 to 5 by adding 20, dividing by 20
    /// with integer division, then clamping. For example 55 gives 75 / 20 = 3, 100 gives 6 and is
    /// clamped to 5, and 0 gives 1.
    /// </summary>
    internal static unsafe int STGetBarCodeQualityScore(void* hBarcode, int nBarCode)
    {
        int score = Module1.STGetBarCodeQualityPcnt(hBarcode, nBarCode);
        score += 20;
        score /= 20;
        if (score < 1)
        {
            score = 1;
        }
        if (score > 5)
        {
            score = 5;
        }
        return score;
    }

    /// <summary>
    /// regex_check takes the pattern first and the barcode second, the reverse of this method's
    /// parameter order. The result is 0 when the barcode matches and 1 when it does not.
    /// </summary>
    internal static unsafe int CheckBarcodeRegex(void* hBarcode, sbyte* barcode, sbyte* pattern)
    {
        int num = Module1.regex_check(pattern, barcode);
        int result = num;
        return result;
    }

    /// <summary>
    /// nRow is passed as both the fourth and the fifth argument of _st_add_bar_codex, with 0 as the
    /// last argument.
    /// </summary>
    internal static unsafe int _st_add_bar_code(void* hBarcode, sbyte* barcode, sbyte* type, int nRow, uint nStart, uint nEnd)
    {
        int num = Module1._st_add_bar_codex(hBarcode, barcode, type, nRow, nRow, nStart, nEnd, 0);
        return num;
    }

    /// <summary>
    /// Forwards to _st_add_2d_bar_codex with fixed trailing values 0 and 100; rect is passed by
    /// value.
    /// </summary>
    internal static unsafe int _st_add_2d_bar_code(void* hBarcode, sbyte* barcode, sbyte* type, BARCODE_RECT rect, int nRow)
    {
        int num = Module1._st_add_2d_bar_codex(hBarcode, barcode, type, rect, nRow, 0, 100);
        return num;
    }

    internal static int MinInt(int a, int b)
    {
        int result;
        if (a < b)
        {
            result = a;
        }
        else
        {
            result = b;
        }
        return result;
    }

    internal static int MaxInt(int a, int b)
    {
        int result;
        if (a > b)
        {
            result = a;
        }
        else
        {
            result = b;
        }
        return result;
    }

    /// <summary>
    /// Returns 0 without reading hBarcode.
    /// </summary>
    internal static unsafe int _st_check_trial_license(void* hBarcode)
    {
        int num = 0;
        return num;
    }

    /// <summary>
    /// Tries the row at offset p and, when ReadPdf417Row returns 0, once more at p + 2. A first
    /// success is normalized to 1, while the second attempt's value is returned as it is.
    /// </summary>
    internal static unsafe int DecodePdf417Row(void* hBarcode, ushort* runs, uint length, tagpdf417Barcode* pdf, int p)
    {
        int result;
        if (Module1.ReadPdf417Row(hBarcode, runs, length, pdf, p) != 0)
        {
            result = 1;
        }
        else
        {
            result = Module1.ReadPdf417Row(hBarcode, runs, length, pdf, p + 2);
        }
        return result;
    }

    /// <summary>
    /// value / 30 scaled by 3, plus K / 3, with each division truncating toward zero. For example
    /// value 65 and K 7 give 2 * 3 + 2 = 8.
    /// </summary>
    internal static int ComputePdf417Value(int value, int K)
    {
        int num = value / 30;
        num *= 3;
        num += K / 3;
        return num;
    }

    /// <summary>
    /// Checks x against an inclusive range from l to h that may wrap around, and negative x counts
    /// as in range. When h &gt; l the test is ordinary, so l 10 and h 20 accept 15. Otherwise only
    /// values strictly between h and l are rejected: l 350 and h 10 accept 5 and 355 but reject
    /// 200, and l equal to h accepts every x.
    /// </summary>
    internal static int IsInRange(int x, int l, int h)
    {
        int result;
        if (x < 0)
        {
            result = 1;
        }
        else
        {
            int inRange;
            if (h > l)
            {
                inRange = ((x >= l && x <= h) ? 1 : 0);
            }
            else
            {
                if (x > h && x < l)
                {
                    inRange = 0;
                }
                else
                {
                    inRange = 1;
                }
            }
            result = inRange;
        }
        return result;
    }

    /// <summary>
    /// Returns 1 when (p, q) lies within minDistance of the segment from (x1, y1) to (x2, y2) and
    /// projects onto it, and 0 otherwise. A zero-length segment gives 0 before any division by its
    /// length.
    /// </summary>
    internal static int _st_IsPointCloseToLine(int x1, int y1, int x2, int y2, int p, int q, double minDistance)
    {
        int result;
        int lengthSquared = (x1 - x2) * (x1 - x2) + (y1 - y2) * (y1 - y2);
        if (lengthSquared == 0)
        {
            result = 0;
        }
        else
        {
            double length = Math.Sqrt((double)lengthSquared);
            int distance1Squared = (x1 - p) * (x1 - p) + (y1 - q) * (y1 - q);
            int distance2Squared = (x2 - p) * (x2 - p) + (y2 - q) * (y2 - q);
            // Distance from the first end to the foot of the perpendicular, from the law of
            // cosines: (d1² - d2² + L²) / (2L). For segment (0,0)-(10,0) and point (5,3), d1² =
            // d2² = 34 and along = 100 / 20 = 5.
            double along = (double)(distance1Squared - distance2Squared + lengthSquared) / (2.0 * length);
            // Pythagoras gives the squared perpendicular offset, and the cast to int drops any
            // fraction. In the same example 34 - 25 = 9, so the offset is 3 and the point passes a
            // minDistance of 4.
            int offsetSquared = (int)((double)distance1Squared - along * along);
            double offset = Math.Sqrt((double)offsetSquared);
            if (offset > minDistance)
            {
                result = 0;
            }
            else if ((double)distance1Squared > (double)lengthSquared + (double)offsetSquared)
            {
                // Reached when d1² exceeds L² plus the squared offset, which puts the foot beyond
                // (x2, y2). For point (12,1) on that segment, along is 12 and the offset is 1, yet
                // 145 > 101, so the result is 0.
                result = 0;
            }
            else if ((double)distance2Squared > (double)lengthSquared + (double)offsetSquared)
            {
                // The mirror case, where the foot lies before (x1, y1).
                result = 0;
            }
            else
            {
                result = 1;
            }
        }
        return result;
    }

    /// <summary>
    /// Returns -1 only when both SetNumericSetting and SetStringSetting refuse the pair; otherwise
    /// it returns 0.
    /// </summary>
    internal static unsafe int ValidateTagPair(void* hBarcode, sbyte* tag, sbyte* val)
    {
        int result;
        // && short-circuits, so SetStringSetting is tried only after SetNumericSetting has
        // returned nonzero.
        if (Module1.SetNumericSetting(hBarcode, tag, val) != 0 && Module1.SetStringSetting(hBarcode, tag, val) != 0)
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
    /// Calls TraceDarkRun for row with -1 and then for row + 1 with 1. Both calls share width and
    /// count; the first fills bottomLine and the second fills topLine.
    /// </summary>
    internal static unsafe void ScanBarWidths(void* hBarcode, uint iPos, ushort* runs, int row, int target_width, int tolerance, int nModules, int* width, int* count, int max_run, int* topLine, int* bottomLine)
    {
        Module1.TraceDarkRun(hBarcode, iPos, runs, row, target_width, tolerance, -1, nModules, width, count, max_run, bottomLine);
        Module1.TraceDarkRun(hBarcode, iPos, runs, row + 1, target_width, tolerance, 1, nModules, width, count, max_run, topLine);
    }

    internal static int UnscrambleCodeword(int val, int pos)
    {
        // The offset depends only on pos and lies in 1 to 255. Subtracting it and adding 256 when
        // negative keeps the result in 0 to 255 for val in that range. For example pos 1 gives
        // offset 150, so val 10 becomes 10 - 150 + 256 = 116.
        int offset = pos * 149 % 255 + 1;
        int value = val - offset;
        int result;
        if (value >= 0)
        {
            result = value;
        }
        else
        {
            result = value + 256;
        }
        return result;
    }

    internal static unsafe int CheckDataMatrixRow(void* hBarcode, tagDataMatrixBarcode* dmbar, int iRow, int iPos, int len)
    {
        int result;
        // span is 14, or len when len is shorter, but never below 4. Only the four offsets from
        // span - 4 to span - 1 are probed on each side of iRow, so with len 10 the probes sit at
        // distances 6 to 9.
        int span = 14;
        if (len < 14)
        {
            span = len;
            if (span < 4)
            {
                span = 4;
            }
        }
        int above = 0;
        int below = 0;
        for (int i = span - 4; i < span; i++)
        {
            if (above == 0 && Module1.IsDarkPixel(hBarcode, dmbar, iPos, iRow - i) != 0)
            {
                above = 1;
            }
            if (below == 0 && Module1.IsDarkPixel(hBarcode, dmbar, iPos, iRow + i) != 0)
            {
                below = 1;
            }
            // Dark pixels found on both sides end the scan at once with 0.
            if (below != 0 && above != 0)
            {
                result = 0;
                return result;
            }
        }
        // Both sides dark was handled inside the loop, so this gives 1 when exactly one side had a
        // dark pixel and 0 when neither did.
        result = ((below != 0 || above != 0) ? 1 : 0);
        return result;
    }

    /// <summary>
    /// Accepts even sizes from 8 to 26 and multiples of 4 from 32 to 144, returning 0; anything
    /// else gives -1. For example 24 and 36 pass, while 25, 28, 30 and 34 fail.
    /// </summary>
    internal static unsafe int ValidateMatrixSize(void* hBarcode, int nModules)
    {
        int result;
        if (nModules < 8 || nModules > 144)
        {
            result = -1;
        }
        else if (nModules % 2 != 0)
        {
            result = -1;
        }
        else
        {
            if (nModules > 26)
            {
                if (nModules < 32 || nModules % 4 != 0)
                {
                    result = -1;
                    return result;
                }
            }
            result = 0;
        }
        return result;
    }

    /// <summary>
    /// Writes the eight bits of chr, numbered 1 to 8, through SetModuleBit into a 3 by 3 block
    /// ending at (row, col), leaving out its top-right cell (row - 2, col). Bit 1 goes to the
    /// top-left cell and bit 8 to (row, col).
    /// </summary>
    internal static unsafe void FillCornerBlockA(int* array, int nrow, int ncol, int row, int col, int chr)
    {
        Module1.SetModuleBit(array, nrow, ncol, row - 2, col - 2, chr, 1);
        Module1.SetModuleBit(array, nrow, ncol, row - 2, col - 1, chr, 2);
        Module1.SetModuleBit(array, nrow, ncol, row - 1, col - 2, chr, 3);
        Module1.SetModuleBit(array, nrow, ncol, row - 1, col - 1, chr, 4);
        Module1.SetModuleBit(array, nrow, ncol, row - 1, col, chr, 5);
        Module1.SetModuleBit(array, nrow, ncol, row, col - 2, chr, 6);
        Module1.SetModuleBit(array, nrow, ncol, row, col - 1, chr, 7);
        Module1.SetModuleBit(array, nrow, ncol, row, col, chr, 8);
    }

    /// <summary>
    /// Fixed layout: bits 1 to 3 run along the last row at columns 0 to 2, bit 4 goes to (0, ncol -
    /// 2), and bits 5 to 8 run down the last column from row 0 to row 3.
    /// </summary>
    internal static unsafe void FillCornerBlockB(int* array, int nrow, int ncol, int chr)
    {
        Module1.SetModuleBit(array, nrow, ncol, nrow - 1, 0, chr, 1);
        Module1.SetModuleBit(array, nrow, ncol, nrow - 1, 1, chr, 2);
        Module1.SetModuleBit(array, nrow, ncol, nrow - 1, 2, chr, 3);
        Module1.SetModuleBit(array, nrow, ncol, 0, ncol - 2, chr, 4);
        Module1.SetModuleBit(array, nrow, ncol, 0, ncol - 1, chr, 5);
        Module1.SetModuleBit(array, nrow, ncol, 1, ncol - 1, chr, 6);
        Module1.SetModuleBit(array, nrow, ncol, 2, ncol - 1, chr, 7);
        Module1.SetModuleBit(array, nrow, ncol, 3, ncol - 1, chr, 8);
    }

    /// <summary>
    /// Bits 1 to 3 run down column 0 over the last three rows, bits 4 to 7 run along row 0 over the
    /// last four columns, and bit 8 goes to (1, ncol - 1).
    /// </summary>
    internal static unsafe void FillCornerBlockC(int* array, int nrow, int ncol, int chr)
    {
        Module1.SetModuleBit(array, nrow, ncol, nrow - 3, 0, chr, 1);
        Module1.SetModuleBit(array, nrow, ncol, nrow - 2, 0, chr, 2);
        Module1.SetModuleBit(array, nrow, ncol, nrow - 1, 0, chr, 3);
        Module1.SetModuleBit(array, nrow, ncol, 0, ncol - 4, chr, 4);
        Module1.SetModuleBit(array, nrow, ncol, 0, ncol - 3, chr, 5);
        Module1.SetModuleBit(array, nrow, ncol, 0, ncol - 2, chr, 6);
        Module1.SetModuleBit(array, nrow, ncol, 0, ncol - 1, chr, 7);
        Module1.SetModuleBit(array, nrow, ncol, 1, ncol - 1, chr, 8);
    }

    /// <summary>
    /// Shares its first three positions with FillCornerBlockC and its last five with
    /// FillCornerBlockB.
    /// </summary>
    internal static unsafe void FillCornerBlockD(int* array, int nrow, int ncol, int chr)
    {
        Module1.SetModuleBit(array, nrow, ncol, nrow - 3, 0, chr, 1);
        Module1.SetModuleBit(array, nrow, ncol, nrow - 2, 0, chr, 2);
        Module1.SetModuleBit(array, nrow, ncol, nrow - 1, 0, chr, 3);
        Module1.SetModuleBit(array, nrow, ncol, 0, ncol - 2, chr, 4);
        Module1.SetModuleBit(array, nrow, ncol, 0, ncol - 1, chr, 5);
        Module1.SetModuleBit(array, nrow, ncol, 1, ncol - 1, chr, 6);
        Module1.SetModuleBit(array, nrow, ncol, 2, ncol - 1, chr, 7);
        Module1.SetModuleBit(array, nrow, ncol, 3, ncol - 1, chr, 8);
    }

    /// <summary>
    /// Bits 1 and 2 go to the two ends of the last row; bits 3 to 8 fill the last three columns of
    /// rows 0 and 1.
    /// </summary>
    internal static unsafe void FillCornerBlockE(int* array, int nrow, int ncol, int chr)
    {
        Module1.SetModuleBit(array, nrow, ncol, nrow - 1, 0, chr, 1);
        Module1.SetModuleBit(array, nrow, ncol, nrow - 1, ncol - 1, chr, 2);
        Module1.SetModuleBit(array, nrow, ncol, 0, ncol - 3, chr, 3);
        Module1.SetModuleBit(array, nrow, ncol, 0, ncol - 2, chr, 4);
        Module1.SetModuleBit(array, nrow, ncol, 0, ncol - 1, chr, 5);
        Module1.SetModuleBit(array, nrow, ncol, 1, ncol - 3, chr, 6);
        Module1.SetModuleBit(array, nrow, ncol, 1, ncol - 2, chr, 7);
        Module1.SetModuleBit(array, nrow, ncol, 1, ncol - 1, chr, 8);
    }

    /// <summary>
    /// Computes n choose r by multiplying n down to larger + 1 while dividing by 1 up to smaller in
    /// step. Each intermediate value is then itself a binomial coefficient, so every division is
    /// exact. For n 5 and r 2, smaller is 2 and larger is 3: 5 / 1 = 5, then 5 * 4 / 2 = 10.
    /// </summary>
    internal static int Binomial(int n, int r)
    {
        int smaller;
        int larger;
        if (n - r > r)
        {
            smaller = r;
            larger = n - r;
        }
        else
        {
            smaller = n - r;
            larger = r;
        }
        int value = 1;
        int divisor = 1;
        int i;
        for (i = n; i > larger; i--)
        {
            value *= i;
            if (divisor <= smaller)
            {
                value /= divisor;
                divisor++;
            }
        }
        while (divisor <= smaller)
        {
            value /= divisor;
            divisor++;
        }
        return value;
    }

    /// <summary>
    /// Builds an integer from length bits starting at offset, most significant first. Each
    /// TestExpandedBit result is added after the total shifts left by one, so results of 1, 0, 1
    /// give 5, and length 0 gives 0.
    /// </summary>
    internal static unsafe int ReadBits(void* hBarcode, tagRSSExpandedBarcode* pBarcode, int offset, int length)
    {
        int num = 0;
        for (int i = offset; i < offset + length; i++)
        {
            num <<= 1;
            num += Module1.TestExpandedBit(hBarcode, pBarcode, i);
        }
        int result = num;
        return result;
    }

    internal static unsafe void DecodeRssCharacters(void* hBarcode, tagRSSExpandedBarcode* pBarcode, int offset, sbyte* pc1, sbyte* pc2)
    {
        // A 7-bit value less 8 is split by 11 into two digits, and a part equal to 10 leaves that
        // output at 0 instead of a digit character. For example 45 gives 37, so '3' and '4', while
        // 118 gives 110, so pc1 stays 0 and pc2 is '0'.
        int value = Module1.ReadBits(hBarcode, pBarcode, offset, 7);
        int first = (value - 8) / 11;
        int second = (value - 8) % 11;
        *pc2 = 0;
        *pc1 = 0;
        if (first < 10)
        {
            *pc1 = (sbyte)(first + 48);
        }
        if (second < 10)
        {
            *pc2 = (sbyte)(second + 48);
        }
    }

    /// <summary>
    /// Translates ch by the shift mode in *mode and then clears *mode to 0, so a shift affects only
    /// one character. Mode 43 subtracts 64 (65 becomes 1), mode 46 adds 32, and modes 44 and 45
    /// remap fixed ranges. Values outside those ranges, and unknown modes, pass through unchanged.
    /// </summary>
    internal static unsafe int DecodeAlphaShift(int ch, int* mode)
    {
        if (*mode == 43)
        {
            ch -= 64;
        }
        else if (*mode == 44)
        {
            // Mode 44 maps 65 to 69 onto 27 to 31, 70 to 74 onto 59 to 63, 75 to 79 onto 91 to 95
            // and 80 to 84 onto 123 to 127, and turns 85, 86 and 87 into 0, 64 and 96.
            if (ch >= 65 && ch <= 69)
            {
                ch -= 38;
            }
            else if (ch >= 70 && ch <= 74)
            {
                ch -= 11;
            }
            else if (ch >= 75 && ch <= 79)
            {
                ch += 16;
            }
            else if (ch >= 80 && ch <= 84)
            {
                ch += 43;
            }
            else if (ch == 85)
            {
                ch = 0;
            }
            else if (ch == 86)
            {
                ch = 64;
            }
            else if (ch == 87)
            {
                ch = 96;
            }
        }
        else if (*mode == 45)
        {
            // Mode 45 maps 65 to 76 onto 33 to 44, 79 to 47 and 90 to 58.
            if (ch >= 65 && ch <= 76)
            {
                ch -= 32;
            }
            else if (ch == 79)
            {
                ch = 47;
            }
            else if (ch == 90)
            {
                ch = 58;
            }
        }
        else if (*mode == 46)
        {
            ch += 32;
        }
        *mode = 0;
        int result = ch;
        return result;
    }

    internal static unsafe char* ConvertUtf8ToWide(sbyte* utf8)
    {
        char* ptr = null;
        // Code page 65001 is UTF-8. With -1 as the source length the size query counts the
        // terminating null, so 1 means an empty string and 0 a failed conversion, and both return
        // null.
        int length = Module1.MultiByteToWideChar(65001u, 0u, utf8, -1, null, 0);
        if (length > 1)
        {
            // Two bytes per UTF-16 unit. When malloc fails, null is returned without converting;
            // otherwise the buffer belongs to the caller.
            ptr = (char*)Module1.malloc((ulong)length * 2uL);
            if (ptr != null)
            {
                Module1.MultiByteToWideChar(65001u, 0u, utf8, -1, (System.Char*)ptr, length);
            }
        }
        char* result = ptr;
        return result;
    }

    /// <summary>
    /// Returns null on every call without opening filePath.
    /// </summary>
    internal static unsafe void** _st_TIFFOpen(void* hBarcode, sbyte* filePath, sbyte* mode)
    {
        void** result = null;
        return result;
    }

    /// <summary>
    /// Maps a value to a character code: 0 to 9 give '0' to '9', and 10 to 35 give 'A' to 'Z' (12
    /// gives 67, 'C'). 36 to 44 give the nine codes in the switch, and negatives or values above 44
    /// give -1.
    /// </summary>
    internal static int MapCode39Char(int v)
    {
        int result;
        if (v < 0)
        {
            result = -1;
        }
        else if (v < 10)
        {
            result = v + 48;
        }
        else if (v < 36)
        {
            result = v + 65 - 10;
        }
        else
        {
            int num = v;
            num -= 36;
            switch (num)
            {
            case 0:
                result = 32;
                return result;
            case 1:
                result = 36;
                return result;
            case 2:
                result = 37;
                return result;
            case 3:
                result = 42;
                return result;
            case 4:
                result = 43;
                return result;
            case 5:
                result = 45;
                return result;
            case 6:
                result = 46;
                return result;
            case 7:
                result = 47;
                return result;
            case 8:
                result = 58;
                return result;
            default:
                result = -1;
                return result;
            }
        }
        return result;
    }

    /// <summary>
    /// Empty body; qr is left as it is.
    /// </summary>
    internal static unsafe void ResetQrCode(void* hBarcode, tabqrCode* qr)
    {
    }

    internal static unsafe int ClearTextValue(void* hBarcode, sbyte* value)
    {
        int num = 0;
        return num;
    }

    internal static unsafe void _STTerminateThreads(void* hBarcode)
    {
    }

    /// <summary>
    /// Returns -1 on every call.
    /// </summary>
    internal static unsafe short STScanMultipleThreads(void* hBarcode)
    {
        short num = -1;
        return num;
    }

    internal static unsafe int _STCanUseMultiThreadDocLevel(void* hBarcode)
    {
        int num = 0;
        return num;
    }

    internal static unsafe int _STCanUseMultiThreadPageLevel(void* hBarcode)
    {
        int num = 0;
        return num;
    }

    /// <summary>
    /// Returns -1 and writes nothing through bar_codes or bar_codes_type.
    /// </summary>
    internal static unsafe int readPortraitAndLandscapeThreads(void* hBarcode, tagBITMAP* pBitmap, float resolution, ushort bOneIsBlack, sbyte*** bar_codes, sbyte*** bar_codes_type)
    {
        int num = -1;
        return num;
    }

    /// <summary>
    /// Unchecked int arithmetic: magnitudes up to 46340 fit, and larger ones wrap.
    /// </summary>
    internal static int Square(int x)
    {
        int num = x * x;
        return num;
    }

    internal static unsafe void ResetBarcodeLevel(void* hBarcode, int level)
    {
    }

    internal static unsafe void ReleaseBarcodeLevel(void* hBarcode, int level)
    {
    }

    /// <summary>
    /// Same conversion as ConvertUtf8ToWide: null for an empty or unconvertible string, otherwise a
    /// malloc'd buffer that the caller frees.
    /// </summary>
    internal static unsafe char* ConvertUtf8ToWideCopy(sbyte* utf8)
    {
        char* ptr = null;
        int length = Module1.MultiByteToWideChar(65001u, 0u, utf8, -1, null, 0);
        if (length > 1)
        {
            ptr = (char*)Module1.malloc((ulong)length * 2uL);
            if (ptr != null)
            {
                Module1.MultiByteToWideChar(65001u, 0u, utf8, -1, (System.Char*)ptr, length);
            }
        }
        char* result = ptr;
        return result;
    }

    /// <summary>
    /// Passes 0 as the flag, so ReleaseDocument runs DestructPdfLibrary without deleting qp.
    /// </summary>
    internal static unsafe void DestroyDocument(DebenuPDFLibraryDLL1613* qp)
    {
        Module1.ReleaseDocument(qp, 0u);
    }

    /// <summary>
    /// Bit 0 of f frees the object after DestructPdfLibrary has released it; DestroyDocument passes
    /// 0, so the caller keeps the memory.
    /// </summary>
    internal static unsafe void* ReleaseDocument(DebenuPDFLibraryDLL1613* a, uint f)
    {
        Module1.DestructPdfLibrary(a);
        if ((f & 1u) != 0u)
        {
            Module1.delete((void*)a);
        }
        void* result = (void*)a;
        return result;
    }

    internal static unsafe long GetCurrentTime64(long* _Time)
    {
        // _time64 is bound to the C time function, which also stores the value through _Time when
        // that pointer is not null.
        long result = Module1._time64(_Time);
        return result;
    }

    /// <summary>
    /// Same pattern as ReleaseDocument: ReleaseBuffer runs first, and bit 0 of f decides whether a
    /// is also deleted. The pointer returned is the argument, even when it has just been deleted.
    /// </summary>
    internal static unsafe void* DestroyBufferObject(std.Buffer* a, uint f)
    {
        Module1.ReleaseBuffer(a);
        if ((f & 1u) != 0u)
        {
            Module1.delete((void*)a);
        }
        void* result = (void*)a;
        return result;
    }

    /// <summary>
    /// Returns 0 when the pattern matches anywhere in the barcode and 1 otherwise, because IsMatch
    /// is not anchored unless the pattern is. Singleline lets '.' match newlines. An invalid
    /// pattern makes the Regex constructor throw, which reaches the caller, and a new Regex is
    /// built on every call.
    /// </summary>
    internal static unsafe int regex_check(sbyte* pPattern, sbyte* pBarcode)
    {
        string text = null;
        System.Text.RegularExpressions.Regex regex = null;
        string text2 = null;
        text = new string(pPattern);
        regex = new System.Text.RegularExpressions.Regex(text, System.Text.RegularExpressions.RegexOptions.Singleline);
        text2 = new string(pBarcode);
        int result;
        if (!regex.IsMatch(text2))
        {
            result = 1;
        }
        else
        {
            result = 0;
        }
        return result;
    }

    /// <summary>
    /// Stores _Ptr as a raw 64-bit value in the first eight bytes of a without deleting what was
    /// there, and returns a for chaining.
    /// </summary>
    internal static unsafe std.StringPointer* SetStringPointer(std.StringPointer* a, sbyte* _Ptr)
    {
        *(long*)a = (long)_Ptr;
        return a;
    }

    /// <summary>
    /// Deletes the held pointer when it is non-zero; a zero slot owns nothing.
    /// </summary>
    internal static unsafe void ReleaseStringPointer(std.StringPointer* a)
    {
        if (*(long*)a != 0L)
        {
            Module1.delete((void*)(*(long*)a));
        }
    }

    internal static unsafe sbyte* GetStringPointer(std.StringPointer* a)
    {
        return (sbyte*)(*(long*)a);
    }

    /// <summary>
    /// Hands the pointer to the caller and zeroes the slot, so a later ReleaseStringPointer deletes
    /// nothing.
    /// </summary>
    internal static unsafe sbyte* DetachStringPointer(std.StringPointer* a)
    {
        sbyte* ptr = (sbyte*)(*(long*)a);
        *(long*)a = 0L;
        return ptr;
    }
}
