using System.Text;

internal partial class Module1
{
    // tabqrCode fields that the decoder sets: light modules on dark (sbyte), the corrected data
    // codewords that ReadQrBits reads ([int-ptr]) and their number.
    private const int QrInverted = 304;
    private const int QrData = 288;
    private const int QrDataLength = 8716;
    // The symbol's rectangle (BARCODE_RECT) on the page
    private const int QrRect = 8540;

    // Error correction codewords per block and number of blocks, by level (L, M, Q, H) and
    // version (ISO/IEC 18004, Table 9)
    private static readonly byte[,] qrEcPerBlock =
    {
        { 0, 7, 10, 15, 20, 26, 18, 20, 24, 30, 18, 20, 24, 26, 30, 22, 24, 28, 30, 28, 28, 28, 28, 30, 30, 26, 28, 30, 30, 30, 30, 30, 30, 30, 30, 30, 30, 30, 30, 30, 30 },
        { 0, 10, 16, 26, 18, 24, 16, 18, 22, 22, 26, 30, 22, 22, 24, 24, 28, 28, 26, 26, 26, 26, 28, 28, 28, 28, 28, 28, 28, 28, 28, 28, 28, 28, 28, 28, 28, 28, 28, 28, 28 },
        { 0, 13, 22, 18, 26, 18, 24, 18, 22, 20, 24, 28, 26, 24, 20, 30, 24, 28, 28, 26, 30, 28, 30, 30, 30, 30, 28, 30, 30, 30, 30, 30, 30, 30, 30, 30, 30, 30, 30, 30, 30 },
        { 0, 17, 28, 22, 16, 22, 28, 26, 26, 24, 28, 24, 28, 22, 24, 24, 30, 28, 28, 26, 28, 30, 24, 30, 30, 30, 30, 30, 30, 30, 30, 30, 30, 30, 30, 30, 30, 30, 30, 30, 30 },
    };
    private static readonly byte[,] qrBlocks =
    {
        { 0, 1, 1, 1, 1, 1, 2, 2, 2, 2, 4, 4, 4, 4, 4, 6, 6, 6, 6, 7, 8, 8, 9, 9, 10, 12, 12, 12, 13, 14, 15, 16, 17, 18, 19, 19, 20, 21, 22, 24, 25 },
        { 0, 1, 1, 1, 2, 2, 4, 4, 4, 5, 5, 5, 8, 9, 9, 10, 10, 11, 13, 14, 16, 17, 17, 18, 20, 21, 23, 25, 26, 28, 29, 31, 33, 35, 37, 38, 40, 43, 45, 47, 49 },
        { 0, 1, 1, 2, 2, 4, 4, 6, 6, 8, 8, 8, 10, 12, 16, 12, 17, 16, 18, 21, 20, 23, 23, 25, 27, 29, 34, 34, 35, 38, 40, 43, 45, 48, 51, 53, 56, 59, 62, 65, 68 },
        { 0, 1, 1, 2, 4, 4, 4, 5, 6, 8, 8, 11, 11, 16, 16, 18, 16, 19, 21, 25, 25, 25, 34, 30, 32, 35, 37, 40, 42, 45, 48, 51, 54, 57, 60, 63, 66, 70, 74, 77, 81 },
    };

    /// <summary>
    /// The module at image pixel (x, y) of the working bitmap: 1 dark, 0 light; outside the
    /// image light. A symbol read inverted (QrInverted) swaps them.
    /// </summary>
    internal static unsafe int ReadQrModule(void* hBarcode, tabqrCode* qr, int x, int y)
    {
        tagBITMAP* bmp = (tagBITMAP*)*(int*)((byte*)hBarcode + StateWorkBitmap);
        if (x < 0 || y < 0 || x >= bmp->bmWidth || y >= bmp->bmHeight)
            return 0;
        int dark = (((byte*)bmp->bmBits)[y * bmp->bmWidthBytes + (x >> 3)] >> (7 - (x & 7))) & 1;
        return dark ^ *((sbyte*)qr + QrInverted);
    }

