/*
 * Decodes the data of a located QR symbol and keeps the per-session state around it.
 * EstimateVersion derives the version, the side length in modules and the per-axis module pitch
 * from two measured points and stores them in the qr record; GetReservedModuleFlag, FindNextEdge
 * and CheckFinderPattern then read those values. DecodeSegments walks the bit stream by 4-bit mode
 * indicator and dispatches to segment readers that append text to a buffer inside the same record,
 * while the Big5, GBK and Shift JIS readers re-encode double-byte text. The remaining methods
 * allocate, copy, chain and free qr records, sum progress and barcode counts over nested sessions,
 * and test run-length arrays from linear scans.
 */
using System.Drawing.Imaging;

partial class Module1
{
    /// <summary>
    /// Estimates the QR version from the distance between the points at offsets 28/32 and 80/84
    /// divided by a module size. It stores the rounded distance at 256, the version at 252, the
    /// side length in modules at 276, an axis flag at 8536, and the per-axis module pitch at
    /// 260/264 with copies at 268/272. A nonzero V skips estimation. Returns the version, or -1
    /// when the module size is zero, the side length comes out as 7, or the version exceeds 40.
    /// </summary>
    internal static unsafe int EstimateVersion(void* hBarcode, tabqrCode* qr, int V)
    {
        double dx = 0.0;
        int result = default(int);
        double a, dy, distance, moduleSize;
        dx = abs(*(int*)((byte*)qr + 28) - *(int*)((byte*)qr + 80));
        dy = abs(*(int*)((byte*)qr + 32) - *(int*)((byte*)qr + 84));
        distance = dx * dx + dy * dy;
        distance = sqrt(distance);
        // The axis flag is 0 when the x gap is larger and 1 otherwise. The provisional pitch is
        // the sum of two stored sizes divided by 14, which is their mean over 7, and it goes to
        // the dominant axis.
        if (abs(*(int*)((byte*)qr + 28) - *(int*)((byte*)qr + 80)) > abs(*(int*)((byte*)qr + 32) - *(int*)((byte*)qr + 84)))
        {
            *(float*)((byte*)qr + 260) = (float)((*(int*)((byte*)qr + 36) + *(int*)((byte*)qr + 88)) / 14.0);
            *(float*)((byte*)qr + 268) = *(float*)((byte*)qr + 260);
            *(float*)((byte*)qr + 264) = (float)((*(int*)((byte*)qr + 40) + *(int*)((byte*)qr + 144)) / 14.0);
            *(float*)((byte*)qr + 272) = *(float*)((byte*)qr + 264);
            *(int*)((byte*)qr + 8536) = 0;
        }
        else
        {
            *(int*)((byte*)qr + 8536) = 1;
            *(float*)((byte*)qr + 264) = (float)((*(int*)((byte*)qr + 36) + *(int*)((byte*)qr + 88)) / 14.0);
            *(float*)((byte*)qr + 268) = *(float*)((byte*)qr + 264);
            *(float*)((byte*)qr + 260) = (float)((*(int*)((byte*)qr + 40) + *(int*)((byte*)qr + 144)) / 14.0);
            *(float*)((byte*)qr + 272) = *(float*)((byte*)qr + 260);
        }
        a = (*(int*)((byte*)qr + 36) + *(int*)((byte*)qr + 88) + *(int*)((byte*)qr + 40) + *(int*)((byte*)qr + 144)) / 28.0;
        // dx and dy are absolute values, so the angle lies between 0 and a right angle. Below pi/4
        // (the 0.785398175 constant) the first size pair is projected with cos; otherwise the
        // second pair is projected with sin. Example: sizes summing to 70 give 5.0, and at 0.2 rad
        // the module size is about 4.90.
        if (dx != 0.0)
        {
            double angle = atan(dy / dx);
            if (angle < 0.785398175)
            {
                a = (*(int*)((byte*)qr + 36) + *(int*)((byte*)qr + 88)) / 14.0;
                moduleSize = a * cos(angle);
            }
            else
            {
                a = (*(int*)((byte*)qr + 40) + *(int*)((byte*)qr + 144)) / 14.0;
                moduleSize = a * sin(angle);
            }
        }
        else
        {
            // A zero x gap means the points share a column, so the second size pair is used
            // without projection.
            a = (*(int*)((byte*)qr + 40) + *(int*)((byte*)qr + 144)) / 14.0;
            moduleSize = a;
        }
        *(int*)((byte*)qr + 256) = (int)(distance + 0.5);
        // A caller-supplied version bypasses both the estimate and the clamp.
        if (V != 0)
        {
            *(int*)((byte*)qr + 252) = V;
        }
        else
        {
            // Guards the division that follows. The separation in modules is taken as 4V+10, so V
            // = (distance/moduleSize − 10)/4, rounded by adding 0.5 before truncation. Example:
            // distance 200 and module size 5 give 40 modules, (40−10)/4 = 7.5, stored as version
            // 8.
            if (moduleSize == 0.0)
            {
                return -1;
            }
            *(float*)((byte*)qr + 248) = (float)((*(int*)((byte*)qr + 256) / moduleSize - 10.0) / 4.0);
            *(int*)((byte*)qr + 252) = (int)(*(float*)((byte*)qr + 248) + 0.5);
            // Estimates above 40 are clamped to 40.
            if (*(int*)((byte*)qr + 252) > 40)
            {
                *(int*)((byte*)qr + 252) = 40;
            }
        }
        *(int*)((byte*)qr + 276) = *(int*)((byte*)qr + 252) * 4 + 17;
        // The side length is 4V+17, so version 8 gives 49. A side length of 7 means version 0; it
        // is rejected here, and it would also make the pitch divisors below zero.
        if (*(int*)((byte*)qr + 276) == 7)
        {
            result = -1;
        }
        else
        {
            // With the side length fixed, the pitch is recomputed as a coordinate gap divided by
            // side−7 modules. For version 8, a gap of 210 over 42 gives 5.0. The axis flag decides
            // which stored points supply each axis's gap.
            if (*(int*)((byte*)qr + 8536) != 0)
            {
                *(float*)((byte*)qr + 264) = (float)((double)fabs((float)(*(int*)((byte*)qr + 32) - *(int*)((byte*)qr + 84))) / (double)(float)(*(int*)((byte*)qr + 276) - 7));
                *(float*)((byte*)qr + 268) = *(float*)((byte*)qr + 264);
                *(float*)((byte*)qr + 260) = (float)((double)fabs((float)(*(int*)((byte*)qr + 28) - *(int*)((byte*)qr + 132))) / (double)(float)(*(int*)((byte*)qr + 276) - 7));
                *(float*)((byte*)qr + 272) = *(float*)((byte*)qr + 260);
            }
            else
            {
                *(float*)((byte*)qr + 260) = (float)((double)fabs((float)(*(int*)((byte*)qr + 28) - *(int*)((byte*)qr + 80))) / (double)(float)(*(int*)((byte*)qr + 276) - 7));
                *(float*)((byte*)qr + 268) = *(float*)((byte*)qr + 260);
                *(float*)((byte*)qr + 264) = (float)((double)fabs((float)(*(int*)((byte*)qr + 32) - *(int*)((byte*)qr + 136))) / (double)(float)(*(int*)((byte*)qr + 276) - 7));
                *(float*)((byte*)qr + 272) = *(float*)((byte*)qr + 264);
            }
            // Reached only with a caller-supplied V above 40, because estimated versions were
            // clamped.
            if (*(int*)((byte*)qr + 252) > 40)
            {
                result = -1;
            }
            else
            {
                result = *(int*)((byte*)qr + 252);
            }
        }
        return result;
    }

