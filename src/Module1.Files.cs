using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;

internal partial class Module1
{
    /// <summary>
    /// Fills pBitmap from frame page of bmp: 1 bpp images as they are, any other as 8-bit grey.
    /// The bits are copied into engine memory (the caller frees bmBits). Returns 0, or -1.
    /// </summary>
    internal static unsafe int _st_bitmap_bits(Bitmap bmp, tagBITMAP* pBitmap, int page)
    {
        if (page > 0)
            bmp.SelectActiveFrame(FrameDimension.Page, page);
        int width = bmp.Width, height = bmp.Height;
        bool mono = bmp.PixelFormat == PixelFormat.Format1bppIndexed;
        BitmapData data = bmp.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadOnly,
            mono ? PixelFormat.Format1bppIndexed : PixelFormat.Format32bppArgb);
        int stride = mono ? (width + 31) / 32 * 4 : (width + 3) / 4 * 4;
        byte* bits = (byte*)malloc((ulong)(stride * height));
        if (bits != null)
        {
            for (int y = 0; y < height; y++)
            {
                byte* src = (byte*)data.Scan0 + y * data.Stride;
                byte* dst = bits + y * stride;
                if (mono)
                    System.Buffer.MemoryCopy(src, dst, stride, stride);
                else
                    for (int x = 0; x < width; x++, src += 4)
                        dst[x] = (byte)((src[2] * 299 + src[1] * 587 + src[0] * 114) / 1000);
            }
        }
        bmp.UnlockBits(data);
        if (bits == null)
            return -1;
        pBitmap->bmType = 0;
        pBitmap->bmWidth = width;
        pBitmap->bmHeight = height;
        pBitmap->bmWidthBytes = stride;
        pBitmap->bmPlanes = 1;
        pBitmap->bmBitsPixel = (ushort)(mono ? 1 : 8);
        pBitmap->bmBits = bits;
        return 0;
    }

    /// <summary>
    /// Reads frame frame (0-based) of bmp, within TimeOut of its own, and adds its results, as
    /// page page (1-based), to those of the session. A 1-bpp palette shows which bit is black;
    /// where it cannot, Photometric does (0: zero is white). Returns the number of results of the
    /// session, or a negative error.
    /// </summary>
    internal static unsafe int _st_scan_page(void* hBarcode, Bitmap bmp, int frame, int page, sbyte*** bar_codes, sbyte*** bar_codes_type)
    {
        byte* pState = (byte*)hBarcode;
        // The engine keeps the bitmap's address, so it lives in engine memory.
        tagBITMAP* pBitmap = (tagBITMAP*)malloc((ulong)sizeof(tagBITMAP));
        if (pBitmap == null || _st_bitmap_bits(bmp, pBitmap, frame) != 0)
        {
            free(pBitmap);
            return -4;
        }
        ushort bOneIsBlack = 0;
        if (pBitmap->bmBitsPixel == 1)
        {
            Color[] palette = bmp.Palette.Entries;
            bool unknown = palette.Length < 2 || palette[0].GetBrightness() == palette[1].GetBrightness();
            bOneIsBlack = (ushort)((unknown ? _st_setting(hBarcode, "Photometric") == 0 : palette[1].GetBrightness() < palette[0].GetBrightness()) ? 1 : 0);
        }
        *(int*)(pState + StateCurrentPage) = page;
        *(int*)(pState + StateStartTime) = clock();
        *(short*)(pState + StateTimeoutFlagA) = 0;
        *(short*)(pState + StateTimeoutFlagB) = 0;
        int ret = DecodeBitmap(hBarcode, pBitmap, bmp.HorizontalResolution, bOneIsBlack, bar_codes, bar_codes_type);
        _STFreeBitmap(hBarcode, pBitmap);
        free(pBitmap);
        return ret;
    }

    /// <summary>
    /// Reads every page of an image file (TIFF, PNG, JPEG, GIF, BMP) into fresh results, each
    /// with its page. Returns their number, -2 when the file is no image that can be read, or
    /// another negative error.
    /// </summary>
    internal static unsafe int _st_scan_file(void* hBarcode, sbyte* file, sbyte*** bar_codes, sbyte*** bar_codes_type)
    {
        _st_init_results(hBarcode);
        *bar_codes = null;
        *bar_codes_type = null;
        Bitmap bmp;
        try
        {
            bmp = new Bitmap(new string(file));
        }
        catch (System.ArgumentException)
        {
            return -2;
        }
        catch (ExternalException)
        {
            return -2;
        }
        int ret = 0;
        using (bmp)
        {
            int pages = bmp.GetFrameCount(FrameDimension.Page);
            for (int page = 0; page < pages && ret >= 0; page++)
                ret = _st_scan_page(hBarcode, bmp, page, page + 1, bar_codes, bar_codes_type);
        }
        return ret;
    }

    /// <summary>
    /// Drops the property set that _st_push_properties stacked last, so that the one below is
    /// current again. Returns 0, or -1 when there is none below.
    /// </summary>
    internal static unsafe int _st_pop_properties(void* hBarcode)
    {
        tagST_BARCODE_STATE* st = (tagST_BARCODE_STATE*)hBarcode;
        tagST_PROPERTIES* top = st->ps_head;
        if (top->prev == null)
            return -1;
        st->ps_head = top->prev;
        st->ps_head->next = null;
        free(top);
        return 0;
    }

    /// <summary>
    /// The XML job. The input file is a settings file (as STLoadXMLSettings reads it), with an
    /// InputFile element for each image file to scan; a relative path is taken from the input
    /// file's directory. Each file is read through the reader of its type, and the output file
    /// gets a File element for it, holding a Barcode element (Value, Type, Page, Direction, Rect:
    /// left, top, right, bottom) for each result, or the file's error code; a character of a value
    /// that XML 1.0 cannot hold is written as =XX. mode is STLoadXMLSettings' bCurrent: 1 loads
    /// the job's settings into the current set, where they stay. Returns 0; -1 when the input
    /// cannot be read and -3 when the output cannot be written.
    /// </summary>
    internal static unsafe int STProcessXML(void* hBarcode, sbyte* input, sbyte* output, int mode)
    {
        var files = new List<string>();
        if (STLoadXMLSettings(hBarcode, input, mode, files) == -1)
            return -1;
        sbyte* dir = stackalloc sbyte[1024];
        if (_st_get_directory(input, dir, 1024) != 0)
            dir[0] = 0;
        sbyte* write = stackalloc sbyte[2];
        write[0] = (sbyte)'w';
        write[1] = 0;
        _iobuf* fp = _st_fopen(hBarcode, output, write);
        if (fp == null)
        {
            if (mode == 0)
                _st_pop_properties(hBarcode);
            return -3;
        }

        int ret = _st_xml_write(fp, "<Results>\n");
        int* record = stackalloc int[6];
        foreach (string name in files)
        {
            string path = Path.IsPathRooted(name) ? name : Path.Combine(new string(dir), name);
            string ext = Path.GetExtension(path).ToLowerInvariant();
            sbyte** codes, types;
            int count;
            fixed (byte* file = System.Text.Encoding.Default.GetBytes(path + "\0"))
            {
                count = ext == ".tif" || ext == ".tiff" ? STReadBarCodeFromTiff(hBarcode, (sbyte*)file, &codes, &types)
                    : ext == ".jpg" || ext == ".jpeg" ? STReadBarCodeFromJPEG(hBarcode, (sbyte*)file, &codes, &types)
                    : ext == ".gif" ? STReadBarCodeFromGIF(hBarcode, (sbyte*)file, &codes, &types)
                    : STReadBarCodeFromPNG(hBarcode, (sbyte*)file, &codes, &types);
            }
            string escaped = System.Security.SecurityElement.Escape(name);
            if (count < 0)
            {
                ret |= _st_xml_write(fp, "  <File name=\"" + escaped + "\" error=\"" + count + "\" />\n");
                continue;
            }
            ret |= _st_xml_write(fp, "  <File name=\"" + escaped + "\" count=\"" + count + "\">\n");
            for (int i = 0; i < count; i++)
            {
                STGetBarCodeRecord(hBarcode, i, record);
                ret |= _st_xml_write(fp, "    <Barcode><Value>" + System.Text.RegularExpressions.Regex.Replace(System.Security.SecurityElement.Escape(new string((sbyte*)((int*)codes)[i])),
                    @"[\x00-\x08\x0B\x0C\x0E-\x1F]", c => "=" + ((int)c.Value[0]).ToString("X2"))
                    + "</Value><Type>" + new string((sbyte*)((int*)types)[i]) + "</Type><Page>" + record[4] + "</Page><Direction>" + record[5]
                    + "</Direction><Rect>" + record[0] + "," + record[1] + "," + record[2] + "," + record[3] + "</Rect></Barcode>\n");
            }
            ret |= _st_xml_write(fp, "  </File>\n");
        }
        ret |= _st_xml_write(fp, "</Results>\n");
        if (fclose(fp) != 0)
            ret = -1;
        if (mode == 0)
            _st_pop_properties(hBarcode);
        return ret != 0 ? -3 : 0;
    }
}