    /// <summary>
    /// The next bits of the data codewords, most significant first; -1 past their end.
    /// </summary>
    internal static unsafe int ReadQrBits(void* hBarcode, tabqrCode* qr, int bits)
    {
        byte* data = (byte*)*(int*)((byte*)qr + QrData);
        int* index = (int*)((byte*)qr + 320);
        int* mask = (int*)((byte*)qr + 324);
        int v = 0;
        for (int k = 0; k < bits; k++)
        {
            if (*index >= *(int*)((byte*)qr + QrDataLength))
                return -1;
            v = (v << 1) | ((data[*index] & *mask) != 0 ? 1 : 0);
            *mask >>= 1;
            if (*mask == 0)
            {
                *mask = 0x80;
                (*index)++;
            }
        }
        return v;
    }

    // Appends c to the text of qr; -1 when it is full.
    private static unsafe int _st_qr_append(tabqrCode* qr, int c)
    {
        int* len = (int*)((byte*)qr + 8520);
        if (*len + 1 >= *(int*)((byte*)qr + 8524))
            return -1;
        *((byte*)qr + 328 + (*len)++) = (byte)c;
        *((byte*)qr + 328 + *len) = 0;
        return 0;
    }

    // The bits of a segment's character count for version V, by the mode's three widths
    private static unsafe int _st_qr_count(void* hBarcode, tabqrCode* qr, int small, int medium, int large)
    {
        int v = *(int*)((byte*)qr + 252);
        return ReadQrBits(hBarcode, qr, v < 10 ? small : v < 27 ? medium : large);
    }

    /// <summary>
    /// Numeric mode: groups of three digits in 10 bits, two in 7, one in 4.
    /// </summary>
    internal static unsafe int ReadNumericSegment(void* hBarcode, tabqrCode* qr)
    {
        int count = _st_qr_count(hBarcode, qr, 10, 12, 14);
        if (count < 0)
            return -1;
        for (; count > 0; count -= 3)
        {
            int digits = count >= 3 ? 3 : count;
            int v = ReadQrBits(hBarcode, qr, digits * 3 + 1);
            if (v < 0 || v >= (digits == 3 ? 1000 : digits == 2 ? 100 : 10))
                return -1;
            for (int d = digits == 3 ? 100 : digits == 2 ? 10 : 1; d > 0; d /= 10)
                if (_st_qr_append(qr, '0' + v / d % 10) != 0)
                    return -1;
        }
        return 0;
    }

    /// <summary>
    /// Alphanumeric mode: pairs in 11 bits (45 * first + second), a last single in 6.
    /// </summary>
    internal static unsafe int ReadAlphanumericSegment(void* hBarcode, tabqrCode* qr)
    {
        int count = _st_qr_count(hBarcode, qr, 9, 11, 13);
        if (count < 0)
            return -1;
        for (; count > 0; count -= 2)
        {
            int v = ReadQrBits(hBarcode, qr, count >= 2 ? 11 : 6);
            if (v < 0)
                return -1;
            int first = count >= 2 ? ToAlphanumericChar(v / 45) : ToAlphanumericChar(v);
            if (first < 0 || _st_qr_append(qr, first) != 0
                || (count >= 2 && (ToAlphanumericChar(v % 45) < 0 || _st_qr_append(qr, ToAlphanumericChar(v % 45)) != 0)))
                return -1;
        }
        return 0;
    }

    /// <summary>
    /// Byte mode: the bytes in the character set of the current ECI (UTF-8, Shift-JIS, Big5, GB),
    /// without one ISO-8859-1, or UTF-8 where QRCodeAutoUTF8 is set and they form it; appended to
    /// the text as UTF-8.
    /// </summary>
    internal static unsafe int DecodeByteSegment(void* hBarcode, tabqrCode* qr)
    {
        int size = *(int*)((byte*)qr + 8524);
        byte* bytes = (byte*)malloc((ulong)size);
        byte* text = (byte*)malloc((ulong)size);
        int n = bytes == null || text == null ? -1 : ReadByteSegment(hBarcode, qr, bytes, size);
        int eci = *(int*)((byte*)qr + 8724), rc = n < 0 ? -1 : 0;
        if (n > 0)
        {
            if (eci == 26 || (eci == 0 && _st_setting(hBarcode, "QRCodeAutoUTF8") != 0 && _st_is_utf8((sbyte*)bytes, n) != 0))
                strcpy((sbyte*)text, (sbyte*)bytes);
            else if (eci == 20)
                rc = ReadShiftJisSegment(hBarcode, qr, bytes, n, text, size);
            else if (eci == 28)
                rc = ReadBig5Segment(hBarcode, qr, bytes, n, text, size);
            else if (eci == 29)
                rc = ReadGbkSegment(hBarcode, qr, bytes, n, text, size);
            else
            {
                *text = 0;
                for (int i = 0; i < n && i * 2 + 2 < size; i++)
                    _st_encode_add_utf8(text, bytes[i]);
            }
            for (int i = 0; rc >= 0 && text[i] != 0; i++)
                rc = _st_qr_append(qr, text[i]);
        }
        free(bytes);
        free(text);
        return rc < 0 ? -1 : 0;
    }

