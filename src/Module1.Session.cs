/*
 * Keeps the engine's table of settings and the life of a session: creating the state with one
 * property block filled with defaults, setting and reading settings by tag, and freeing result
 * strings. Each tag is found by a linear search of stSettings, and the entry's Offset and Size say
 * where and how the value sits in the property block. Numeric settings are shorts; string settings
 * are NUL-terminated buffers. The setters and the getter all work on the property set reached
 * through the state's ps_head.
 */
using System;
using System.Text;

internal partial class Module1
{
    // The ignore rectangle (left, top, right, bottom) that SetScanRect stores
    internal const int StateIgnoreRect = 4592;

    // Serial number of the next session
    private static int nextSerialNumber;

    // One engine setting: the tag is the name of the public BarcodeReader field. Size 0 is a
    // short at Offset in tagST_PROPERTIES; any other size is a NUL-terminated string of at most
    // Size bytes stored there.
    internal struct SettingSlot
    {
        public string Tag;
        public int Offset;
        /// <summary>
        /// SetStringSetting rejects text whose length is Size or more, so Pattern (100) holds at
        /// most 99 characters plus its terminator.
        /// </summary>
        public int Size;
        /// <summary>
        /// Only numeric entries get their Default written; string entries start empty because the
        /// block is zeroed by calloc.
        /// </summary>
        public short Default;

        public SettingSlot(string tag, int offset, int size, short value)
        {
            Tag = tag;
            Offset = offset;
            Size = size;
            Default = value;
        }
    }

