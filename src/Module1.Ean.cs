internal partial class Module1
{
    // The module widths of the EAN/UPC digits as the runs meet them, first element first: rows
    // 0-9 the L (left, and as R right) codes, rows 10-19 the G codes, which are L reversed.
    private static readonly int[] upcTable = BuildUpcTable();

    private static int[] BuildUpcTable()
    {
        string[] l = { "3211", "2221", "2122", "1411", "1132", "1231", "1114", "1312", "1213", "3112" };
        int[] table = new int[80];
        for (int d = 0; d < 10; d++)
        {
            for (int j = 0; j < 4; j++)
            {
                table[d * 4 + j] = l[d][j] - '0';
                table[40 + d * 4 + j] = l[d][3 - j] - '0';
            }
        }
        return table;
    }

    // The L ('e') and G ('o') codes of EAN-13's left half for each first digit
    private static readonly string[] ean13Parity = { "eeeeee", "eeoeoo", "eeooeo", "eeoooe", "eoeeoo", "eooeeo", "eoooee", "eoeoeo", "eoeooe", "eooeoe" };
    // UPC-E's codes for each check digit under number system 0 (system 1 swaps e and o); the
    // last five are also those of a 5-digit add-on for each of its check values.
    private static readonly string[] upceParity = { "oooeee", "ooeoee", "ooeeoe", "ooeeeo", "oeooee", "oeeooe", "oeeeoo", "oeoeoe", "oeoeeo", "oeeoeo" };

    /// <summary>
    /// Classifies the digit at runs[index] by rounding each of its four runs to iModuleSize.
    /// Returns its row of upc_table, or -1.
    /// </summary>
    internal static unsafe int ClassifyEanDigitByModules(void* hBarcode, ushort* runs, int iRow, uint index, float iModuleSize, uint length, int* upc_table, int* even_ch, int* odd_ch)
    {
        ushort* w = stackalloc ushort[4];
        if (index + 3 >= length || iModuleSize <= 0)
            return -1;
        for (int j = 0; j < 4; j++)
            w[j] = (ushort)MaxOf(1, (int)(runs[index + j] / iModuleSize + 0.5f));
        return MatchDigitPattern(hBarcode, upc_table, w);
    }

    /// <summary>
    /// Classifies the digit at runs[index] edge to similar edge: its two sums of neighbouring
    /// runs in sevenths of the digit give the candidates, and of those the one whose bars come
    /// closest to the measured ones. Returns its row of upc_table, or -1.
    /// </summary>
    internal static unsafe int ClassifyEanDigitByEdges(void* hBarcode, ushort* runs, int iRow, uint index, float iModuleSize, uint length, int* upc_table, int* even_ch, int* odd_ch)
    {
        ushort* w = stackalloc ushort[4];
        if (index + 3 >= length)
            return -1;
        ushort* r = runs + index;
        int width = r[0] + r[1] + r[2] + r[3];
        if (width == 0)
            return -1;
        int e1 = ((r[0] + r[1]) * 14 + width) / (2 * width);
        int e2 = ((r[1] + r[2]) * 14 + width) / (2 * width);
        int best = -1, bestDiff = int.MaxValue;
        for (int w1 = 1; w1 <= 4; w1++)
        {
            w[0] = (ushort)(e1 - w1);
            w[1] = (ushort)w1;
            w[2] = (ushort)(e2 - w1);
            w[3] = (ushort)(7 - e1 - w[2]);
            int rc = e1 > w1 && e2 > w1 && 7 - e1 - w[2] > 0 ? MatchDigitPattern(hBarcode, upc_table, w) : -1;
            int diff = abs((r[1] + r[3]) * 7 - (w[1] + w[3]) * width);
            if (rc >= 0 && diff < bestDiff)
            {
                best = rc;
                bestDiff = diff;
            }
        }
        return best;
    }

    // Nonzero when the count runs from runs[k] are each about one module wide.
    private static unsafe int _st_ean_guard(ushort* runs, int k, int count, float module)
    {
        for (int j = 0; j < count; j++)
            if (fabs(runs[k + j] - module) > module / 2 + 1)
                return 0;
        return 1;
    }

    // Reads count digits of seven modules (guard the module of the guard), each four runs and
    // step runs apart, from runs[k] into digits and their codes ('e' L or R, 'o' G) into parity.
    // Returns 0, or -1 where one is not read.
    private static unsafe int _st_ean_digits(void* hBarcode, ushort* runs, int nRow, int k, int n, int count, int step, float guard, sbyte* digits, sbyte* parity)
    {
        int even, odd;
        fixed (int* table = upcTable)
        {
            for (int d = 0; d < count; d++, k += step)
            {
                if (k + 3 >= n)
                    return -1;
                float module = (runs[k] + runs[k + 1] + runs[k + 2] + runs[k + 3]) / 7f;
                if (fabs(module - guard) * 4 > guard)
                    return -1;
                int rc = DecodeEanDigit(hBarcode, runs, nRow, (uint)k, module, (uint)n, table, &even, &odd);
                if (rc < 0)
                    return -1;
                digits[d] = (sbyte)('0' + rc % 10);
                parity[d] = (sbyte)(rc < 10 ? 'e' : 'o');
            }
        }
        return 0;
    }

    // The check digit that the mod-10 weights 3, 1, 3 ... from the last digit give digits[0..count)
    private static unsafe int _st_upc_check(sbyte* digits, int count)
    {
        int sum = 0;
        for (int k = 0; k < count; k++)
            sum += (digits[count - 1 - k] - '0') * (k % 2 == 0 ? 3 : 1);
        return (10 - sum % 10) % 10;
    }

    /// <summary>
    /// ReadEAN13Supplemental: reads a 5- or 2-digit add-on whose guard starts at runs[k], after
    /// the symbol's quiet zone, and appends its digits to text at len. Returns the new length,
    /// with *end moved behind the add-on, or len when there is none.
    /// </summary>
    private static unsafe int _st_ean_addon(void* hBarcode, int nRow, ushort* runs, int n, int k, float module, sbyte* text, int len, int* end)
    {
        sbyte* parity = stackalloc sbyte[6];
        if (k + 13 >= n || _st_ean_guard(runs, k, 2, module) == 0 || fabs(runs[k + 2] - 2 * module) > module)
            return len;
        for (int count = 5; count >= 2; count -= 3)
        {
            int last = k + 3 + count * 6 - 2;
            if (last > n || (last < n && runs[last] < _st_quiet_size(hBarcode, (int)(7 * module)))
                || _st_ean_digits(hBarcode, runs, nRow, k + 3, n, count, 6, module, text + len, parity) != 0)
                continue;
            int value = 0, sum = 0;
            for (int d = 0; d < count; d++)
            {
                value = value * 10 + text[len + d] - '0';
                sum += (text[len + d] - '0') * (d % 2 == 0 ? 3 : 9);
            }
            string codes = count == 5 ? upceParity[sum % 10].Substring(1) : "eo"[value % 4 / 2].ToString() + "eo"[value % 2];
            if (new string(parity, 0, count) != codes)
                continue;
            for (int j = k - 1; j < last; j++)
                *end += runs[j];
            return len + count;
        }
        return len;
    }

    /// <summary>
    /// Reads the EAN-13, UPC-A, EAN-8 and UPC-E symbols that their settings ask for in the runs of
    /// line nRow: a 1-1-1 guard after a quiet zone, the left digits, for EAN/UPC-A the 1-1-1-1-1
    /// centre guard, the right digits (R codes) and the end guard, for UPC-E a 1-1-1-1-1-1 end
    /// guard, then a quiet zone; the mod-10 check digit. EAN-13's first digit comes from the codes
    /// of its left half; UPC-A is an EAN-13 starting with 0, reported as 12 digits while ReadUPCA
    /// is set. UPC-E is reported expanded to 13 digits when ConvertUPCEToEAN13 is set.
    /// Returns the number of symbols added.
    /// </summary>
    internal static unsafe int _st_ean_row(void* hBarcode, int nRow, ushort* runs, int n)
    {
        int found = 0;
        sbyte* digits = stackalloc sbyte[14];
        sbyte* parity = stackalloc sbyte[14];
        sbyte* text = stackalloc sbyte[20];
        int pos = runs[0];
        for (int i = 1; i + 33 < n; pos += runs[i] + runs[i + 1], i += 2)
        {
            float module = (runs[i] + runs[i + 1] + runs[i + 2]) / 3f;
            int quiet = _st_quiet_size(hBarcode, (int)(7 * module));
            if (_st_ean_guard(runs, i, 3, module) == 0 || (i > 1 && runs[i - 1] < quiet))
                continue;
            // EAN-13 and UPC-A, EAN-8, UPC-E: digits left and right of the centre guard
            for (int kind = 0; kind < 3; kind++)
            {
                int left = kind == 1 ? 4 : 6, right = kind == 2 ? 0 : left;
                if (_st_setting(hBarcode, kind == 0 ? "ReadEAN13" : kind == 1 ? "ReadEAN8" : "ReadUPCE") == 0
                    && (kind != 0 || _st_setting(hBarcode, "ReadUPCA") == 0))
                    continue;
                int k = i + 3 + 4 * left;
                if (_st_ean_digits(hBarcode, runs, nRow, i + 3, n, left, 4, module, digits, parity) != 0 || k + 6 > n)
                    continue;
                if (right > 0)
                {
                    if (_st_ean_guard(runs, k, 5, module) == 0
                        || _st_ean_digits(hBarcode, runs, nRow, k + 5, n, right, 4, module, digits + left, parity + left) != 0)
                        continue;
                    k += 5 + 4 * right;
                    if (k + 3 > n || _st_ean_guard(runs, k, 3, module) == 0)
                        continue;
                    k += 3;
                }
                else if (_st_ean_guard(runs, k, 6, module) == 0)
                    continue;
                else
                    k += 6;
                if (k < n && runs[k] < quiet)
                    continue;

                string type;
                int len = 0, c;
                if (kind == 0)
                {
                    string codes = new string(parity, 0, 12);
                    for (c = 0; c < 10 && codes != ean13Parity[c] + "eeeeee"; c++) ;
                    if (c == 10)
                        continue;
                    type = c == 0 && _st_setting(hBarcode, "ReadUPCA") != 0 ? "UPCA" : "EAN13";
                    if (type == "EAN13")
                        text[len++] = (sbyte)('0' + c);
                    for (int d = 0; d < 12; d++)
                        text[len++] = digits[d];
                    if (_st_upc_check(text, len - 1) != text[len - 1] - '0' || (type == "EAN13" && _st_setting(hBarcode, "ReadEAN13") == 0))
                        continue;
                }
                else if (kind == 1)
                {
                    if (ValidateEan8Checksum(hBarcode, digits, parity) != 0)
                        continue;
                    type = "EAN8";
                    for (; len < 8; len++)
                        text[len] = digits[len];
                }
                else
                {
                    // The codes give the number system and the check digit.
                    string codes = new string(parity, 0, 6);
                    int system;
                    for (c = 0, system = -1; c < 20 && system < 0; c++)
                    {
                        string ns0 = upceParity[c % 10];
                        if (codes == (c < 10 ? ns0 : ns0.Replace('e', 'x').Replace('o', 'e').Replace('x', 'o')))
                            system = c / 10;
                    }
                    if (system < 0)
                        continue;
                    c = (c - 1) % 10;
                    // UPC-A: the number system, then the digits the last one of UPC-E puts in place
                    int last = digits[5] - '0';
                    string pattern = last <= 2 ? "01260000345" : last == 3 ? "01230000045" : last == 4 ? "01234000005" : "01234500006";
                    text[len++] = (sbyte)'0';
                    for (int d = 0; d < 11; d++)
                        text[len++] = d == 0 ? (sbyte)('0' + system) : pattern[d] == '0' ? (sbyte)'0' : digits[pattern[d] - '1'];
                    if (_st_upc_check(text + 1, 11) != c)
                        continue;
                    text[len++] = (sbyte)('0' + c);
                    type = "UPCE";
                    if (_st_setting(hBarcode, "ConvertUPCEToEAN13") == 0)
                    {
                        len = 0;
                        text[len++] = (sbyte)('0' + system);
                        for (int d = 0; d < 6; d++)
                            text[len++] = digits[d];
                        text[len++] = (sbyte)('0' + c);
                    }
                }

                int end = pos;
                for (int j = i; j < k; j++)
                    end += runs[j];
                // Lines that miss the add-on's bars read the symbol without it: the longer stays.
                int addon = _st_setting(hBarcode, "ReadEAN13Supplemental");
                if (addon != 0)
                    len = _st_ean_addon(hBarcode, nRow, runs, n, k + 1, module, text, len, &end);
                text[len] = 0;
                if (_st_add_line_bar_code(hBarcode, text, type, nRow, pos, end, runs, n, addon) >= 0)
                    found++;
                // Go on after the symbol.
                for (; i + 2 < k; i += 2)
                    pos += runs[i] + runs[i + 1];
                break;
            }
        }
        return found;
    }
}