    // Shift-JIS lead bytes
    internal static unsafe int IsShiftJisLeadByte(void* hBarcode, int value)
    {
        return (value >= 0x81 && value <= 0x9F) || (value >= 0xE0 && value <= 0xFC) ? 1 : 0;
    }

    /// <summary>
    /// The Unicode character of a double-byte Shift-JIS code (code page 932), or -1 (as uint)
    /// where it has none.
    /// </summary>
    internal static uint convertShiftJISUnicode(int code)
    {
        string s = _st_code_page_char(932, code);
        return s.Length == 1 ? s[0] : uint.MaxValue;
    }

    // The UTF-8 bytes of a double-byte GBK (936) or Big5 (950) code, packed from the high byte;
    // 0 where the code page has no character for it.
    internal static int gbk_to_utf8(int code)
    {
        return _st_code_page_utf8(936, code);
    }

    internal static int big5_to_utf8(int code)
    {
        return _st_code_page_utf8(950, code);
    }

    private static int _st_code_page_utf8(int codePage, int code)
    {
        string s = _st_code_page_char(codePage, code);
        byte[] utf8 = Encoding.UTF8.GetBytes(s);
        if (s.Length != 1 || utf8.Length > 4)
            return 0;
        int v = 0;
        for (int i = 0; i < 4; i++)
            v = (v << 8) | (i < utf8.Length ? utf8[i] : 0);
        return v;
    }

    // The text of a double-byte code in a code page, "" where it has no character
    private static string _st_code_page_char(int codePage, int code)
    {
        Encoding page = Encoding.GetEncoding(codePage, EncoderFallback.ExceptionFallback, DecoderFallback.ReplacementFallback);
        string s = page.GetString(new[] { (byte)(code >> 8), (byte)code });
        return s.IndexOf('\uFFFD') >= 0 || s.IndexOf('?') >= 0 || s.Length != 1 ? "" : s;
    }

    /// <summary>
    /// Structured append: emits the next group of symbols of the QR list (the list that
    /// AppendQrCopy fills) as one result, joined in the order of their index, when every part was
    /// read; otherwise the next part alone. Returns 1 while it emits one, 0 when none is left.
    /// </summary>
    internal static unsafe int EmitNextQrGroup(void* hBarcode)
    {
        byte* head = (byte*)*(int*)((byte*)hBarcode + 3396);
        for (byte* q = head; q != null; q = (byte*)*(int*)(q + 8708))
        {
            int total = *(int*)(q + 8692), parity = *(int*)(q + 8700);
            if (*(int*)(q + 8704) != 0 || total < 2)
                continue;
            // The parts of this group, by index
            byte** parts = stackalloc byte*[16];
            int found = 0;
            for (int k = 0; k < total; k++)
                parts[k] = null;
            for (byte* p = head; p != null; p = (byte*)*(int*)(p + 8708))
            {
                int index = *(int*)(p + 8696);
                if (*(int*)(p + 8704) == 0 && *(int*)(p + 8692) == total && *(int*)(p + 8700) == parity && index < total && parts[index] == null)
                {
                    parts[index] = p;
                    found++;
                }
            }
            // A group with a part missing: each part read is its own result.
            if (found < total)
                parts[0] = q;
            var joined = new System.Collections.Generic.List<byte>();
            for (int k = 0; k < (found < total ? 1 : total); k++)
            {
                *(int*)(parts[k] + 8704) = 1;
                for (byte* c = parts[k] + 328; *c != 0; c++)
                    joined.Add(*c);
            }
            joined.Add(0);
            fixed (byte* text = joined.ToArray())
            fixed (byte* type = Encoding.ASCII.GetBytes("QRCODE\0"))
                _st_add_2d_bar_code(hBarcode, (sbyte*)text, (sbyte*)type, *(BARCODE_RECT*)(q + QrRect), 0);
            return 1;
        }
        return 0;
    }

