internal partial class Module1
{
    /// <summary>
    /// Blowfish keeps its 18 round-key words first, so the four S-box tables start 18 × 4 = 72
    /// bytes into the context, where BlowfishF reads them.
    /// </summary>
    private const int BlowfishSBoxOffset = 72;
    /// <summary>
    /// Byte offset in the scanner state of the head of the corner list, stored as a 32-bit int and
    /// read back as a pointer; freeDataMatrixCorners and ContainsMatchingCorner both start their
    /// walk from it.
    /// </summary>
    private const int CornerListOffset = 3900;
    /// <summary>
    /// Byte offset in each corner record of the 32-bit link to the next record; a zero link ends
    /// the list.
    /// </summary>
    private const int CornerNextOffset = 40;
    /// <summary>
    /// Offsets of the barcode origin, which NormalizeBarcodeCoordinates subtracts from the corner
    /// points and then resets to zero.
    /// </summary>
    private const int BarcodeOriginXOffset = 52;
    private const int BarcodeOriginYOffset = 56;
    /// <summary>
    /// Integer scale factor; InitBarcodeState sets it to 1, and a value above 1 tells
    /// NormalizeBarcodeCoordinates the record was already scaled.
    /// </summary>
    private const int BarcodeScaleOffset = 8292;
    /// <summary>
    /// Module size stored as a double; IsMatchingCorner and NormalizeBarcodeCoordinates both
    /// compare it with 4.0.
    /// </summary>
    private const int BarcodeModuleSizeOffset = 8464;
    /// <summary>
    /// Key compared with the int at byte 24 of a corner in IsMatchingCorner; InitBarcodeState
    /// starts it at -1.
    /// </summary>
    private const int BarcodeMatchKeyOffset = 8480;
    /// <summary>
    /// The antilog table holds 255 ints from byte 0, so the log table starts at 255 × 4 = 1020;
    /// each later table holds 256 ints and starts 1024 bytes after the one before it.
    /// </summary>
    private const int DmecLogOffset = 1020;
    /// <summary>
    /// Scratch tables used by ComputeErrorCorrection for the per-symbol log terms, the computed
    /// sums, and the rows copied from those sums.
    /// </summary>
    private const int DmecTermOffset = 2044;
    private const int DmecSumOffset = 3068;
    private const int DmecProductOffset = 4092;

