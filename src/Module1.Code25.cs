internal partial class Module1
{
    // The wide elements of the 2 of 5 digits 0-9, first element in bit 4
    private static readonly int[] code25Patterns = { 0x06, 0x11, 0x09, 0x18, 0x05, 0x14, 0x0C, 0x03, 0x12, 0x0A };

    /// <summary>
    /// The 2 of 5 digit whose five elements are runs[0], runs[stride] ... runs[4 * stride], or -1:
    /// the two widest, by the sorted widths, are wide and at least half as wide again as the
    /// others, and none is wider than wide (twice narrow as the most, of 3:1 symbols four times).
    /// </summary>
    private static unsafe int _st_code25_digit(ushort* runs, int stride, float narrow)
    {
        int* width = stackalloc int[5];
        int* sorted = stackalloc int[5];
        int i, j, mask = 0;
        for (i = 0; i < 5; i++)
        {
            width[i] = sorted[i] = runs[i * stride];
            for (j = i; j > 0 && CompareIntegers(sorted + j - 1, sorted + j) > 0; j--)
            {
                int t = sorted[j];
                sorted[j] = sorted[j - 1];
                sorted[j - 1] = t;
            }
        }
        if (sorted[3] * 2 < sorted[2] * 3 || sorted[2] > narrow * 2 || sorted[4] > narrow * 5)
            return -1;
        for (i = 0; i < 5; i++)
            if (width[i] >= sorted[3])
                mask |= 0x10 >> i;
        for (i = 0; i < 10 && code25Patterns[i] != mask; i++) ;
        return i < 10 ? i : -1;
    }

    /// <summary>
    /// Reads a 2 of 5 symbol whose start pattern begins at the bar runs[index], at pixel iPos of
    /// line iRow, after a quiet zone of quiet_size: interleaved (start narrow bar, space, bar,
    /// space; digit pairs, the bars carrying the first, the spaces the second; stop wide bar,
    /// narrow space and bar) or standard (start wide bar, wide bar, narrow bar; each digit in
    /// five bars with narrow spaces; stop wide, narrow, wide bar), then a quiet zone. With
    /// Code25Checksum the last digit is the mod-10 check digit, kept where ShowCheckDigit is
    /// set. Adds the result (CODE25, CODE25NI) and returns nonzero. bar_count is not used.
    /// </summary>
    internal static unsafe int DecodeCode25(void* hBarcode, int iRow, uint iPos, ushort* runs, uint index, uint length, uint quiet_size, ushort interleaved, int bar_count)
    {
        int n = (int)length, i = (int)index;
        int start = interleaved != 0 ? 4 : 6, stop = interleaved != 0 ? 3 : 5;
        if (i + start + stop >= n || (i > 1 && runs[i - 1] < quiet_size))
            return 0;
        // The narrow width, from the start pattern's narrow elements
        float narrow = interleaved != 0 ? (runs[i] + runs[i + 1] + runs[i + 2] + runs[i + 3]) / 4f
            : (runs[i + 1] + runs[i + 3] + runs[i + 4] + runs[i + 5]) / 4f;
        for (int k = 0; k < start; k++)
            if ((interleaved == 0 && (k == 0 || k == 2)) != (runs[i + k] >= narrow * 1.5f))
                return 0;

        sbyte* text = stackalloc sbyte[n / 5 + 2];
        int len = 0, j = i + start;
        while (true)
        {
            if (j + stop <= n && (j + stop == n || runs[j + stop] >= quiet_size))
            {
                int k;
                for (k = 0; k < stop && (interleaved != 0 ? k == 0 : k != 2 && k % 2 == 0) == (runs[j + k] >= narrow * 1.5f); k++) ;
                if (k == stop)
                    break;
            }
            if (j + 10 > n)
                return 0;
            int first = _st_code25_digit(runs + j, 2, narrow);
            int second = interleaved != 0 ? _st_code25_digit(runs + j + 1, 2, narrow) : 0;
            if (first < 0 || second < 0)
                return 0;
            for (int k = 1; interleaved == 0 && k < 10; k += 2)
                if (runs[j + k] >= narrow * 1.5f)
                    return 0;
            text[len++] = (sbyte)('0' + first);
            if (interleaved != 0)
                text[len++] = (sbyte)('0' + second);
            j += 10;
        }
        if (len == 0)
            return 0;
        if (_st_setting(hBarcode, "Code25Checksum") != 0)
        {
            if (len < 2 || _st_upc_check(text, len - 1) != text[len - 1] - '0')
                return 0;
            if (_st_setting(hBarcode, "ShowCheckDigit") == 0)
                len--;
        }
        text[len] = 0;
        int end = (int)iPos;
        for (int k = i; k < j + stop; k++)
            end += runs[k];
        return _st_add_line_bar_code(hBarcode, text, interleaved != 0 ? "CODE25" : "CODE25NI", iRow, (int)iPos, end, runs, n, 0) >= 0 ? 1 : 0;
    }

    /// <summary>
    /// Reads the 2 of 5 symbols (interleaved or standard) in the runs of line nRow, trying each
    /// bar with a quiet zone of QuietZoneSize, or else the width of four narrow elements.
    /// Returns the number of symbols added.
    /// </summary>
    internal static unsafe int _st_code25_row(void* hBarcode, int nRow, ushort* runs, int n, ushort interleaved)
    {
        int found = 0;
        int pos = runs[0];
        for (int i = 1; i + 8 < n; pos += runs[i] + runs[i + 1], i += 2)
        {
            int quiet = _st_quiet_size(hBarcode, 2 * (runs[i] + runs[i + 1] + runs[i + 2] + runs[i + 3]));
            found += _code25_check_for_barcode(hBarcode, nRow, (uint)pos, runs, (uint)i, (uint)n, (uint)quiet, interleaved, 0);
        }
        return found;
    }
}