    // The number of data and check codewords of version v
    private static int _st_qr_codewords(int v)
    {
        int modules = (16 * v + 128) * v + 64;
        if (v >= 2)
        {
            int align = v / 7 + 2;
            modules -= (25 * align - 10) * align - 55;
        }
        return (v >= 7 ? modules - 36 : modules) / 8;
    }

    // The centres of the alignment patterns on each axis of version v; returns their number.
    private static unsafe int _st_qr_alignment(int v, int* pos)
    {
        if (v == 1)
            return 0;
        int count = v / 7 + 2, dim = 4 * v + 17;
        int step = v == 32 ? 26 : (v * 4 + count * 2 + 1) / (count * 2 - 2) * 2;
        pos[0] = 6;
        for (int k = count - 1, p = dim - 7; k >= 1; k--, p -= step)
            pos[k] = p;
        return count;
    }

    // Nonzero where module (x, y) of version v is not a data module
    private static unsafe int _st_qr_function(void* hBarcode, tabqrCode* qr, int x, int y, int* align, int count)
    {
        int dim = *(int*)((byte*)qr + 276);
        if (GetReservedModuleFlag(hBarcode, qr, x, y) != 0 || x == 6 || y == 6)
            return 1;
        if (*(int*)((byte*)qr + 252) >= 7 && ((x >= dim - 11 && y < 6) || (y >= dim - 11 && x < 6)))
            return 1;
        for (int i = 0; i < count; i++)
            for (int j = 0; j < count; j++)
                if (!(i == 0 && j == 0) && !(i == 0 && j == count - 1) && !(i == count - 1 && j == 0)
                    && abs(x - align[i]) <= 2 && abs(y - align[j]) <= 2)
                    return 1;
        return 0;
    }

    // The value (of 1 << bits) whose BCH code with generator gen is nearest read, within 3 bits;
    // -1 where none is that near.
    private static int _st_qr_bch(int read, int bits, int gen, int genBits, int xor)
    {
        int best = -1, bestDistance = 4;
        for (int v = 0; v < 1 << bits; v++)
        {
            int rem = v;
            for (int k = 0; k < genBits; k++)
                rem = (rem << 1) ^ ((rem >> (genBits - 1)) * gen);
            int code = ((v << genBits) | rem) ^ xor, distance = 0;
            for (int d = code ^ read; d != 0; d &= d - 1)
                distance++;
            if (distance < bestDistance)
            {
                best = v;
                bestDistance = distance;
            }
        }
        return best;
    }

    /// <summary>
    /// Samples module (col, row) of the symbol whose finder centres qr holds (top left, top
    /// right, bottom left, in the first three records): an affine grid through them.
    /// </summary>
    private static unsafe int _st_qr_module(void* hBarcode, tabqrCode* qr, int col, int row)
    {
        int* f = (int*)qr;
        float n = *(int*)((byte*)qr + 276) - 7;
        float x = f[7] + ((f[20] - f[7]) * (col - 3) + (f[33] - f[7]) * (row - 3)) / n;
        float y = f[8] + ((f[21] - f[8]) * (col - 3) + (f[34] - f[8]) * (row - 3)) / n;
        return ReadQrModule(hBarcode, qr, (int)(x + 0.5f), (int)(y + 0.5f));
    }

