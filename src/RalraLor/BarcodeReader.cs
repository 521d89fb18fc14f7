using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Drawing;
using System.Drawing.Imaging;
using Microsoft.Win32; 

namespace RalraLor
{
  public unsafe partial class BarcodeReader : IDisposable
  {
    #region [ Private member variables]
    /// <summary>
    /// Native reader handle that every Module1 ST* call in this class receives as its first
    /// argument.
    /// </summary>
    private void* m_hBarcode;
    private short m_nBarCount;
    private sbyte** m_pBarCodes;
    private sbyte** m_pBarCodesType;
    private BitmapData m_bmData;
    private BARCODE_RESULTS* m_ReserveResult;
    private BARCODE_RESULTS* m_Results;
    private int m_ResultIndex;

    ///<summary>PDF file access handle
    ///</summary>
    private _iobuf* pdfFile;
    ///<summary>Tif Split Index
    ///</summary>
    private int tifSplitIndex;
    ///<summary>Keep track of the last result
    ///</summary>
    private int m_prevResultIndex;
    ///<summary>To hold handle to PDF bitmap.
    ///</summary>
    private IntPtr pdfBitmap;
    ///<summary>Whether license key is required
    ///</summary>
    private bool requireLicenseKey ;
    ///<summary>Whether PDF splitting is being done
    ///</summary>
    private bool splittingToPDF;
    ///<summary>Pdf trial license
    ///</summary>
    private int pdflicense;
    ///<summary>To hold the file path
    ///</summary>
    private string filePath;
    ///<summary>to reinitialize after dispose
    ///</summary>
    private bool initState;
    ///<summary>End of current document in PDF or TIF
    ///</summary>
    private bool endOfDocument;
    ///<summary>Server Key Warning
    ///</summary>
    private bool serverKeyWarning;

    private Bitmap bmp;
    private string tempSinglePageTif;

    private bool bPhotometricUnknown;

    #endregion [ Private member variables]

    #region [ Public member variables]

    ///<summary>member variable to store line jump
    ///</summary>
    public int LineJump;
    ///<summary>member variable to store minimum occurrence of barcode
    ///</summary>
    ///<summary>member variable to store preferred minimum occurrence of barcode
    ///</summary>
    public int MinOccurrence;
    /// <summary>
    /// Has no summary of its own; the two summaries above it both sit on MinOccurrence.
    /// </summary>
    public int PrefOccurrence;
    ///<summary>member variable to store multiple read setting
    ///</summary>
    public int MultipleRead;
    ///<summary>member variable to store median filter setting
    ///</summary>
    public int MedianFilter;
    ///<summary>member variable to store noise reduction setting
    ///</summary>
    public int NoiseReduction;
    ///<summary>member variable to store despeckle setting
    ///</summary>
    public int Despeckle;
    ///<summary>member variable to store quite zone size setting
    ///</summary>
    public int QuietZoneSize;
    ///<summary>member variable to store skew tolerance setting
    ///</summary>
    public int SkewTolerance;
    ///<summary>member variable to store current page setting
    ///</summary>
    public int PageNo;
    ///<summary>member variable to store read code 39 setting
    ///</summary>
    public int ReadCode39;
    ///<summary>member variable to store read code 128 setting
    ///</summary>
    public int ReadCode128;
    ///<summary>member variable to store read code 25 setting
    ///</summary>
    public int ReadCode25;
    ///<summary>member variable to store read code 25 non interleaved setting
    ///</summary>
    public int ReadCode25ni;
    ///<summary>member variable to store allow duplicate values setting
    ///</summary>
    public int AllowDuplicateValues;
    ///<summary>member variable to store read EAN 8 setting
    ///</summary>
    public int ReadEAN8;
    ///<summary>member variable to store read EAN 13 setting
    ///</summary>
    public int ReadEAN13;
    ///<summary>member variable to store read UPC A setting
    ///</summary>
    public int ReadUPCA;
    ///<summary>member variable to store read UPC E setting
    ///</summary>
    public int ReadUPCE;
    ///<summary>member variable to store read code bar setting
    ///</summary>
    public int ReadCodabar;
    ///<summary>member variable to store read QR code setting
    ///</summary>
    public int ReadQRCode;
    ///<summary>member variable to store read code 93 setting
    ///</summary>
    public int ReadCode93;
    ///<summary>member variable to store read pacth code setting
    ///</summary>
    public int ReadPatchCodes;
    ///<summary>member variable to store show check digit setting
    ///</summary>
    public int ShowCheckDigit;

