internal partial class Module1
{
    // Session state layout
    private const uint StateSize = 4616u;
    private const int StateCurrentProperties = 0;
    private const int StateFirstProperties = 4;
    private const int StateResultCounterA = 8;
    private const int StateResultCounterB = 12;
    private const int StateBitmapWidth = 1352;
    private const int StateBitmapHeight = 1356;
    private const int StateCornerState = 1364;
    private const int StateNumBarcodesFound = 1384;
    private const int StateNumFoundB = 1388;
    private const int StateResultsSize = 1396;
    private const int StateResultsText = 1400;
    private const int StateResultsType = 1404;
    private const int StateMaxiVect = 1408;
    private const int StateMaxiBuffer = 1412;
    private const int StateMaxiCountA = 1416;
    private const int StateMaxiCountB = 1420;
    private const int StateResultsExtraA = 1868;
    private const int StatePdfCount = 1872;
    private const int StatePdfVect = 1876;
    private const int StatePdfWork = 1880;
    private const int StateFreeData = 1908;
    private const int StateFreeBitmap = 1909;
    private const int StateResultsFresh = 1910;
    private const int StateRunCache = 1936;
    private const int StateLastIndexA = 2040;
    private const int StateLastIndexB = 2044;
    internal const int StateCurrentPage = 2052;
    private const int StateResultsExtraB = 2060;
    private const int StateResultsExtraCountA = 2064;
    private const int StateResultsExtraC = 2068;
    private const int StateResultsExtraCountB = 2072;
    private const int StateStatusFlag = 2084;
    private const int StateResultsIdentifier = 3400;
    private const int StateTargetList = 3896;
    private const int StateStartTime = 3908;
    private const int StateTimeoutFlagA = 3912;
    private const int StateTimeoutFlagB = 3914;
    private const int StateRowHit = 3924;
    private const int StateRowHitRun = 3925;
    private const int StateSharedResults = 3952;
    private const int StateSessionLinkB = 3956;
    private const int StateSerialNumber = 3964;
    private const int StateKeepResults = 3966;
    private const int StateNested = 3972;
    private const int NestedCount = 16;
    private const int NestedSize = 28;
    private const int NestedSession = 8;
    private const int NestedInUse = 12;
    private const int StateAbort = 4460;
    private const int StatePageRotated = 4461;
    private const int StateRotateAngle = 4464;
    private const int StateDeskewAngles = 4468;
    private const int DeskewAngleSlots = 21;
    private const int StateDeskewCount = 4552;
    private const int StateCheck = 4556;
    private const int StateOriginalBitmapWidth = 4584;
    private const int StateOriginalBitmapHeight = 4588;

    // Bitmap layout
    private const int BitmapWidth = 4;
    private const int BitmapHeight = 8;
    private const int BitmapWidthBytes = 12;
    private const int BitmapBitsPixel = 18;
    private const int BitmapBits = 20;

    // Properties chain layout
    private const uint PropertiesSize = 480u;
    private const int PropertiesNext = 472;
    private const int PropertiesPrev = 476;

    // Data matrix target layout
    private const int TargetPage = 4;
    private const int TargetCorners = 52;
    private const int TargetTopX = 52;
    private const int TargetTopY = 56;
    private const int TargetRightX = 60;
    private const int TargetRightY = 64;
    private const int TargetBottomX = 68;
    private const int TargetBottomY = 72;
    private const int TargetLeftX = 76;
    private const int TargetLeftY = 80;
    private const int TargetNext = 84;
    private const int TargetData = 88;

    // Target area layout
    private const int AreaX1 = 0;
    private const int AreaX2 = 4;
    private const int AreaY1 = 16;
    private const int AreaY2 = 20;

    // Rectangle layout
    private const int RectTop = 0;
    private const int RectLeft = 4;
    private const int RectBottom = 8;
    private const int RectRight = 12;

    // PDF417 column and cluster layout
    private const int ColumnSize = 16;
    private const int ColumnCount = 0;
    private const int ColumnCapacity = 4;
    private const int ColumnRowWidth = 8;
    private const int ColumnClusters = 12;
    private const int ClusterSize = 32;
    private const int ClusterRow = 0;
    private const int ClusterPos = 4;
    private const int ClusterBestRow = 8;
    private const int ClusterValue = 12;
    private const int ClusterK = 16;
    private const int ClusterRows = 24;

    // PDF417 barcode layout
    private const int PdfCols = 8;
    private const int PdfRows = 12;
    private const int PdfStartData = 20;
    private const int PdfPlusAnd1NonZero = 80;
    private const int PdfEccMode = 84;
    private const int PdfRowCount = 200;
    private const int PdfEccLevel = 380;
    private const int PdfEccVotes = 384;

    /// <summary>
    /// Negative angles are shifted up by 90 before use, so -15 becomes 75. The angle is then
    /// truncated to an int when stored, so 37.9 is kept as 37. The returned count covers only the
    /// barcodes added by this call: StateNumBarcodesFound is recorded before the scan and
    /// subtracted afterwards.
    /// </summary>
    internal static unsafe int DecodeAtAngle(void* hBarcode, tagBITMAP* pBitmap, float resolution, ushort bOneIsBlack, sbyte*** bar_codes, sbyte*** bar_codes_type, double angle)
    {
        tagBITMAP* newBitmap;
        byte* pState = (byte*)hBarcode;
        if (angle < 0)
        {
            angle += 90;
        }

        *(int*)(pState + StateRotateAngle) = (int)angle;

        // The truncated angle is stored in the session before this call, which receives no angle
        // argument. A null result aborts with -1 before any scanning happens.
        newBitmap = RotateBitmapIfNeeded(hBarcode, pBitmap, bOneIsBlack);
        if (newBitmap == null)
        {
            return -1;
        }

        byte* bitmap = (byte*)newBitmap;
        // Scanning is set up over the whole of the bitmap being scanned, using its pixel buffer,
        // width, bytes per row, bits per pixel and height. The four -1 arguments are passed for
        // the rectangle bounds.
        _st_select_scan_rect(hBarcode, (byte*)*(int*)(bitmap + BitmapBits), *(int*)(bitmap + BitmapWidth), *(int*)(bitmap + BitmapWidthBytes), *(ushort*)(bitmap + BitmapBitsPixel), *(int*)(bitmap + BitmapHeight), -1, -1, -1, -1, 0);

        // This count must be taken before ScanBitmap runs. Both the returned difference and
        // mapResultRectangles depend on it to tell this pass's results from earlier ones.
        int prev = *(int*)(pState + StateNumBarcodesFound);
        int value = ScanBitmap(hBarcode, newBitmap, resolution, bOneIsBlack, bar_codes, bar_codes_type);

        // The pixel buffer and header of newBitmap are freed only when the stored angle is
        // non-zero. For angle 0 the bitmap is left alone, so in that case it is not treated as
        // owned here.
        if (*(int*)(pState + StateRotateAngle) != 0)
        {
            _STFreeBitmap(hBarcode, newBitmap);
            free(newBitmap);
        }

        // On a negative scan result the error is returned without mapping any rectangles. The
        // rotated bitmap has already been released by this point.
        if (value < 0)
        {
            return value;
        }

        // Results added from index prev onward are mapped using the caller's unrotated bitmap
        // rather than newBitmap. newBitmap may already have been freed at this point.
        mapResultRectangles(hBarcode, prev, pBitmap);

        return *(int*)(pState + StateNumBarcodesFound) - prev;
    }