    /// <summary>
    /// Reads the symbol of version v whose finder centres qr holds: format information (level
    /// and mask), codewords in their zigzag order without the function patterns, the blocks
    /// de-interleaved and corrected (ErrorCorrection; without it a block with errors fails), then
    /// the segments. Returns 0 with the text in qr, or -1.
    /// </summary>
    private static unsafe int _st_qr_read(void* hBarcode, tabqrCode* qr, int v)
    {
        int dim = 4 * v + 17, i, k;
        *(int*)((byte*)qr + 252) = v;
        *(int*)((byte*)qr + 276) = dim;
        if (v >= 7)
        {
            // Version information beside the top right finder, or else the bottom left one
            int a = 0, b = 0;
            for (i = 17; i >= 0; i--)
            {
                a = (a << 1) | _st_qr_module(hBarcode, qr, dim - 11 + i % 3, i / 3);
                b = (b << 1) | _st_qr_module(hBarcode, qr, i / 3, dim - 11 + i % 3);
            }
            int version = _st_qr_bch(a, 6, 0x1F25, 12, 0);
            if (version < 7)
                version = _st_qr_bch(b, 6, 0x1F25, 12, 0);
            if (version != v)
                return -1;
        }

        int first = 0, second = 0;
        for (i = 0; i < 15; i++)
        {
            first |= _st_qr_module(hBarcode, qr, i < 8 ? 8 : i == 8 ? 7 : 14 - i, i < 6 ? i : i == 6 ? 7 : 8) << i;
            second |= (i < 8 ? _st_qr_module(hBarcode, qr, dim - 1 - i, 8) : _st_qr_module(hBarcode, qr, 8, dim - 15 + i)) << i;
        }
        int format = _st_qr_bch(first, 5, 0x537, 10, 0x5412);
        if (format < 0)
            format = _st_qr_bch(second, 5, 0x537, 10, 0x5412);
        if (format < 0)
            return -1;
        int level = (format >> 3) ^ 1;
        *(int*)((byte*)qr + 284) = format & 7;

        int total = _st_qr_codewords(v), blocks = qrBlocks[level, v], ec = qrEcPerBlock[level, v];
        int shortBlocks = blocks - total % blocks, shortLength = total / blocks;
        byte* raw = (byte*)calloc((ulong)total, 1);
        byte* data = (byte*)malloc((ulong)total);
        int* align = stackalloc int[7];
        int count = _st_qr_alignment(v, align), bit = 0;
        for (int right = dim - 1; raw != null && data != null && right >= 1; right -= 2)
        {
            if (right == 6)
                right = 5;
            for (int vert = 0; vert < dim; vert++)
            {
                for (int j = 0; j < 2; j++)
                {
                    int x = right - j, y = ((right + 1) & 2) == 0 ? dim - 1 - vert : vert;
                    if (bit < total * 8 && _st_qr_function(hBarcode, qr, x, y, align, count) == 0)
                    {
                        if ((_st_qr_module(hBarcode, qr, x, y) ^ GetMaskBit(hBarcode, qr, y, x)) != 0)
                            raw[bit >> 3] |= (byte)(0x80 >> (bit & 7));
                        bit++;
                    }
                }
            }
        }

        // De-interleave block by block: data codewords first, then check codewords.
        int ret = raw != null && data != null ? 0 : -1, length = 0;
        byte* block = stackalloc byte[shortLength + 1];
        for (int b = 0; ret == 0 && b < blocks; b++)
        {
            int dataLength = shortLength - ec + (b >= shortBlocks ? 1 : 0);
            for (i = 0; i < dataLength; i++)
                block[i] = raw[i < shortLength - ec ? i * blocks + b : (shortLength - ec) * blocks + b - shortBlocks];
            for (k = 0; k < ec; k++)
                block[dataLength + k] = raw[(shortLength - ec) * blocks + (blocks - shortBlocks) + k * blocks + b];
            int fixes = _st_rs256_correct(block, dataLength + ec, ec, 0x11D, 0);
            if (fixes < 0 || (fixes > 0 && _st_setting(hBarcode, "ErrorCorrection") == 0))
                ret = -1;
            for (i = 0; i < dataLength; i++)
                data[length++] = block[i];
        }
        free(raw);
        if (ret != 0)
        {
            free(data);
            return -1;
        }
        *(int*)((byte*)qr + QrData) = (int)data;
        *(int*)((byte*)qr + QrDataLength) = length;
        ret = DecodeSegments(hBarcode, qr);
        free(data);
        *(int*)((byte*)qr + QrData) = 0;
        return ret;
    }