    /// <summary>
    /// Returns 1 where the QR data mask selected by the int at offset 284 applies at (i, j), and 0
    /// elsewhere. Each case computes the standard mask expression, which is 0 exactly where the
    /// module is flipped. Example: mask 0 at (3,5) gives 8 % 2 = 0, so the result is 1. An id
    /// outside 0–7 leaves value at 0 and so returns 1 everywhere.
    /// </summary>
    internal static unsafe int GetMaskBit(void* hBarcode, tabqrCode* qr, int i, int j)
    {
        int value = default(int);
        switch (*(int*)((byte*)qr + 284))
        {
            case 0:
                value = (i + j) % 2;
                break;
            case 1:
                value = i % 2;
                break;
            case 2:
                value = j % 3;
                break;
            case 3:
                value = (i + j) % 3;
                break;
            case 4:
                value = i / 2;
                value += j / 3;
                value %= 2;
                break;
            case 5:
                // Case 5 keeps the raw sum, which is zero only when both remainders are zero;
                // cases 6 and 7 reduce the sum modulo 2.
                value = ((i * j % 2) + (i * j % 3));
                break;
            case 6:
                value = ((i * j % 2) + (i * j % 3));
                value %= 2;
                break;
            case 7:
                value = ((i * j % 3) + (i + j) % 2);
                value %= 2;
                break;
        }
        int result;
        if (value != 0)
        {
            result = 0;
        }
        else
        {
            result = 1;
        }
        return result;
    }

    /// <summary>
    /// Returns -1 inside three corner blocks sized from the side length at offset 276: 9×9 at the
    /// origin, 8 wide by 9 tall at the far x edge, and 9 wide by 8 tall at the far y edge. Every
    /// other module returns 0. Example: with side 21, the far blocks start at x ≥ 13 and y ≥ 13.
    /// </summary>
    internal static unsafe int GetReservedModuleFlag(void* hBarcode, tabqrCode* qr, int x, int y)
    {
        int flag;
        if (x < 9 && y < 9)
        {
            flag = -1;
        }
        else if (x >= *(int*)((byte*)qr + 276) - 8 && y < 9)
        {
            flag = -1;
        }
        else if (x < 9 && y >= *(int*)((byte*)qr + 276) - 8)
        {
            flag = -1;
        }
        else
        {
            flag = 0;
        }
        return flag;
    }

    /// <summary>
    /// Maps a QR alphanumeric-mode value (0–44) to its ASCII code, or to -1 when the value is out
    /// of range. Values 0–9 become '0'–'9' (48–57), and 10–35 become 'A'–'Z', so 12 gives 77, 'M'.
    /// Values 36–44 map in order to space, $, %, *, +, -, ., / and :.
    /// </summary>
    internal static int ToAlphanumericChar(int v)
    {
        int ch;
        if (v < 0)
        {
            ch = -1;
        }
        else if (v < 10)
        {
            ch = v + 48;
        }
        else if (v < 36)
        {
            ch = v + 65 - 10;
        }
        else
        {
            // Values from 36 up are rebased to 0 so the switch covers the nine symbols; 45 and
            // above fall to the default.
            int special = v;
            special -= 36;
            switch (special)
            {
                default:
                    ch = -1;
                    break;
                case 0:
                    ch = 32;
                    break;
                case 1:
                    ch = 36;
                    break;
                case 2:
                    ch = 37;
                    break;
                case 3:
                    ch = 42;
                    break;
                case 4:
                    ch = 43;
                    break;
                case 5:
                    ch = 45;
                    break;
                case 6:
                    ch = 46;
                    break;
                case 7:
                    ch = 47;
                    break;
                case 8:
                    ch = 58;
                    break;
            }
        }
        return ch;
    }