    /// <summary>
    /// Resets the per-page rotation, check and deskew state before anything else, so values left
    /// from a previous page cannot leak in. The bitmap then goes through preparation, a skew check
    /// and decoding at every angle. Any converted copy is released before the decode result is
    /// returned.
    /// </summary>
    internal static unsafe int DecodeBitmap(void* hBarcode, tagBITMAP* pBitmap, float resolution, ushort bOneIsBlack, sbyte*** bar_codes, sbyte*** bar_codes_type)
    {
        byte* pState = (byte*)hBarcode;
        int value = -1;

        *(pState + StatePageRotated) = 0;

        *(int*)(pState + StateCheck) = 0;
        *(int*)(pState + StateDeskewCount) = 0;

        // Clear the deskew angles
        for (int i = 0; i < DeskewAngleSlots; i++)
        {
            *(int*)(pState + StateDeskewAngles + i * 4) = 0;
        }

        // Only a bitmap whose width and height are both zero returns 0 early. A bitmap with just
        // one zero dimension still goes on to preparation.
        if (*(int*)((byte*)pBitmap + BitmapWidth) == 0 && *(int*)((byte*)pBitmap + BitmapHeight) == 0)
        {
            return 0;
        }

        // Whatever is returned here replaces the pointer used for the rest of the method. The
        // StateFreeData and StateFreeBitmap flags then decide whether its pixels and header get
        // freed at the end.
        pBitmap = PreparePageBitmap(hBarcode, pBitmap, resolution, bOneIsBlack);
        if (pBitmap == null)
        {
            return -1;
        }

        // Save original size of the image
        *(int*)(pState + StateBitmapWidth) = *(int*)((byte*)pBitmap + BitmapWidth);
        *(int*)(pState + StateBitmapHeight) = *(int*)((byte*)pBitmap + BitmapHeight);
        *(int*)(pState + StateOriginalBitmapWidth) = *(int*)(pState + StateBitmapWidth);
        *(int*)(pState + StateOriginalBitmapHeight) = *(int*)(pState + StateBitmapHeight);

        // The skew check runs after the width and height are stored, on the prepared bitmap, and
        // before any angle is decoded.
        _st_skewCheck(hBarcode, pBitmap, bOneIsBlack);

        // The value passed in is still -1 here. It is what DecodeAtEveryAngle receives as its
        // starting result.
        value = DecodeAtEveryAngle(hBarcode, pBitmap, resolution, bOneIsBlack, bar_codes, bar_codes_type, value);

        // Deallocate memory for converted images
        if (*(pState + StateFreeData) != 0) _STFreeBitmap(hBarcode, pBitmap);
        // The pixel buffer and the header are released under separate flags. This lets a converted
        // header that shares caller memory, or a header with owned pixels, be handled
        // independently.
        if (*(pState + StateFreeBitmap) != 0)
        {
            free(pBitmap);
        }
        return value;
    }

    /// <summary>
    /// Frees only the pixel buffer that the bitmap points to. The header itself stays allocated and
    /// is not changed, so its bits field still holds the old address afterwards.
    /// </summary>
    internal static unsafe void _STFreeBitmap(void* hBarcode, tagBITMAP* pBitmap)
    {
        free((void*)*(int*)((byte*)pBitmap + BitmapBits));
    }

    internal static unsafe int STReadBarCodeFromTiff(void* hBarcode, sbyte* file, sbyte*** bar_codes,
                sbyte*** bar_codes_type)
    {
        int ret;

        // The TIFF, JPEG, PNG and GIF readers all forward to the same file scanner with identical
        // arguments. The format is therefore not chosen by which entry point is called.
        ret = _st_scan_file(hBarcode, file, bar_codes, bar_codes_type);

        return ret;
    }

    internal static unsafe int STReadBarCodeFromFdTiff(void* hBarcode, int fd, sbyte*** bar_codes,
                sbyte*** bar_codes_type)
    {
        int ret;

        ret = -1;

        return ret;
    }

    internal static unsafe int _tif_export_pagesx(void* hBarcode, sbyte* path_in, sbyte* path_out, int start, int end,
                int bar_index, sbyte* mode, int pageCount)
    {
        int ret;

        ret = -1;

        return ret;
    }

    internal static unsafe int STReadBarCodeFromJPEG(void* hBarcode, sbyte* file, sbyte*** bar_codes,
                sbyte*** bar_codes_type)
    {
        int ret;

        ret = _st_scan_file(hBarcode, file, bar_codes, bar_codes_type);

        return ret;
    }

    internal static unsafe int STReadBarCodeFromPNG(void* hBarcode, sbyte* file, sbyte*** bar_codes,
                sbyte*** bar_codes_type)
    {
        int ret;

        ret = _st_scan_file(hBarcode, file, bar_codes, bar_codes_type);

        return ret;
    }

    internal static unsafe int STReadBarCodeFromGIF(void* hBarcode, sbyte* file, sbyte*** bar_codes,
                sbyte*** bar_codes_type)
    {
        int ret;

        ret = _st_scan_file(hBarcode, file, bar_codes, bar_codes_type);

        return ret;
    }

