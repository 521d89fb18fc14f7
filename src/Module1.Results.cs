internal partial class Module1
{
    // Per-result arrays of the session, beside the texts (1400) and types (1404): the
    // rectangle of each result (1868, BARCODE_RECT), its page and direction (2060, two ints) and
    // the number of rows that read it (2068, int).
    private const int ResultRectSize = 148;

    // A short setting of the current property set, by its tag.
    internal static unsafe int _st_setting(void* hBarcode, string tag)
    {
        int i = _st_find_setting(tag);
        if (i < 0)
            return 0;
        byte* props = (byte*)((tagST_BARCODE_STATE*)hBarcode)->ps_head + stSettings[i].Offset;
        return stSettings[i].Size == 0 ? *(short*)props : (int)props;
    }

    /// <summary>
    /// Makes room for at least size results (16 at the least), keeping those stored. Returns 0,
    /// or -1 when memory runs out.
    /// </summary>
    internal static unsafe int _st_results_grow(void* hBarcode, int size)
    {
        byte* pState = (byte*)hBarcode;
        int old = *(int*)(pState + StateResultsSize);
        if (size < old && *(int*)(pState + StateResultsText) != 0)
            return 0;
        int cap = old < 16 ? 16 : old;
        while (cap <= size) cap *= 2;

        int[] offsets = { StateResultsText, StateResultsType, StateResultsExtraA, StateResultsExtraB, StateResultsExtraC };
        int[] sizes = { 4, 4, ResultRectSize, 8, 4 };
        for (int k = 0; k < offsets.Length; k++)
        {
            byte* grown = (byte*)calloc((ulong)cap, (ulong)sizes[k]);
            if (grown == null)
                return -1;
            if (*(int*)(pState + offsets[k]) != 0)
            {
                memcpy(grown, (void*)*(int*)(pState + offsets[k]), (ulong)(old * sizes[k]));
                free((void*)*(int*)(pState + offsets[k]));
            }
            *(int*)(pState + offsets[k]) = (int)grown;
        }
        *(int*)(pState + StateResultsSize) = cap;
        return 0;
    }

    /// <summary>
    /// Adds a result read between rows nRowTop..nRowBottom and columns nStart..nEnd, after the
    /// MinLength, MaxLength, ReadNumeric and Pattern filters (kept quoted-printable with
    /// QuotedPrintableCharSet; on a turned page brought back onto the page). A value read again on the same page
    /// (of the same type, and where AllowDuplicateValues is set, less than MinSeparation pixels
    /// from it) counts as another reading of the stored result and widens its rectangle.
    /// n_Relative is not used.
    /// Returns the result's index, or -1 when a filter refuses it or memory runs out.
    /// </summary>
    internal static unsafe int _st_add_bar_codex(void* hBarcode, sbyte* barcode, sbyte* type, int nRowTop, int nRowBottom, uint nStart, uint nEnd, int n_Relative)
    {
        byte* rect = stackalloc byte[ResultRectSize];
        *(int*)(rect + RectTop) = MinOf(nRowTop, nRowBottom);
        *(int*)(rect + RectBottom) = MaxOf(nRowTop, nRowBottom);
        *(int*)(rect + RectLeft) = (int)MinOf((int)nStart, (int)nEnd);
        *(int*)(rect + RectRight) = (int)MaxOf((int)nStart, (int)nEnd);
        return _st_add_result(hBarcode, barcode, type, rect, 1);
    }

    /// <summary>
    /// Adds a 2-D result found within rect, as _st_add_bar_codex does; its quality (percent)
    /// stands for that share of PrefOccurrence readings. nRow and n_Relative are not used.
    /// </summary>
    internal static unsafe int _st_add_2d_bar_codex(void* hBarcode, sbyte* barcode, sbyte* type, BARCODE_RECT rect, int nRow, int n_Relative, int quality)
    {
        return _st_add_result(hBarcode, barcode, type, (byte*)&rect, MaxOf(1, quality * _st_setting(hBarcode, "PrefOccurrence") / 100));
    }

    // Adds a result found within rect, which counts as reads readings.
    private static unsafe int _st_add_result(void* hBarcode, sbyte* barcode, sbyte* type, byte* rect, int reads)
    {
        byte* pState = (byte*)hBarcode;
        int len = (int)strlen(barcode);
        int min = _st_setting(hBarcode, "MinLength");
        // ReadShortCode128: a Code 128 value needs only ShortCode128MinLength characters.
        if (_st_setting(hBarcode, "ReadShortCode128") != 0 && new string(type) == "CODE128")
            min = MinOf(min, _st_setting(hBarcode, "ShortCode128MinLength"));
        // A patch code's name is its value, whatever MinLength says.
        if (new string(type) == "PATCH")
            min = 1;
        if (len < min || len > _st_setting(hBarcode, "MaxLength"))
            return -1;
        if (_st_setting(hBarcode, "ReadNumeric") != 0)
        {
            for (int k = 0; k < len; k++)
                if (barcode[k] < '0' || barcode[k] > '9')
                    return -1;
        }
        sbyte* pattern = (sbyte*)_st_setting(hBarcode, "Pattern");
        if (*pattern != 0 && MatchPattern(hBarcode, barcode, pattern) != 0)
            return -1;
        // A reading on the turned page is brought back onto the page before it merges.
        _st_map_rect(hBarcode, rect);
        // QuotedPrintableCharSet: the value is kept with its bytes outside ASCII as =XX.
        sbyte* encoded = stackalloc sbyte[len * 3 + 1];
        if (_st_setting(hBarcode, "QuotedPrintableCharSet") != 0)
        {
            encoded[0] = 0;
            _st_encode_add_qp_str(encoded, barcode);
            barcode = encoded;
            len = (int)strlen(barcode);
        }

        int gap = _st_setting(hBarcode, "MinSeparation");
        byte* near = stackalloc byte[ResultRectSize];
        *(int*)(near + RectTop) = *(int*)(rect + RectTop) - gap;
        *(int*)(near + RectLeft) = *(int*)(rect + RectLeft) - gap;
        *(int*)(near + RectBottom) = *(int*)(rect + RectBottom) + gap;
        *(int*)(near + RectRight) = *(int*)(rect + RectRight) + gap;
        int page = *(int*)(pState + StateCurrentPage);
        int count = *(int*)(pState + StateNumBarcodesFound);
        int p1, p2;
        for (int i = 0; i < count; i++)
        {
            byte* r = (byte*)*(int*)(pState + StateResultsExtraA) + i * ResultRectSize;
            int* where = (int*)*(int*)(pState + StateResultsExtraB) + i * 2;
            if (where[0] != page || strcmp((sbyte*)((int*)*(int*)(pState + StateResultsText))[i], barcode) != 0
                || strcmp((sbyte*)((int*)*(int*)(pState + StateResultsType))[i], type) != 0)
                continue;
            if (_st_setting(hBarcode, "AllowDuplicateValues") != 0 && _st_rectcmp_overlap((BARCODE_RECT*)r, (BARCODE_RECT*)near, &p1, &p2) == 0)
                continue;
            ((int*)*(int*)(pState + StateResultsExtraC))[i] += reads;
            *(int*)(r + RectTop) = MinOf(*(int*)(r + RectTop), *(int*)(rect + RectTop));
            *(int*)(r + RectLeft) = MinOf(*(int*)(r + RectLeft), *(int*)(rect + RectLeft));
            *(int*)(r + RectBottom) = MaxOf(*(int*)(r + RectBottom), *(int*)(rect + RectBottom));
            *(int*)(r + RectRight) = MaxOf(*(int*)(r + RectRight), *(int*)(rect + RectRight));
            return i;
        }

        if (_st_results_grow(hBarcode, count + 1) != 0)
            return -1;
        sbyte* text = (sbyte*)malloc((ulong)len + 1);
        sbyte* name = (sbyte*)malloc(strlen(type) + 1);
        if (text == null || name == null)
        {
            free(text);
            free(name);
            return -1;
        }
        strcpy(text, barcode);
        strcpy(name, type);
        ((int*)*(int*)(pState + StateResultsText))[count] = (int)text;
        ((int*)*(int*)(pState + StateResultsType))[count] = (int)name;
        memcpy((byte*)*(int*)(pState + StateResultsExtraA) + count * ResultRectSize, rect, ResultRectSize);
        int* place = (int*)*(int*)(pState + StateResultsExtraB) + count * 2;
        place[0] = page;
        place[1] = *(ushort*)(pState + StateScanDirection);
        ((int*)*(int*)(pState + StateResultsExtraC))[count] = reads;
        *(int*)(pState + StateNumBarcodesFound) = count + 1;
        return count;
    }

    /// <summary>
    /// The quality of result nBarCode (0-based) in percent: its readings against
    /// PrefOccurrence, 100 at or above it. -1 for a result that does not exist.
    /// </summary>
    internal static unsafe int STGetBarCodeQualityPcnt(void* hBarcode, int nBarCode)
    {
        byte* pState = (byte*)hBarcode;
        if (nBarCode < 0 || nBarCode >= *(int*)(pState + StateNumBarcodesFound))
            return -1;
        int reads = ((int*)*(int*)(pState + StateResultsExtraC))[nBarCode];
        int pref = _st_setting(hBarcode, "PrefOccurrence");
        return pref <= 0 || reads >= pref ? 100 : reads * 100 / pref;
    }

    /// <summary>
    /// Writes the rectangle (left, top, right, bottom), page and direction of result nBarCode
    /// (0-based) into record, in the order of the wrapper's result records.
    /// </summary>
    internal static unsafe void STGetBarCodeRecord(void* hBarcode, int nBarCode, int* record)
    {
        byte* pState = (byte*)hBarcode;
        byte* rect = (byte*)*(int*)(pState + StateResultsExtraA) + nBarCode * ResultRectSize;
        int* where = (int*)*(int*)(pState + StateResultsExtraB) + nBarCode * 2;
        record[0] = *(int*)(rect + RectLeft);
        record[1] = *(int*)(rect + RectTop);
        record[2] = *(int*)(rect + RectRight);
        record[3] = *(int*)(rect + RectBottom);
        record[4] = where[0];
        record[5] = where[1];
    }

    // Adds a 2-D result of the given type within left, top, right and bottom.
    internal static unsafe int _st_add_2d_box(void* hBarcode, byte* text, string type, int* box)
    {
        BARCODE_RECT rect;
        int* rc = (int*)&rect;
        rc[RectLeft / 4] = box[0];
        rc[RectTop / 4] = box[1];
        rc[RectRight / 4] = box[2];
        rc[RectBottom / 4] = box[3];
        fixed (byte* name = System.Text.Encoding.ASCII.GetBytes(type + "\0"))
            return _st_add_2d_bar_code(hBarcode, (sbyte*)text, (sbyte*)name, rect, box[1]);
    }

    /// <summary>
    /// Writes decoded bytes into text as UTF-8: as ISO-8859-1, or as UTF-8 where the setting
    /// autoUtf8 (QR Code's, DataMatrix's or PDF417's) is set and they form it. Returns 0, or -1
    /// when there are none or they do not fit cap.
    /// </summary>
    internal static unsafe int _st_bytes_text(void* hBarcode, System.Collections.Generic.List<byte> bytes, string autoUtf8, byte* text, int cap)
    {
        byte[] raw = bytes.ToArray();
        string value = System.Text.Encoding.GetEncoding(28591).GetString(raw);
        fixed (byte* p = new byte[raw.Length + 1])
        {
            System.Runtime.InteropServices.Marshal.Copy(raw, 0, (System.IntPtr)p, raw.Length);
            if (raw.Length > 0 && _st_setting(hBarcode, autoUtf8) != 0 && _st_is_utf8((sbyte*)p, raw.Length) != 0)
                value = System.Text.Encoding.UTF8.GetString(raw);
        }
        byte[] utf8 = System.Text.Encoding.UTF8.GetBytes(value);
        if (utf8.Length == 0 || utf8.Length >= cap)
            return -1;
        System.Runtime.InteropServices.Marshal.Copy(utf8, 0, (System.IntPtr)text, utf8.Length);
        text[utf8.Length] = 0;
        return 0;
    }

    // Appends value to the text at ptr: as it is for printable ASCII but '=', else as =XX.
    internal static unsafe void _st_encode_add_qp_byte(sbyte* ptr, byte value)
    {
        int len = (int)strlen(ptr);
        if (value >= 32 && value < 127 && value != '=')
            ptr[len++] = (sbyte)value;
        else
        {
            ptr[len++] = (sbyte)'=';
            ptr[len++] = (sbyte)"0123456789ABCDEF"[value >> 4];
            ptr[len++] = (sbyte)"0123456789ABCDEF"[value & 15];
        }
        ptr[len] = 0;
    }
}