    /// <summary>
    /// Reads a byte-mode segment into buffer and null-terminates it. The character count takes 8
    /// bits for versions below 10 and 16 bits otherwise, and that many 8-bit values follow. Returns
    /// the byte count, or -1 when bufLen is not positive, a read fails, or the data plus terminator
    /// does not fit.
    /// </summary>
    internal static unsafe int ReadByteSegment(void* hBarcode, tabqrCode* qr, byte* buffer, int bufLen)
    {
        int result = default(int);
        int countBits;
        if (*(int*)((byte*)qr + 252) < 10)
        {
            countBits = 8;
        }
        else
        {
            countBits = 16;
        }
        // The count is read before bufLen is checked, so the bit position advances even when the
        // call then fails.
        int count = ReadQrBits(hBarcode, qr, countBits);
        if (bufLen <= 0)
        {
            return -1;
        }
        *(sbyte*)buffer = 0;
        int length = 0;
        for (int i = 0; i < count; i++)
        {
            int value = ReadQrBits(hBarcode, qr, 8);
            if (value < 0)
            {
                return -1;
            }
            if (length >= bufLen)
            {
                return -1;
            }
            buffer[length] = (byte)value;
            length++;
        }
        // The terminator needs one slot beyond the data: with bufLen 5, five bytes are written but
        // the call returns -1 here.
        if (length >= bufLen)
        {
            result = -1;
        }
        else
        {
            buffer[length] = 0;
            result = length;
        }
        return result;
    }

    /// <summary>
    /// Re-encodes Big5 bytes into outBuffer as a null-terminated string. Bytes below 0x80 are
    /// copied as they are. A byte with the high bit set starts a pair, which is converted through
    /// big5_to_utf8 when it maps and is otherwise appended byte by byte. Returns 1 if at least one
    /// pair mapped and none failed, 0 if any pair failed or no pair occurred, and -1 on a truncated
    /// pair or overflow.
    /// </summary>
    internal static unsafe int ReadBig5Segment(void* hBarcode, tabqrCode* qr, byte* inBuffer, int inBufLen, byte* outBuffer, int outBufLen)
    {
        int result = default(int);
        int mapped = 0;
        int unmapped = 0;
        int length = 0;
        // Ten bytes are held back from the limit because appends write first and the length is
        // checked only afterwards.
        outBufLen -= 10;
        if (outBufLen <= 0)
        {
            return -1;
        }
        *(sbyte*)outBuffer = 0;
        for (int i = 0; i < inBufLen; i++)
        {
            if (((uint)inBuffer[i] & 0x80u) != 0)
            {
                // A high-bit byte at the end of input has no partner, so the whole segment fails.
                if (i >= inBufLen - 1)
                {
                    return -1;
                }
                // The pair forms one 16-bit key, lead×256 + trail; for example 0xA4 then 0x40 give
                // 42048. A zero result means the pair has no mapping.
                int codePoint = big5_to_utf8(inBuffer[i] * 256 + inBuffer[i + 1]);
                if (codePoint != 0)
                {
                    _st_encode_add_big5(outBuffer, (uint)codePoint);
                    // strlen re-reads the length after the append, so the next direct single-byte
                    // copy lands on the terminator.
                    length = (int)strlen((sbyte*)outBuffer);
                    if (length > outBufLen)
                    {
                        return -1;
                    }
                    mapped = 1;
                    i++;
                }
                else
                {
                    _st_encode_add_utf8(outBuffer, inBuffer[i]);
                    _st_encode_add_utf8(outBuffer, inBuffer[i + 1]);
                    length = (int)strlen((sbyte*)outBuffer);
                    if (length > outBufLen)
                    {
                        return -1;
                    }
                    unmapped = 1;
                    i++;
                }
            }
            else
            {
                // Single bytes are written directly and re-terminated at once, so the buffer is a
                // valid string after every step.
                outBuffer[length] = inBuffer[i];
                length++;
                outBuffer[length] = 0;
                if (length >= outBufLen)
                {
                    return -1;
                }
            }
        }
        outBuffer[length] = 0;
        if (unmapped != 0)
        {
            result = 0;
        }
        else
        {
            result = mapped;
        }
        return result;
    }

    /// <summary>
    /// Follows the same procedure as ReadBig5Segment, using gbk_to_utf8 and _st_encode_add_gbk for
    /// mapped pairs. High-bit bytes start a pair, unmapped pairs are appended byte by byte, and the
    /// return is 1, 0 or -1 on the same conditions.
    /// </summary>
    internal static unsafe int ReadGbkSegment(void* hBarcode, tabqrCode* qr, byte* inBuffer, int inBufLen, byte* outBuffer, int outBufLen)
    {
        int result = default(int);
        int mapped = 0;
        int unmapped = 0;
        int length = 0;
        // Holds back ten bytes for the same reason as the Big5 reader.
        outBufLen -= 10;
        if (outBufLen <= 0)
        {
            return -1;
        }
        *(sbyte*)outBuffer = 0;
        for (int i = 0; i < inBufLen; i++)
        {
            if (((uint)inBuffer[i] & 0x80u) != 0)
            {
                if (i >= inBufLen - 1)
                {
                    return -1;
                }
                int codePoint = gbk_to_utf8(inBuffer[i] * 256 + inBuffer[i + 1]);
                if (codePoint != 0)
                {
                    _st_encode_add_gbk(outBuffer, (uint)codePoint);
                    length = (int)strlen((sbyte*)outBuffer);
                    if (length > outBufLen)
                    {
                        return -1;
                    }
                    mapped = 1;
                    i++;
                }
                else
                {
                    _st_encode_add_utf8(outBuffer, inBuffer[i]);
                    _st_encode_add_utf8(outBuffer, inBuffer[i + 1]);
                    length = (int)strlen((sbyte*)outBuffer);
                    if (length > outBufLen)
                    {
                        return -1;
                    }
                    unmapped = 1;
                    i++;
                }
            }
            else
            {
                outBuffer[length] = inBuffer[i];
                length++;
                outBuffer[length] = 0;
                if (length >= outBufLen)
                {
                    return -1;
                }
            }
        }
        outBuffer[length] = 0;
        if (unmapped != 0)
        {
            result = 0;
        }
        else
        {
            result = mapped;
        }
        return result;
    }

