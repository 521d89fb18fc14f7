internal partial class Module1
{
    private const int CLOCKS_PER_SEC = 1000000;

    /// <summary>
    /// The engine's form of a page: 1 bpp with bit 1 black. A 1-bpp page whose zero bits are
    /// black is inverted in place; an 8-bit grey page becomes a new 1-bpp copy, black below
    /// ColorThreshold, which the caller frees (StateFreeData, StateFreeBitmap). Other depths give
    /// null. With NoiseReduction the page is filtered (_STNoiseReductionA).
    /// </summary>
    internal static unsafe tagBITMAP* PreparePageBitmap(void* hBarcode, tagBITMAP* pBitmap, float resolution, ushort bOneIsBlack)
    {
        byte* pState = (byte*)hBarcode;
        *(pState + StateFreeData) = 0;
        *(pState + StateFreeBitmap) = 0;
        if (pBitmap->bmBitsPixel == 1)
        {
            if (bOneIsBlack == 0)
                _STFixPhotoMetric(hBarcode, pBitmap);
            return _st_page_filter(hBarcode, pBitmap);
        }
        if (pBitmap->bmBitsPixel != 8)
            return null;

        int stride = (pBitmap->bmWidth + 31) / 32 * 4;
        tagBITMAP* mono = (tagBITMAP*)malloc((ulong)sizeof(tagBITMAP));
        byte* bits = (byte*)calloc((ulong)(stride * pBitmap->bmHeight), 1);
        if (mono == null || bits == null)
        {
            free(mono);
            free(bits);
            return null;
        }
        int threshold = _st_setting(hBarcode, "ColorThreshold");
        for (int y = 0; y < pBitmap->bmHeight; y++)
        {
            byte* src = (byte*)pBitmap->bmBits + y * pBitmap->bmWidthBytes;
            for (int x = 0; x < pBitmap->bmWidth; x++)
                if (src[x] < threshold)
                    bits[y * stride + (x >> 3)] |= (byte)(0x80 >> (x & 7));
        }
        *mono = *pBitmap;
        mono->bmWidthBytes = stride;
        mono->bmBitsPixel = 1;
        mono->bmBits = bits;
        *(pState + StateFreeData) = 1;
        *(pState + StateFreeBitmap) = 1;
        return _st_page_filter(hBarcode, mono);
    }

    // NoiseReduction: the page filtered along the bars of the directions it is read in
    private static unsafe tagBITMAP* _st_page_filter(void* hBarcode, tagBITMAP* pBitmap)
    {
        if (_st_setting(hBarcode, "NoiseReduction") != 0)
            _STNoiseReductionA(hBarcode, pBitmap, (ushort)((_st_setting(hBarcode, "ScanDirection") & 5) != 0 ? 5 : 10));
        return pBitmap;
    }

    /// <summary>
    /// With SkewTolerance or SkewedLinear set, finds the slant of the bars: the edges of lines
    /// GetSlopeStepCount apart, rows and then columns, shift by the same offset; each slant of
    /// at least the minimum slope goes into the list of deskew angles.
    /// </summary>
    internal static unsafe void _st_skewCheck(void* hBarcode, tagBITMAP* pBitmap, ushort bOneIsBlack)
    {
        byte* pState = (byte*)hBarcode;
        if (_st_setting(hBarcode, "SkewTolerance") == 0 && _st_setting(hBarcode, "SkewedLinear") == 0)
            return;
        *(int*)(pState + StateWorkBitmap) = (int)pBitmap;
        int step = GetSlopeStepCount(hBarcode);
        int jump = MaxOf(_st_setting(hBarcode, "SkewLineJump"), 1);
        int* dxNegative = stackalloc int[step + 1];
        int* dxPositive = stackalloc int[step + 1];
        ushort** r = stackalloc ushort*[3];
        int* l = stackalloc int[3];
        for (int k = 0; k < 3; k++)
            r[k] = _st_allocRuns(hBarcode);

        for (int pass = 0; pass < 2 && r[0] != null && r[1] != null && r[2] != null; pass++)
        {
            *(ushort*)(pState + StateScanDirection) = (ushort)(pass == 0 ? 1 : 10);
            int lines = pass == 0 ? pBitmap->bmHeight : pBitmap->bmWidth;
            *(int*)(pState + StateLineCount) = lines;
            for (int k = 0; k <= step; k++)
                dxNegative[k] = dxPositive[k] = 0;
            for (int line = step; line + step < lines; line += jump)
            {
                // Runs become the positions of their ends: even indices black edges, odd white.
                for (int k = 0; k < 3; k++)
                {
                    l[k] = _st_make_runs_ex(hBarcode, pBitmap, line + (k - 1) * step, r[k], 0, -1, -1);
                    for (int e = 1; e < l[k]; e++)
                        r[k][e] += r[k][e - 1];
                }
                CountEdgeOffsets(hBarcode, pBitmap, step, 0, 2, r[0], r[1], r[2], l[0], l[1], l[2], dxNegative, dxPositive);
                CountEdgeOffsets(hBarcode, pBitmap, step, 1, 2, r[0], r[1], r[2], l[0], l[1], l[2], dxNegative, dxPositive);
            }
            int d = FindPeakOffset(hBarcode, step, dxPositive, dxNegative);
            RecordDeskewAngle(hBarcode, -atan((double)d / step) * 180 / 3.14159265358979);
        }
        for (int k = 0; k < 3; k++)
            free(r[k]);
        *(int*)(pState + StateWorkBitmap) = 0;
    }

    /// <summary>
    /// Decodes the page as it is, then turned by each deskew angle, then (RotateBy45IfNoBarcode)
    /// by 45 degrees when nothing was read, and keeps the best bet. Returns the number of
    /// results, or a negative error.
    /// </summary>
    internal static unsafe int DecodeAtEveryAngle(void* hBarcode, tagBITMAP* pBitmap, float resolution, ushort bOneIsBlack, sbyte*** bar_codes, sbyte*** bar_codes_type, int value)
    {
        byte* pState = (byte*)hBarcode;
        value = DecodeAtAngle(hBarcode, pBitmap, resolution, bOneIsBlack, bar_codes, bar_codes_type, 0);
        for (int i = 0; value >= 0 && i < *(int*)(pState + StateDeskewCount) && _STTimeout(hBarcode) == 0; i++)
        {
            int angle = *(int*)(pState + StateDeskewAngles + i * 4);
            if (angle != 0)
                value = DecodeAtAngle(hBarcode, pBitmap, resolution, bOneIsBlack, bar_codes, bar_codes_type, angle);
        }
        if (value >= 0 && *(int*)(pState + StateNumBarcodesFound) == 0 && _st_setting(hBarcode, "RotateBy45IfNoBarcode") != 0 && _STTimeout(hBarcode) == 0)
            value = DecodeAtAngle(hBarcode, pBitmap, resolution, bOneIsBlack, bar_codes, bar_codes_type, 45);
        if (value < 0)
            return value;
        _st_best_bet(hBarcode);
        // MaxBarcodesPerPage: the page's results read most often stay.
        int max = _st_setting(hBarcode, "MaxBarcodesPerPage");
        while (max > 0 && _st_page_results(hBarcode, max) >= 0)
        {
        }
        return *(int*)(pState + StateNumBarcodesFound);
    }

    // The size of a width x height bitmap turned by angle degrees
    internal static void _st_rotated_size(int angle, int width, int height, out int rotatedWidth, out int rotatedHeight)
    {
        double c = fabs(cos(angle * 3.14159265358979 / 180)), s = fabs(sin(angle * 3.14159265358979 / 180));
        rotatedWidth = (int)(width * c + height * s + 0.5);
        rotatedHeight = (int)(width * s + height * c + 0.5);
    }

    /// <summary>
    /// A new 1-bpp bitmap holding pBitmap turned by angle degrees about its centre, large enough
    /// for all of it; the corners are white. Null when memory runs out.
    /// </summary>
    internal static unsafe tagBITMAP* _st_FineImageRotate(void* hBarcode, tagBITMAP* pBitmap, int angle, ushort bOneIsBlack)
    {
        int width, height;
        _st_rotated_size(angle, pBitmap->bmWidth, pBitmap->bmHeight, out width, out height);
        int stride = (width + 31) / 32 * 4;
        tagBITMAP* rotated = (tagBITMAP*)malloc((ulong)sizeof(tagBITMAP));
        byte* bits = (byte*)calloc((ulong)(stride * height), 1);
        if (rotated == null || bits == null)
        {
            free(rotated);
            free(bits);
            return null;
        }
        double c = cos(angle * 3.14159265358979 / 180), s = sin(angle * 3.14159265358979 / 180);
        byte* src = (byte*)pBitmap->bmBits;
        for (int y = 0; y < height; y++)
        {
            for (int x = 0; x < width; x++)
            {
                double dx = x - width / 2.0, dy = y - height / 2.0;
                int sx = (int)(pBitmap->bmWidth / 2.0 + dx * c - dy * s);
                int sy = (int)(pBitmap->bmHeight / 2.0 + dx * s + dy * c);
                if (sx >= 0 && sy >= 0 && sx < pBitmap->bmWidth && sy < pBitmap->bmHeight
                    && (src[sy * pBitmap->bmWidthBytes + (sx >> 3)] & (0x80 >> (sx & 7))) != 0)
                    bits[y * stride + (x >> 3)] |= (byte)(0x80 >> (x & 7));
            }
        }
        *rotated = *pBitmap;
        rotated->bmWidth = width;
        rotated->bmHeight = height;
        rotated->bmWidthBytes = stride;
        rotated->bmBits = bits;
        return rotated;
    }

    /// <summary>
    /// Readies the bitmap for a pass. The window left..bottom is the whole image (-1); on the
    /// page as it is (angle 0), the ignore rectangle of SetScanRect is made white, so that
    /// nothing within it is read at any angle.
    /// </summary>
    internal static unsafe void _st_select_scan_rect(void* hBarcode, byte* bits, int width, int widthBytes, ushort bitsPixel, int height, int left, int top, int right, int bottom, int mode)
    {
        byte* pState = (byte*)hBarcode;
        int* ignore = (int*)(pState + StateIgnoreRect);
        if (*(int*)(pState + StateRotateAngle) != 0 || bitsPixel != 1)
            return;
        for (int y = MaxOf(ignore[1], 0); y < MinOf(ignore[3], height); y++)
            for (int x = MaxOf(ignore[0], 0); x < MinOf(ignore[2], width); x++)
                bits[y * widthBytes + (x >> 3)] &= (byte)~(0x80 >> (x & 7));
    }

    /// <summary>
    /// One pass over the bitmap: every LineJump-th row in the horizontal directions of
    /// ScanDirection, then every LineJump-th column in the vertical ones, until the time runs
    /// out, then the 2-D symbols that the settings ask for. Returns the number of results, or a
    /// negative error.
    /// </summary>
    internal static unsafe int ScanBitmap(void* hBarcode, tagBITMAP* pBitmap, float resolution, ushort bOneIsBlack, sbyte*** bar_codes, sbyte*** bar_codes_type)
    {
        byte* pState = (byte*)hBarcode;
        int jump = MaxOf(_st_setting(hBarcode, "LineJump"), 1);
        int ret = 0;
        *(int*)(pState + StateWorkBitmap) = (int)pBitmap;
        for (int pass = 0; pass < 2 && ret >= 0; pass++)
        {
            ushort dir = (ushort)(_st_setting(hBarcode, "ScanDirection") & (pass == 0 ? 5 : 10));
            int lines = pass == 0 ? pBitmap->bmHeight : pBitmap->bmWidth;
            *(int*)(pState + StateLineCount) = lines;
            // Cached runs belong to the lines of one pass.
            _st_runCacheClear(hBarcode);
            for (int line = 0; dir != 0 && line < lines && ret >= 0 && _STTimeout(hBarcode) == 0; line += jump)
                ret = ScanRowTracked(hBarcode, line, &dir);
            _st_pdf417_page(hBarcode);
        }
        _st_runCacheClear(hBarcode);
        if (ret >= 0 && _st_setting(hBarcode, "ReadQRCode") != 0)
            _st_qr_page(hBarcode);
        if (ret >= 0 && _st_setting(hBarcode, "ReadDataMatrix") != 0)
            _st_dm_page(hBarcode);
        *(int*)(pState + StateWorkBitmap) = 0;
        *bar_codes = (sbyte**)*(int*)(pState + StateResultsText);
        *bar_codes_type = (sbyte**)*(int*)(pState + StateResultsType);
        return ret < 0 ? ret : *(int*)(pState + StateNumBarcodesFound);
    }

    /// <summary>
    /// The rectangles of results prev onwards, read on the bitmap turned by the stored angle,
    /// are already on the page within pBitmap: each was brought back as it was added
    /// (_st_map_rect), before it could merge with an earlier result. Nothing is left to map.
    /// </summary>
    internal static unsafe void mapResultRectangles(void* hBarcode, int prev, tagBITMAP* pBitmap)
    {
    }

    /// <summary>
    /// Brings a rectangle read on the bitmap turned by the stored angle back onto the page (as
    /// DecodeBitmap prepared it): the bounding box of its turned corners, within the page.
    /// </summary>
    internal static unsafe void _st_map_rect(void* hBarcode, byte* rect)
    {
        byte* pState = (byte*)hBarcode;
        int angle = *(int*)(pState + StateRotateAngle);
        if (angle == 0)
            return;
        int pageWidth = *(int*)(pState + StateOriginalBitmapWidth), pageHeight = *(int*)(pState + StateOriginalBitmapHeight);
        int width, height;
        _st_rotated_size(angle, pageWidth, pageHeight, out width, out height);
        double c = cos(angle * 3.14159265358979 / 180), s = sin(angle * 3.14159265358979 / 180);
        int left = int.MaxValue, top = int.MaxValue, right = int.MinValue, bottom = int.MinValue;
        for (int k = 0; k < 4; k++)
        {
            double dx = *(int*)(rect + ((k & 1) != 0 ? RectRight : RectLeft)) - width / 2.0;
            double dy = *(int*)(rect + ((k & 2) != 0 ? RectBottom : RectTop)) - height / 2.0;
            int x = (int)(pageWidth / 2.0 + dx * c - dy * s);
            int y = (int)(pageHeight / 2.0 + dx * s + dy * c);
            left = MinOf(left, x);
            right = MaxOf(right, x);
            top = MinOf(top, y);
            bottom = MaxOf(bottom, y);
        }
        *(int*)(rect + RectLeft) = MaxOf(left, 0);
        *(int*)(rect + RectTop) = MaxOf(top, 0);
        *(int*)(rect + RectRight) = MinOf(right, pageWidth);
        *(int*)(rect + RectBottom) = MinOf(bottom, pageHeight);
    }

    /// <summary>
    /// Nonzero once the scan is aborted or has run longer than TimeOut seconds (-1: no limit).
    /// </summary>
    internal static unsafe int _STTimeout(void* hBarcode)
    {
        byte* pState = (byte*)hBarcode;
        int limit = _st_setting(hBarcode, "TimeOut");
        if (*(pState + StateAbort) != 0)
            return 1;
        if (limit > 0 && (long)clock() - *(int*)(pState + StateStartTime) >= (long)limit * CLOCKS_PER_SEC)
        {
            *(short*)(pState + StateTimeoutFlagA) = 1;
            *(short*)(pState + StateTimeoutFlagB) = 1;
        }
        return *(short*)(pState + StateTimeoutFlagA);
    }

    internal static unsafe int _st_is2DRecognitionEnabled(void* hBarcode)
    {
        return _st_setting(hBarcode, "ReadQRCode") | _st_setting(hBarcode, "ReadDataMatrix")
            | _st_setting(hBarcode, "ReadPDF417") | _st_setting(hBarcode, "ReadMicroPDF417");
    }

    /// <summary>
    /// The readings result i needs to stay: PatchCodeMinOccurrence for a patch code when it is
    /// set, otherwise MinOccurrence.
    /// </summary>
    private static unsafe int _st_min_occurrence(void* hBarcode, int i)
    {
        int patch = _st_setting(hBarcode, "PatchCodeMinOccurrence");
        sbyte* type = (sbyte*)((int*)*(int*)((byte*)hBarcode + StateResultsType))[i];
        return patch > 0 && new string(type) == "PATCH" ? patch : _st_setting(hBarcode, "MinOccurrence");
    }

    /// <summary>
    /// The best bet among the results of the current page (those of earlier pages stay). strict:
    /// the results read at least MinOccurrence times stay and the others go, but when none was
    /// read that often all stay and 0 is returned. Otherwise only the result read most often
    /// stays. Returns the number of results left.
    /// </summary>
    internal static unsafe int SelectBestBet(void* hBarcode, int strict)
    {
        byte* pState = (byte*)hBarcode;
        int count = *(int*)(pState + StateNumBarcodesFound);
        int page = *(int*)(pState + StateCurrentPage);
        int* reads = (int*)*(int*)(pState + StateResultsExtraC);
        int* where = (int*)*(int*)(pState + StateResultsExtraB);
        int best = -1, kept = 0, i;
        for (i = 0; i < count; i++)
            if (where[2 * i] == page && (best < 0 || reads[i] > reads[best]))
                best = i;
        for (i = 0; i < count; i++)
            if (where[2 * i] == page && (strict != 0 ? reads[i] >= _st_min_occurrence(hBarcode, i) : i == best))
                kept++;
        if (kept == 0)
            return 0;
        for (i = count - 1; i >= 0; i--)
            if (where[2 * i] == page && (strict != 0 ? reads[i] < _st_min_occurrence(hBarcode, i) : i != best))
                _st_drop_result(hBarcode, i);
        return *(int*)(pState + StateNumBarcodesFound);
    }

    // Removes result i, the later ones moving up.
    private static unsafe void _st_drop_result(void* hBarcode, int i)
    {
        byte* pState = (byte*)hBarcode;
        int count = *(int*)(pState + StateNumBarcodesFound);
        int* texts = (int*)*(int*)(pState + StateResultsText);
        int* types = (int*)*(int*)(pState + StateResultsType);
        int* reads = (int*)*(int*)(pState + StateResultsExtraC);
        int* where = (int*)*(int*)(pState + StateResultsExtraB);
        byte* rects = (byte*)*(int*)(pState + StateResultsExtraA);
        _st_freeTmpResults(hBarcode, i, i);
        for (int j = i; j < count - 1; j++)
        {
            texts[j] = texts[j + 1];
            types[j] = types[j + 1];
            reads[j] = reads[j + 1];
            where[2 * j] = where[2 * j + 2];
            where[2 * j + 1] = where[2 * j + 3];
            memcpy(rects + j * ResultRectSize, rects + (j + 1) * ResultRectSize, ResultRectSize);
        }
        texts[count - 1] = types[count - 1] = 0;
        *(int*)(pState + StateNumBarcodesFound) = count - 1;
    }

    // Drops the current page's result read least often when the page has more than max; returns
    // the index dropped, or -1.
    private static unsafe int _st_page_results(void* hBarcode, int max)
    {
        byte* pState = (byte*)hBarcode;
        int* reads = (int*)*(int*)(pState + StateResultsExtraC);
        int* where = (int*)*(int*)(pState + StateResultsExtraB);
        int n = 0, least = -1;
        for (int i = 0; i < *(int*)(pState + StateNumBarcodesFound); i++)
        {
            if (where[2 * i] != *(int*)(pState + StateCurrentPage))
                continue;
            n++;
            if (least < 0 || reads[i] <= reads[least])
                least = i;
        }
        if (n <= max)
            return -1;
        _st_drop_result(hBarcode, least);
        return least;
    }

    /// <summary>
    /// The 1-bpp image bits (width pixels, rows of (width + 7) / 8 bytes, height rows) turned by
    /// 90 degrees into new engine memory: direction 1 clockwise, 0 back. Null when memory runs
    /// out.
    /// </summary>
    internal static unsafe byte* _st_rotate_image(void* hBarcode, byte* bits, int width, int height, int direction)
    {
        int stride = (width + 7) / 8, turned = (height + 7) / 8;
        byte* result = (byte*)calloc((ulong)(turned * width), 1);
        if (result == null)
            return null;
        for (int y = 0; y < height; y++)
            for (int x = 0; x < width; x++)
            {
                if ((bits[y * stride + (x >> 3)] & (0x80 >> (x & 7))) == 0)
                    continue;
                int tx = direction != 0 ? height - 1 - y : y, ty = direction != 0 ? x : width - 1 - x;
                result[ty * turned + (tx >> 3)] |= (byte)(0x80 >> (tx & 7));
            }
        return result;
    }

    /// <summary>
    /// The 1-bpp noise filter: along each row of bits (width pixels, rows of (width + 7) / 8
    /// bytes), a pixel takes the colour of both its neighbours where they agree against it, so
    /// specks one pixel long go and the runs along the rows stay.
    /// </summary>
    internal static unsafe void _st_noise_reduction(void* hBarcode, byte* bits, uint width, uint height)
    {
        int stride = ((int)width + 7) / 8;
        for (int y = 0; y < (int)height; y++)
        {
            byte* row = bits + y * stride;
            int before = (row[0] >> 7) & 1;
            for (int x = 1; x + 1 < (int)width; x++)
            {
                int pixel = (row[x >> 3] >> (7 - (x & 7))) & 1, after = (row[(x + 1) >> 3] >> (7 - ((x + 1) & 7))) & 1;
                if (before == after && pixel != before)
                    row[x >> 3] ^= (byte)(0x80 >> (x & 7));
                before = pixel;
            }
        }
    }
}