    /// <summary>
    /// Maps six width values to a code from 1 to 52, or to -1 when the sequence is not one of the
    /// listed patterns. Only sequences starting with 1 are accepted, and every listed pattern's six
    /// widths add up to 10. The nesting tests one value at a time, so {1,2,2,2,1,2} takes s[1]==2,
    /// then s[2]==2, then s[3]==2, and returns 21. Exactly six ints are read from s.
    /// </summary>
    internal static unsafe int _st_micropdf417_cluster_c(int* s)
    {
        if (s[0] == 1)
        {
            if (s[1] == 1)
            {
                if (s[2] == 1)
                {
                    if (s[3] == 1)
                    {
                        if ((s[4] == 2) && (s[5] == 4))
                        {
                            return 45;
                        }
                        if ((s[4] == 3) && (s[5] == 3))
                        {
                            return 44;
                        }
                    }
                    if (s[3] == 2)
                    {
                        if ((s[4] == 1) && (s[5] == 4))
                        {
                            return 46;
                        }
                        if ((s[4] == 2) && (s[5] == 3))
                        {
                            return 43;
                        }
                        if ((s[4] == 3) && (s[5] == 2))
                        {
                            return 42;
                        }
                    }
                    if (s[3] == 3)
                    {
                        if ((s[4] == 2) && (s[5] == 2))
                        {
                            return 41;
                        }
                        if ((s[4] == 3) && (s[5] == 1))
                        {
                            return 40;
                        }
                    }
                    if ((s[3] == 4) && (s[4] == 2) && (s[5] == 1))
                    {
                        return 39;
                    }
                }
                if (s[2] == 2)
                {
                    if (s[3] == 1)
                    {
                        if ((s[4] == 1) && (s[5] == 4))
                        {
                            return 47;
                        }
                        if ((s[4] == 3) && (s[5] == 2))
                        {
                            return 51;
                        }
                        if ((s[4] == 4) && (s[5] == 1))
                        {
                            return 52;
                        }
                    }
                    if (s[3] == 2)
                    {
                        if ((s[4] == 1) && (s[5] == 3))
                        {
                            return 35;
                        }
                        if ((s[4] == 2) && (s[5] == 2))
                        {
                            return 36;
                        }
                        if ((s[4] == 3) && (s[5] == 1))
                        {
                            return 1;
                        }
                    }
                    if (s[3] == 3)
                    {
                        if ((s[4] == 1) && (s[5] == 2))
                        {
                            return 37;
                        }
                        if ((s[4] == 2) && (s[5] == 1))
                        {
                            return 38;
                        }
                    }
                    if ((s[3] == 4) && (s[4] == 1) && (s[5] == 1))
                    {
                        return 25;
                    }
                }
                if (s[2] == 3)
                {
                    if (s[3] == 1)
                    {
                        if ((s[4] == 1) && (s[5] == 3))
                        {
                            return 34;
                        }
                        if ((s[4] == 2) && (s[5] == 2))
                        {
                            return 29;
                        }
                    }
                    if (s[3] == 2)
                    {
                        if ((s[4] == 1) && (s[5] == 2))
                        {
                            return 28;
                        }
                        if ((s[4] == 2) && (s[5] == 1))
                        {
                            return 27;
                        }
                    }
                    if ((s[3] == 3) && (s[4] == 1) && (s[5] == 1))
                    {
                        return 26;
                    }
                }
                if (s[2] == 4)
                {
                    if ((s[3] == 1) && (s[4] == 2) && (s[5] == 1))
                    {
                        return 18;
                    }
                    if ((s[3] == 2) && (s[4] == 1) && (s[5] == 1))
                    {
                        return 17;
                    }
                }
                if ((s[2] == 5) && (s[3] == 1) && (s[4] == 1) && (s[5] == 1))
                {
                    return 16;
                }
            }
            if (s[1] == 2)
            {
                if (s[2] == 1)
                {
                    if (s[3] == 1)
                    {
                        if ((s[4] == 1) && (s[5] == 4))
                        {
                            return 48;
                        }
                        if ((s[4] == 2) && (s[5] == 3))
                        {
                            return 49;
                        }
                        if ((s[4] == 3) && (s[5] == 2))
                        {
                            return 50;
                        }
                    }
                    if ((s[3] == 2) && (s[4] == 3) && (s[5] == 1))
                    {
                        return 2;
                    }
                    if ((s[3] == 3) && (s[4] == 2) && (s[5] == 1))
                    {
                        return 23;
                    }
                    if ((s[3] == 4) && (s[4] == 1) && (s[5] == 1))
                    {
                        return 24;
                    }
                }
                if (s[2] == 2)
                {
                    if (s[3] == 1)
                    {
                        if ((s[4] == 1) && (s[5] == 3))
                        {
                            return 33;
                        }
                        if ((s[4] == 2) && (s[5] == 2))
                        {
                            return 30;
                        }
                        if ((s[4] == 3) && (s[5] == 1))
                        {
                            return 3;
                        }
                    }
                    if (s[3] == 2)
                    {
                        if ((s[4] == 1) && (s[5] == 2))
                        {
                            return 21;
                        }
                        if ((s[4] == 2) && (s[5] == 1))
                        {
                            return 22;
                        }
                    }
                    if ((s[3] == 3) && (s[4] == 1) && (s[5] == 1))
                    {
                        return 13;
                    }
                }
                if (s[2] == 3)
                {
                    if (s[3] == 1)
                    {
                        if ((s[4] == 1) && (s[5] == 2))
                        {
                            return 20;
                        }
                        if ((s[4] == 2) && (s[5] == 1))
                        {
                            return 19;
                        }
                    }
                    if ((s[3] == 2) && (s[4] == 1) && (s[5] == 1))
                    {
                        return 14;
                    }
                }
                if ((s[2] == 4) && (s[3] == 1) && (s[4] == 1) && (s[5] == 1))
                {
                    return 15;
                }
            }
            if (s[1] == 3)
            {
                if (s[2] == 1)
                {
                    if (s[3] == 1)
                    {
                        if ((s[4] == 1) && (s[5] == 3))
                        {
                            return 32;
                        }
                        if ((s[4] == 2) && (s[5] == 2))
                        {
                            return 31;
                        }
                        if ((s[4] == 3) && (s[5] == 1))
                        {
                            return 4;
                        }
                    }
                    if ((s[3] == 2) && (s[4] == 2) && (s[5] == 1))
                    {
                        return 5;
                    }
                    if ((s[3] == 3) && (s[4] == 1) && (s[5] == 1))
                    {
                        return 12;
                    }
                }
                if (s[2] == 2)
                {
                    if ((s[3] == 1) && (s[4] == 2) && (s[5] == 1))
                    {
                        return 6;
                    }
                    if ((s[3] == 2) && (s[4] == 1) && (s[5] == 1))
                    {
                        return 11;
                    }
                }
                if ((s[2] == 3) && (s[3] == 1) && (s[4] == 1) && (s[5] == 1))
                {
                    return 10;
                }
            }
            if (s[1] == 4)
            {
                if (s[2] == 1)
                {
                    if ((s[3] == 1) && (s[4] == 2) && (s[5] == 1))
                    {
                        return 7;
                    }
                    if ((s[3] == 2) && (s[4] == 1) && (s[5] == 1))
                    {
                        return 8;
                    }
                }
                if ((s[2] == 2) && (s[3] == 1) && (s[4] == 1) && (s[5] == 1))
                {
                    return 9;
                }
            }
        }
        // Reached for any first width other than 1 and for any combination without a branch,
        // including every sequence whose widths do not sum to 10.
        return -1;
    }
    /// <summary>
    /// Picks the indices of the four widest of nine widths and sets their bits in a 9-bit mask,
    /// with index 0 as the highest bit (value 256). Ties go to the lower index because each scan
    /// uses a strict greater-than. With alt zero the three widest are marked; otherwise the first,
    /// second and fourth widest are marked.
    /// </summary>
    internal static unsafe int ComputeTopWidthPattern(int* width, int alt)
    {
        int i;
        int widest = 0;
        int second = 0;
        int third = 0;
        int fourth = 0;
        int mask = 0;
        int widestWidth = -1;
        for (i = 0; i < 9; i++)
        {
            if (width[i] > widestWidth)
            {
                widestWidth = width[i];
                widest = i;
            }
        }
        int secondWidth = -1;
        for (i = 0; i < 9; i++)
        {
            if (i != widest && width[i] > secondWidth)
            {
                secondWidth = width[i];
                second = i;
            }
        }
        int thirdWidth = -1;
        for (i = 0; i < 9; i++)
        {
            if (i != widest && (i != second && width[i] > thirdWidth))
            {
                thirdWidth = width[i];
                third = i;
            }
        }
        int fourthWidth = -1;
        for (i = 0; i < 9; i++)
        {
            if (i != widest && i != second && i != third && width[i] > fourthWidth)
            {
                fourthWidth = width[i];
                fourth = i;
            }
        }
        // Widths {1,5,1,1,4,1,3,1,2} give widest 1, second 4, third 6 and fourth 8; with alt zero
        // the bits for i = 1, 4, 6 give 128 + 16 + 4 = 148, and with alt set i = 1, 4, 8 give 128
        // + 16 + 1 = 145.
        if (alt != 0)
        {
            for (i = 0; i < 9; i++)
            {
                // Shifting before adding leaves index i at bit 8 − i after all nine passes.
                mask = mask << 1;
                if ((i == widest) || (i == second) || (i == fourth))
                {
                    mask += 1;
                }
            }
        }
        else
        {
            for (i = 0; i < 9; i++)
            {
                mask = mask << 1;
                if ((i == widest) || (i == second) || (i == third))
                {
                    mask += 1;
                }
            }
        }
        return mask;
    }
    /// <summary>
    /// Calls TraceDarkRun on row with -1 as its direction argument, filling bottomLine, and then on
    /// row + 1 with 1, filling topLine. Both calls receive the same width and count buffers and the
    /// same limits.
    /// </summary>
    internal static unsafe void ScanBarRowEdges(void* hBarcode, uint iPos, ushort* runs, int row, int target_width, int tolerance, int nModules, int* width, int* count, int max_run, int* topLine, int* bottomLine)
    {
        TraceDarkRun(hBarcode, iPos, runs, row, target_width, tolerance, -1, nModules, width, count, max_run, bottomLine);
        TraceDarkRun(hBarcode, iPos, runs, row + 1, target_width, tolerance, 1, nModules, width, count, max_run, topLine);
    }
    /// <summary>
    /// Blowfish round function: the four bytes of x, most significant first, index the four
    /// S-boxes, and the result is ((S0[a] + S1[b]) XOR S2[c]) + S3[d], with the additions wrapping
    /// modulo 2^32 as uint arithmetic does.
    /// </summary>
    internal static unsafe uint BlowfishF(BLOWFISH_CTX* ctx, uint x)
    {
        ushort num;
        ushort num2;
        ushort num3;
        uint* sbox = (uint*)((byte*)ctx + BlowfishSBoxOffset);
        ushort num4 = (ushort)(x & 0xff);
        x = x >> 8;
        num3 = (ushort)(x & 0xff);
        x = x >> 8;
        num2 = (ushort)(x & 0xff);
        x = x >> 8;
        num = (ushort)(x & 0xff);
        // The S-boxes sit back to back, 256 words each, so offsets 0x100, 0x200 and 0x300 select
        // the second, third and fourth tables.
        uint num5 = sbox[num] + sbox[0x100 + num2];
        num5 = num5 ^ sbox[0x200 + num3];
        return (num5 + sbox[0x300 + num4]);
    }
    /// <summary>
    /// Encrypts one 64-bit block held as two 32-bit halves, in place through xl and xr. Each of the
    /// 16 rounds XORs the left half with P[index], mixes it through BlowfishF into the right half,
    /// and swaps the halves.
    /// </summary>
    internal static unsafe void Blowfish_Encrypt(BLOWFISH_CTX* ctx, uint* xl, uint* xr)
    {
        uint num;
        uint* p = (uint*)ctx;
        uint num7 = xl[0];
        uint num6 = xr[0];
        for (short index = 0; index < 16; index++)
        {
            num7 = num7 ^ p[index];
            num6 = BlowfishF(ctx, num7) ^ num6;
            num = num7;
            num7 = num6;
            num6 = num;
        }
        // The last loop swap is undone before P[16] and P[17] are XORed into the right and left
        // halves; Blowfish_Decrypt relies on exactly this layout to reverse the block.
        num = num7;
        num7 = num6;
        num6 = num;
        num6 = num6 ^ p[16];
        num7 = num7 ^ p[17];
        xl[0] = num7;
        xr[0] = num6;
    }
    /// <summary>
    /// Inverse of Blowfish_Encrypt: the same round runs with the round keys in reverse order, P[17]
    /// down to P[2], and P[1] and P[0] finish the block, so decrypting an encrypted pair restores
    /// the original xl and xr.
    /// </summary>
    internal static unsafe void Blowfish_Decrypt(BLOWFISH_CTX* ctx, uint* xl, uint* xr)
    {
        uint num;
        uint* p = (uint*)ctx;
        uint num7 = xl[0];
        uint num6 = xr[0];
        for (short index = 17; index > 1; index--)
        {
            num7 = num7 ^ p[index];
            num6 = BlowfishF(ctx, num7) ^ num6;
            num = num7;
            num7 = num6;
            num6 = num;
        }
        num = num7;
        num7 = num6;
        num6 = num;
        num6 = num6 ^ p[1];
        num7 = num7 ^ p[0];
        xl[0] = num7;
        xr[0] = num6;
    }
    /// <summary>
    /// Packs the 8-byte block numbered index of a NUL-terminated string into two 32-bit values for
    /// the Blowfish routines, first byte least significant. Bytes past the end of the string read
    /// as zero, so "ABCDE" with index 0 gives xl 0x44434241 and xr 0x00000045.
    /// </summary>
    internal static unsafe int strtolong(byte* ptr, int index, int* xl, int* xr)
    {
        int num;
        int num3;
        int num4;
        int length = (int)strlen((sbyte*)ptr);
        num3 = index * 8;
        // A block starting at or after the terminator returns 0 and leaves xl and xr untouched, so
        // the return value tells the caller whether a block was read.
        if (num3 >= length)
        {
            return 0;
        }
        num = 0;
        // Walking from the highest byte down and shifting left each time leaves ptr[num3] in the
        // low byte.
        for (num4 = num3 + 3; num4 >= num3; num4--)
        {
            num = num << 8;
            if (num4 < length)
            {
                num = num + ptr[num4];
            }
        }
        xl[0] = num;
        num = 0;
        for (num4 = num3 + 7; num4 >= (num3 + 4); num4--)
        {
            num = num << 8;
            if (num4 < length)
            {
                num = num + ptr[num4];
            }
        }
        xr[0] = num;
        return 1;
    }
    /// <summary>
    /// Frees every corner in the list whose head is stored in the scanner state, then writes zero
    /// as the head so later walks see an empty list.
    /// </summary>
    internal static unsafe void freeDataMatrixCorners(void* hBarcode)
    {
        tagST_BARCODE_STATE* stateBarcode0 = (tagST_BARCODE_STATE*)hBarcode;
        datamatrixCorner* corner = (datamatrixCorner*)(*(int*)((byte*)stateBarcode0 + CornerListOffset));
        while (corner != null)
        {
            // The link must be read before free, because the record's memory cannot be read once
            // it is released.
            datamatrixCorner* next = (datamatrixCorner*)(*(int*)((byte*)corner + CornerNextOffset));
            free(corner);
            corner = next;
        }
        *(int*)((byte*)stateBarcode0 + CornerListOffset) = 0;
    }
    /// <summary>
    /// Returns 1 when corner m matches barcode dmbar, else 0. The first six ints of both records
    /// are compared, and each pair may differ by at most allowedGap.
    /// </summary>
    internal static unsafe int IsMatchingCorner(void* hBarcode, datamatrixCorner* m, tagDataMatrixBarcode* dmbar)
    {
        int allowedGap = 0;
        tagST_BARCODE_STATE* stateBarcode0 = (tagST_BARCODE_STATE*)hBarcode;
        byte* corner = (byte*)m;
        byte* bar = (byte*)dmbar;
        int* cornerCoords = (int*)m;
        int* barCoords = (int*)dmbar;
        // A nonzero flag at byte 36 of the corner widens the gap to 16 and then accepts the corner
        // on position alone, skipping the key, size and state checks below.
        if (corner[36] != 0)
        {
            allowedGap = 0x10;
        }
        for (int i = 0; i < 6; i++)
        {
            if (abs(cornerCoords[i] - barCoords[i]) > allowedGap)
            {
                return 0;
            }
        }
        if (corner[36] != 0)
        {
            return 1;
        }
        if (*(int*)(corner + 24) != *(int*)(bar + BarcodeMatchKeyOffset))
        {
            return 0;
        }
        // cornerSize is a float and is widened to double for these comparisons.
        float cornerSize = *(float*)(corner + 32);
        double barSize = *(double*)(bar + BarcodeModuleSizeOffset);
        // Sizes within 0.5 of each other pass here, but the next two checks also require both
        // sizes on the same side of 4.0: 3.8 against 4.2 differs by only 0.4 yet returns 0. A size
        // of exactly 4.0 passes both side checks.
        if (fabs(cornerSize - barSize) > 0.5)
        {
            return 0;
        }
        if ((cornerSize < 4.0) && (barSize > 4.0))
        {
            return 0;
        }
        if ((cornerSize > 4.0) && (barSize < 4.0))
        {
            return 0;
        }
        // The corner's int at byte 28 must equal the scanner state's int at byte 2052.
        if (*(int*)(corner + 28) != *(int*)((byte*)stateBarcode0 + 2052))
        {
            return 0;
        }
        return 1;
    }
    /// <summary>
    /// Linear search of the corner list that returns 1 at the first corner IsMatchingCorner
    /// accepts, and 0 when none does, including when the list is empty.
    /// </summary>
    internal static unsafe int ContainsMatchingCorner(void* hBarcode, tagDataMatrixBarcode* dmbar)
    {
        tagST_BARCODE_STATE* stateBarcode0 = (tagST_BARCODE_STATE*)hBarcode;
        datamatrixCorner* corner = (datamatrixCorner*)(*(int*)((byte*)stateBarcode0 + CornerListOffset));
        while (corner != null)
        {
            if (IsMatchingCorner(hBarcode, corner, dmbar) != 0)
            {
                return 1;
            }
            corner = (datamatrixCorner*)(*(int*)((byte*)corner + CornerNextOffset));
        }
        return 0;
    }
    /// <summary>
    /// Shifts the barcode's four (x, y) corner points so the origin becomes (0, 0), then multiplies
    /// them, the ints at bytes 8280 and 8284, and the module size by a scale of 2 when the module
    /// size is under 4.0, else 1. For example, module size 3.0, point (110, 75) and origin (100,
    /// 70) give (10, 5), then (20, 10), with module size 6.0.
    /// </summary>
    internal static unsafe void NormalizeBarcodeCoordinates(void* hBarcode, tagDataMatrixBarcode* dmbar)
    {
        byte* bar = (byte*)dmbar;
        int* coords = (int*)dmbar;
        int* scale = (int*)(bar + BarcodeScaleOffset);
        double* moduleSize = (double*)(bar + BarcodeModuleSizeOffset);
        int* originX = (int*)(bar + BarcodeOriginXOffset);
        int* originY = (int*)(bar + BarcodeOriginYOffset);
        // A scale above 1 means the record was already scaled, and returning here stops a second
        // call from doubling again. With scale 1, a repeat call changes nothing either, because
        // the origin is then zero and the factor is 1.
        if (*scale > 1)
        {
            return;
        }
        if (*moduleSize < 4.0)
        {
            *scale = 2;
        }
        else
        {
            *scale = 1;
        }
        // Even indices hold x and odd indices hold y, covering eight ints.
        for (int i = 0; i < 8; i += 2)
        {
            coords[i] -= *originX;
            coords[i + 1] -= *originY;
        }
        for (int i = 0; i < 8; i++)
        {
            coords[i] = coords[i] * *scale;
        }
        *(int*)(bar + 8280) = *(int*)(bar + 8280) * *scale;
        *(int*)(bar + 8284) = *(int*)(bar + 8284) * *scale;
        *moduleSize = *moduleSize * *scale;
        *originX = 0;
        *originY = 0;
    }
    /// <summary>
    /// Reads two bytes as a big-endian value v and splits v − 1 into three base-40 digits, most
    /// significant in c[0]. For bytes 0x0C, 0xFE, v is 3326 and v − 1 = 2×1600 + 3×40 + 5, so c
    /// gets 2, 3, 5.
    /// </summary>
    internal static unsafe void DecodeBase40Pair(void* hBarcode, tagDataMatrixBarcode* dmbar, byte* data, int* c)
    {
        int low;
        int v;
        int high = data[0];
        low = data[1];
        v = (high * 0x100) + low;
        c[2] = (v - 1) % 40;
        v = v - (c[2] + 1);
        v = v / 40;
        c[1] = v % 40;
        v = v - c[1];
        // c[0] is not reduced modulo 40, so values of v − 1 of 64000 or more give c[0] = 40.
        c[0] = v / 40;
    }
    /// <summary>
    /// Splits the 24 bits of three bytes into four 6-bit values, most significant first; bytes
    /// 0xFF, 0x00, 0xFF give 63, 48, 3, 63.
    /// </summary>
    internal static unsafe void UnpackFourSixBitValues(void* hBarcode, tagDataMatrixBarcode* dmbar, byte* data, int* c)
    {
        c[0] = data[0] >> 2;
        c[1] = ((data[0] & 3) << 4) | (data[1] >> 4);
        c[2] = ((data[1] & 15) << 2) | (data[2] >> 6);
        c[3] = data[2] & 0x3f;
    }
    internal static unsafe int IsNearbyEdgeMatch(void* hBarcode, tagDataMatrixBarcode* dmbar, int iRow, int iPos, int len)
    {
        bool above;
        bool below;
        // Rows are probed at offsets span-4 to span-1 on both sides, with span equal to len capped
        // to 4..14; len 10 probes offsets 6..9. The result is 1 only when exactly one side finds a
        // hit.
        int span = 14;
        if (len < 14)
        {
            span = len;
            if (span < 4)
            {
                span = 4;
            }
        }
        above = false;
        below = false;
        for (int offset = span - 4; offset < span; offset++)
        {
            if (!above && IsDarkPixel(hBarcode, dmbar, iPos, iRow - offset) != 0)
            {
                above = true;
            }
            if (!below && IsDarkPixel(hBarcode, dmbar, iPos, iRow + offset) != 0)
            {
                below = true;
            }
            // Once both sides have a hit the result is fixed at 0, so the remaining probes are
            // skipped.
            if (below && above)
            {
                return 0;
            }
        }
        if (below || above)
        {
            return 1;
        }
        return 0;
    }
    /// <summary>
    /// Returns 0 for an accepted module count and -1 otherwise. Counts must be even and from 8 to
    /// 144, and counts above 26 must also be at least 32 and divisible by 4, so 26 and 36 pass
    /// while 28, 30 and 34 fail.
    /// </summary>
    internal static unsafe int IsValidModuleCount(void* hBarcode, int nModules)
    {
        if ((nModules < 8) || (nModules > 0x90))
        {
            return -1;
        }
        if ((nModules % 2) != 0)
        {
            return -1;
        }
        if (nModules > 0x1a)
        {
            if ((nModules < 0x20) || ((nModules % 4) != 0))
            {
                return -1;
            }
        }
        return 0;
    }
    /// <summary>
    /// Gives a barcode record its starting values. The pointer slots at bytes 32, 40 and 72 are
    /// zeroed so that ReleaseBarcodeBuffers frees them only when filled, and byte 36 gets a fresh
    /// run buffer, which ReleaseBarcodeBuffers frees without a check, so this must run before that
    /// call.
    /// </summary>
    internal static unsafe void InitBarcodeState(void* hBarcode, tagDataMatrixBarcode* dmbar)
    {
        // Scale 1 lets NormalizeBarcodeCoordinates proceed, and a module size of 1.0 left
        // unchanged would make it choose scale 2; the match key of -1 is compared against corner
        // keys in IsMatchingCorner.
        byte* bar = (byte*)dmbar;
        *(int*)(bar + 32) = 0;
        *(int*)(bar + 40) = 0;
        *(int*)(bar + 36) = (int)_st_allocRuns(hBarcode);
        *(int*)(bar + 72) = 0;
        *(int*)(bar + 8460) = 0;
        *(int*)(bar + 8456) = 0;
        *(int*)(bar + BarcodeScaleOffset) = 1;
        *(int*)(bar + 8472) = 0;
        *(int*)(bar + 8484) = 0;
        *(int*)(bar + 8488) = 0;
        *(int*)(bar + BarcodeMatchKeyOffset) = -1;
        *(int*)(bar + 8476) = 0;
        *(double*)(bar + BarcodeModuleSizeOffset) = 1.0;
        *(sbyte*)(bar + 8500) = 0;
        *(int*)(bar + 8308) = 0;
        *(int*)(bar + 8312) = 0;
        *(int*)(bar + 8496) = 0;
    }
    /// <summary>
    /// Frees the buffers InitBarcodeState prepared: the run buffer at byte 36 always, and the slots
    /// at 72, 32 and 40 only when nonzero.
    /// </summary>
    internal static unsafe void ReleaseBarcodeBuffers(tagDataMatrixBarcode* dmbar)
    {
        byte* bar = (byte*)dmbar;
        free((void*)(*(int*)(bar + 36)));
        if (*(int*)(bar + 72) != 0)
        {
            free((void*)(*(int*)(bar + 72)));
        }
        if (*(int*)(bar + 32) != 0)
        {
            free((void*)(*(int*)(bar + 32)));
        }
        if (*(int*)(bar + 40) != 0)
        {
            free((void*)(*(int*)(bar + 40)));
        }
    }
    /// <summary>
    /// Multiplies two field elements by adding their logarithms modulo 255 and looking up the
    /// antilog. A zero operand returns 0 at once, because zero has no logarithm. Both operands must
    /// lie in 0..255 to index the log table.
    /// </summary>
    internal static unsafe int GaloisMultiply(tagDMEC* dmec, int p1, int p2)
    {
        int exponent;
        if (p1 == 0)
        {
            return 0;
        }
        if (p2 == 0)
        {
            return 0;
        }
        int* alog = (int*)dmec;
        int* log = (int*)((byte*)dmec + DmecLogOffset);
        exponent = log[p1] + log[p2];
        // Two logs add up to at most 254 + 254 = 508, so one subtraction brings the exponent back
        // into 0..254; logs 200 and 100 give 300, then 45.
        if (exponent > 0xfe)
        {
            exponent = exponent - 0xff;
        }
        return alog[exponent];
    }
    /// <summary>
    /// Divides p1 by p2 through the difference of their logs; a zero divisor or zero dividend
    /// returns 0.
    /// </summary>
    internal static unsafe int GaloisDivide(tagDMEC* dmec, int p1, int p2)
    {
        int exponent;
        if (p2 == 0)
        {
            return 0;
        }
        if (p1 == 0)
        {
            return 0;
        }
        int* alog = (int*)dmec;
        int* log = (int*)((byte*)dmec + DmecLogOffset);
        exponent = log[p1] - log[p2];
        // The difference spans −254..254, and adding 255 wraps a negative one, so logs 10 and 20
        // give −10, then 245.
        if (exponent < 0)
        {
            exponent = exponent + 0xff;
        }
        if (exponent > 0xfe)
        {
            exponent = exponent - 0xff;
        }
        return alog[exponent];
    }
    /// <summary>
    /// Fills alog with successive powers of 2 in the field whose reduction polynomial is GEN +
    /// 0x100, and fills log with the inverse mapping. log is cleared first, so log[0] and any value
    /// never produced read 0.
    /// </summary>
    internal static unsafe void BuildGaloisTables(tagDMEC* dmec, int GEN)
    {
        int i;
        int* alog = (int*)dmec;
        int* log = (int*)((byte*)dmec + DmecLogOffset);
        for (i = 0; i < 0x100L; i++)
        {
            log[i] = 0;
        }
        int value = 1;
        for (i = 0; i < 0xff; i++)
        {
            alog[i] = value;
            log[value] = i;
            value = value << 1;
            // Bit 8 is set here and the value is at most 0x1FE, so XOR with GEN + 0x100 clears it;
            // from 0x80 the doubled 0x100 becomes GEN, giving alog[8] = GEN.
            if (value > 0xff)
            {
                value = value ^ (GEN + 0x100);
            }
        }
    }
    /// <summary>
    /// Reads size symbols from sym at v, v + isize, v + 2·isize and so on, and computes 2·rssize
    /// sums. The k-th sum is the XOR over j of sym_j times α^((size − j)(k + 1)) with α = alog[1],
    /// which evaluates the polynomial with coefficient sym_j at power size − j at α^(k+1). The sums
    /// are then copied into rows of prods.
    /// </summary>
    internal static unsafe void ComputeErrorCorrection(tagDMEC* dmec, byte* sym, int size, int rssize, int isize, int v)
    {
        int reduced;
        int* alog = (int*)dmec;
        int* log = (int*)((byte*)dmec + DmecLogOffset);
        int* terms = (int*)((byte*)dmec + DmecTermOffset);
        int* sums = (int*)((byte*)dmec + DmecSumOffset);
        int* prods = (int*)((byte*)dmec + DmecProductOffset);
        for (int i = 0; i < size; i++)
        {
            int logValue;
            // A zero symbol has no logarithm, so 0xff, one past the last antilog index, marks it
            // and the loops below skip it.
            if (sym[v + (i * isize)] == 0)
            {
                logValue = 0xff;
            }
            else
            {
                logValue = log[sym[v + (i * isize)]];
            }
            int term = logValue;
            if (term != 0xff)
            {
                // Adding size − i multiplies the symbol by α^(size − i), the first power used, for
                // sum 0.
                term = term + (size - i);
                if (term > 0xfe)
                {
                    reduced = term - 0xff;
                }
                else
                {
                    reduced = term;
                }
                term = reduced;
            }
            terms[i] = term;
        }
        for (int sum = 0; sum < (rssize * 2); sum++)
        {
            sums[sum] = 0;
            for (int j = 0; j < size; j++)
            {
                if (terms[j] != 0xff)
                {
                    sums[sum] = sums[sum] ^ alog[terms[j]];
                    // Each pass adds size − j again, so on pass k the term holds log(sym_j) + (k +
                    // 1)(size − j) modulo 255.
                    reduced = terms[j] + (size - j);
                    int next;
                    if (reduced > 0xfe)
                    {
                        next = reduced - 0xff;
                    }
                    else
                    {
                        next = reduced;
                    }
                    terms[j] = next;
                }
            }
        }
        // Row r of prods starts 37·r ints in and copies sums[r] through sums[r + rssize]; with
        // rssize 3 the rows are sums 0..3, 1..4 and 2..5, so the last row reads the last sum
        // computed. Rows stay apart while rssize + 1 is at most 37.
        int first = 0;
        for (int row = 0; row < (rssize * 37); row += 37)
        {
            for (int k = 0; k <= rssize; k++)
            {
                prods[row + k] = sums[first + k];
            }
            first = first + 1;
        }
    }
}