    /// <summary>
    /// Re-encodes Shift JIS bytes. A high-bit byte is converted together with the next byte only if
    /// IsShiftJisLeadByte accepts it, the pair is not 235/64, and the trail lies in 64–252 but is
    /// not 127. The result of convertShiftJISUnicode is appended when it is non-negative. Any other
    /// high-bit byte is appended raw along with its follower. Returns 1, 0 or -1 on the same
    /// conditions as the Big5 reader.
    /// </summary>
    internal static unsafe int ReadShiftJisSegment(void* hBarcode, tabqrCode* qr, byte* inBuffer, int inBufLen, byte* outBuffer, int outBufLen)
    {
        int result = default(int);
        int trail = default(int);
        int unmapped = 0;
        int length = 0;
        int mapped = 0;
        outBufLen -= 10;
        if (outBufLen <= 0)
        {
            return -1;
        }
        *(sbyte*)outBuffer = 0;
        for (int i = 0; i < inBufLen; i++)
        {
            int lead = inBuffer[i];
            int pairMapped = 0;
            if (((uint)lead & 0x80u) != 0)
            {
                if (i < inBufLen - 1)
                {
                    trail = inBuffer[i + 1];
                    if (IsShiftJisLeadByte(hBarcode, lead) != 0)
                    {
                        if (lead != 235 || trail != 64)
                        {
                            if (trail != 127 && trail >= 64 && trail <= 252)
                            {
                                int codePoint = (int)convertShiftJISUnicode(lead * 256 + trail);
                                if (codePoint >= 0)
                                {
                                    _st_encode_add_utf8(outBuffer, codePoint);
                                    length = (int)strlen((sbyte*)outBuffer);
                                    if (length > outBufLen)
                                    {
                                        return -1;
                                    }
                                    pairMapped = 1;
                                    mapped = pairMapped;
                                }
                            }
                        }
                    }
                }
                // A high-bit byte with no follower is not an error here, unlike in the Big5 and
                // GBK readers: it is appended alone, because the trail is appended only when one
                // exists. Either way the loop skips the next index.
                if (pairMapped == 0)
                {
                    _st_encode_add_utf8(outBuffer, lead);
                    if (i < inBufLen - 1)
                    {
                        _st_encode_add_utf8(outBuffer, trail);
                    }
                    length = (int)strlen((sbyte*)outBuffer);
                    if (length > outBufLen)
                    {
                        return -1;
                    }
                    unmapped = 1;
                    i++;
                    continue;
                }
            }
            // A converted pair also consumed the trail byte, so the index advances past it.
            if (pairMapped != 0)
            {
                i++;
                continue;
            }
            outBuffer[length] = inBuffer[i];
            length++;
            outBuffer[length] = 0;
            if (length >= outBufLen)
            {
                return -1;
            }
        }
        outBuffer[length] = 0;
        if (unmapped != 0)
        {
            result = 0;
        }
        else
        {
            result = mapped;
        }
        return result;
    }

    /// <summary>
    /// Reads a Kanji-mode segment into the text buffer at offset 328, whose capacity is the int at
    /// 8524 (4086 after DecodeSegments). The count field is 8, 10 or 12 bits wide for versions
    /// below 10, below 27, and above. Each 13-bit value is turned back into a Shift JIS code,
    /// converted and appended, and the final length goes to offset 8520.
    /// </summary>
    internal static unsafe int ReadKanjiSegment(void* hBarcode, tabqrCode* qr)
    {
        int countBits;
        if (*(int*)((byte*)qr + 252) < 10)
        {
            countBits = 8;
        }
        else if (*(int*)((byte*)qr + 252) < 27)
        {
            countBits = 10;
        }
        else
        {
            countBits = 12;
        }
        int count = ReadQrBits(hBarcode, qr, countBits);
        // Appending starts after any text that earlier segments left in the buffer.
        int length = (int)strlen((sbyte*)((byte*)qr + 328));
        for (int i = 0; i < count; i++)
        {
            int value = ReadQrBits(hBarcode, qr, 13);
            if (value < 0)
            {
                return -1;
            }
            // Keeps four bytes of headroom before each append, because the length is re-measured
            // only after writing.
            if (length + 4 >= *(int*)((byte*)qr + 8524))
            {
                return -1;
            }
            // Reverses the QR Kanji packing: split by 192, rejoin as a byte pair, and add 0x8140
            // or 0xC140 depending on whether the pair is below 0x1F00. Example: 389 gives high 2
            // and low 5, so 517, plus 33088 makes 33605.
            int high = value / 192;
            int low = value % 192;
            int shiftJis = high * 256 + low;
            if (shiftJis >= 7936)
            {
                shiftJis += 49472;
            }
            else
            {
                shiftJis += 33088;
            }
            int codePoint = (int)convertShiftJISUnicode(shiftJis);
            _st_encode_add_utf8((byte*)((byte*)qr + 328), codePoint);
            length = (int)strlen((sbyte*)((byte*)qr + 328));
        }
        *(int*)((byte*)qr + 8520) = length;
        return 0;
    }

    /// <summary>
    /// Reads an ECI designator and stores it at offset 8724. If the first byte's top bit is clear,
    /// that byte is the value. If its top bits are 10, its low six bits are joined with one more
    /// byte, so 0x81 then 0x23 give 291. If the top two bits are set, a third byte is read and the
    /// first byte's low six bits form the high part. Returns 0 whatever was read.
    /// </summary>
    internal static unsafe int ReadEciIndicator(void* hBarcode, tabqrCode* qr)
    {
        int first = ReadQrBits(hBarcode, qr, 8);
        int eci;
        if ((first & 0x80) != 0)
        {
            int second = ReadQrBits(hBarcode, qr, 8);
            if ((first & 0x40) != 0)
            {
                int third = ReadQrBits(hBarcode, qr, 8);
                int high = first & 0x3F;
                eci = (high << 16) + (second << 8) + third;
            }
            else
            {
                first &= 0x3F;
                eci = (first << 8) + second;
            }
        }
        else
        {
            eci = first;
        }
        *(int*)((byte*)qr + 8724) = eci;
        return 0;
    }