    /// <summary>
    /// Finds the finder patterns of the working bitmap: runs of 1:1:3:1:1 along the rows, checked
    /// across along the column through their centre, then along the row through that. Finds on
    /// neighbouring rows are merged. Fills x, y (centre) and size (7 modules) of each and returns
    /// their number (at most max).
    /// </summary>
    private static unsafe int _st_qr_finders(void* hBarcode, tabqrCode* qr, float* found, int max)
    {
        tagBITMAP* bmp = (tagBITMAP*)*(int*)((byte*)hBarcode + StateWorkBitmap);
        int* runs = (int*)malloc((ulong)(bmp->bmWidth + 2) * 4);
        int* seen = stackalloc int[max];
        int count = 0;
        for (int y = 0; runs != null && y < bmp->bmHeight; y++)
        {
            // The runs of the row, a light one first
            int n = 0, colour = 0, length = 0;
            for (int x = 0; x <= bmp->bmWidth; x++, length++)
            {
                int c = x < bmp->bmWidth ? ReadQrModule(hBarcode, qr, x, y) : 0;
                if (c != colour)
                {
                    runs[n++] = length;
                    length = 0;
                    colour = c;
                }
            }
            for (int k = 1, pos = runs[0]; k + 4 < n; pos += runs[k] + runs[k + 1], k += 2)
            {
                if (_st_qr_ratio(runs + k) == 0)
                    continue;
                int cx = pos + runs[k] + runs[k + 1] + runs[k + 2] / 2;
                int height, width;
                int cy = _st_qr_cross(hBarcode, qr, cx, y, 0, 1, &height);
                if (cy < 0 || (cx = _st_qr_cross(hBarcode, qr, cx, cy, 1, 0, &width)) < 0)
                    continue;
                float size = (width + height) / 2f;
                int i;
                for (i = 0; i < count; i++)
                {
                    float* f = found + 3 * i;
                    if (fabs(f[0] - cx) <= size / 7 * 2 && fabs(f[1] - cy) <= size / 7 * 2 && fabs(f[2] - size) <= size / 2)
                    {
                        f[0] = (f[0] * seen[i] + cx) / (seen[i] + 1);
                        f[1] = (f[1] * seen[i] + cy) / (seen[i] + 1);
                        f[2] = (f[2] * seen[i] + size) / (seen[i] + 1);
                        seen[i]++;
                        break;
                    }
                }
                if (i == count && count < max)
                {
                    found[3 * count] = cx;
                    found[3 * count + 1] = cy;
                    found[3 * count + 2] = size;
                    seen[count++] = 1;
                }
            }
        }
        free(runs);
        return count;
    }

    // Nonzero when five runs, dark first, stand 1:1:3:1:1
    private static unsafe int _st_qr_ratio(int* r)
    {
        int total = r[0] + r[1] + r[2] + r[3] + r[4];
        if (total < 7)
            return 0;
        float module = total / 7f, variance = module / 2;
        return fabs(module - r[0]) < variance && fabs(module - r[1]) < variance && fabs(3 * module - r[2]) < 3 * variance
            && fabs(module - r[3]) < variance && fabs(module - r[4]) < variance ? 1 : 0;
    }

    /// <summary>
    /// Checks a finder pattern along (dx, dy) through the dark pixel (x, y): the runs of its
    /// centre and the two rings on both sides stand 1:1:3:1:1. Returns the centre along that
    /// line, with the pattern's length in *size, or -1.
    /// </summary>
    private static unsafe int _st_qr_cross(void* hBarcode, tabqrCode* qr, int x, int y, int dx, int dy, int* size)
    {
        int* r = stackalloc int[5];
        if (ReadQrModule(hBarcode, qr, x, y) == 0)
            return -1;
        int back = CountModulesInDirection(hBarcode, qr, x, y, -dx, -dy);
        int ahead = CountModulesInDirection(hBarcode, qr, x, y, dx, dy);
        r[2] = back + ahead - 1;
        int bx = x - dx * back, by = y - dy * back, ax = x + dx * ahead, ay = y + dy * ahead;
        r[1] = CountModulesInDirection(hBarcode, qr, bx, by, -dx, -dy);
        r[0] = CountModulesInDirection(hBarcode, qr, bx - dx * r[1], by - dy * r[1], -dx, -dy);
        r[3] = CountModulesInDirection(hBarcode, qr, ax, ay, dx, dy);
        r[4] = CountModulesInDirection(hBarcode, qr, ax + dx * r[3], ay + dy * r[3], dx, dy);
        if (_st_qr_ratio(r) == 0)
            return -1;
        *size = r[0] + r[1] + r[2] + r[3] + r[4];
        return (dx != 0 ? x : y) + (ahead - back) / 2;
    }

