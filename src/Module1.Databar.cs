using System.Text;

internal partial class Module1
{
    // GS1 DataBar (ISO/IEC 24724). Omnidirectional: the character groups, outside ones (0-4, 16
    // modules) then inside ones (5-8, 15 modules): first value, the modules and widest element of
    // the odd and of the even elements, and the number of even (outside) or odd (inside) sets.
    private static readonly int[] rssGroupSum = { 0, 161, 961, 2015, 2715, 0, 336, 1036, 1516 };
    private static readonly int[] rssGroupT = { 1, 10, 34, 70, 126, 4, 20, 48, 81 };
    private static readonly int[] rssOddModules = { 12, 10, 8, 6, 4, 5, 7, 9, 11 };
    private static readonly int[] rssOddWidest = { 8, 6, 4, 3, 1, 2, 4, 6, 8 };
    private static readonly int[] rssEvenWidest = { 1, 3, 5, 6, 8, 7, 5, 3, 1 };
    // The nine finder patterns, five elements each
    private const string RssFinders = "382113551133711319112741125611238111571113911";
    // Limited: the seven groups of a 26-module character and the 89 check characters (14
    // elements of 18 modules each)
    private static readonly int[] ltdGroupSum = { 0, 183064, 820064, 1000776, 1491021, 1979845, 1996939 };
    private static readonly int[] ltdEvenT = { 28, 728, 6454, 203, 2408, 1, 16632 };
    private static readonly int[] ltdOddModules = { 17, 13, 9, 15, 11, 19, 7 };
    private static readonly int[] ltdOddWidest = { 6, 5, 3, 5, 4, 8, 1 };
    private static readonly int[] ltdEvenWidest = { 3, 4, 6, 4, 5, 1, 8 };
    private static readonly string ltdChecks =
        "1111111111331111111111123211111111111331111111111211321111111112123111111111131131111111121111321111111211123111" +
        "1111121211311111111311113111111211111132111112111112311111121112113111111212111131111113111111311112111111113211" +
        "1211111112311112111112113111121112111131111212111111311113111111113111111111112123111111111122221111111111232111" +
        "1111111221221111111112222111111111132121111111121121221111111211222111111112122121111111131121211111121111212211" +
        "1112111122211111121112212111111212112121111113111121211112111111212211121111112221111211111221211112111211212111" +
        "1212111121211113111111212111111111113113111111111132121111111112311211111211113112111211111131121111111121112311" +
        "1111112112221111111121132111111111221122111112112111221111121121122111111211221121111112122111211111131121112111" +
        "1211112111221112111121122111121211211121111111211111231111112111122211111121111321111111211211221111112112122111" +
        "1111221111221112112111112211121121111221111211211211211112112211112111121221111121111311211111211111211111112311" +
        "1121111112221111211111132111112111121122111121111212211111211113112111112112111122111121121112211111221111112211" +
        "2111111112221121111111132111211111121122112111111212211121111113112111211112111221112111121211211121121111122111" +
        "21111111221211";

    // The value of a DataBar character whose element widths (odd first) are w: its group by the
    // modules of its odd elements among count groups from first. The odd or else the even set
    // needs a narrow element; evenMajor counts the even sets in t. -1 when none fits.
    private static unsafe int _st_rss_value(int* w, int n, int first, int count, int[] oddModules, int[] oddWidest, int[] evenWidest, int[] sums, int[] t, int oddNarrow, int evenMajor)
    {
        int* odd = stackalloc int[n / 2];
        int* even = stackalloc int[n / 2];
        int oddSum = 0;
        for (int i = 0; i < n / 2; i++)
        {
            odd[i] = w[2 * i];
            even[i] = w[2 * i + 1];
            oddSum += odd[i];
        }
        for (int g = first; g < first + count; g++)
        {
            if (oddModules[g] != oddSum)
                continue;
            for (int i = 0; i < n / 2; i++)
                if (odd[i] > oddWidest[g] || even[i] > evenWidest[g])
                    return -1;
            int vOdd = CountCombinations(odd, n / 2, oddWidest[g], 1 - oddNarrow);
            int vEven = CountCombinations(even, n / 2, evenWidest[g], oddNarrow);
            return evenMajor != 0 ? sums[g] + vEven * t[g] + vOdd : sums[g] + vOdd * t[g] + vEven;
        }
        return -1;
    }

    // Reads the count runs from runs[k] as one element group of modules, forward or reversed,
    // into w; 0 when they do not make the modules.
    private static unsafe int _st_rss_widths(ushort* runs, int k, int count, int modules, int reversed, int* w)
    {
        int* read = stackalloc int[count];
        if (_st_module_widths(runs, k, count, modules, read) == 0)
            return 0;
        for (int i = 0; i < count; i++)
            w[i] = read[reversed != 0 ? count - 1 - i : i];
        return 1;
    }