    /// <summary>
    /// Walks the data bit stream of one symbol by 4-bit mode indicators and dispatches each segment
    /// to its reader. It stops at a zero or negative indicator or at an unknown mode. Returns -1 as
    /// soon as a reader fails, otherwise 0.
    /// </summary>
    internal static unsafe int DecodeSegments(void* hBarcode, tabqrCode* qr)
    {
        *(int*)((byte*)qr + 8692) = 0;
        *(int*)((byte*)qr + 8696) = 0;
        *(int*)((byte*)qr + 8700) = 0;
        *(int*)((byte*)qr + 320) = 0;
        *(int*)((byte*)qr + 324) = 128;
        *(sbyte*)((byte*)qr + 328) = 0;
        *(int*)((byte*)qr + 8520) = 0;
        *(int*)((byte*)qr + 8524) = 4086;
        // Before the loop, the structured-append fields, the ints at 320/324 and the text buffer
        // (offset 328, length at 8520, capacity 4086 at 8524) are reset, so every decode starts
        // with empty text.
        for (; ; )
        {
            int mode = ReadQrBits(hBarcode, qr, 4);
            if (mode <= 0)
            {
                break;
            }
            // Mode values follow the QR indicators: 4 byte, 1 numeric, 2 alphanumeric, 3
            // structured append, 8 Kanji, 7 ECI. Structured append reads the symbol position (4
            // bits), the total count minus one (4 bits, stored plus one) and an 8-bit parity into
            // offsets 8696, 8692 and 8700.
            if (mode == 4)
            {
                if (DecodeByteSegment(hBarcode, qr) < 0)
                {
                    return -1;
                }
            }
            else if (mode == 1)
            {
                if (ReadNumericSegment(hBarcode, qr) < 0)
                {
                    return -1;
                }
            }
            else if (mode == 2)
            {
                if (ReadAlphanumericSegment(hBarcode, qr) < 0)
                {
                    return -1;
                }
            }
            else if (mode == 3)
            {
                *(int*)((byte*)qr + 8696) = ReadQrBits(hBarcode, qr, 4);
                *(int*)((byte*)qr + 8692) = ReadQrBits(hBarcode, qr, 4) + 1;
                *(int*)((byte*)qr + 8700) = ReadQrBits(hBarcode, qr, 8);
            }
            else if (mode == 8)
            {
                if (ReadKanjiSegment(hBarcode, qr) < 0)
                {
                    return -1;
                }
            }
            else if (mode == 7)
            {
                if (ReadEciIndicator(hBarcode, qr) < 0)
                {
                    return -1;
                }
            }
            else
            {
                // Mode 5 carries no payload, so decoding continues with the next indicator; any
                // other unlisted value ends decoding with success.
                if (mode != 5)
                    break;
            }
        }
        return 0;
    }

    /// <summary>
    /// Steps from (x,y) by (dx,dy) through ReadQrModule, for at most four module pitches of the
    /// larger axis, rounded. It skips the nonzero run, stores that run's length in *d, then skips
    /// the zero run. It returns the step index where the next nonzero module starts, or -1 if
    /// either run reaches the limit. Example: pitches 5.0 and 4.6 give limits 20 and 18, so 20
    /// steps.
    /// </summary>
    internal static unsafe int FindNextEdge(void* hBarcode, tabqrCode* qr, int x, int y, int dx, int dy, int* d)
    {
        int result = default(int);
        int reachX = (int)(4.0 * *(float*)((byte*)qr + 268) + 0.5);
        int reachY = (int)(4.0 * *(float*)((byte*)qr + 272) + 0.5);
        int reach;
        if (reachX > reachY)
        {
            reach = reachX;
        }
        else
        {
            reach = reachY;
        }
        int i;
        for (i = 0; i < reach && ReadQrModule(hBarcode, qr, x + i * dx, y + i * dy) != 0; i++)
        {
        }
        *d = i;
        // *d is written even when the call fails.
        if (i == reach)
        {
            result = -1;
        }
        else
        {
            int j;
            for (j = i; j < reach && ReadQrModule(hBarcode, qr, x + j * dx, y + j * dy) == 0; j++)
            {
            }
            if (j == reach)
            {
                result = -1;
            }
            else
            {
                result = j;
            }
        }
        return result;
    }

    /// <summary>
    /// Samples a 5×5 grid around (x,y), one module pitch apart on each axis (offsets 268/272), with
    /// each point truncated to int. Returns 1 only if the outer ring reads nonzero, the inner ring
    /// reads zero and the centre reads nonzero, which is the ring layout of a QR alignment pattern.
    /// Any mismatch returns 0 at once.
    /// </summary>
    internal static unsafe int CheckFinderPattern(void* hBarcode, tabqrCode* qr, int x, int y)
    {
        for (int i = -2; i < 3; i++)
        {
            for (int j = -2; j < 3; j++)
            {
                int num = ReadQrModule(hBarcode, qr, (int)((float)x + (double)(float)i * (double)*(float*)((byte*)qr + 268)), (int)((float)y + (double)(float)j * (double)*(float*)((byte*)qr + 272)));
                if (abs(i) == 2 || abs(j) == 2)
                {
                    if (num == 0)
                        return 0;
                }
                else if (abs(i) == 1 || abs(j) == 1)
                {
                    if (num != 0)
                        return 0;
                }
                else if (num == 0)
                {
                    return 0;
                }
            }
        }
        return 1;
    }

    /// <summary>
    /// Changes nothing.
    /// </summary>
    internal static unsafe void FreeBarcodeStateNoop(void* hBarcode, tabqrCode* qr)
    {
        tagST_BARCODE_STATE* ptr = (tagST_BARCODE_STATE*)hBarcode;
    }