    ///<summary>member variable to store code 39 need start stop code setting
    ///</summary>
    public int Code39NeedStartStop;

    ///<summary>member variable to store enable over sampling setting
    ///</summary>
    public int UseOverSampling;
    ///<summary>member variable to store scan direction setting
    ///</summary>
    public int ScanDirection;
    ///<summary>member variable to store convert UPC-E to EAN13 setting
    ///</summary>
    public int ConvertUPCEToEAN13;
    ///<summary>member variable to store read pdf image setting
    ///</summary>
    public int PdfImageOnly;
    ///<summary>member variable to store mininum length of barcode value
    ///</summary>
    public int MinLength;
    ///<summary>member variable to store maximum length of barcode value
    ///</summary>
    public int MaxLength;
    ///<summary>member variable to store color filter setting
    ///</summary>
    public int ColorThreshold;
    ///<summary>member variable to store minumum separation required
    ///</summary>
    public int MinSeparation;
    ///<summary>member variable to store code 39 check sum
    ///</summary>
    public int Code39Checksum;
    ///<summary>member variable to store extended code 39 setting
    ///</summary>
    public int ExtendedCode39;
    ///<summary>member variable to store error correction setting
    ///</summary>
    public int ErrorCorrection;
    ///<summary>member variable to store read numeric only setting
    ///</summary>
    public int ReadNumeric;
    ///<summary>member variable to store license key setting
    ///</summary>
    public int LicensedCopy;
    ///<summary>member variable to store pattern match setting
    ///</summary>
    public string Pattern;
    ///<summary>member variable to store tif split path
    ///</summary>
    public string TifSplitPath;
    ///<summary>member variable to store tif split mode
    ///</summary>
    public int TifSplitMode;
    ///<summary>member variable to store size of one unit of code width in inches
    ///</summary>
    public int MinSpaceBarWidth;
    ///<summary>member variable to read pdf 417 barcodes
    ///</summary>
    public int ReadPDF417;
    ///<summary>member variable to specify the photometric interpretation of a 1bpp image
    ///</summary>
    public int Photometric;
    ///<summary>message string
    ///</summary>
    public string message;
    ///<summary>PDF standard bits per pixel
    ///</summary>
    public int PdfBpp;
    ///<summary>PDF document dpi
    ///</summary>
    public int PdfDpi;
    public String build;
    ///<summary>New Line Jump Feature for Skewed Images
    ///</summary>
    public int SkewLineJump;
    ///<summary>Add multiple of 90 to correct skewed images
    ///</summary>
    public int GammaCorrection;
    ///<summary>Support for char set code 128
    ///</summary>
    public int Encoding;
    ///<summary>Enable Checksum validation for Code 25 and Code 25 ni
    ///</summary>
    public int Code25Checksum;

    ///<summary>Read Micro PDF 417, set to 0 to turn this feature off
    ///</summary>
    public int ReadMicroPDF417;
      
    ///<summary>Minimum character count required to detect a Code128 barcode
    ///</summary>
    public int ShortCode128MinLength;

    ///<summary>Read short Code128 barcode with character count less than ShortCode128Min, set to 0 to turn this feature off
    ///</summary>
    public int ReadShortCode128;

    public string LicenseKey;

    ///<summary>member variable to convert PDF document to TIF files
    ///</summary>
    public int ConvertPDFToTIF;

    ///<summary>member variable to read DataMatrix barcodes
    ///</summary>
    public int ReadDataMatrix;

    ///<summary>member variable to read databar barcodes
    ///</summary>
    public int ReadDatabar;