    /// <summary>
    /// The order of teardown matters here. Results are reset and freed first, then the owned
    /// MaxiCode and PDF417 buffers, the properties chain, threads and the run cache. The session
    /// block itself is freed last, because every earlier step reads through pState.
    /// </summary>
    internal static unsafe void STFreeBarCodeSession(void* hBarcode)
    {
        byte* pState = (byte*)hBarcode;
        // _st_init_results returns at once when StateKeepResults is set. The _st_results_free call
        // that follows releases the result arrays either way.
        _st_init_results(hBarcode);
        _st_results_free(hBarcode);

        // Release MaxiCode vectors
        if (*(int*)(pState + StateMaxiVect) != 0) free((void*)*(int*)(pState + StateMaxiVect));
        if (*(int*)(pState + StateMaxiBuffer) != 0) free((void*)*(int*)(pState + StateMaxiBuffer));

        // Release PDF417 memory
        if (*(int*)(pState + StatePdfVect) != 0) free((void*)*(int*)(pState + StatePdfVect));
        if (*(int*)(pState + StatePdfWork) != 0) free((void*)*(int*)(pState + StatePdfWork));

        // A duplicate session has StateSharedResults set to 1 while holding a copied pointer to
        // the source's identifier buffer. Only a session with this flag at 0 frees that buffer, so
        // it is released just once.
        if (*(ushort*)(pState + StateSharedResults) == 0 && *(int*)(pState + StateResultsIdentifier) != 0)
            free((void*)*(int*)(pState + StateResultsIdentifier));

        _st_free_properties(hBarcode);

        // Make sure any multi-threads are ended
        _STTerminateThreads(hBarcode);

        _st_runCacheClear(hBarcode);

        free(hBarcode);
    }

    /// <summary>
    /// Makes a shallow byte copy of the whole 4616-byte state. It then zeroes every owned buffer
    /// pointer and result counter so the copy cannot free or append to the source's memory. Finally
    /// it gives the copy a deep copy of the properties chain.
    /// </summary>
    internal static unsafe void* _STCreateDuplicateSession(void* hBarcode)
    {
        // The malloc result is copied into and written through without a null check.
        byte* pState = (byte*)malloc(StateSize);
        memcpy(pState, hBarcode, StateSize);

        // Reset items which cannot be duplicated inside the class
        *(int*)(pState + StateMaxiVect) = 0;
        *(int*)(pState + StateMaxiBuffer) = 0;
        *(int*)(pState + StatePdfVect) = 0;
        *(int*)(pState + StatePdfWork) = 0;
        *(short*)(pState + StateSharedResults) = 1;
        *(int*)(pState + StateNumBarcodesFound) = 0;
        *(int*)(pState + StateNumFoundB) = 0;
        *(int*)(pState + StateRunCache) = 0;
        *(int*)(pState + StateSessionLinkB) = 0;
        *(int*)(pState + StateResultsText) = 0;
        *(int*)(pState + StateResultsType) = 0;
        *(int*)(pState + StateResultsExtraC) = 0;
        *(int*)(pState + StateResultsExtraB) = 0;
        *(int*)(pState + StateResultsExtraA) = 0;

        // This is called on the new block only after its result pointers and counts have been
        // zeroed.
        _st_results_grow(pState, 0);

        // All 16 nested slots are cleared in the copy, so it starts with no in-use nested
        // sessions. Otherwise the recursion in _st_init_results could reach the source's nested
        // sessions through the copy.
        for (int i = 0; i < NestedCount; i++)
        {
            byte* nested = pState + StateNested + i * NestedSize;
            *(int*)(nested + NestedInUse) = 0;
            *(int*)(nested + NestedSession) = 0;
        }

        // Update the serial number for the session
        *(short*)(pState + StateSerialNumber) = (short)nextSerialNumber;
        // nextSerialNumber is a shared counter that is advanced on every duplicate. Only its low
        // 16 bits are stored in the session.
        nextSerialNumber = nextSerialNumber + 1;

        // Runs after memcpy, so the properties pointers first copied from the source are
        // overwritten with pointers into a new chain.
        CopyProperties(hBarcode, pState);

        return pState;
    }

    /// <summary>
    /// Builds a copy of the source's doubly linked chain of 480-byte property blocks. The first
    /// pass clones each node and relinks prev and next. The second pass walks both chains in step
    /// to find the copy matching the source's current node.
    /// </summary>
    internal static unsafe void CopyProperties(void* hBarcodeSrc, void* hBarcodeDest)
    {
        byte* last;
        byte* source;
        byte* copy;
        byte* pStateSrc = (byte*)hBarcodeSrc;
        byte* pState = (byte*)hBarcodeDest;

        source = (byte*)*(int*)(pStateSrc + StateFirstProperties);
        last = null;
        while (source != null)
        {
            // Copy the structure contents
            copy = (byte*)malloc(PropertiesSize);
            // memcpy also brings over the source's next and prev links. The prev link is
            // overwritten for every node, and next is overwritten for all nodes but the last,
            // which is fixed after the loop.
            memcpy(copy, source, PropertiesSize);

            if (last != null)
            {
                *(int*)(copy + PropertiesPrev) = (int)last;
                *(int*)(last + PropertiesNext) = (int)copy;
                // The new node is appended after last. Its own next field still points into the
                // source chain until the following node is linked or the terminator below is
                // written.
                last = copy;
            }
            else
            {
                *(int*)(pState + StateFirstProperties) = (int)copy;
                *(int*)(pState + StateCurrentProperties) = (int)copy;
                *(int*)(copy + PropertiesPrev) = 0;
                last = copy;
            }

            // The walk follows the source's links, never the copy's, so the source chain is read
            // but not changed.
            source = (byte*)*(int*)(source + PropertiesNext);
        }

        // Terminate last element
        if (last != null)
        {
            *(int*)(last + PropertiesNext) = 0;
        }

        // Point the destination at the copy of the source's current properties
        source = (byte*)*(int*)(pStateSrc + StateFirstProperties);
        // The copy has exactly as many nodes as the source, so the two walks advance one position
        // at a time. For example, if the source's current node is the third one,
        // StateCurrentProperties in the copy ends at the third copy.
        last = (byte*)*(int*)(pState + StateFirstProperties);
        while (source != null)
        {
            // If the source's current pointer matches no node, the copy keeps the head that was
            // set in the first pass as its current node.
            if (source == (byte*)*(int*)(pStateSrc + StateCurrentProperties))
            {
                *(int*)(pState + StateCurrentProperties) = (int)last;
                break;
            }
            source = (byte*)*(int*)(source + PropertiesNext);
            last = (byte*)*(int*)(last + PropertiesNext);
            if (last == null)
                break;
        }
    }