    /// <summary>
    /// Clears the buffer pointers at QrData, 292, 296, 300 and 8528 and the data length, and resets
    /// the other fields to 0 or fixed starting values. FreeQrBuffers skips zero pointers, so
    /// clearing them here keeps a second call to it from freeing the same blocks.
    /// </summary>
    internal static unsafe void ResetQrFields(void* hBarcode, tabqrCode* qr)
    {
        *(int*)((byte*)qr + QrData) = 0;
        *(int*)((byte*)qr + 292) = 0;
        *(int*)((byte*)qr + 296) = 0;
        *(int*)((byte*)qr + 300) = 0;
        *(int*)((byte*)qr + 8528) = 0;
        *(int*)((byte*)qr + QrDataLength) = 0;
        *(int*)((byte*)qr + 8724) = 0;
        *(int*)((byte*)qr + 8728) = 6;
        *(sbyte*)((byte*)qr + QrInverted) = 0;
        *(sbyte*)((byte*)qr + 8732) = 0;
        *(sbyte*)((byte*)qr + 8733) = 0;
        *(int*)((byte*)qr + 8736) = 100;
    }

    /// <summary>
    /// Frees each buffer whose pointer, held in a 32-bit int field, is nonzero, then resets the
    /// record through ResetQrFields.
    /// </summary>
    internal static unsafe void FreeQrBuffers(void* hBarcode, tabqrCode* qr)
    {
        if (*(int*)((byte*)qr + QrData) != 0)
        {
            free((void*)*(int*)((byte*)qr + QrData));
        }
        if (*(int*)((byte*)qr + 292) != 0)
        {
            free((void*)*(int*)((byte*)qr + 292));
        }
        if (*(int*)((byte*)qr + 296) != 0)
        {
            free((void*)*(int*)((byte*)qr + 296));
        }
        if (*(int*)((byte*)qr + 300) != 0)
        {
            free((void*)*(int*)((byte*)qr + 300));
        }
        if (*(int*)((byte*)qr + 8528) != 0)
        {
            free((void*)*(int*)((byte*)qr + 8528));
        }
        ResetQrFields(hBarcode, qr);
    }

    /// <summary>
    /// Returns 0 for every argument.
    /// </summary>
    internal static unsafe int ValidateValueArgument(void* hBarcode, sbyte* value)
    {
        int num = 0;
        return num;
    }

    /// <summary>
    /// Reads entry fIndex from a table of 52-byte records at offset 2088 of the state. Returns 1
    /// when the entry's int at +16 exceeds a threshold. The threshold is 2, or the int at +40
    /// divided by 7 minus 3 when that int exceeds 41. Example: 70 gives a threshold of 7, so the
    /// int at +16 must reach 8.
    /// </summary>
    internal static unsafe byte ShouldSkipIndex(void* hBarcode, tabqrCode* qr, int fIndex)
    {
        tagST_BARCODE_STATE* ptr = (tagST_BARCODE_STATE*)hBarcode;
        int num = 2;
        if (*(int*)((byte*)ptr + 2088 + fIndex * 52 + 40) > 41)
        {
            num = *(int*)((byte*)ptr + 2088 + fIndex * 52 + 40) / 7 - 3;
        }
        byte result;
        if (*(int*)((byte*)ptr + 2088 + fIndex * 52 + 16) > num)
        {
            result = 1;
        }
        else
        {
            result = 0;
        }
        return result;
    }

    /// <summary>
    /// Clears three state fields, including the list head at offset 3396 that AppendQrCopy and
    /// FreeQrList use. It must run before the first append so the list starts empty.
    /// </summary>
    internal static unsafe int init_qrcode(void* hBarcode)
    {
        tagST_BARCODE_STATE* pState = (tagST_BARCODE_STATE*)hBarcode;
        *(int*)((byte*)pState + 3388) = 0;
        *(int*)((byte*)pState + 3392) = 0;
        *(int*)((byte*)pState + 3396) = 0;
        return 0;
    }

    /// <summary>
    /// Appends a heap copy of the 8748-byte record to the tail of the singly linked list at state
    /// offset 3396, clearing the copy's link at 8708 and its field at 8704. memcpy duplicates
    /// pointer fields, so the copy refers to the same buffers as qr. If malloc fails nothing is
    /// added, and each append walks the whole list.
    /// </summary>
    internal static unsafe void AppendQrCopy(void* hBarcode, tabqrCode* qr)
    {
        tagST_BARCODE_STATE* pState = (tagST_BARCODE_STATE*)hBarcode;
        tabqrCode* copy = (tabqrCode*)malloc(8748u);
        if (copy != null)
        {
            memcpy((void*)copy, (void*)qr, 8748u);
            *(int*)((byte*)copy + 8708) = 0;
            *(int*)((byte*)copy + 8704) = 0;
            if (*(int*)((byte*)pState + 3396) == 0)
            {
                *(int*)((byte*)pState + 3396) = (int)copy;
                return;
            }
            tabqrCode* last = (tabqrCode*)*(int*)((byte*)pState + 3396);
            while (*(int*)((byte*)last + 8708) != 0)
            {
                last = (tabqrCode*)*(int*)((byte*)last + 8708);
            }
            *(int*)((byte*)last + 8708) = (int)copy;
        }
    }

    /// <summary>
    /// Calls EmitNextQrGroup until it returns 0, then frees every list node and clears the head.
    /// The next link is read before each free. This loop releases only the node blocks themselves.
    /// </summary>
    internal static unsafe void FreeQrList(void* hBarcode)
    {
        tagST_BARCODE_STATE* pState = (tagST_BARCODE_STATE*)hBarcode;
        while (EmitNextQrGroup(hBarcode) != 0)
        {
        }
        tabqrCode* node = (tabqrCode*)*(int*)((byte*)pState + 3396);
        while (node != null)
        {
            tabqrCode* current = node;
            node = (tabqrCode*)*(int*)((byte*)node + 8708);
            free((void*)current);
        }
        *(int*)((byte*)pState + 3396) = 0;
    }

