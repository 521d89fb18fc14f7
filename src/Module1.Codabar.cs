internal partial class Module1
{
    // Codabar characters and their wide elements (ComputeParityMasks' mask >> 2, first element
    // 0x40), EN 798
    private const string CodabarChars = "0123456789-$:/.+ABCD";
    private static readonly int[] codabarPatterns =
    {
        0x03, 0x06, 0x09, 0x60, 0x12, 0x42, 0x21, 0x24, 0x30, 0x48, 0x0C, 0x18, 0x45, 0x51, 0x54, 0x15, 0x1A, 0x29, 0x0B, 0x0E
    };

    /// <summary>
    /// The Codabar character (index into CodabarChars) whose seven elements, bar first, start at
    /// runs, or -1: of ComputeParityMasks' two readings (two wide elements, or three), the one
    /// that is a character and whose wide elements are at least half as wide again as every
    /// narrow one.
    /// </summary>
    private static unsafe int _st_codabar_char(ushort* runs)
    {
        int* masks = stackalloc int[2];
        masks[1] = ComputeParityMasks(runs, 1, ushort.MaxValue, masks);
        for (int m = 0; m < 2; m++)
        {
            int k, i, narrow = 0, wide = ushort.MaxValue;
            for (k = 0; k < codabarPatterns.Length && codabarPatterns[k] != masks[m] >> 2; k++) ;
            if (masks[m] <= 0 || k == codabarPatterns.Length)
                continue;
            for (i = 0; i < 7; i++)
            {
                if ((codabarPatterns[k] & 0x40 >> i) != 0)
                    wide = MinOf(wide, runs[i]);
                else
                    narrow = MaxOf(narrow, runs[i]);
            }
            if (wide * 2 >= narrow * 3)
                return k;
        }
        return -1;
    }

    /// <summary>
    /// Reads the Codabar symbols in the runs of line nRow: a start character A-D after a quiet
    /// zone (QuietZoneSize, or half a character) or the end of the line, characters of about its
    /// width each behind a gap narrower than that quiet zone, and a stop character A-D before the
    /// next quiet zone. ShowCodabarStartStop keeps the start and stop letters in the value.
    /// Returns the number of symbols added.
    /// </summary>
    internal static unsafe int _st_codabar_row(void* hBarcode, int nRow, ushort* runs, int n)
    {
        int found = 0;
        sbyte* text = stackalloc sbyte[n / 8 + 2];
        int pos = runs[0];
        for (int i = 1; i + 15 < n; pos += runs[i] + runs[i + 1], i += 2)
        {
            int c = _st_codabar_char(runs + i);
            if (c < 16)
                continue;
            int charWidth = 0;
            for (int k = 0; k < 7; k++)
                charWidth += runs[i + k];
            int quiet = _st_quiet_size(hBarcode, charWidth);
            if (i > 1 && runs[i - 1] < quiet)
                continue;

            // Characters up to the next quiet zone or the end of the line
            int len = 0, j = i, end = pos;
            while (c >= 0)
            {
                int w = 0;
                for (int k = 0; k < 7; k++)
                    w += runs[j + k];
                if (abs(w - charWidth) * 4 > charWidth)
                {
                    c = -1;
                    break;
                }
                text[len++] = (sbyte)CodabarChars[c];
                end += w;
                if (j + 15 >= n || runs[j + 7] >= quiet)
                    break;
                end += runs[j + 7];
                j += 8;
                c = _st_codabar_char(runs + j);
            }
            if (c < 16 || len < 2)
                continue;
            int first = 0;
            if (_st_setting(hBarcode, "ShowCodabarStartStop") == 0)
            {
                first = 1;
                len--;
            }
            text[len] = 0;
            if (_st_add_line_bar_code(hBarcode, text + first, "CODABAR", nRow, pos, end, runs, n, 0) >= 0)
                found++;
            // Go on after the symbol.
            for (; i < j + 6; i += 2)
                pos += runs[i] + runs[i + 1];
        }
        return found;
    }
}