    /// <summary>
    /// Reads the QR symbols of the working bitmap (with QrCodeReadInverted also light on dark):
    /// three finder patterns of about one size at the corners of a right angle give the top
    /// left, top right and bottom left corners and, through EstimateVersion, the version (tried
    /// one either side too); each symbol read is added with its rectangle, type QRCODE, or kept
    /// for its structured-append group. Returns the number of symbols read.
    /// </summary>
    internal static unsafe int _st_qr_page(void* hBarcode)
    {
        const int max = 25;
        float* found = stackalloc float[3 * max];
        int* used = stackalloc int[max];
        int read = 0;
        tabqrCode* qr = (tabqrCode*)calloc(1, (ulong)sizeof(tabqrCode));
        if (qr == null)
            return 0;
        init_qrcode(hBarcode);
        for (int inverted = 0; inverted <= _st_setting(hBarcode, "QrCodeReadInverted"); inverted++)
        {
            ResetQrFields(hBarcode, qr);
            *((sbyte*)qr + QrInverted) = (sbyte)inverted;
            int count = _st_qr_finders(hBarcode, qr, found, max);
            for (int i = 0; i < count; i++)
                used[i] = 0;
            for (int a = 0; a < count; a++)
                for (int b = 0; b < count; b++)
                    for (int c = b + 1; c < count; c++)
                    {
                        if (a == b || a == c || used[a] + used[b] + used[c] != 0 || _STTimeout(hBarcode) != 0)
                            continue;
                        float* tl = found + 3 * a, p = found + 3 * b, q = found + 3 * c;
                        float ux = p[0] - tl[0], uy = p[1] - tl[1], vx = q[0] - tl[0], vy = q[1] - tl[1];
                        float lu = (float)sqrt(ux * ux + uy * uy), lv = (float)sqrt(vx * vx + vy * vy);
                        if (fabs(p[2] - tl[2]) > tl[2] / 3 || fabs(q[2] - tl[2]) > tl[2] / 3 || lu < tl[2] || fabs(lu - lv) > lu / 6
                            || fabs(ux * vx + uy * vy) > lu * lv / 6)
                            continue;
                        // Top right lies clockwise of bottom left around the top left corner.
                        if (ux * vy - uy * vx < 0)
                        {
                            float* t = p;
                            p = q;
                            q = t;
                        }
                        if (_st_qr_symbol(hBarcode, qr, tl, p, q) == 0)
                        {
                            used[a] = used[b] = used[c] = 1;
                            read++;
                        }
                    }
        }
        FreeQrList(hBarcode);
        FreeQrBuffers(hBarcode, qr);
        free(qr);
        return read;
    }

    // Reads the symbol with the finders tl, tr, bl; 0 when it was read.
    private static unsafe int _st_qr_symbol(void* hBarcode, tabqrCode* qr, float* tl, float* tr, float* bl)
    {
        float*[] corners = { tl, tr, bl };
        int* f = (int*)qr;
        for (int k = 0; k < 3; k++)
        {
            f[13 * k + 7] = (int)(corners[k][0] + 0.5f);
            f[13 * k + 8] = (int)(corners[k][1] + 0.5f);
            f[13 * k + 9] = f[13 * k + 10] = (int)(corners[k][2] + 0.5f);
        }
        int estimate = EstimateVersion(hBarcode, qr, 0);
        for (int v = estimate - 1; estimate > 0 && v <= estimate + 1; v++)
        {
            if (v < 1 || v > 40 || _st_qr_read(hBarcode, qr, v) != 0)
                continue;
            // The rectangle of the corners of the module grid
            int dim = 4 * v + 17;
            float n = dim - 7;
            int* rect = (int*)((byte*)qr + QrRect);
            rect[0] = rect[1] = int.MaxValue;
            rect[2] = rect[3] = int.MinValue;
            for (int k = 0; k < 4; k++)
            {
                float col = (k & 1) != 0 ? dim - 3.5f : -3.5f, row = (k & 2) != 0 ? dim - 3.5f : -3.5f;
                int x = (int)(f[7] + ((f[20] - f[7]) * col + (f[33] - f[7]) * row) / n);
                int y = (int)(f[8] + ((f[21] - f[8]) * col + (f[34] - f[8]) * row) / n);
                rect[RectTop / 4] = MinOf(rect[RectTop / 4], y);
                rect[RectLeft / 4] = MinOf(rect[RectLeft / 4], x);
                rect[RectBottom / 4] = MaxOf(rect[RectBottom / 4], y);
                rect[RectRight / 4] = MaxOf(rect[RectRight / 4], x);
            }
            if (*(int*)((byte*)qr + 8692) > 1)
                AppendQrCopy(hBarcode, qr);
            else
            {
                fixed (byte* type = Encoding.ASCII.GetBytes("QRCODE\0"))
                    _st_add_2d_bar_code(hBarcode, (sbyte*)qr + 328, (sbyte*)type, *(BARCODE_RECT*)rect, 0);
            }
            return 0;
        }
        return -1;
    }
}