    /// <summary>
    /// Reads the GS1 DataBar Omnidirectional and Limited symbols of the runs of line nRow, each
    /// from its left guard bar: Omnidirectional's four characters around its two finders (checked
    /// through StoreChecksumSegment and ValidateChecksum), Limited's two characters around its
    /// check character (IsSegmentWidthValid, StoreLimitedChecksum). The 13 digits get their check
    /// digit (AppendCheckDigit, AppendLimitedCheckDigit) and are reported as (01) and 14 digits,
    /// types DATABAR and DATABARLIMITED. Returns the number of symbols added.
    /// </summary>
    internal static unsafe int _st_databar_row(void* hBarcode, int nRow, ushort* runs, int n)
    {
        int found = 0;
        int* w = stackalloc int[14];
        int* values = stackalloc int[4];
        int* e = stackalloc int[32];
        sbyte* text = stackalloc sbyte[24];
        int pos = runs[0];
        for (int b = 1; b + 44 < n; pos += runs[b] + runs[b + 1], b += 2)
        {
            int width = 0, k, c;
            for (k = 0; k < 45; k++)
                width += runs[b + k];
            // Omnidirectional: elements 1-45 are 95 modules; the finders at 10 and 31 (reversed)
            float module = width / 95f;
            tagRSS14Barcode omni;
            int finders = 0;
            for (int f = 0; f < 2; f++)
            {
                int* v = f == 0 ? &omni.I_1 : &omni.I_2;
                *v = -1;
                if (_st_rss_widths(runs, b - 1 + (f == 0 ? 10 : 31), 5, 15, f, w) != 0)
                    for (int p = 0; p < 9; p++)
                    {
                        for (k = 0; k < 5 && w[k] == RssFinders[p * 5 + k] - '0'; k++) ;
                        if (k == 5)
                            *v = p;
                    }
                finders += *v >= 0 ? 1 : 0;
            }
            if (finders == 2 && fabs(runs[b] - module) <= module / 2 + 1)
            {
                // Characters 1 and 3 outside (16 modules), 2 and 4 inside; 2 and 3 reversed
                int* start = stackalloc int[4] { 2, 15, 36, 23 };
                for (c = 0; c < 4; c++)
                {
                    if (_st_rss_widths(runs, b - 1 + start[c], 8, c % 2 == 0 ? 16 : 15, c == 1 || c == 2 ? 1 : 0, e + 8 * c) == 0
                        || (values[c] = _st_rss_value(e + 8 * c, 8, c % 2 == 0 ? 0 : 5, c % 2 == 0 ? 5 : 4,
                            rssOddModules, rssOddWidest, rssEvenWidest, rssGroupSum, rssGroupT, c % 2, c % 2)) < 0)
                        break;
                    StoreChecksumSegment(hBarcode, &omni, e + 8 * c, c + 1);
                }
                if (c == 4 && ValidateChecksum(hBarcode, &omni) != 0)
                {
                    long value = (1597L * values[0] + values[1]) * 4537077L + 1597L * values[2] + values[3];
                    _st_rss_digits(value % 10000000000000L, omni.code);
                    AppendCheckDigit(hBarcode, &omni);
                    if (_st_rss_add(hBarcode, omni.code, "DATABAR", nRow, pos, pos + width, runs, n, text) >= 0)
                        found++;
                    continue;
                }
            }
            // Limited: elements 1-45 are 73 modules; characters of 26 at 2 and 30, check at 16
            tagRSSLimitedBarcode limited;
            if (IsSegmentWidthValid(hBarcode, nRow, (uint)pos, runs, (uint)b, (uint)n, 0, 0) == 0)
                continue;
            for (c = 0; c < 2; c++)
            {
                if (_st_rss_widths(runs, b + 1 + 28 * c, 14, 26, 0, e + 14 * c) == 0
                    || (values[c] = _st_rss_value(e + 14 * c, 14, 0, 7, ltdOddModules, ltdOddWidest, ltdEvenWidest, ltdGroupSum, ltdEvenT, 0, 0)) < 0)
                    break;
                StoreLimitedChecksum(hBarcode, &limited, e + 14 * c, c + 1);
            }
            if (c < 2 || _st_rss_widths(runs, b + 15, 14, 18, 0, w) == 0)
                continue;
            int check = (limited.hashChar[0] + limited.hashChar[1]) % 89;
            for (k = 0; k < 14 && w[k] == ltdChecks[check * 14 + k] - '0'; k++) ;
            if (k < 14)
                continue;
            _st_rss_digits((2013571L * values[0] + values[1]) % 2015133531096L, limited.code);
            AppendLimitedCheckDigit(hBarcode, &limited);
            width = 0;
            for (k = 0; k < 45; k++)
                width += runs[b + k];
            if (_st_rss_add(hBarcode, limited.code, "DATABARLIMITED", nRow, pos, pos + width, runs, n, text) >= 0)
                found++;
        }
        return found;
    }

    // The 13 digits of value into code
    private static unsafe void _st_rss_digits(long value, sbyte* code)
    {
        for (int i = 12; i >= 0; i--, value /= 10)
            code[i] = (sbyte)('0' + value % 10);
    }

    // Adds "(01)" and the 14 digits of code as a result of the type.
    private static unsafe int _st_rss_add(void* hBarcode, sbyte* code, string type, int nRow, int p0, int p1, ushort* runs, int n, sbyte* text)
    {
        text[0] = (sbyte)'(';
        text[1] = (sbyte)'0';
        text[2] = (sbyte)'1';
        text[3] = (sbyte)')';
        strcpy(text + 4, code);
        return _st_add_line_bar_code(hBarcode, text, type, nRow, p0, p1, runs, n, 0);
    }
}