    public Int16 DatabarOptions;

    public Int16 ColorProcessingLevel;

    public Int16 PdfImageExtractOptions;
    ///<summary>
    ///PdfImageRasterOptions is for controlling how PDF images are processed, values to OR'd together
    ///</summary>
    public Int16 PdfImageRasterOptions;
    ///<summary>UseFastScan
    ///</summary>
    public int UseFastScan;
    ///<summary>BarcodesAtTopOfPage if doing a dual DB/EAN page set to TRUE to minimize scanning time
    ///</summary>
    public int BarcodesAtTopOfPage;
    ///<summary>FastScanLineJump 6 - 33 is effective
    ///</summary>
    public Int16 FastScanLineJump;
    ///<summary>MaxBarcodesPerPage setting to limit the number of barcodes read
    ///</summary>
    public Int16 MaxBarcodesPerPage;
    ///<summary>SkewedDatamatrix set true to read skewed datamatrix's - slow
    ///</summary>
    public int SkewedDatamatrix;
    ///<summary>Value is in seconds (0-32767), -1 sets to none
    ///</summary>
    public int TimeOut;
    ///<summary>SkewedLinear set to TRUE to look for skewed linear barcode above a certain size (slow)
    ///</summary>
    public int SkewedLinear;
    ///<summary>
    ///ReportUnreadBarcodes can be set:
    ///0 Default no reporting of unreadable barcodes
    ///1 Locate, any barcodes we found that we could not read
    ///2 Unreadable are included in HotSpots for drawing, ResultStr is "Unreadable"
    ///</summary>
    public Int16 ReportUnreadBarcodes;

    public Int16 ShowCodabarStartStop;

    /// <summary>
    /// When detecting UTF-8, if valid UTF8, read as UTF-8, 
    /// if invalid UTF8 and IsCodePageSet read as the set codepage, 
    /// otherwise read as ISO 8859-1 (Latin-1) 
    /// This option requires levels 300/400 to be set
    /// </summary>
    public int DataMatrixAutoUTF8;

    /// <summary>
    /// When detecting UTF-8, if valid UTF8, read as UTF-8, 
    /// if invalid UTF8 and IsCodePageSet read as the set codepage, 
    /// otherwise read as ISO 8859-1 (Latin-1)
    /// This option requires levels 300/400 to be set
    /// </summary>
    public int Pdf417AutoUTF8;

    public int Pdf417Debug;

    public int Pdf417MacroEscapeBackslash;

    /// <summary>
    /// Used to read QR Codes that have no UTF8 in the header but contain UTF8, set to -1 to enable
    /// Values >= level 300/400 must be set
    /// </summary>
    public int QRCodeAutoUTF8;

    /// <summary>
    /// To read older QRCodes that have no UTF-8 in the header put this to TRUE
    /// Values >= level 300/400 must be set
    /// </summary>
    public int QRCodeAutoMedianFilter;

    /// <summary>
    /// When TRUE, QR Code barcodes that are inverted are detected for all levels
    /// </summary>
    public int QrCodeReadInverted;

    /// <summary>
    /// Level 300/400 settings, if no barcodes are detected and this option is turned on, the image is rotated by 
    /// 45 degrees and scanned again for barcodes
    /// </summary>
    public int RotateBy45IfNoBarcode;

    /// <summary>
    /// used for UPC code scanning
    /// </summary>
    public int UseOldCode128Algorithm;

    /// <summary>
    /// set to 1 to use a run length cache when reading Code128 and QR barcodes
    /// </summary>
    public int UseRunCache;

    /// <summary>
    /// When decoding Code128 if we find more than one barcode using the preferred direction
    /// we choose the longest one
    /// </summary>
    public int WeightLongerBarcodes;

    /// <summary>
    /// Code128 used to allow lenient detection of barcodes with quiet zones that did not validate fully
    /// </summary>
    public Int16 Code128Lenient;

    /// <summary>
    /// Set BARCODE_CODE128_SEARCHLEVEL true to find UPS barcodes
    /// </summary>
    public Int16 Code128SearchLevel;