    /// <summary>
    /// Counts consecutive rows on which DecodeLinearRow set the row-hit flag, and resets to zero on
    /// a miss. The counter is a single byte, so it wraps to 0 after 255 hits.
    /// </summary>
    internal static unsafe int ScanRowTracked(void* hBarcode, int nRow, ushort* scan_direction)
    {
        byte* pState = (byte*)hBarcode;
        *(pState + StateRowHit) = 0;

        // The row-hit flag is cleared before this call. That way, only a flag set during this
        // row's decode counts toward the run.
        int ret = DecodeLinearRow(hBarcode, nRow, scan_direction);

        if (*(pState + StateRowHit) != 0)
            *(pState + StateRowHitRun) = (byte)(*(pState + StateRowHitRun) + 1);
        else
            *(pState + StateRowHitRun) = 0;

        return ret;
    }

    /// <summary>
    /// Widens four extreme points of a target using a horizontal run from x1 to x2 on row y. The
    /// left and right points take the run's ends. The top and bottom points take the run's
    /// midpoint, so a run from 10 to 20 on a new top row y=5 sets the top point to (15,5).
    /// </summary>
    internal static unsafe void UpdateTargetExtremes(void* hBarcode, datamatrixTarget* t, int x1, int x2, int y)
    {
        byte* target = (byte*)t;

        // The four checks are independent, so a single run can move several extremes at once. The
        // fields must be seeded beforehand for the comparisons to have any meaning.
        if (x1 < *(int*)(target + TargetLeftX))
        {
            *(int*)(target + TargetLeftX) = x1;
            *(int*)(target + TargetLeftY) = y;
        }
        if (x2 > *(int*)(target + TargetRightX))
        {
            *(int*)(target + TargetRightX) = x2;
            *(int*)(target + TargetRightY) = y;
        }
        if (y < *(int*)(target + TargetTopY))
        {
            *(int*)(target + TargetTopX) = (x1 + x2) / 2;
            *(int*)(target + TargetTopY) = y;
        }
        if (y > *(int*)(target + TargetBottomY))
        {
            *(int*)(target + TargetBottomX) = (x1 + x2) / 2;
            *(int*)(target + TargetBottomY) = y;
        }
    }

    /// <summary>
    /// Returns the area of the box with absolute differences, so swapped corners still give a
    /// positive value. X1=10, X2=4, Y1=2 and Y2=7 give 5*6=30. A null area returns 0.
    /// </summary>
    internal static unsafe int ComputeTargetArea(void* hBarcode, targetArea* t)
    {
        if (t == null)
            return 0;

        byte* area = (byte*)t;
        return abs(*(int*)(area + AreaY1) - *(int*)(area + AreaY2)) * abs(*(int*)(area + AreaX1) - *(int*)(area + AreaX2));
    }

    /// <summary>
    /// Decodes every queued target from its stored corners until a timeout, then always frees the
    /// whole list and its data blocks. If StateTimeoutFlagB is already set, the method returns at
    /// once and leaves the list and its memory in place.
    /// </summary>
    internal static unsafe void FreeTargetList(void* hBarcode)
    {
        byte* target;
        byte* pState = (byte*)hBarcode;

        if (*(ushort*)(pState + StateTimeoutFlagB) != 0)
            return;

        target = (byte*)*(int*)(pState + StateTargetList);
        if (target == null)
            return;

        // _STTimeout is checked before each target. A timeout stops decoding at that point, but
        // the freeing loop below still runs over every node.
        while (_STTimeout(hBarcode) == 0)
        {
            // The session's current page is switched to the page stored in the target for the
            // call, then put back afterwards. The corner state is also reset so each target starts
            // fresh.
            int savedPage = *(int*)(pState + StateCurrentPage);
            *(int*)(pState + StateCurrentPage) = *(int*)(target + TargetPage);
            *(short*)(pState + StateCornerState) = 0;
            datamatrixFromCorners(hBarcode, (tagSTPOINT*)(target + TargetCorners));
            *(int*)(pState + StateCurrentPage) = savedPage;

            target = (byte*)*(int*)(target + TargetNext);
            if (target == null)
                break;
        }

        // The head was known to be non-null when checked above, and this loop does not look at it
        // again. The do/while therefore frees at least that node.
        target = (byte*)*(int*)(pState + StateTargetList);
        do
        {
            if (*(int*)(target + TargetData) != 0)
                free((void*)*(int*)(target + TargetData));

            // The next pointer is read before the node is freed, because the node's memory cannot
            // be read afterwards.
            byte* next = (byte*)*(int*)(target + TargetNext);
            free(target);
            target = next;
        } while (target != null);
        *(int*)(pState + StateTargetList) = 0;
    }

    /// <summary>
    /// Direction 10 filters the bitmap in place, using a width of bytes-per-row times 8. Any other
    /// direction rotates the image, filters it with width and height swapped, and rotates it back.
    /// The old pixel buffer is then replaced with the result.
    /// </summary>
    internal static unsafe void _STNoiseReductionA(void* hBarcode, tagBITMAP* pBitmap, ushort direction)
    {
        byte* bitmap = (byte*)pBitmap;

        if (direction == 10)
        {
            _st_noise_reduction(hBarcode, (byte*)*(int*)(bitmap + BitmapBits), (uint)(*(int*)(bitmap + BitmapWidthBytes) * 8), (uint)*(int*)(bitmap + BitmapHeight));
        }
        else
        {
            // Widths are taken as bytes per row times 8, so padding bits are included. A bitmap
            // 100 pixels wide stored in 13 bytes per row is handled as 104 wide.
            byte* rotated = _st_rotate_image(hBarcode, (byte*)*(int*)(bitmap + BitmapBits), *(int*)(bitmap + BitmapWidthBytes) * 8, *(int*)(bitmap + BitmapHeight), 1);
            uint width = (uint)*(int*)(bitmap + BitmapHeight);
            uint height = (uint)(*(int*)(bitmap + BitmapWidthBytes) * 8);

            _st_noise_reduction(hBarcode, rotated, width, height);

            // The old buffer is freed before the rotated-back result is stored, and the temporary
            // rotated image is freed afterwards. Any other pointer to the old pixels becomes
            // invalid.
            free((void*)*(int*)(bitmap + BitmapBits));
            *(int*)(bitmap + BitmapBits) = (int)_st_rotate_image(hBarcode, rotated, (int)width, (int)height, 0);
            free(rotated);
        }
    }