    /// <summary>
    /// Lookups return the first entry whose tag matches. The string buffers sit between numeric
    /// fields: TifSplitPath takes bytes 164 to 291, ending just before ReadCode128 at 292, and
    /// Pattern takes 336 to 435, with PdfPassword starting at 436.
    /// </summary>
    internal static readonly SettingSlot[] stSettings =
    {
        new SettingSlot("LineJump", 0, 0, 1),
        new SettingSlot("MinOccurrence", 2, 0, 2),
        new SettingSlot("PrefOccurrence", 4, 0, 4),
        new SettingSlot("MultipleRead", 6, 0, 1),
        new SettingSlot("MedianFilter", 8, 0, 0),
        new SettingSlot("NoiseReduction", 10, 0, 0),
        new SettingSlot("Despeckle", 12, 0, 0),
        new SettingSlot("QuietZoneSize", 14, 0, 0),
        new SettingSlot("SkewTolerance", 16, 0, 0),
        new SettingSlot("ReadCode39", 28, 0, 1),
        new SettingSlot("ReadCode128", 292, 0, 1),
        new SettingSlot("ReadCode25", 294, 0, 1),
        new SettingSlot("ReadCode25ni", 296, 0, 0),
        new SettingSlot("AllowDuplicateValues", 18, 0, 1),
        new SettingSlot("ReadEAN8", 298, 0, 1),
        new SettingSlot("ReadEAN13", 300, 0, 1),
        new SettingSlot("ReadUPCA", 302, 0, 1),
        new SettingSlot("ReadUPCE", 306, 0, 1),
        new SettingSlot("ReadCodabar", 312, 0, 1),
        new SettingSlot("ReadQRCode", 314, 0, 1),
        new SettingSlot("ReadCode93", 316, 0, 1),
        new SettingSlot("ReadPatchCodes", 318, 0, 0),
        new SettingSlot("ShowCheckDigit", 20, 0, 0),
        new SettingSlot("Code39NeedStartStop", 22, 0, 1),
        new SettingSlot("UseOverSampling", 24, 0, 1),
        new SettingSlot("ScanDirection", 26, 0, 15),
        new SettingSlot("ConvertUPCEToEAN13", 30, 0, 1),
        new SettingSlot("PdfImageOnly", 32, 0, 1),
        new SettingSlot("MinLength", 34, 0, 4),
        new SettingSlot("MaxLength", 36, 0, 999),
        new SettingSlot("ColorThreshold", 38, 0, 128),
        new SettingSlot("MinSeparation", 40, 0, 50),
        new SettingSlot("Code39Checksum", 42, 0, 0),
        new SettingSlot("ExtendedCode39", 44, 0, 0),
        new SettingSlot("ErrorCorrection", 46, 0, 1),
        new SettingSlot("ReadNumeric", 48, 0, 0),
        new SettingSlot("Pattern", 336, 100, 0),
        new SettingSlot("TifSplitPath", 164, 128, 0),
        new SettingSlot("TifSplitMode", 50, 0, 0),
        new SettingSlot("MinSpaceBarWidth", 52, 0, 0),
        new SettingSlot("ReadPDF417", 320, 0, 1),
        new SettingSlot("Photometric", 54, 0, 0),
        new SettingSlot("PdfBpp", 56, 0, 1),
        new SettingSlot("PdfDpi", 58, 0, 300),
        new SettingSlot("SkewLineJump", 60, 0, 9),
        new SettingSlot("GammaCorrection", 62, 0, 0),
        new SettingSlot("Encoding", 64, 0, 0),
        new SettingSlot("Code25Checksum", 66, 0, 0),
        new SettingSlot("ReadMicroPDF417", 322, 0, 0),
        new SettingSlot("ShortCode128MinLength", 68, 0, 2),
        new SettingSlot("ReadShortCode128", 324, 0, 0),
        new SettingSlot("ConvertPDFToTIF", 70, 0, 0),
        new SettingSlot("ReadDataMatrix", 326, 0, 1),
        new SettingSlot("ReadDatabar", 332, 0, 1),
        new SettingSlot("DatabarOptions", 72, 0, 255),
        new SettingSlot("ColorProcessingLevel", 74, 0, 2),
        new SettingSlot("PdfImageExtractOptions", 76, 0, 1),
        new SettingSlot("PdfImageRasterOptions", 78, 0, 2),
        new SettingSlot("UseFastScan", 80, 0, 0),
        new SettingSlot("BarcodesAtTopOfPage", 82, 0, 0),
        new SettingSlot("FastScanLineJump", 84, 0, 0),
        new SettingSlot("MaxBarcodesPerPage", 86, 0, 0),
        new SettingSlot("SkewedDatamatrix", 88, 0, 0),
        new SettingSlot("TimeOut", 90, 0, -1),
        new SettingSlot("SkewedLinear", 92, 0, 0),
        new SettingSlot("ReportUnreadBarcodes", 94, 0, 0),
        new SettingSlot("ShowCodabarStartStop", 96, 0, 1),
        new SettingSlot("DataMatrixAutoUTF8", 98, 0, 0),
        new SettingSlot("Pdf417AutoUTF8", 100, 0, 0),
        new SettingSlot("Pdf417Debug", 102, 0, 0),
        new SettingSlot("Pdf417MacroEscapeBackslash", 104, 0, 0),
        new SettingSlot("QRCodeAutoUTF8", 106, 0, 0),
        new SettingSlot("QRCodeAutoMedianFilter", 108, 0, 1),
        new SettingSlot("QrCodeReadInverted", 110, 0, 0),
        new SettingSlot("RotateBy45IfNoBarcode", 112, 0, 1),
        new SettingSlot("UseOldCode128Algorithm", 114, 0, 0),
        new SettingSlot("UseRunCache", 116, 0, 1),
        new SettingSlot("WeightLongerBarcodes", 118, 0, 1),
        new SettingSlot("Code128Lenient", 120, 0, 0),
        new SettingSlot("Code128SearchLevel", 122, 0, 0),
        new SettingSlot("MedianFilterBias", 124, 0, 0),
        new SettingSlot("Pdf417ChannelMode", 126, 0, 0),
        new SettingSlot("PdfLocking", 128, 0, 0),
        new SettingSlot("QuotedPrintableCharSet", 130, 0, 0),
        new SettingSlot("Code39MaxRatioPcnt", 132, 0, 0),
        new SettingSlot("DataMatrixFinderGapTolerance", 134, 0, 0),
        new SettingSlot("PatchCodeMinOccurrence", 304, 0, 0),
        new SettingSlot("Code128DebugMode", 308, 0, 0),
        new SettingSlot("DeskewMode", 310, 0, 0),
        new SettingSlot("PdfPassword", 436, 36, 0),
        new SettingSlot("DataMatrixSearchLevel", 328, 0, 0),
        new SettingSlot("DataMatrixRectangleSupport", 330, 0, 0),
        new SettingSlot("ReadEAN13Supplemental", 334, 0, 0),
    };

    private static unsafe int _st_find_setting(sbyte* tag)
    {
        // Turns the C string into a managed string and searches by exact, case-sensitive
        // comparison.
        return _st_find_setting(new string(tag));
    }

    private static int _st_find_setting(string name)
    {
        for (int i = 0; i < stSettings.Length; i++)
        {
            if (stSettings[i].Tag == name)
                return i;
        }
        // No entry has this tag; every caller treats a negative index as unknown.
        return -1;
    }

