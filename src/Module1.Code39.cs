internal partial class Module1
{
    // Code 39 characters in the order of their values, then the start/stop character '*'
    private const string Code39Chars = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ-. $/+%*";
    private const int Code39StartStop = 43;

    // The wide elements of each character above, as ComputeTopWidthPattern gives them
    private static readonly int[] code39Patterns =
    {
        0x034, 0x121, 0x061, 0x160, 0x031, 0x130, 0x070, 0x025, 0x124, 0x064,
        0x109, 0x049, 0x148, 0x019, 0x118, 0x058, 0x00D, 0x10C, 0x04C, 0x01C,
        0x103, 0x043, 0x142, 0x013, 0x112, 0x052, 0x007, 0x106, 0x046, 0x016,
        0x181, 0x0C1, 0x1C0, 0x091, 0x190, 0x0D0, 0x085, 0x184, 0x0C4, 0x0A8,
        0x0A2, 0x08A, 0x02A, 0x094
    };

    /// <summary>
    /// The value (0-43) of the Code 39 character whose nine elements, bar first, start at runs,
    /// or -1. Its three widest elements give the character; the widths must then hold it apart
    /// from the narrow ones.
    /// </summary>
    internal static unsafe int _st_code39_char(void* hBarcode, ushort* runs)
    {
        int* width = stackalloc int[9];
        ushort* sorted = stackalloc ushort[9];
        int* idxb = stackalloc int[5];
        int* idxw = stackalloc int[4];
        int i, j, k;
        for (i = 0; i < 9; i++)
        {
            width[i] = runs[i];
            sorted[i] = runs[i];
        }
        for (i = 0; i < 8; i++)
            CompareSwapAt(sorted, i);
        // The narrowest wide element is wider than the widest narrow one.
        if (sorted[2] <= sorted[3])
            return -1;

        int mask = ComputeTopWidthPattern(width, 0);
        for (k = 0; k < code39Patterns.Length && code39Patterns[k] != mask; k++) ;
        if (k == code39Patterns.Length)
            return -1;

        // Bars and spaces, each widest first
        for (i = 0; i < 5; i++)
        {
            for (j = i; j > 0 && runs[idxb[j - 1]] < runs[2 * i]; j--)
                idxb[j] = idxb[j - 1];
            idxb[j] = 2 * i;
        }
        for (i = 0; i < 4; i++)
        {
            for (j = i; j > 0 && runs[idxw[j - 1]] < runs[2 * i + 1]; j--)
                idxw[j] = idxw[j - 1];
            idxw[j] = 2 * i + 1;
        }
        // $ / + % have three wide spaces, every other character two wide bars and one wide space.
        if ((mask & 0x155) == 0 ? IsRunRatioValid(hBarcode, runs, idxb, idxw) == 0 : IsValidBarPattern(hBarcode, runs, idxb, idxw) == 0)
            return -1;
        return k;
    }

    /// <summary>
    /// Reads the Code 39 symbols in the runs of line nRow, each between two quiet zones
    /// (QuietZoneSize, or half a character) or the ends of the line, with the start/stop
    /// characters when Code39NeedStartStop asks for them, and a mod-43 check character when
    /// Code39Checksum does (kept with ShowCheckDigit). ExtendedCode39 reads the full ASCII pairs.
    /// Returns the number of symbols added.
    /// </summary>
    internal static unsafe int _st_code39_row(void* hBarcode, int nRow, ushort* runs, int n)
    {
        int found = 0;
        int needStartStop = _st_setting(hBarcode, "Code39NeedStartStop");
        int* values = stackalloc int[n / 10 + 2];
        sbyte* text = stackalloc sbyte[n / 10 + 2];

        int pos = runs[0];
        for (int i = 1; i + 9 < n; pos += runs[i] + runs[i + 1], i += 2)
        {
            int c = _st_code39_char(hBarcode, runs + i);
            if (c < 0 || (needStartStop != 0 && c != Code39StartStop))
                continue;
            int charWidth = 0;
            for (int k = 0; k < 9; k++)
                charWidth += runs[i + k];
            int quiet = _st_quiet_size(hBarcode, charWidth);
            if (i > 1 && runs[i - 1] < quiet)
                continue;

            // Characters up to the next quiet zone or the end of the line
            int count = 0, j = i, end = pos;
            while (c >= 0)
            {
                int w = 0;
                for (int k = 0; k < 9; k++)
                    w += runs[j + k];
                if (abs(w - charWidth) * 4 > charWidth)
                {
                    c = -1;
                    break;
                }
                values[count++] = c;
                end += w;
                if (j + 10 >= n || runs[j + 9] >= quiet)
                    break;
                end += runs[j + 9];
                j += 10;
                c = _st_code39_char(hBarcode, runs + j);
            }
            if (c < 0)
                continue;

            int first = 0, last = count - 1;
            if (values[first] == Code39StartStop && values[last] == Code39StartStop && last > first)
            {
                first++;
                last--;
            }
            else if (needStartStop != 0)
                continue;
            int k2;
            for (k2 = first; k2 <= last && values[k2] != Code39StartStop; k2++) ;
            if (k2 <= last || last < first)
                continue;
            if (_st_setting(hBarcode, "Code39Checksum") != 0)
            {
                int sum = 0;
                for (int k = first; k < last; k++)
                    sum += values[k];
                if (last == first || sum % 43 != values[last])
                    continue;
                if (_st_setting(hBarcode, "ShowCheckDigit") == 0)
                    last--;
            }

            int len = 0, mode = 0;
            for (int k = first; k <= last; k++)
            {
                int ch = Code39Chars[values[k]];
                if (_st_setting(hBarcode, "ExtendedCode39") != 0 && mode == 0 && k < last && values[k] >= 39 && values[k + 1] >= 10 && values[k + 1] <= 35)
                {
                    // $ % / + shift the letter that follows.
                    mode = ch == '$' ? 43 : ch == '%' ? 44 : ch == '/' ? 45 : 46;
                    continue;
                }
                if (mode != 0)
                    ch = DecodeExtendedCharacter(ch, &mode);
                text[len++] = (sbyte)ch;
            }
            text[len] = 0;

            if (_st_add_line_bar_code(hBarcode, text, "CODE39", nRow, pos, end, runs, n, 0) >= 0)
                found++;
            // Go on after the symbol.
            for (; i < j + 8; i += 2)
                pos += runs[i] + runs[i + 1];
        }
        return found;
    }
}