    public Int16 MedianFilterBias;

    public Int16 Pdf417ChannelMode;

    /// <summary>
    /// If set to TRUE image will be locked before detection, this is required for PDFsplit functionality
    /// </summary>
    public Int16 PdfLocking;

    public Int16 QuotedPrintableCharSet;

    public Int16 Code39MaxRatioPcnt;

    public Int16 DataMatrixFinderGapTolerance;
 
    /// <summary>
    /// allow the threshold to be lowered for PDF page finding (illegal for other patch code detection)
    /// </summary>
    public Int16 PatchCodeMinOccurrence;

    public Int16 Code128DebugMode;

    public Int16 DeskewMode;

    public string PdfPassword;

    public Int16 DataMatrixSearchLevel;

    public Int16 DataMatrixRectangleSupport;

    /// <param name="ReadEAN13Supplemental">Reads UPC/EAN supplemental barcode info.</param>
    public int ReadEAN13Supplemental;

    #endregion

    /// <summary>
    /// The PDF library DLL is loaded before the reader is initialised. The returned module handle
    /// is not kept, so the library stays loaded for the life of the process.
    /// </summary>
    public BarcodeReader()
    {
      // pre-load the PDF library
      Module1.LoadLibraryW(Module1.getPDFDllName());

      // Reads the native defaults first, then overrides selected fields in managed code.
      initBarcodeReader();
    }

    private void DisposeManaged()
    {
      ReleaseResources();
    }

    /// <summary>
    /// Only managed disposal releases resources. There is no finalizer in this class, so the false
    /// branch does nothing.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
      if (disposing)
      {
        DisposeManaged();
      }
    }

    public void Dispose()
    {
      Dispose(true);
      // No finalizer is declared here, so this call only matters for a subclass that adds one.
      GC.SuppressFinalize(this);
    }

    #region [ Public Methods ]
    /// <summary>
    /// This method specifies the portion (Scan Ignore Regions) of the image to ignore while scanning for barcodes.
    /// If a rectangle is specified, barcodes contained fully or partially within the rectangle will be ignored.
    /// Pass a rectangle of size zero to remove the ignore region.  
    /// Refer manual for sample code.
    /// </summary>
    /// <param name="rect">the ignore region. If a rectangle is specified, barcodes contained fully or partially within the rectangle will be ignored.
    /// </param>    
    /// <returns>returns non-zero value if successful, zero otherwise; call GetLastError for more information
    /// </returns>

    public int SetScanRect(Rectangle rect)
    {
      // Native resources must exist before the overload that writes the rectangle to the native
      // handle runs.
      InitResources();
      // The extra 0 argument selects the ignore-region form described in the summary.
      int res = SetScanRect(rect, 0);
      return res;
    }

    /// <summary>
    /// This method reads the settings from an XML file, performs barcode scanning and writes the results to the output
    /// XML file.  Refer to the manual for more information.
    /// </summary>
    /// <param name="strInputFilePath">XML Settings file path</param>
    /// <param name="strOutputFilePath">Output file path</param>
    /// <returns>If successful, return zero. On failure, returns non-zero.</returns>

    public int ProcessXML(string strInputFilePath, string strOutputFilePath)
    {
      InitResources();
      // The job scans images, so it starts behind the same licence check as ScanBarCode.
      if (CheckDemoExpiry() == -1)
        return -1;
      IntPtr wpInputPath;
      IntPtr wpOutputPath;
      int status;
      // The paths are passed as ANSI bytes, so characters outside the current code page are
      // replaced and may name a different file.
      wpInputPath = Marshal.StringToHGlobalAnsi(strInputFilePath);
      sbyte* pInputPath = (sbyte*)wpInputPath.ToPointer();
      wpOutputPath = Marshal.StringToHGlobalAnsi(strOutputFilePath);
      sbyte* pOutputPath = (sbyte*)wpOutputPath.ToPointer();
      // Managed fields are pushed to the native reader before processing, so the native side
      // starts from the current settings.
      SetProperties();
      status = Module1.STProcessXML(m_hBarcode, pInputPath, pOutputPath, 1);

      // The native call may change settings while it reads the input XML, so they are copied back
      // into the managed fields.
      GetProperties();

      // If the native call throws, these frees are skipped and both buffers leak, because there is
      // no try/finally.
      Marshal.FreeHGlobal(wpInputPath);
      Marshal.FreeHGlobal(wpOutputPath);
      return status;
    }