    /// <summary>
    /// Returns 1 only when the ushort at 282 equals 1, the ints at 1888 and 1892 are zero, and
    /// those at 1924 and 1932 are nonzero; any other combination gives 0.
    /// </summary>
    internal static unsafe int IsSimpleBarcodeState(void* hBarcode)
    {
        int result = default(int);
        tagST_BARCODE_STATE* ptr = (tagST_BARCODE_STATE*)hBarcode;
        if (*(ushort*)((byte*)ptr + 282) != 1)
        {
            result = 0;
        }
        else if (*(int*)((byte*)ptr + 1888) != 0)
        {
            result = 0;
        }
        else if (*(int*)((byte*)ptr + 1892) != 0)
        {
            result = 0;
        }
        else if (*(int*)((byte*)ptr + 1924) == 0)
        {
            result = 0;
        }
        else if (*(int*)((byte*)ptr + 1932) == 0)
        {
            result = 0;
        }
        else
        {
            result = 1;
        }
        return result;
    }

    /// <summary>
    /// Copies the current fields at 2112/2124 and the flag at 2236 into the saved slots at
    /// 2116/2128/2237, and RestoreLinearSearchState copies them back. The flag bytes mark whether
    /// the pointer at 2112 or 2116 holds a heap block to free.
    /// </summary>
    internal static unsafe void SaveLinearSearchState(taglinearSearch* barInfo)
    {
        *(int*)((byte*)barInfo + 2116) = *(int*)((byte*)barInfo + 2112);
        *(int*)((byte*)barInfo + 2128) = *(int*)((byte*)barInfo + 2124);
        *(byte*)((byte*)barInfo + 2237) = *(byte*)((byte*)barInfo + 2236);
    }

    internal static unsafe void RestoreLinearSearchState(taglinearSearch* barInfo)
    {
        *(int*)((byte*)barInfo + 2112) = *(int*)((byte*)barInfo + 2116);
        *(int*)((byte*)barInfo + 2124) = *(int*)((byte*)barInfo + 2128);
        *(byte*)((byte*)barInfo + 2236) = *(byte*)((byte*)barInfo + 2237);
    }

    /// <summary>
    /// Frees the saved block at 2116 only when its flag is set, then clears the flag so a repeat
    /// call frees nothing.
    /// </summary>
    internal static unsafe void FreeLinearSearchBuffer(taglinearSearch* barInfo)
    {
        if (*(byte*)((byte*)barInfo + 2237) != 0)
        {
            free((void*)*(int*)((byte*)barInfo + 2116));
        }
        *(sbyte*)((byte*)barInfo + 2237) = 0;
    }

    /// <summary>
    /// Does the same for the current block at 2112 and its flag at 2236.
    /// </summary>
    internal static unsafe void _linear_resync_free(taglinearSearch* barInfo)
    {
        if (*(byte*)((byte*)barInfo + 2236) != 0)
        {
            free((void*)*(int*)((byte*)barInfo + 2112));
        }
        *(sbyte*)((byte*)barInfo + 2236) = 0;
    }

    /// <summary>
    /// Sums the progress counters at offset 1420 of this state and of each live nested slot from
    /// index 1, then divides by the total at 4420. Multiplying by 100 before dividing keeps integer
    /// precision, so 3 done of 8 gives 37. With a zero total the result is 100 if anything was
    /// counted and 0 otherwise.
    /// </summary>
    internal static unsafe int STGetProgress(void* hBarcode)
    {
        int result = default(int);
        tagST_BARCODE_STATE* pState = (tagST_BARCODE_STATE*)hBarcode;
        int done = 0;
        done = *(int*)((byte*)pState + 1420);
        for (int i = 1; i < NestedCount; i++)
        {
            if (*(int*)((byte*)pState + StateNested + i * NestedSize + NestedInUse) != 0 && *(int*)((byte*)pState + StateNested + i * NestedSize + NestedSession) != 0)
            {
                tagST_BARCODE_STATE* pNested = (tagST_BARCODE_STATE*)*(int*)((byte*)pState + StateNested + i * NestedSize + NestedSession);
                done += *(int*)((byte*)pNested + 1420);
            }
        }
        if (*(int*)((byte*)pState + 4420) == 0)
        {
            if (done != 0)
            {
                result = 100;
            }
            else
            {
                result = 0;
            }
        }
        else
        {
            int percent = done * 100;
            percent /= *(int*)((byte*)pState + 4420);
            result = percent;
        }
        return result;
    }

    /// <summary>
    /// Zeros the counters at 1416 and 1420 and the found count, both here and in each live nested
    /// session from slot 1; returns 0.
    /// </summary>
    internal static unsafe int STInitProgress(void* hBarcode)
    {
        tagST_BARCODE_STATE* pState = (tagST_BARCODE_STATE*)hBarcode;
        *(int*)((byte*)pState + 1416) = 0;
        *(int*)((byte*)pState + 1420) = 0;
        *(int*)((byte*)pState + StateNumBarcodesFound) = 0;
        for (int i = 1; i < NestedCount; i++)
        {
            if (*(int*)((byte*)pState + StateNested + i * NestedSize + NestedInUse) != 0 && *(int*)((byte*)pState + StateNested + i * NestedSize + NestedSession) != 0)
            {
                tagST_BARCODE_STATE* pNested = (tagST_BARCODE_STATE*)*(int*)((byte*)pState + StateNested + i * NestedSize + NestedSession);
                *(int*)((byte*)pNested + 1416) = 0;
                *(int*)((byte*)pNested + StateNumBarcodesFound) = 0;
                *(int*)((byte*)pNested + 1420) = 0;
            }
        }
        int result = 0;
        return result;
    }

    /// <summary>
    /// Sets the abort flag here and recurses into every live nested slot, including slot 0, so the
    /// flag reaches the whole tree of sessions. Returns 0.
    /// </summary>
    internal static unsafe int STSCanBarCodeAbort(void* hBarcode)
    {
        tagST_BARCODE_STATE* pState = (tagST_BARCODE_STATE*)hBarcode;
        *(sbyte*)((byte*)pState + StateAbort) = 1;
        for (int i = 0; i < NestedCount; i++)
        {
            if (*(int*)((byte*)pState + StateNested + i * NestedSize + NestedInUse) != 0 && *(int*)((byte*)pState + StateNested + i * NestedSize + NestedSession) != 0)
            {
                STSCanBarCodeAbort((void*)*(int*)((byte*)pState + StateNested + i * NestedSize + NestedSession));
            }
        }
        int result = 0;
        return result;
    }

