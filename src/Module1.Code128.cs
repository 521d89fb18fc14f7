internal partial class Module1
{
    // The six element widths (bar first) of Code 128 values 0-105 (ISO/IEC 15417, Table 1), then
    // the first six of the stop character 2331112, which no value has.
    private static readonly string[] code128Patterns =
    {
        "212222", "222122", "222221", "121223", "121322", "131222", "122213", "122312", "132212", "221213",
        "221312", "231212", "112232", "122132", "122231", "113222", "123122", "123221", "223211", "221132",
        "221231", "213212", "223112", "312131", "311222", "321122", "321221", "312212", "322112", "322211",
        "212123", "212321", "232121", "111323", "131123", "131321", "112313", "132113", "132311", "211313",
        "231113", "231311", "112133", "112331", "132131", "113123", "113321", "133121", "313121", "211331",
        "231131", "213113", "213311", "213131", "311123", "311321", "331121", "312113", "312311", "332111",
        "314111", "221411", "431111", "111224", "111422", "121124", "121421", "141122", "141221", "112214",
        "112412", "122114", "122411", "142112", "142211", "241211", "221114", "413111", "241112", "134111",
        "111242", "121142", "121241", "114212", "124112", "124211", "411212", "421112", "421211", "212141",
        "214121", "412121", "111143", "111341", "131141", "114113", "114311", "411113", "411311", "113141",
        "114131", "311141", "411131", "211412", "211214", "211232", "233111"
    };
    private const int Code128StartA = 103;
    private const int Code128Stop = 106;

    /// <summary>
    /// The value (0-106) of the Code 128 character whose six elements, bar first, start at runs,
    /// or -1. Its four sums of neighbouring elements (edge to similar edge) give it in modules of
    /// the 11-module character; where two characters share them, the width of the bars decides.
    /// </summary>
    internal static unsafe int _st_code128_char(ushort* runs)
    {
        int width = 0, k;
        for (k = 0; k < 6; k++)
            width += runs[k];
        if (width == 0)
            return -1;
        int* e = stackalloc int[4];
        for (k = 0; k < 4; k++)
            e[k] = ((runs[k] + runs[k + 1]) * 22 + width) / (2 * width);
        int bars = runs[0] + runs[2] + runs[4];
        int best = -1, bestDiff = int.MaxValue;
        for (int v = 0; v < code128Patterns.Length; v++)
        {
            string p = code128Patterns[v];
            for (k = 0; k < 4 && p[k] + p[k + 1] - 2 * '0' == e[k]; k++) ;
            if (k < 4)
                continue;
            int diff = abs(bars * 11 - (p[0] + p[2] + p[4] - 3 * '0') * width);
            if (diff < bestDiff)
            {
                best = v;
                bestDiff = diff;
            }
        }
        return best;
    }

    /// <summary>
    /// Reads the Code 128 symbols in the runs of line nRow: a start character after a quiet zone
    /// (QuietZoneSize, or half a character) or the end of the line, characters of its width up to
    /// the stop pattern and a quiet zone behind it, and the mod-103 check character, which is not
    /// shown. Code sets A, B and C with their latches and shifts; FNC4 adds 128 to the character
    /// that follows; a leading FNC1 (GS1-128) is dropped and a later one gives 0x1D. With
    /// WeightLongerBarcodes the longer of two values read across the same place stays.
    /// Returns the number of symbols added.
    /// </summary>
    internal static unsafe int _st_code128_row(void* hBarcode, int nRow, ushort* runs, int n)
    {
        int found = 0;
        int* values = stackalloc int[n / 6 + 2];
        sbyte* text = stackalloc sbyte[n / 3 + 2];

        int pos = runs[0];
        for (int i = 1; i + 13 < n; pos += runs[i] + runs[i + 1], i += 2)
        {
            int c = _st_code128_char(runs + i);
            if (c < Code128StartA || c == Code128Stop)
                continue;
            int charWidth = 0;
            for (int k = 0; k < 6; k++)
                charWidth += runs[i + k];
            int quiet = _st_quiet_size(hBarcode, charWidth);
            if (i > 1 && runs[i - 1] < quiet)
                continue;

            // Characters up to the stop pattern
            int count = 0, j = i, end = pos;
            while (c >= 0 && c != Code128Stop)
            {
                int w = 0;
                for (int k = 0; k < 6; k++)
                    w += runs[j + k];
                if (abs(w - charWidth) * 4 > charWidth || j + 13 >= n)
                {
                    c = -1;
                    break;
                }
                values[count++] = c;
                end += w;
                j += 6;
                c = _st_code128_char(runs + j);
            }
            if (c < 0 || count < 2 || IsValidRunPattern(hBarcode, runs + j) == 0
                || HasQuietZone(hBarcode, runs, (uint)(j + 6), (uint)n, (uint)quiet, charWidth / 11.0) == 0)
                continue;
            end += runs[j] + runs[j + 1] + runs[j + 2] + runs[j + 3] + runs[j + 4] + runs[j + 5] + runs[j + 6];

            int sum = values[0];
            for (int k = 1; k < count - 1; k++)
                sum += k * values[k];
            if (sum % 103 != values[count - 1])
                continue;

            int set = values[0] - Code128StartA, shift = -1, high = 0, len = 0;
            for (int k = 1; k < count - 1; k++)
            {
                int v = values[k];
                int cur = shift >= 0 ? shift : set;
                shift = -1;
                if (v == 102)
                {
                    if (k > 1)
                        text[len++] = 0x1D;
                }
                else if (cur == 2)
                {
                    if (v < 100)
                    {
                        text[len++] = (sbyte)('0' + v / 10);
                        text[len++] = (sbyte)('0' + v % 10);
                    }
                    else
                        set = 101 - v;
                }
                else if (v < 96)
                {
                    text[len++] = (sbyte)((cur == 0 && v >= 64 ? v - 64 : v + 32) + high);
                    high = 0;
                }
                else if (v == 98)
                    shift = 1 - cur;
                else if (v == 99)
                    set = 2;
                else if (v == 100 + cur)
                    set = 1 - cur;
                else if (v == 101 - cur)
                    high = 128;
            }
            text[len] = 0;

            if (_st_add_line_bar_code(hBarcode, text, "CODE128", nRow, pos, end, runs, n, _st_setting(hBarcode, "WeightLongerBarcodes")) >= 0)
                found++;
            // Go on after the symbol.
            for (; i < j + 6; i += 2)
                pos += runs[i] + runs[i + 1];
        }
        return found;
    }
}