    /// <summary>
    /// This method is only usedmto export the the current settings to an XML file.  Refer to the manual for more
    /// information.
    /// </summary>
    /// <param name="strFilePath">XML Settings file path</param>
    /// <returns>If successful, return zero. On failure, returns non-zero. </returns>

    public int ExportXMLSettings(string strFilePath)
    {
      InitResources();
      IntPtr wpPath = Marshal.StringToHGlobalAnsi(strFilePath);
      sbyte* pPath = (sbyte*)wpPath.ToPointer();
      // The export writes the native settings, so the managed fields are pushed first or stale
      // values would be saved.
      SetProperties();
      int status = Module1.STExportXMLSettings(m_hBarcode, pPath);
      Marshal.FreeHGlobal(wpPath);
      return status;
    }

    /// <summary>
    /// This method only reads the the settings from an XML file.  Refer to the programmers manual for more information.
    /// </summary>
    /// <param name="strFilePath">XML Settings file path</param>
    /// <returns>If successful, return zero. On failure, returns non-zero.</returns>

    public int LoadXMLSettings(string strFilePath)
    {
      InitResources();
      IntPtr wpPath = Marshal.StringToHGlobalAnsi(strFilePath);
      sbyte* pPath = (sbyte*)wpPath.ToPointer();
      // The current settings are pushed before loading. Values missing from the file therefore
      // keep their managed values after the load.
      SetProperties();
      int status = Module1.STLoadXMLSettings(m_hBarcode, pPath, 1);
      // Copies the loaded values back into the public fields; without this they would keep their
      // old values.
      GetProperties();
      Marshal.FreeHGlobal(wpPath);
      return status;
    }
    #endregion

    #region [ Private Methods ]
    ///<summary>Constructor Helper to initialise barcode reader
    ///</summary>
    private void initBarcodeReader()
    {
      // Cleared before InitResources so that the first call sets up resources afresh.
      initState = false;
      InitResources();

      // get barcode reader properties

      GetProperties();

      // instead of setting properties in DLL, initialise in this class

      PageNo = 0;
      // Starts as a licensed copy. CheckDemoExpiry compares this field against a fixed value to
      // choose its path.
      LicensedCopy = 1;
      TifSplitPath = "";
      TifSplitMode = 0;
      Photometric = 1;
      LicenseKey = "";
      requireLicenseKey = false;
      // This starting value is replaced on every path of CheckDemoExpiry.
      pdflicense = 1432;
      serverKeyWarning = false;
      ConvertPDFToTIF = 1;

      filePath = "";
      build = "090722 01";
    }

    /// <summary>
    /// strKeywords is not used. start and end are passed through to the PDF library unchanged.
    /// </summary>
    private bool PDFSplit(string strInputFilePath, string strOutputFilePath, int start, int end, string strKeywords)
    {
      IntPtr wpInputPath = Marshal.StringToHGlobalAnsi(strInputFilePath);
      IntPtr wpOutputPath = Marshal.StringToHGlobalAnsi(strOutputFilePath);

      bool result;
      // A non-zero return from the library counts as success.
      if (Module1.debenuSplitPDFEx((sbyte*)wpInputPath.ToPointer(), (sbyte*)wpOutputPath.ToPointer(), start, end) != 0)
        result = true;
      else
        result = false;

      Marshal.FreeHGlobal(wpInputPath);
      Marshal.FreeHGlobal(wpOutputPath);
      return result;
    }

    /// <summary>
    /// Always returns -1; the name argument is not read.
    /// </summary>
    private long GetRegValue(string name)
    {
      long value = -1L;
      return value;
    }

