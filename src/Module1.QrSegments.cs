using System.Drawing.Imaging;

partial class Module1
{
    internal static unsafe int EstimateVersion(void* hBarcode, tabqrCode* qr, int V)
    {
        double num = 0.0;
        int result = default(int);
        double a, num2, num3, num5;
        num = abs(*(int*)((byte*)qr + 28) - *(int*)((byte*)qr + 80));
        num2 = abs(*(int*)((byte*)qr + 32) - *(int*)((byte*)qr + 84));
        num3 = num * num + num2 * num2;
        num3 = sqrt(num3);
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
        if (num != 0.0)
        {
            double num4 = atan(num2 / num);
            if (num4 < 0.785398175)
            {
                a = (*(int*)((byte*)qr + 36) + *(int*)((byte*)qr + 88)) / 14.0;
                num5 = a * cos(num4);
            }
            else
            {
                a = (*(int*)((byte*)qr + 40) + *(int*)((byte*)qr + 144)) / 14.0;
                num5 = a * sin(num4);
            }
        }
        else
        {
            a = (*(int*)((byte*)qr + 40) + *(int*)((byte*)qr + 144)) / 14.0;
            num5 = a;
        }
        *(int*)((byte*)qr + 256) = (int)(num3 + 0.5);
        if (V != 0)
        {
            *(int*)((byte*)qr + 252) = V;
        }
        else
        {
            if (num5 == 0.0)
            {
                return -1;
            }
            *(float*)((byte*)qr + 248) = (float)((*(int*)((byte*)qr + 256) / num5 - 10.0) / 4.0);
            *(int*)((byte*)qr + 252) = (int)(*(float*)((byte*)qr + 248) + 0.5);
            if (*(int*)((byte*)qr + 252) > 40)
            {
                *(int*)((byte*)qr + 252) = 40;
            }
        }
        *(int*)((byte*)qr + 276) = *(int*)((byte*)qr + 252) * 4 + 17;
        if (*(int*)((byte*)qr + 276) == 7)
        {
            result = -1;
        }
        else
        {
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

    internal static unsafe int GetMaskBit(void* hBarcode, tabqrCode* qr, int i, int j)
    {
        int num = default(int);
        switch (*(int*)((byte*)qr + 284))
        {
            case 0:
                num = (i + j) % 2;
                break;
            case 1:
                num = i % 2;
                break;
            case 2:
                num = j % 3;
                break;
            case 3:
                num = (i + j) % 3;
                break;
            case 4:
                num = i / 2;
                num += j / 3;
                num %= 2;
                break;
            case 5:
                num = ((i * j % 2) + (i * j % 3));
                break;
            case 6:
                num = ((i * j % 2) + (i * j % 3));
                num %= 2;
                break;
            case 7:
                num = ((i * j % 3) + (i + j) % 2);
                num %= 2;
                break;
        }
        int result;
        if (num != 0)
        {
            result = 0;
        }
        else
        {
            result = 1;
        }
        return result;
    }

    internal static unsafe int GetReservedModuleFlag(void* hBarcode, tabqrCode* qr, int x, int y)
    {
        int num;
        if (x < 9 && y < 9)
        {
            num = -1;
        }
        else if (x >= *(int*)((byte*)qr + 276) - 8 && y < 9)
        {
            num = -1;
        }
        else if (x < 9 && y >= *(int*)((byte*)qr + 276) - 8)
        {
            num = -1;
        }
        else
        {
            num = 0;
        }
        return num;
    }

    internal static int ToAlphanumericChar(int v)
    {
        int num;
        if (v < 0)
        {
            num = -1;
        }
        else if (v < 10)
        {
            num = v + 48;
        }
        else if (v < 36)
        {
            num = v + 65 - 10;
        }
        else
        {
            int num2 = v;
            num2 -= 36;
            switch (num2)
            {
                default:
                    num = -1;
                    break;
                case 0:
                    num = 32;
                    break;
                case 1:
                    num = 36;
                    break;
                case 2:
                    num = 37;
                    break;
                case 3:
                    num = 42;
                    break;
                case 4:
                    num = 43;
                    break;
                case 5:
                    num = 45;
                    break;
                case 6:
                    num = 46;
                    break;
                case 7:
                    num = 47;
                    break;
                case 8:
                    num = 58;
                    break;
            }
        }
        return num;
    }

    internal static unsafe int ReadByteSegment(void* hBarcode, tabqrCode* qr, byte* buffer, int bufLen)
    {
        int result = default(int);
        int num;
        if (*(int*)((byte*)qr + 252) < 10)
        {
            num = 8;
        }
        else
        {
            num = 16;
        }
        int num2 = ReadQrBits(hBarcode, qr, num);
        if (bufLen <= 0)
        {
            return -1;
        }
        *(sbyte*)buffer = 0;
        int num3 = 0;
        for (int i = 0; i < num2; i++)
        {
            int num4 = ReadQrBits(hBarcode, qr, 8);
            if (num4 < 0)
            {
                return -1;
            }
            if (num3 >= bufLen)
            {
                return -1;
            }
            *(sbyte*)((long)buffer + (long)num3) = (sbyte)num4;
            num3++;
        }
        if (num3 >= bufLen)
        {
            result = -1;
        }
        else
        {
            *(sbyte*)((long)buffer + (long)num3) = 0;
            result = num3;
        }
        return result;
    }

    internal static unsafe int ReadBig5Segment(void* hBarcode, tabqrCode* qr, byte* inBuffer, int inBufLen, byte* outBuffer, int outBufLen)
    {
        int num2 = default(int);
        int num = 0;
        int num3 = 0;
        int num4 = 0;
        outBufLen -= 10;
        if (outBufLen <= 0)
        {
            return -1;
        }
        *(sbyte*)outBuffer = 0;
        for (int i = 0; i < inBufLen; i++)
        {
            if (((uint)*(byte*)((long)inBuffer + (long)i) & 0x80u) != 0)
            {
                if (i >= inBufLen - 1)
                {
                    return -1;
                }
                int charSet = big5_to_utf8((int)((long)*(byte*)((long)inBuffer + (long)i) * 256L + *(byte*)((long)inBuffer + (long)(i + 1))));
                if (charSet != 0)
                {
                    _st_encode_add_big5(outBuffer, (uint)charSet);
                    num4 = (int)strlen((sbyte*)outBuffer);
                    if (num4 > outBufLen)
                    {
                        return -1;
                    }
                    num = 1;
                    i++;
                }
                else
                {
                    _st_encode_add_utf8(outBuffer, *(byte*)((long)inBuffer + (long)i));
                    _st_encode_add_utf8(outBuffer, *(byte*)((long)inBuffer + (long)(i + 1)));
                    num4 = (int)strlen((sbyte*)outBuffer);
                    if (num4 > outBufLen)
                    {
                        return -1;
                    }
                    num3 = 1;
                    i++;
                }
            }
            else
            {
                *(byte*)((long)outBuffer + (long)num4) = *(byte*)((long)inBuffer + (long)i);
                num4++;
                *(sbyte*)((long)outBuffer + (long)num4) = 0;
                if (num4 >= outBufLen)
                {
                    return -1;
                }
            }
        }
        *(sbyte*)((long)outBuffer + (long)num4) = 0;
        if (num3 != 0)
        {
            num2 = 0;
        }
        else
        {
            num2 = num;
        }
        return num2;
    }

    internal static unsafe int ReadGbkSegment(void* hBarcode, tabqrCode* qr, byte* inBuffer, int inBufLen, byte* outBuffer, int outBufLen)
    {
        int num2 = default(int);
        int num = 0;
        int num3 = 0;
        int num4 = 0;
        outBufLen -= 10;
        if (outBufLen <= 0)
        {
            return -1;
        }
        *(sbyte*)outBuffer = 0;
        for (int i = 0; i < inBufLen; i++)
        {
            if (((uint)*(byte*)((long)inBuffer + (long)i) & 0x80u) != 0)
            {
                if (i >= inBufLen - 1)
                {
                    return -1;
                }
                int charSet = gbk_to_utf8((int)((long)*(byte*)((long)inBuffer + (long)i) * 256L + *(byte*)((long)inBuffer + (long)(i + 1))));
                if (charSet != 0)
                {
                    _st_encode_add_gbk(outBuffer, (uint)charSet);
                    num4 = (int)strlen((sbyte*)outBuffer);
                    if (num4 > outBufLen)
                    {
                        return -1;
                    }
                    num = 1;
                    i++;
                }
                else
                {
                    _st_encode_add_utf8(outBuffer, *(byte*)((long)inBuffer + (long)i));
                    _st_encode_add_utf8(outBuffer, *(byte*)((long)inBuffer + (long)(i + 1)));
                    num4 = (int)strlen((sbyte*)outBuffer);
                    if (num4 > outBufLen)
                    {
                        return -1;
                    }
                    num3 = 1;
                    i++;
                }
            }
            else
            {
                *(byte*)((long)outBuffer + (long)num4) = *(byte*)((long)inBuffer + (long)i);
                num4++;
                *(sbyte*)((long)outBuffer + (long)num4) = 0;
                if (num4 >= outBufLen)
                {
                    return -1;
                }
            }
        }
        *(sbyte*)((long)outBuffer + (long)num4) = 0;
        if (num3 != 0)
        {
            num2 = 0;
        }
        else
        {
            num2 = num;
        }
        return num2;
    }

    internal static unsafe int ReadShiftJisSegment(void* hBarcode, tabqrCode* qr, byte* inBuffer, int inBufLen, byte* outBuffer, int outBufLen)
    {
        int num2 = default(int);
        int num8 = default(int);
        int num3 = 0;
        int num4 = 0;
        int num5 = 0;
        outBufLen -= 10;
        if (outBufLen <= 0)
        {
            return -1;
        }
        *(sbyte*)outBuffer = 0;
        for (int i = 0; i < inBufLen; i++)
        {
            int num6 = *(byte*)((long)inBuffer + (long)i);
            int num7 = 0;
            if (((uint)num6 & 0x80u) != 0)
            {
                if (i < inBufLen - 1)
                {
                    num8 = *(byte*)((long)inBuffer + (long)(i + 1));
                    if (IsShiftJisLeadByte(hBarcode, num6) != 0)
                    {
                        if (num6 != 235 || num8 != 64)
                        {
                            if (num8 != 127 && num8 >= 64 && num8 <= 252)
                            {
                                int num10 = (int)convertShiftJISUnicode((int)((long)num6 * 256L + num8));
                                if (num10 >= 0)
                                {
                                    _st_encode_add_utf8(outBuffer, num10);
                                    num4 = (int)strlen((sbyte*)outBuffer);
                                    if (num4 > outBufLen)
                                    {
                                        return -1;
                                    }
                                    num7 = 1;
                                    num5 = num7;
                                }
                            }
                        }
                    }
                }
                if (num7 == 0)
                {
                    _st_encode_add_utf8(outBuffer, num6);
                    if (i < inBufLen - 1)
                    {
                        _st_encode_add_utf8(outBuffer, num8);
                    }
                    num4 = (int)strlen((sbyte*)outBuffer);
                    if (num4 > outBufLen)
                    {
                        return -1;
                    }
                    num3 = 1;
                    i++;
                    continue;
                }
            }
            if (num7 != 0)
            {
                i++;
                continue;
            }
            *(byte*)((long)outBuffer + (long)num4) = *(byte*)((long)inBuffer + (long)i);
            num4++;
            *(sbyte*)((long)outBuffer + (long)num4) = 0;
            if (num4 >= outBufLen)
            {
                return -1;
            }
        }
        *(sbyte*)((long)outBuffer + (long)num4) = 0;
        if (num3 != 0)
        {
            num2 = 0;
        }
        else
        {
            num2 = num5;
        }
        return num2;
    }

    internal static unsafe int ReadKanjiSegment(void* hBarcode, tabqrCode* qr)
    {
        int num;
        if (*(int*)((byte*)qr + 252) < 10)
        {
            num = 8;
        }
        else if (*(int*)((byte*)qr + 252) < 27)
        {
            num = 10;
        }
        else
        {
            num = 12;
        }
        int num2 = ReadQrBits(hBarcode, qr, num);
        int num8 = (int)strlen((sbyte*)((byte*)qr + 328));
        for (int i = 0; i < num2; i++)
        {
            int num3 = ReadQrBits(hBarcode, qr, 13);
            if (num3 < 0)
            {
                return -1;
            }
            if (num8 + 4 >= *(int*)((byte*)qr + 8524))
            {
                return -1;
            }
            int num4 = num3 / 192;
            int num5 = num3 % 192;
            int num6 = num4 * 256 + num5;
            if (num6 >= 7936)
            {
                num6 += 49472;
            }
            else
            {
                num6 += 33088;
            }
            int num7 = (int)convertShiftJISUnicode(num6);
            _st_encode_add_utf8((byte*)((byte*)qr + 328), num7);
            num8 = (int)strlen((sbyte*)((byte*)qr + 328));
        }
        *(int*)((byte*)qr + 8520) = num8;
        return 0;
    }

    internal static unsafe int ReadEciIndicator(void* hBarcode, tabqrCode* qr)
    {
        int num = ReadQrBits(hBarcode, qr, 8);
        int num5;
        if ((num & 0x80) != 0)
        {
            int num2 = ReadQrBits(hBarcode, qr, 8);
            if ((num & 0x40) != 0)
            {
                int num3 = ReadQrBits(hBarcode, qr, 8);
                int num4 = num & 0x3F;
                num5 = (num4 << 16) + (num2 << 8) + num3;
            }
            else
            {
                num &= 0x3F;
                num5 = (num << 8) + num2;
            }
        }
        else
        {
            num5 = num;
        }
        *(int*)((byte*)qr + 8724) = num5;
        num5 = 0;
        return num5;
    }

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
        for (; ; )
        {
            int num = ReadQrBits(hBarcode, qr, 4);
            if (num <= 0)
            {
                break;
            }
            if (num == 4)
            {
                if (DecodeByteSegment(hBarcode, qr) < 0)
                {
                    return -1;
                }
            }
            else if (num == 1)
            {
                if (ReadNumericSegment(hBarcode, qr) < 0)
                {
                    return -1;
                }
            }
            else if (num == 2)
            {
                if (ReadAlphanumericSegment(hBarcode, qr) < 0)
                {
                    return -1;
                }
            }
            else if (num == 3)
            {
                *(int*)((byte*)qr + 8696) = ReadQrBits(hBarcode, qr, 4);
                *(int*)((byte*)qr + 8692) = ReadQrBits(hBarcode, qr, 4) + 1;
                *(int*)((byte*)qr + 8700) = ReadQrBits(hBarcode, qr, 8);
            }
            else if (num == 8)
            {
                if (ReadKanjiSegment(hBarcode, qr) < 0)
                {
                    return -1;
                }
            }
            else if (num == 7)
            {
                if (ReadEciIndicator(hBarcode, qr) < 0)
                {
                    return -1;
                }
            }
            else
            {
                if (num != 5)
                    break;
            }
        }
        return 0;
    }

    internal static unsafe int FindNextEdge(void* hBarcode, tabqrCode* qr, int x, int y, int dx, int dy, int* d)
    {
        int num2 = default(int);
        int num3 = (int)(4.0 * *(float*)((byte*)qr + 268) + 0.5);
        int num4 = (int)(4.0 * *(float*)((byte*)qr + 272) + 0.5);
        int num5;
        if (num3 > num4)
        {
            num5 = num3;
        }
        else
        {
            num5 = num4;
        }
        int i;
        for (i = 0; i < num5 && ReadQrModule(hBarcode, qr, x + i * dx, y + i * dy) != 0; i++)
        {
        }
        *d = i;
        if (i == num5)
        {
            num2 = -1;
        }
        else
        {
            int j;
            for (j = i; j < num5 && ReadQrModule(hBarcode, qr, x + j * dx, y + j * dy) == 0; j++)
            {
            }
            if (j == num5)
            {
                num2 = -1;
            }
            else
            {
                num2 = j;
            }
        }
        return num2;
    }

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

    internal static unsafe void FreeBarcodeStateNoop(void* hBarcode, tabqrCode* qr)
    {
        tagST_BARCODE_STATE* ptr = (tagST_BARCODE_STATE*)hBarcode;
    }

    internal static unsafe void ResetQrFields(void* hBarcode, tabqrCode* qr)
    {
        *(int*)((byte*)qr + 288) = 0;
        *(int*)((byte*)qr + 292) = 0;
        *(int*)((byte*)qr + 296) = 0;
        *(int*)((byte*)qr + 300) = 0;
        *(int*)((byte*)qr + 8528) = 0;
        *(int*)((byte*)qr + 8716) = 0;
        *(int*)((byte*)qr + 8724) = 0;
        *(int*)((byte*)qr + 8728) = 6;
        *(sbyte*)((byte*)qr + 304) = 0;
        *(sbyte*)((byte*)qr + 8732) = 0;
        *(sbyte*)((byte*)qr + 8733) = 0;
        *(int*)((byte*)qr + 8736) = 100;
    }

    internal static unsafe void FreeQrBuffers(void* hBarcode, tabqrCode* qr)
    {
        if (*(int*)((byte*)qr + 288) != 0)
        {
            free((void*)*(int*)((byte*)qr + 288));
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

    internal static unsafe int ValidateValueArgument(void* hBarcode, sbyte* value)
    {
        int num = 0;
        return num;
    }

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

    internal static unsafe int init_qrcode(void* hBarcode)
    {
        tagST_BARCODE_STATE* ptr = (tagST_BARCODE_STATE*)hBarcode;
        *(int*)((byte*)ptr + 3388) = 0;
        *(int*)((byte*)ptr + 3392) = 0;
        *(int*)((byte*)ptr + 3396) = 0;
        int num = 0;
        return num;
    }

    internal static unsafe void AppendQrCopy(void* hBarcode, tabqrCode* qr)
    {
        tagST_BARCODE_STATE* ptr = (tagST_BARCODE_STATE*)hBarcode;
        tabqrCode* ptr2 = (tabqrCode*)malloc(8748u);
        if (ptr2 != null)
        {
            memcpy((void*)ptr2, (void*)qr, 8748u);
            *(int*)((byte*)ptr2 + 8708) = 0;
            *(int*)((byte*)ptr2 + 8704) = 0;
            if (*(int*)((byte*)ptr + 3396) == 0)
            {
                *(int*)((byte*)ptr + 3396) = (int)ptr2;
                return;
            }
            tabqrCode* ptr3 = (tabqrCode*)*(int*)((byte*)ptr + 3396);
            while (*(int*)((byte*)ptr3 + 8708) != 0)
            {
                ptr3 = (tabqrCode*)*(int*)((byte*)ptr3 + 8708);
            }
            *(int*)((byte*)ptr3 + 8708) = (int)ptr2;
        }
    }

    internal static unsafe void FreeQrList(void* hBarcode)
    {
        tagST_BARCODE_STATE* ptr = (tagST_BARCODE_STATE*)hBarcode;
        while (EmitNextQrGroup(hBarcode) != 0)
        {
        }
        tabqrCode* ptr2 = (tabqrCode*)*(int*)((byte*)ptr + 3396);
        while (ptr2 != null)
        {
            tabqrCode* ptr3 = ptr2;
            ptr2 = (tabqrCode*)*(int*)((byte*)ptr2 + 8708);
            free((void*)ptr3);
        }
        *(int*)((byte*)ptr + 3396) = 0;
    }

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

    internal static unsafe void FreeLinearSearchBuffer(taglinearSearch* barInfo)
    {
        if (*(byte*)((byte*)barInfo + 2237) != 0)
        {
            free((void*)*(int*)((byte*)barInfo + 2116));
        }
        *(sbyte*)((byte*)barInfo + 2237) = 0;
    }

    internal static unsafe void _linear_resync_free(taglinearSearch* barInfo)
    {
        if (*(byte*)((byte*)barInfo + 2236) != 0)
        {
            free((void*)*(int*)((byte*)barInfo + 2112));
        }
        *(sbyte*)((byte*)barInfo + 2236) = 0;
    }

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