    /// <summary>
    /// Frees each result array that is non-zero, then clears all of the pointers and
    /// StateResultsSize. A second call therefore finds nothing left to free.
    /// </summary>
    internal static unsafe void _st_results_free(void* hBarcode)
    {
        byte* pState = (byte*)hBarcode;

        if (*(int*)(pState + StateResultsText) != 0) free((void*)*(int*)(pState + StateResultsText));
        if (*(int*)(pState + StateResultsType) != 0) free((void*)*(int*)(pState + StateResultsType));
        if (*(int*)(pState + StateResultsExtraC) != 0) free((void*)*(int*)(pState + StateResultsExtraC));
        if (*(int*)(pState + StateResultsExtraB) != 0) free((void*)*(int*)(pState + StateResultsExtraB));
        if (*(int*)(pState + StateResultsExtraA) != 0) free((void*)*(int*)(pState + StateResultsExtraA));

        _st_results_null(hBarcode);
    }

    /// <summary>
    /// Only zeroes the pointers and the size, freeing nothing. Any buffers they referred to are no
    /// longer reachable from the session after this runs.
    /// </summary>
    internal static unsafe void _st_results_null(void* hBarcode)
    {
        byte* pState = (byte*)hBarcode;

        *(int*)(pState + StateResultsText) = 0;
        *(int*)(pState + StateResultsType) = 0;
        *(int*)(pState + StateResultsExtraC) = 0;
        *(int*)(pState + StateResultsExtraB) = 0;
        *(int*)(pState + StateResultsExtraA) = 0;
        *(int*)(pState + StateResultsSize) = 0;
    }

    /// <summary>
    /// When StateKeepResults is clear, resets every count, index and flag for a new decode and
    /// restarts the clock used for timeouts. It then applies the same reset to each nested session
    /// that is in use and has a session pointer.
    /// </summary>
    internal static unsafe void _st_init_results(void* hBarcode)
    {
        byte* pState = (byte*)hBarcode;

        if (*(ushort*)(pState + StateKeepResults) != 0)
            return;

        // This must run before _st_results_free, which sets StateResultsSize to 0. With a size of
        // 0, the range passed is from 0 to -1.
        _st_freeTmpResults(hBarcode, 0, *(int*)(pState + StateResultsSize) - 1);

        *(int*)(pState + StateNumBarcodesFound) = 0;
        *(int*)(pState + StateNumFoundB) = 0;
        *(int*)(pState + StateMaxiCountA) = 0;
        *(int*)(pState + StateMaxiCountB) = 0;
        *(int*)(pState + StatePdfCount) = 0;
        *(int*)(pState + StateResultsExtraCountA) = 0;
        *(int*)(pState + StateResultsExtraCountB) = 0;
        *(int*)(pState + StateResultCounterA) = 0;
        *(int*)(pState + StateResultCounterB) = 0;
        *(int*)(pState + StateLastIndexB) = -1;
        *(int*)(pState + StateLastIndexA) = -1;
        *(pState + StateStatusFlag) = 0;
        *(int*)(pState + StateStartTime) = clock();
        *(short*)(pState + StateTimeoutFlagA) = 0;
        *(short*)(pState + StateTimeoutFlagB) = 0;
        *(pState + StateAbort) = 0;
        *(pState + StatePageRotated) = 0;
        *(pState + StateResultsFresh) = 1;

        _st_results_free(hBarcode);

        for (int i = 0; i < NestedCount; i++)
        {
            byte* nested = pState + StateNested + i * NestedSize;
            // Nested sessions are reset through the same method, so a nested session with
            // StateKeepResults set keeps its own results.
            if (*(int*)(nested + NestedInUse) != 0 && *(int*)(nested + NestedSession) != 0)
            {
                _st_init_results((void*)*(int*)(nested + NestedSession));
            }
        }
    }

    internal static unsafe void _st_best_bet(void* hBarcode)
    {
        // First tries SelectBestBet with 1, and calls it again with 0 only when that first attempt
        // returns 0.
        if (SelectBestBet(hBarcode, 1) == 0)
            SelectBestBet(hBarcode, 0);
    }

    /// <summary>
    /// Returns 1 when str1 is shorter and appears inside str2, and -1 when str2 is shorter and
    /// appears inside str1. It returns 0 in every other case, including equal lengths or either
    /// string being empty. For example, "AB" against "XABY" matches at offset 1 and returns 1.
    /// </summary>
    internal static unsafe int FindStringOffset(byte* str1, byte* str2)
    {
        int ret;
        int i;
        int len1, len2;

        len1 = (int)strlen((sbyte*)str1);
        len2 = (int)strlen((sbyte*)str2);
        if (len1 == len2) ret = 0;
        else if (0 == len1 || 0 == len2) ret = 0;
        else
        {
            int pos, len;
            byte* p1;
            byte* p2;

            if (len1 < len2)
            {
                p1 = str1; p2 = str2;
                pos = len1;
                ret = 1;
                len = len2;
            }
            else
            {
                p1 = str2; p2 = str1;
                pos = len2;
                ret = -1;
                len = len1;
            }
            // Every start position from 0 to len-pos is tried, comparing pos bytes each time. For
            // lengths 2 and 4, that means offsets 0, 1 and 2.
            for (i = 0; i <= len - pos; i++)
                if (strncmp((sbyte*)(p2 + i), (sbyte*)p1, (uint)pos) == 0)
                {
                    return ret;
                }
            ret = 0;
        }

        return ret;
    }

