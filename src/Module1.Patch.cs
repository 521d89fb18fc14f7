internal partial class Module1
{
    // DecodeBitPattern's element classes, set for patch codes: a wide bar is 2.5 narrow ones
    // (Kodak's patch code: wide bars 0.2 in, narrow bars and spaces 0.08 in), and a run matches
    // within 0.4 of a narrow width (and a pixel), which keeps a narrow run (0.4 narrow once
    // divided by the ratio) from passing as wide at narrow widths of 6 pixels and more.
    private static double patchTolerance = 0.4;
    private static double patchWideRatio = 2.5;

    // The patch codes and the wide bars of each (DecodeBitPattern's code, first element 0x40)
    private const string PatchNames = "1234T6";
    private static readonly int[] patchPatterns = { 0x50, 0x41, 0x44, 0x14, 0x11, 0x05 };

    /// <summary>
    /// Reads the patch codes in the runs of line nRow: four bars, two wide and two narrow, with
    /// narrow spaces between quiet zones (QuietZoneSize, or half the patch) or the ends of the
    /// line. Each is added with its name (1, 2, 3, 4, T or 6) as value. A patch read backwards is
    /// another one (1 and 6, 3 and T), so they are read left to right and top to bottom only.
    /// Returns the number added.
    /// </summary>
    internal static unsafe int _st_patch_row(void* hBarcode, int nRow, ushort* runs, int n)
    {
        int found = 0;
        int d = *(ushort*)((byte*)hBarcode + StateScanDirection);
        if (d == 4 || d == 8)
            return 0;
        sbyte* text = stackalloc sbyte[2];
        int pos = runs[0];
        for (int i = 1; i + 7 <= n; pos += runs[i] + runs[i + 1], i += 2)
        {
            int width = 0, k;
            for (k = 0; k < 7; k++)
                width += runs[i + k];
            int quiet = _st_quiet_size(hBarcode, width);
            if ((i > 1 && runs[i - 1] < quiet) || (i + 7 < n && runs[i + 7] < quiet))
                continue;
            // Two wide bars of 2.5 and five narrow elements make ten narrow widths.
            int code = DecodeBitPattern(hBarcode, runs, (uint)i, width / 10f, n, 0);
            for (k = 0; k < patchPatterns.Length && patchPatterns[k] != code; k++) ;
            if (k == patchPatterns.Length)
                continue;
            text[0] = (sbyte)PatchNames[k];
            text[1] = 0;
            if (_st_add_line_bar_code(hBarcode, text, "PATCH", nRow, pos, pos + width, runs, n, 0) >= 0)
                found++;
        }
        return found;
    }
}