    /// <summary>
    /// Makes a session with one property set holding the defaults. Returns null when memory
    /// runs out.
    /// </summary>
    internal static unsafe void* STCreateBarCodeSession()
    {
        // calloc zeroes both blocks, so every pointer and every string setting in them starts at
        // zero.
        byte* pState = (byte*)calloc(1, StateSize);
        byte* props = (byte*)calloc(1, PropertiesSize);
        // If either allocation fails, whichever one succeeded is freed and no session is made.
        if (pState == null || props == null)
        {
            free(pState);
            free(props);
            return null;
        }

        *(int*)(pState + StateCurrentProperties) = (int)props;
        *(int*)(pState + StateFirstProperties) = (int)props;
        for (int i = 0; i < stSettings.Length; i++)
        {
            // String settings are skipped here, because Default is a short and has no text to
            // copy.
            if (stSettings[i].Size == 0)
                *(short*)(props + stSettings[i].Offset) = stSettings[i].Default;
        }

        *(short*)(pState + StateSerialNumber) = (short)nextSerialNumber;
        nextSerialNumber = nextSerialNumber + 1;

        // Results are set up only after the state and its properties exist.
        _st_init_results(pState);
        return pState;
    }

    /// <summary>
    /// Sets a numeric setting of the current property set from its text. Returns 0 when the tag
    /// names a numeric setting and the text is a whole number that fits, otherwise -1.
    /// </summary>
    internal static unsafe int SetNumericSetting(void* hBarcode, sbyte* tag, sbyte* val)
    {
        int i = _st_find_setting(tag);
        short value;
        // Rejects an unknown tag, a string setting, and text that does not parse as a short after
        // trimming. For example " 50 " stores 50, while "40000" fails because it lies outside
        // -32768 to 32767.
        if (i < 0 || stSettings[i].Size != 0 || !short.TryParse(new string(val).Trim(), out value))
            return -1;
        byte* props = (byte*)((tagST_BARCODE_STATE*)hBarcode)->ps_head;
        *(short*)(props + stSettings[i].Offset) = value;
        return 0;
    }

    /// <summary>
    /// Sets a string setting of the current property set. Returns 0 when the tag names a string
    /// setting and the text fits, otherwise -1.
    /// </summary>
    internal static unsafe int SetStringSetting(void* hBarcode, sbyte* tag, sbyte* val)
    {
        int i = _st_find_setting(tag);
        // The test uses >= so that one byte is left for the terminator that strcpy writes. Numeric
        // tags are refused here just as string tags are refused by SetNumericSetting.
        if (i < 0 || stSettings[i].Size == 0 || (int)strlen(val) >= stSettings[i].Size)
            return -1;
        byte* props = (byte*)((tagST_BARCODE_STATE*)hBarcode)->ps_head;
        // strcpy copies the terminator too, so a shorter value fully replaces a longer one.
        strcpy((sbyte*)(props + stSettings[i].Offset), val);
        return 0;
    }

    /// <summary>
    /// Writes the text of a setting of the current property set into val (len bytes). Returns
    /// 0, or -1 for an unknown tag or a value that does not fit.
    /// </summary>
    internal static unsafe int _st_get_property(void* hBarcode, sbyte* tag, sbyte* val, int len)
    {
        int i = _st_find_setting(tag);
        if (i < 0)
            return -1;
        byte* props = (byte*)((tagST_BARCODE_STATE*)hBarcode)->ps_head + stSettings[i].Offset;
        // A numeric value becomes its decimal text, and a string setting is read up to its NUL.
        // The text is then encoded to bytes.
        byte[] text = Encoding.Default.GetBytes(stSettings[i].Size == 0 ? (*(short*)props).ToString() : new string((sbyte*)props));
        // The buffer must also hold the terminator: MaxLength's default of 999 needs len of at
        // least 4.
        if (text.Length >= len)
            return -1;
        for (int k = 0; k < text.Length; k++)
            val[k] = (sbyte)text[k];
        // The value is NUL-terminated only after it is known to fit, so a failed call leaves val
        // as it was.
        val[text.Length] = 0;
        return 0;
    }

    /// <summary>
    /// Frees the text and type strings of results first..last and clears their slots.
    /// </summary>
    internal static unsafe void _st_freeTmpResults(void* hBarcode, int first, int last)
    {
        // The range first..last is inclusive; when first is greater than last, nothing is freed.
        byte* pState = (byte*)hBarcode;
        int* texts = (int*)*(int*)(pState + StateResultsText);
        int* types = (int*)*(int*)(pState + StateResultsType);
        // Each slot is cleared after its string is freed, so the arrays no longer hold pointers to
        // freed memory. The result count is not changed here.
        for (int i = first; i <= last; i++)
        {
            if (texts != null) { free((void*)texts[i]); texts[i] = 0; }
            if (types != null) { free((void*)types[i]); types[i] = 0; }
        }
    }
}