    /// <summary>
    /// Slides the shorter string along the longer one. It returns 1 as soon as some alignment
    /// differs in at most two characters. "ABCD" against "XABXD" has one mismatch at offset 1, so
    /// the result is 1.
    /// </summary>
    internal static unsafe int HasApproximateMatch(void* hBarcode, sbyte* s1, sbyte* s2)
    {
        int len1, len2;
        int i1, i2;
        int diffs;

        len1 = (int)strlen(s1);
        len2 = (int)strlen(s2);
        // Swapping the arguments keeps s1 as the shorter string. A shorter string of two
        // characters or fewer, including an empty one, always matches, because it cannot produce
        // more than two differences.
        if (len1 > len2)
        {
            return HasApproximateMatch(hBarcode, s2, s1);
        }

        for (i2 = 0; i2 <= len2 - len1; i2++)
        {
            diffs = 0;
            for (i1 = 0; i1 < len1; i1++)
            {
                if (s2[i2 + i1] != s1[i1])
                    diffs++;
            }

            if (diffs <= 2)
            {
                return 1;
            }
        }

        return 0;
    }

    /// <summary>
    /// Returns 1 only when both strings agree character by character up to and including an '@'
    /// found in the shorter string. "ab@x" against "ab@yz" gives 1. A mismatch before the '@', or
    /// no '@' in the shorter string, gives 0.
    /// </summary>
    internal static unsafe int MatchesPrefixBeforeAt(void* hBarcode, sbyte* s1, sbyte* s2)
    {
        int len1, len2;
        int i1;

        len1 = (int)strlen(s1);
        len2 = (int)strlen(s2);
        if (len1 > len2)
        {
            return MatchesPrefixBeforeAt(hBarcode, s2, s1);
        }

        for (i1 = 0; i1 < len1; i1++)
        {
            if (s1[i1] != s2[i1])
            {
                return 0;
            }
            if (s1[i1] == '@')
            {
                return 1;
            }
        }

        return 0;
    }

    internal static unsafe int MatchPattern(void* hBarcode, sbyte* barcode, sbyte* pattern)
    {
        int result;

        result = regex_check(pattern, barcode);

        return result;
    }

    internal static int MinOf(int a, int b)
    {
        int ret;
        if (a < b)
            ret = a;
        else
            ret = b;

        return ret;
    }

    internal static int MaxOf(int a, int b)
    {
        int ret;
        if (a > b)
            ret = a;
        else
            ret = b;

        return ret;
    }

    /// <summary>
    /// Touching edges count as overlapping, because only strict comparisons mark rectangles as
    /// apart. Disjoint rectangles return 0 and leave both outputs unchanged. Overlapping ones
    /// return 1 and set each output to the overlap area as a truncated percent of that rectangle's
    /// own area.
    /// </summary>
    internal static unsafe int _st_rectcmp_overlap(BARCODE_RECT* pRect1, BARCODE_RECT* pRect2, int* pcnt1, int* pcnt2)
    {
        int ret;

        int right, bottom;
        int s1, s2;
        int i;

        byte* rect1 = (byte*)pRect1;
        byte* rect2 = (byte*)pRect2;

        if (*(int*)(rect1 + RectRight) < *(int*)(rect2 + RectLeft))
            ret = 0;
        else if (*(int*)(rect1 + RectLeft) > *(int*)(rect2 + RectRight))
            ret = 0;
        else if (*(int*)(rect1 + RectBottom) < *(int*)(rect2 + RectTop))
            ret = 0;
        else if (*(int*)(rect1 + RectTop) > *(int*)(rect2 + RectBottom))
            ret = 0;
        else
        {
            // Suppose rect1 spans 0..10 on both axes and rect2 spans left 5 to right 20 and top 5
            // to bottom 15. The overlap is 5 by 5, giving 25. rect1's area is 100 and rect2's is
            // 150, so the outputs are 25 and 16.
            right = MinOf(*(int*)(rect1 + RectRight), *(int*)(rect2 + RectRight)) - MaxOf(*(int*)(rect1 + RectLeft), *(int*)(rect2 + RectLeft));
            bottom = MinOf(*(int*)(rect1 + RectBottom), *(int*)(rect2 + RectBottom)) - MaxOf(*(int*)(rect1 + RectTop), *(int*)(rect2 + RectTop));
            // A zero-width or zero-height overlap, where rectangles only share an edge, still
            // counts as overlapping but reports 0 percent for both.
            if (bottom == 0 || right == 0)
            {
                *pcnt1 = 0;
                *pcnt2 = 0;
                ret = 1;
            }
            else
            {
                i = abs(bottom * right);
                s1 = (*(int*)(rect1 + RectBottom) - *(int*)(rect1 + RectTop)) * (*(int*)(rect1 + RectRight) - *(int*)(rect1 + RectLeft));
                s2 = (*(int*)(rect2 + RectBottom) - *(int*)(rect2 + RectTop)) * (*(int*)(rect2 + RectRight) - *(int*)(rect2 + RectLeft));

                if (s1 == 0 || s2 == 0)
                {
                    *pcnt1 = 0;
                    *pcnt2 = 0;
                    ret = 1;
                }
                else
                {
                    *pcnt1 = i * 100 / s1;
                    *pcnt2 = i * 100 / s2;
                    ret = 1;
                }
            }
        }

        return ret;
    }

    /// <summary>
    /// The strings must have equal length. At each position the characters must match unless either
    /// one is the byte 0x81, which matches anything. "A\x81C" is compatible with "ABC".
    /// </summary>
    internal static unsafe int StringsCompatible(byte* str_a, byte* str_b)
    {
        int i;

        if (strlen((sbyte*)str_a) != strlen((sbyte*)str_b))
        {
            return 0;
        }

        // strlen is evaluated again on every pass through the loop, so the cost grows with the
        // square of the string length.
        for (i = 0; i < (int)strlen((sbyte*)str_a); i++)
        {
            if (str_a[i] != str_b[i] && str_a[i] != 0x81 && str_b[i] != 0x81)
            {
                return 0;
            }
        }

        return 1;
    }

