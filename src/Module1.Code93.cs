internal partial class Module1
{
    // The module widths of Code 93 values 0-46 (ANSI/AIM BC5, Table 2), then the start/stop
    // character 47. Values 0-42 are the characters of Code39Chars; 43-46 are the shifts ($) (%)
    // (/) (+).
    private static readonly string[] code93Patterns =
    {
        "131112", "111213", "111312", "111411", "121113", "121212", "121311", "111114", "131211", "141111",
        "211113", "211212", "211311", "221112", "221211", "231111", "112113", "112212", "112311", "122112",
        "132111", "111123", "111222", "111321", "121122", "131121", "212112", "212211", "211122", "211221",
        "221121", "222111", "112122", "112221", "122121", "123111", "121131", "311112", "311211", "321111",
        "112131", "113121", "211131", "121221", "312111", "311121", "122211", "111141"
    };
    private const int Code93StartStop = 47;

    /// <summary>
    /// The Code 93 value (0-47) of the six elements at the address runs, or -1. The widths go to
    /// barInfo (count at 0, widths at 10668, tolerance half a module at 10664), are corrected by
    /// the bar offset at 10800, and give the character edge to similar edge in modules of nine;
    /// ValidateBarWidths then tests them against its module widths.
    /// </summary>
    internal static unsafe int generic1d_char_check(void* hBarcode, int runs, taglinearSearch* barInfo)
    {
        byte* info = (byte*)barInfo;
        ushort* widths = (ushort*)(info + 10668);
        int* modules = stackalloc int[6];
        int width = 0, k;
        *(int*)info = 6;
        for (k = 0; k < 6; k++)
            widths[k] = ((ushort*)runs)[k];
        if (ApplyBarOffset(hBarcode, barInfo) != 0)
            return -1;
        for (k = 0; k < 6; k++)
            width += widths[k];
        *(float*)(info + 10664) = width / 18f;
        for (int v = 0; v < code93Patterns.Length; v++)
        {
            string p = code93Patterns[v];
            for (k = 0; k < 4 && p[k] + p[k + 1] - 2 * '0' == ((widths[k] + widths[k + 1]) * 18 + width) / (2 * width); k++)
                modules[k] = p[k] - '0';
            if (k < 4)
                continue;
            modules[4] = p[4] - '0';
            modules[5] = p[5] - '0';
            if (ValidateBarWidths(hBarcode, barInfo, modules, v) == 0)
                return v;
        }
        return -1;
    }

    /// <summary>
    /// The number of symbols between the start and the stop character of the barCLen values in
    /// barS, or -1 where they are not framed by both or fewer than newCodeLen stand between.
    /// </summary>
    internal static unsafe int CountCode93Symbols(void* hBarcode, sbyte* barS, int barCLen, int newCodeLen)
    {
        if (barCLen < 2 || barS[0] != Code93StartStop || barS[barCLen - 1] != Code93StartStop || barCLen - 2 < newCodeLen)
            return -1;
        return barCLen - 2;
    }

    /// <summary>
    /// Turns the Code 93 values in symbols (the start character, the data, the check characters
    /// C and K; length of them) into the text they hold, in place: the shift pairs through
    /// DecodeExtendedCharacter, the start and check characters dropped.
    /// </summary>
    internal static unsafe void DecodeCode93Text(void* hBarcode, sbyte* symbols, int length)
    {
        int mode = 0, len = 0;
        for (int k = 1; k < length - 2; k++)
        {
            int v = symbols[k];
            if (v > 42)
            {
                mode = v;
                continue;
            }
            int ch = Code39Chars[v];
            if (mode != 0)
                ch = DecodeExtendedCharacter(ch, &mode);
            symbols[len++] = (sbyte)ch;
        }
        symbols[len] = 0;
    }

    /// <summary>
    /// Reads the Code 93 characters from the start character at runs[i] (the run buffer at
    /// barInfo + 2112) to the stop character, its termination bar and a quiet zone, each about
    /// charWidth wide, into dest. Returns the number of characters with start and stop, and the
    /// index of the termination bar in *stop; 0 when none is read.
    /// </summary>
    private static unsafe int _st_code93_read(void* hBarcode, taglinearSearch* barInfo, ushort* runs, int n, int i, int charWidth, int quiet, sbyte* dest, int* stop)
    {
        barInfo->barCLen = 0;
        int j = i, c = Code93StartStop;
        do
        {
            if (j + 7 >= n || barInfo->barCLen >= 1023)
                return 0;
            int w = runs[j] + runs[j + 1] + runs[j + 2] + runs[j + 3] + runs[j + 4] + runs[j + 5];
            c = generic1d_read_func(hBarcode, barInfo, j);
            if (c < 0 || abs(w - charWidth) * 4 > charWidth)
                return 0;
            barInfo->barS[barInfo->barCLen++] = (sbyte)c;
            j += 6;
        } while (c != Code93StartStop || barInfo->barCLen == 1);
        if (runs[j] * 9 > charWidth * 2 || (j + 1 < n && runs[j + 1] < quiet) || ComputeLinearResult(hBarcode, barInfo) < 0)
            return 0;
        *stop = j;
        for (int k = 0; k < barInfo->barCLen; k++)
            dest[k] = barInfo->barS[k];
        return barInfo->barCLen;
    }

    /// <summary>
    /// Reads the Code 93 symbols in the runs of line nRow: a start character after a quiet zone
    /// (QuietZoneSize, or half a character) or the end of the line, read once as measured and
    /// once with the bars a pixel thinner (ink spread); SelectLinearCandidate keeps a reading
    /// whose check characters C and K hold and DecodeCode93Text gives its text, full ASCII through
    /// the shifts. Returns the number of symbols added.
    /// </summary>
    internal static unsafe int _st_code93_row(void* hBarcode, int nRow, ushort* runs, int n)
    {
        int found = 0, stop = 0, stop2 = 0;
        taglinearSearch* barInfo = (taglinearSearch*)calloc(1, (ulong)sizeof(taglinearSearch));
        if (barInfo == null)
            return 0;
        *(int*)((byte*)barInfo + 2112) = (int)runs;
        int pos = runs[0];
        for (int i = 1; i + 19 < n; pos += runs[i] + runs[i + 1], i += 2)
        {
            *(int*)((byte*)barInfo + 10800) = 0;
            if (generic1d_read_func(hBarcode, barInfo, i) != Code93StartStop)
                continue;
            int charWidth = runs[i] + runs[i + 1] + runs[i + 2] + runs[i + 3] + runs[i + 4] + runs[i + 5];
            int quiet = _st_quiet_size(hBarcode, charWidth);
            if (i > 1 && runs[i - 1] < quiet)
                continue;

            // Start, data, C, K and stop, as measured and with the ink spread taken off; a
            // reading that fails, or differs in length, gets a K that no sum gives.
            barInfo->newCodeLen = 2;
            int len = _st_code93_read(hBarcode, barInfo, runs, n, i, charWidth, quiet, barInfo->banhei, &stop);
            *(int*)((byte*)barInfo + 10800) = -1;
            int len2 = _st_code93_read(hBarcode, barInfo, runs, n, i, charWidth, quiet, barInfo->wwush, &stop2);
            if (len == 0 && len2 == 0)
                continue;
            barInfo->S_Len = len != 0 ? len : len2;
            if (len2 != barInfo->S_Len)
                barInfo->wwush[barInfo->S_Len - 2] = Code93StartStop;
            if (len == 0)
            {
                barInfo->banhei[barInfo->S_Len - 2] = Code93StartStop;
                stop = stop2;
            }
            if (SelectLinearCandidate(hBarcode, barInfo) != 0)
                continue;
            int end = pos;
            for (int k = i; k <= stop; k++)
                end += runs[k];
            if (_st_add_line_bar_code(hBarcode, barInfo->banhei, "CODE93", nRow, pos, end, runs, n, 0) >= 0)
                found++;
            // Go on after the symbol.
            for (; i < stop - 1; i += 2)
                pos += runs[i] + runs[i + 1];
        }
        free(barInfo);
        return found;
    }
}