    /// <summary>
    /// Scans the live nested sessions. The first one whose int at offset 8 is nonzero triggers an
    /// abort of this whole state tree, and the scan stops.
    /// </summary>
    internal static unsafe void _STCheckThreadError(void* hBarcode)
    {
        tagST_BARCODE_STATE* pState = (tagST_BARCODE_STATE*)hBarcode;
        for (int i = 0; i < NestedCount; i++)
        {
            if (*(int*)((byte*)pState + StateNested + i * NestedSize + NestedInUse) != 0 && *(int*)((byte*)pState + StateNested + i * NestedSize + NestedSession) != 0)
            {
                tagST_BARCODE_STATE* pNested = (tagST_BARCODE_STATE*)*(int*)((byte*)pState + StateNested + i * NestedSize + NestedSession);
                if (*(int*)((byte*)pNested + 8) != 0)
                {
                    STSCanBarCodeAbort(hBarcode);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Returns this state's found count plus the counts of the live nested sessions from slot 1.
    /// </summary>
    internal static unsafe int STGetBarCodeCount(void* hBarcode)
    {
        int result = default(int);
        tagST_BARCODE_STATE* pState = (tagST_BARCODE_STATE*)hBarcode;
        int count = 0;
        count = *(int*)((byte*)pState + StateNumBarcodesFound);
        for (int i = 1; i < NestedCount; i++)
        {
            if (*(int*)((byte*)pState + StateNested + i * NestedSize + NestedInUse) != 0 && *(int*)((byte*)pState + StateNested + i * NestedSize + NestedSession) != 0)
            {
                tagST_BARCODE_STATE* pNested = (tagST_BARCODE_STATE*)*(int*)((byte*)pState + StateNested + i * NestedSize + NestedSession);
                count += *(int*)((byte*)pNested + StateNumBarcodesFound);
            }
        }
        result = count;
        return result;
    }

    /// <summary>
    /// Tests the runs array around index i. A run at i longer than 3.5 module widths gives 0; with
    /// width 2.0 the limit is 7.0. Otherwise the result is 1 if fewer than four runs start at i or
    /// if any of the three runs after i is at least quiet_size, and 0 if none is.
    /// </summary>
    internal static unsafe int HasQuietZone(void* hBarcode, ushort* runs, uint i, uint length, uint quiet_size, double moduleWidth)
    {
        int result = default(int);
        if (i < length && *(ushort*)((byte*)runs + (int)(i * 2u)) > moduleWidth * 3.5)
        {
            result = 0;
        }
        else if (i + 3u >= length)
        {
            result = 1;
        }
        else if (*(ushort*)((byte*)runs + (int)((i + 1u) * 2u)) >= quiet_size)
        {
            result = 1;
        }
        else if (*(ushort*)((byte*)runs + (int)((i + 2u) * 2u)) >= quiet_size)
        {
            result = 1;
        }
        else if (*(ushort*)((byte*)runs + (int)((i + 3u) * 2u)) >= quiet_size)
        {
            result = 1;
        }
        else
        {
            result = 0;
        }
        return result;
    }

    /// <summary>
    /// Checks the size order of the first seven runs: r0 ≤ r2, r4 ≤ r0, r4 ≤ r2, r6 ≤ r2, r4 ≤ r6,
    /// and r1 at least r3 and r5. Byte offsets step by 2 per ushort, and at least seven entries
    /// must be readable. Example: {3,5,4,4,2,3,3} passes every test and returns 1.
    /// </summary>
    internal static unsafe int IsFinderRunPattern(void* hBarcode, ushort* runs)
    {
        int result = default(int);
        if (*runs > *(ushort*)((byte*)runs + 4))
        {
            result = 0;
        }
        else if (*runs < *(ushort*)((byte*)runs + 8))
        {
            result = 0;
        }
        else if (*(ushort*)((byte*)runs + 4) < *(ushort*)((byte*)runs + 8))
        {
            result = 0;
        }
        else if (*(ushort*)((byte*)runs + 4) < *(ushort*)((byte*)runs + 12))
        {
            result = 0;
        }
        else if (*(ushort*)((byte*)runs + 8) > *(ushort*)((byte*)runs + 12))
        {
            result = 0;
        }
        else if (*(ushort*)((byte*)runs + 2) < *(ushort*)((byte*)runs + 6))
        {
            result = 0;
        }
        else if (*(ushort*)((byte*)runs + 2) < *(ushort*)((byte*)runs + 10))
        {
            result = 0;
        }
        else
        {
            result = 1;
        }
        return result;
    }

    /// <summary>
    /// idxw and idxb hold indices into inruns. Returns 0 when the runs at idxw[2] and idxw[3] are
    /// equal, when the run at idxw[2] is shorter than the run at idxb[0], or when twice the run at
    /// idxw[2] is below the run at idxw[0]; otherwise 1. Example: runs 6, 5, 4 and 10 at idxw[2],
    /// idxw[3], idxb[0] and idxw[0] return 1, since 12 ≥ 10.
    /// </summary>
    internal static unsafe int IsRunRatioValid(void* hBarcode, ushort* inruns, int* idxb, int* idxw)
    {
        int result = default(int);
        if (*(ushort*)((byte*)inruns + *(int*)((byte*)idxw + 8) * 2) == *(ushort*)((byte*)inruns + *(int*)((byte*)idxw + 12) * 2))
        {
            result = 0;
        }
        else if (*(ushort*)((byte*)inruns + *(int*)((byte*)idxw + 8) * 2) < *(ushort*)((byte*)inruns + *idxb * 2))
        {
            result = 0;
        }
        else if ((int)*(ushort*)((byte*)inruns + *(int*)((byte*)idxw + 8) * 2) * 2 < (int)*(ushort*)((byte*)inruns + *idxw * 2))
        {
            result = 0;
        }
        else
        {
            result = 1;
        }
        return result;
    }
}