    /// <summary>
    /// Copies str_b's character into each 0x81 position of str_a where str_b holds something other
    /// than 0x81, changing str_a in place. Indices follow str_a's length, so str_b must be at least
    /// that long.
    /// </summary>
    internal static unsafe void FillWildcards(void* hBarcode, ushort index, byte* str_a, byte* str_b)
    {
        for (int i = 0; i < (int)strlen((sbyte*)str_a); i++)
        {
            if (str_a[i] == 0x81 && str_b[i] != 0x81)
            {
                str_a[i] = str_b[i];
            }
        }
    }

    /// <summary>
    /// For images deeper than 1 bit, bOneIsBlack is returned unchanged. For 1-bit images it counts
    /// fully black and fully white bytes over bytes-per-row times height. Whichever kind exceeds 70
    /// percent decides the result, and otherwise the low bit of bOneIsBlack is returned.
    /// </summary>
    internal static unsafe ushort _STAssessPhotoMetric(void* hBarcode, tagBITMAP* pBitmap, ushort bOneIsBlack)
    {
        byte* p;
        uint i, total;
        uint ct_zero = 0;
        uint ct_one = 0;
        uint ph_zero_pcnt;
        uint ph_one_pcnt;
        ushort ret;

        byte* bitmap = (byte*)pBitmap;

        if (*(ushort*)(bitmap + BitmapBitsPixel) > 1)
        {
            ret = bOneIsBlack;
        }
        else
        {
            p = (byte*)*(int*)(bitmap + BitmapBits);
            total = (uint)(*(int*)(bitmap + BitmapWidthBytes) * *(int*)(bitmap + BitmapHeight));

            for (i = 0; i < total; i++)
            {
                if (*p == 255)
                    ct_one = ct_one + 1;
                else if (*p == 0)
                    ct_zero = ct_zero + 1;

                p++;
            }

            // The percentages are truncated, so 701 zero bytes out of 1000 gives 70, which does
            // not pass the test. 750 out of 1000 gives 75 and returns 0.
            ph_zero_pcnt = ct_zero * 100 / total;
            ph_one_pcnt = ct_one * 100 / total;

            if (ph_zero_pcnt > 70)
                ret = 0;
            else if (ph_one_pcnt > 70)
                ret = 1;
            else
                ret = (ushort)(bOneIsBlack & 1);
        }

        return ret;
    }

    /// <summary>
    /// For 1-bit images, inverts every byte across the full bytes-per-row times height, row padding
    /// included. Images deeper than 1 bit are left unchanged.
    /// </summary>
    internal static unsafe void _STFixPhotoMetric(void* hBarcode, tagBITMAP* pBitmap)
    {
        uint i, total;
        byte* p;
        byte* bitmap = (byte*)pBitmap;

        if (*(ushort*)(bitmap + BitmapBitsPixel) > 1)
            return;

        p = (byte*)*(int*)(bitmap + BitmapBits);
        total = (uint)(*(int*)(bitmap + BitmapWidthBytes) * *(int*)(bitmap + BitmapHeight));

        for (i = 0; i < total; i++)
        {
            (*p) = (byte)~(*p);
            p++;
        }
    }

    /// <summary>
    /// A column's cluster array is freed only when its count is non-zero, and the column array
    /// itself is always freed. The first n columns are examined.
    /// </summary>
    internal static unsafe void FreeColumns(tagpdf417Column* pColumnData, int n)
    {
        int i;
        byte* columns = (byte*)pColumnData;

        for (i = 0; i < n; i++)
        {
            byte* column = columns + i * ColumnSize;
            if (*(int*)(column + ColumnCount) != 0)
            {
                free((void*)*(int*)(column + ColumnClusters));
            }
        }

        free(pColumnData);
    }

    /// <summary>
    /// Appends one cluster record to column nColumn, growing its storage 10 records of 32 bytes at
    /// a time. Negative values are ignored and return 0. The first value allocates 10 slots. The
    /// eleventh finds count 10 at capacity 10, so it grows the storage from 320 to 640 bytes.
    /// </summary>
    internal static unsafe int AddColumnCodeword(void* hBarcode, tagpdf417Barcode* pdf, tagpdf417Column* pColumnData, int nColumn, int value,
            int K, int row, int pos)
    {
        int ret;
        int i = 10;
        byte* pcluster;
        byte* column = (byte*)pColumnData + nColumn * ColumnSize;
        byte* barcode = (byte*)pdf;

        if (value < 0)
            ret = 0;
        else
        {
            if (*(int*)(column + ColumnCount) == 0)
            {
                *(int*)(column + ColumnCount) = 1;
                *(int*)(column + ColumnCapacity) = i;
                *(int*)(column + ColumnClusters) = (int)malloc((uint)(*(int*)(column + ColumnCapacity) * ClusterSize));
            }
            else if (*(int*)(column + ColumnCount) >= *(int*)(column + ColumnCapacity))
            {
                *(int*)(column + ColumnCount) = *(int*)(column + ColumnCount) + 1;
                *(int*)(column + ColumnClusters) = (int)myRealloc((void*)*(int*)(column + ColumnClusters),
                                (uint)(*(int*)(column + ColumnCapacity) * ClusterSize),
                                (uint)((*(int*)(column + ColumnCapacity) + i) * ClusterSize));
                *(int*)(column + ColumnCapacity) = *(int*)(column + ColumnCapacity) + i;
            }
            else
            {
                *(int*)(column + ColumnCount) = *(int*)(column + ColumnCount) + 1;
            }

            if (*(int*)(column + ColumnClusters) == 0)
            {
                ret = -1;
            }
            else
            {
                // Because count was already raised, the new record goes in slot count-1, the first
                // unused slot. A new record's best row starts at -1.
                pcluster = (byte*)*(int*)(column + ColumnClusters) + (*(int*)(column + ColumnCount) - 1) * ClusterSize;
                *(int*)(pcluster + ClusterRow) = row;
                *(int*)(pcluster + ClusterBestRow) = -1;
                *(int*)(pcluster + ClusterValue) = value;
                *(int*)(pcluster + ClusterK) = K;
                *(int*)(pcluster + ClusterPos) = pos;
                *(int*)(pcluster + ClusterRows) = *(int*)(barcode + PdfRowCount);

                // Only column 0 with K of 6 takes part, and only while PdfEccMode is 0. A value of
                // 65 gives 65%30+3=8, or 7 when the flag at PdfPlusAnd1NonZero is set. That adds
                // one vote at index 7.
                if (*(int*)(barcode + PdfEccMode) == 0 && nColumn == 0 && K == 6)
                {
                    *(int*)(barcode + PdfEccLevel) = value % 30 + 3;

                    if (*(int*)(barcode + PdfPlusAnd1NonZero) != 0)
                        *(int*)(barcode + PdfEccLevel) = *(int*)(barcode + PdfEccLevel) - 1;

                    int level = *(int*)(barcode + PdfEccLevel);
                    // Levels outside 1..32 are not counted, so the vote table is indexed only
                    // within that range.
                    if (level > 0 && level <= 32)
                    {
                        *(int*)(barcode + PdfEccVotes + level * 4) = *(int*)(barcode + PdfEccVotes + level * 4) + 1;
                    }
                }

                ret = 0;
            }
        }

        return ret;
    }