    private int GetBitmapBits(Bitmap bmp, tagBITMAP* pBitmap)
    {
      int result = GetBitmapBits(bmp, pBitmap, 0);
      return result;
    }

    /// <summary>
    /// A header whose first 32-bit field is 40 gets 4 bytes per palette entry; any other header
    /// gets 3. For example, 256 colours give 1024 bytes with the 40-byte header, or 768 bytes
    /// otherwise.
    /// </summary>
    private ushort stPaletteSize(sbyte* lpbi)
    {
      if ((*(uint*)lpbi) == 40)
        return (ushort)(stDIBNumColors(lpbi) * 4);

      return (ushort)(stDIBNumColors(lpbi) * 3);
    }

    /// <summary>
    /// Only '0'-'9' and upper-case 'A'-'F' are converted. For example, 'B' (66) gives 11; lower
    /// case and any other character give 0.
    /// </summary>
    private int hextodec(sbyte h)
    {
      if (h >= 48 && h <= 57)
      {
        return h - 48;
      }
      else if (h >= 65 && h <= 70)
      {
        return h - 65 + 10;
      }

      return 0;
    }

    /// <summary>
    /// Uses the time-window check only. An empty key returns 0 with requireLicenseKey set, and a
    /// key outside the window returns -6.
    /// </summary>
    private int CheckDemoExpiryKey()
    {
      if (LicenseKey.Length == 0 )
      {
        message = "Please contact sales@vendor.example for a trial license key";
        requireLicenseKey = true;
        return 0;
      }

      requireLicenseKey = false;

      sbyte* pKey = (sbyte*)(void*)Marshal.StringToHGlobalAnsi(LicenseKey);

      sbyte* pDecKey = (sbyte*)Module1.my_decrypt(pKey);

      int keycheck = Module1.atol(pDecKey);

      Marshal.FreeHGlobal((IntPtr)(void*)pKey);

      // The window is the same as in CheckDemoExpiry: after the current time and less than 6048000
      // units ahead.
      if (Module1.GetCurrentTime64(null) < keycheck && Module1.GetCurrentTime64(null) + 6048000L > keycheck)
      {
        return 0;
      }

      message = "LicenseKey is not valid";
      return -6;
    }

    /// <summary>
    /// Returns 0 when the file cannot be opened as an image, with the reason left in message.
    /// </summary>
    private int GetTIFPageCount(string strFilePath)
    {
      Bitmap bm = null;
      bool success = false;
      int count = 0;

      try
      {
        bm = new Bitmap(strFilePath);
        success = true;
        count = bm.GetFrameCount(FrameDimension.Page);
      }
      catch (ArgumentException e)
      {
        message = e.Message;
      }
      catch (ExternalException e)
      {
        message = e.Message;
      }

      // bm is non-null only after a successful load. An exception from GetFrameCount sets message
      // but still disposes the bitmap.
      if (success)
        bm.Dispose();

      return count;
    }

    /// <summary>
    /// Returns 0 or 1 from the PDF flags alone. In image-only mode only extract flag 16 matters;
    /// otherwise raster flag 2 enables the checks of flags 16, 32 and MultipleRead, in that order.
    /// </summary>
    private int PDFBitmapTest()
    {
      // lockless option or PDF image only option
      if (PdfImageOnly != 0)
      {
        if (( ( PdfImageExtractOptions & 16 ) != 0 ))
        {
          return 0;
        }

        return 1;
      }

      // When raster flag 2 is set, flag 16 is tested before flag 32, so with both set the result
      // is 0.
      if (( ( PdfImageRasterOptions & 2 ) != 0 ))
      {
        if (( ( PdfImageRasterOptions & 16 ) != 0 ))
        {
          return 0;
        }

        if (( ( PdfImageRasterOptions & 32 ) != 0 ))
        {
          return 1;
        }

        if ((MultipleRead != 0 ))
        {
          return 0;
        }
      }

      return 1;
    }
    #endregion
  }
}