    /// <summary>
    /// Records the sum of 8 runs starting at index, or 6 runs in micro mode, as the column's row
    /// width. A column whose width is already non-zero keeps it, so the first sum stands. A sum of
    /// 0 leaves the column open to a later call.
    /// </summary>
    internal static unsafe void ComputeColumnTotal(void* hBarcode, tagpdf417Barcode* pdf, tagpdf417Column* pColumnData, int nColumn,
            ushort* runs, int index, int micro)
    {
        int i;
        int sum = 0;
        int len = 8;
        byte* column = (byte*)pColumnData + nColumn * ColumnSize;

        if (*(int*)(column + ColumnRowWidth) != 0)
        {
            return;
        }

        if (micro != 0)
            len = 6;

        for (i = 0; i < len; i++)
            sum = sum + runs[index + i];

        *(int*)(column + ColumnRowWidth) = sum;
    }

    /// <summary>
    /// Tries to read at p and, only if that returns 0, tries again at p+2. Success at p returns 1.
    /// Otherwise the second attempt's result is returned as is.
    /// </summary>
    internal static unsafe int TryCodewordAtEither(void* hBarcode, ushort* runs, uint length, tagpdf417Barcode* pdf, int p)
    {
        int ret;

        if (ReadPdf417Row(hBarcode, runs, length, pdf, p) != 0)
            ret = 1;
        else
            ret = ReadPdf417Row(hBarcode, runs, length, pdf, p + 2);

        return ret;
    }

    /// <summary>
    /// Each unknown (-1) that lies in a stretch running back from a 900 is set to 900, and
    /// unknown_count is reduced by one for each. The stretch runs to an earlier 900, or to
    /// startData when only unknowns and 900s remain before it. The final element, nData-1, is never
    /// used as a starting point.
    /// </summary>
    internal static unsafe int ResolveUnknownCodewords(void* hBarcode, tagpdf417Barcode* pdf, int* data, int nData, int s, int unknown_count)
    {
        int i;
        int startData = *(int*)((byte*)pdf + PdfStartData);

        // Look from end of data backwards for 900 blocks which are preceeded
        // by unknowns (i.e. -1).  Set all the unknown in between to 900.

        for (i = nData - 2; i >= startData; i--)
        {
            if (data[i] == 900)
            {
                int j, k;

                k = i;
                // Take startData=1 with data[1..4] = 900,-1,-1,900. Starting from i=4, the scan
                // reaches j=0, below startData, so k=1. Both unknowns are filled and unknown_count
                // drops by 2.
                for (j = i; j >= startData; j--)
                {
                    if (data[j] == 900)
                        k = j;
                    if (data[j] != -1 && data[j] != 900)
                        break;
                }
                // When the backwards scan is stopped by a known value rather than by startData, k
                // stays at the earliest 900 found. Unknowns before that 900 are left unchanged.
                if (j < startData)
                    k = startData;

                for (j = i; j >= k; j--)
                {
                    if (data[j] == -1)
                    {
                        data[j] = 900;
                        unknown_count--;
                    }
                }

                // Start searching again from data[k]
                i = k - 1;
            }
        }
        return unknown_count;
    }

    /// <summary>
    /// A known value counted only once becomes unknown when the value one row above or below it,
    /// cols entries away, is unknown. The method then returns a fresh count of unknowns among the
    /// first count entries, or -1 if allocation fails.
    /// </summary>
    internal static unsafe int MarkAdjacentUnknowns(void* hBarcode, tagpdf417Barcode* pdf, int* data, int* data_count, int count,
                int unknown_count, int limit)
    {
        int ret;
        int i;
        int* ptr;
        int cols = *(int*)((byte*)pdf + PdfCols);
        int rows = *(int*)((byte*)pdf + PdfRows);

        // The buffer holds rows*cols ints. Changes are written to this copy while neighbours are
        // read from data, so a value marked unknown does not cause its own neighbours to be marked
        // in the same pass.
        ptr = (int*)malloc((uint)(rows * 4 * cols));
        if (ptr == null)
        {
            ret = -1;
        }
        else
        {
            memcpy(ptr, data, (uint)(rows * 4 * cols));

            // Mark a known value seen only once as unknown when the value
            // above or below it is unknown.
            for (i = 0; i < count; i++)
            {
                if (data[i] >= 0 && data_count[i] == 1)
                {
                    if (i >= cols && data[i - cols] == -1)
                        ptr[i] = -1;
                    if (i < (count - cols) && data[i + cols] == -1)
                        ptr[i] = -1;
                }
            }
            memcpy(data, ptr, (uint)(rows * 4 * cols));
            free(ptr);

            // Final count
            unknown_count = 0;
            for (i = 0; i < count; i++)
            {
                if (data[i] == -1)
                    unknown_count++;
            }

            ret = unknown_count;
        }

        return ret;
    }

    /// <summary>
    /// Combines a value and K into a row number. With value 65 and K 6, this gives (65/30)*3 + 6/3
    /// = 6 + 2 = 8, using integer division throughout.
    /// </summary>
    internal static int ComputeRowIndex(int value, int K)
    {
        int row;

        row = ((value / 30) * 3);
        row = row + (int)(K / 3);

        return row;
    }
}
