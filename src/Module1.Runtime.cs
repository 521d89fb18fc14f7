/*
 * Holds the module's load and unload bookkeeping and binds the native functions it and other
 * Module1 members call. InitializeNativeModule raises DomainCount, keeps a stage message in a
 * GCHandle through SetGcHandleMessage and runs InitializeLanguageSupport. On failure,
 * FinishUnloadWithError lowers the count again and ReportStartupFailure receives the stored
 * message. OnAppDomainUnload, registered by RegisterUnloadEvents, runs the app exit callback once
 * per ExitGuard arming and uninitializes the default domain when DomainCount reaches 0, while
 * RunFinalExit clears the initialized flags and calls _cexit at most once. A lock object counted
 * by InitDepth backs the Tls-named helpers, and the _initatexit methods set up 32-entry exit
 * lists.
 */
using System;

partial class Module1
{
    /// <summary>
    /// FixedAddressValueType keeps this static at one address for the module's lifetime, so native
    /// code can hold a pointer to it. ResetCurrentState sets it back to state 0.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static u.Progress.State CurrentState;

    /// <summary>
    /// Cleared by ClearShutdownRequested.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static bool ShutdownRequested;

    /// <summary>
    /// PendingState, ExitState and LastState each have a Reset method that writes state 0.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static u.Progress.State PendingState;

    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static u.Progress.State ExitState;

    /// <summary>
    /// One-shot gate for OnAppDomainUnload. The first Interlocked.Exchange from 0 to 1 wins, and
    /// the gate stays closed until ResetExitGuard writes 0.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static int ExitGuard;

    /// <summary>
    /// OnAppDomainUnload does nothing while this is 0, the value ResetExitStage writes.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static int ExitStage;

    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static u.Progress.State LastState;

    /// <summary>
    /// Capacity of the app-domain exit list in entries. _initatexit_app_domain sets 32, which fills
    /// its 256-byte block at 8 bytes per function pointer in a 64-bit process.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static UInt64 __exit_list_size_app_domain;

    /// <summary>
    /// Start of the app-domain exit list, stored as returned by _encode_pointer.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static unsafe delegate*<void>* __onexitbegin_app_domain;

    /// <summary>
    /// End of the used part of the list; when it equals the start, the list is empty.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static unsafe delegate*<void>* __onexitend_app_domain;

    /// <summary>
    /// Nesting depth for EnterTlsScope; coming back down to 0 releases the lock object through
    /// DestroyLockObject.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static Int32 InitDepth;

    /// <summary>
    /// Raw GCHandle value read by GetTlsObject. Null means no handle, and both SetTlsObject and
    /// EnterTlsScope clear it.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static unsafe void* ThreadDataHandle;

    [System.Runtime.InteropServices.DllImport("libc", EntryPoint="_getFiberPtrId")]
    [System.Runtime.CompilerServices.MethodImpl(
      System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | 
      System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void* _getFiberPtrId();

    [System.Runtime.InteropServices.DllImport("libc", EntryPoint="_amsg_exit", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void _amsg_exit(System.Int32 p0);

    [System.Runtime.InteropServices.DllImport("libc", EntryPoint="__security_init_cookie")]
    [System.Runtime.CompilerServices.MethodImpl(
      System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | 
      System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void __security_init_cookie();

    /// <summary>
    /// Windows Sleep suspends the calling thread for the given number of milliseconds.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("kernel32", EntryPoint="Sleep", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void Sleep(System.UInt32 p0);

    /// <summary>
    /// InitializeNativeModule calls this with the message read back from the support handle and the
    /// caught exception, or null for a throw that is not a System.Exception.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("libc", EntryPoint="ReportStartupFailure", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void ReportStartupFailure(System.String p0, System.Exception p1);

    [System.Runtime.InteropServices.DllImport("libc", EntryPoint="ReportFailure", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void ReportFailure(System.String p0);

    [System.Runtime.InteropServices.DllImport("libc", EntryPoint="ClearFailureState", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void ClearFailureState();

    /// <summary>
    /// FinishUnloadWithError passes the original exception first and the cleanup failure second.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("libc", EntryPoint="ChainExceptions", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void ChainExceptions(System.Exception p0, System.Exception p1);

    /// <summary>
    /// RegisterUnloadEvents passes a handler bound to OnAppDomainUnload.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("libc", EntryPoint="RegisterUnloadHandler", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void RegisterUnloadHandler(System.EventHandler p0);

    /// <summary>
    /// C runtime termination without ending the process. RunFinalExit calls it only while
    /// InitializedNativeFromCctor is set.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("libc", EntryPoint="_cexit", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void _cexit();

    [System.Runtime.InteropServices.DllImport("libc", EntryPoint="terminate", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void terminate();

    [System.Runtime.InteropServices.DllImport("libc", EntryPoint="ReplaceLocaleFacet", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern std.locale.facet* ReplaceLocaleFacet(std.locale.facet* p0);

    [System.Runtime.InteropServices.DllImport("libc", EntryPoint="AppendBuffer", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern std.Buffer* AppendBuffer(std.Buffer* p0, std.Buffer* p1);

    /// <summary>
    /// DestroyBufferObject calls this before it decides whether to delete the buffer object.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("libc", EntryPoint="ReleaseBuffer", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void ReleaseBuffer(std.Buffer* p0);

    [System.Runtime.InteropServices.DllImport("libc", EntryPoint="GetBufferData", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern sbyte* GetBufferData(std.Buffer* p0);

    /// <summary>
    /// _Fac_tidy_m enters this guard inside a finally and leaves it through LeaveTidyGuard with the
    /// same value, but only if the enter completed.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("libc", EntryPoint="EnterTidyGuard", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void EnterTidyGuard(System.Int32 p0);

    [System.Runtime.InteropServices.DllImport("libc", EntryPoint="LeaveTidyGuard", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void LeaveTidyGuard(System.Int32 p0);

    [System.Runtime.InteropServices.DllImport("libc", EntryPoint="ChainExceptionPtr", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern std.exception* ChainExceptionPtr(std.exception* p0, std.exception* p1);

    [System.Runtime.InteropServices.DllImport("libc", EntryPoint="ReleaseExceptionPtr", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void ReleaseExceptionPtr(std.exception* p0);

    /// <summary>
    /// C abort ends the process abnormally. _AtModuleExit_m calls it when an exit function cannot
    /// be registered.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("libc", EntryPoint="abort", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void abort();

    /// <summary>
    /// _initatexit_m and _initatexit_app_domain pass each new exit-list block through this before
    /// storing it, so the stored begin pointers are its return values, not the raw AllocHGlobal
    /// addresses.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("libc", EntryPoint="_encode_pointer", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void* _encode_pointer(void* p0);

    [System.Runtime.InteropServices.DllImport("libc", EntryPoint="_decode_pointer", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void* _decode_pointer(void* p0);

    [System.Runtime.InteropServices.DllImport("libc", EntryPoint="_encoded_null", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void* _encoded_null();

    [System.Runtime.InteropServices.DllImport("libc", EntryPoint="__FrameUnwindFilter", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern System.Int32 __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

    [System.Runtime.InteropServices.DllImport("libc", EntryPoint="AppendNarrow", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern std.Buffer* AppendNarrow(std.Buffer* p0, sbyte* p1, System.UInt64 p2);

    [System.Runtime.InteropServices.DllImport("libc", EntryPoint="GetBufferLength", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern System.UInt64 GetBufferLength(std.Buffer* p0);

    [System.Runtime.InteropServices.DllImport("libc", EntryPoint="AssignNarrow", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern System.UInt64 AssignNarrow(std.Buffer* p0, sbyte* p1, System.UInt64 p2);

    [System.Runtime.InteropServices.DllImport("libc", EntryPoint="AppendChars", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern std.StringObject* AppendChars(std.StringObject* p0, System.Char* p1, System.UInt64 p2);

    [System.Runtime.InteropServices.DllImport("libc", EntryPoint="AppendString", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern std.StringObject* AppendString(std.StringObject* p0, std.StringObject* p1);

    [System.Runtime.InteropServices.DllImport("libc", EntryPoint="ClearString", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void ClearString(std.StringObject* p0);

    /// <summary>
    /// ConvertStringToWide returns this pointer directly.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("libc", EntryPoint="GetStringChars", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern System.Char* GetStringChars(std.StringObject* p0);

    [System.Runtime.InteropServices.DllImport("libc", EntryPoint="MergeRanges", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern std.NativeBridgeTwo* MergeRanges(std.NativeBridgeTwo* p0, std.NativeBridgeTwo* p1);

    [System.Runtime.InteropServices.DllImport("libc", EntryPoint="GetExceptionMessage", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern sbyte* GetExceptionMessage(std.exception* p0);

    /// <summary>
    /// Releases a module handle obtained from LoadLibraryA and returns nonzero on success.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("kernel32", EntryPoint="FreeLibrary", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern System.Int32 FreeLibrary(HINSTANCE__* p0);

    [System.Runtime.InteropServices.DllImport("libc", EntryPoint="_wfopen", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern _iobuf* _wfopen(System.Char* p0, System.Char* p1);

    /// <summary>
    /// Returns 0 on success and stores the FILE pointer through the first argument.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("libc", EntryPoint="_wfopen_s", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern System.Int32 _wfopen_s(_iobuf** p0, System.Char* p1, System.Char* p2);

    /// <summary>
    /// Parses in the given base, where 0 picks the base from the prefix, and stores the end
    /// position through the second argument when that argument is not null.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("libc", EntryPoint="strtoul", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern System.UInt32 strtoul(sbyte* p0, sbyte** p1, System.Int32 p2);

    /// <summary>
    /// Standard ctype rule: the argument must be EOF or a value representable as unsigned char, so
    /// a negative sbyte must be converted before it is passed.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("libc", EntryPoint="isprint", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern System.Int32 isprint(System.Int32 p0);

    /// <summary>
    /// Returns 0 when no digits can be parsed, the same result as for the text 0.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("libc", EntryPoint="atoi", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern System.Int32 atoi(sbyte* p0);

    [System.Runtime.InteropServices.DllImport("libc", EntryPoint="_findclose", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern System.Int32 _findclose(System.Int64 p0);

    /// <summary>
    /// Returns 0 while more entries exist and -1 when none are left.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("libc", EntryPoint="_findnext64i32", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern System.Int32 _findnext64i32(System.Int64 p0, _finddata64i32_t* p1);

    /// <summary>
    /// Returns -1 when nothing matches. Any other handle goes to _findnext64i32 and must be closed
    /// with _findclose.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("libc", EntryPoint="_findfirst64i32", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern System.Int64 _findfirst64i32(sbyte* p0, _finddata64i32_t* p1);

    /// <summary>
    /// The C# name _chdir binds the chdir entry point. It changes the process working directory,
    /// which affects relative paths on every thread.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("libc", EntryPoint="chdir", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern System.Int32 _chdir(sbyte* p0);

    /// <summary>
    /// Writes at most the given count of chars, including the terminator, and returns null when the
    /// buffer is too small.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("libc", EntryPoint="getcwd", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern sbyte* _getcwd(sbyte* p0, System.Int32 p1);

    /// <summary>
    /// Moves to the start of the stream and clears its error indicator.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("libc", EntryPoint="rewind", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void rewind(_iobuf* p0);

    /// <summary>
    /// Same argument rule as isprint.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("libc", EntryPoint="isspace", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern System.Int32 isspace(System.Int32 p0);

    [System.Runtime.InteropServices.DllImport("libc", EntryPoint="ungetc", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern System.Int32 ungetc(System.Int32 p0, _iobuf* p1);

    /// <summary>
    /// Returns EOF (-1) at end of file or on error; ungetc can push one character back so the next
    /// fgetc returns it.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("libc", EntryPoint="fgetc", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern System.Int32 fgetc(_iobuf* p0);

    /// <summary>
    /// Writes the string without its terminator and adds no newline.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("libc", EntryPoint="fputs", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern System.Int32 fputs(sbyte* p0, _iobuf* p1);

    /// <summary>
    /// Returns the character written, or EOF on error.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("libc", EntryPoint="putc", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern System.Int32 putc(System.Int32 p0, _iobuf* p1);

    /// <summary>
    /// The C# name _access binds access, which returns 0 when the path allows the requested mode
    /// and -1 otherwise.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("libc", EntryPoint="access", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern System.Int32 _access(sbyte* p0, System.Int32 p1);

    /// <summary>
    /// Compares at most p2 chars and stops early at a terminator.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("libc", EntryPoint="strncmp", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern System.Int32 strncmp(sbyte* p0, sbyte* p1, System.UInt64 p2);

    [System.Runtime.InteropServices.DllImport("libc", EntryPoint="strcmp", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern System.Int32 strcmp(sbyte* p0, sbyte* p1);

    /// <summary>
    /// Returns processor time in clock ticks, or -1 when it is unavailable.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("libc", EntryPoint="clock", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern System.Int32 clock();

    /// <summary>
    /// Returns the argument unchanged when it is not a lowercase letter.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("libc", EntryPoint="toupper", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern System.Int32 toupper(System.Int32 p0);

    /// <summary>
    /// The destination must already have room for the joined result and its terminator; no length
    /// is passed.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("libc", EntryPoint="strcat", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern sbyte* strcat(sbyte* p0, sbyte* p1);

    [System.Runtime.InteropServices.DllImport("libc", EntryPoint="strcpy", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern sbyte* strcpy(sbyte* p0, sbyte* p1);

    /// <summary>
    /// A null stream flushes every output stream.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("libc", EntryPoint="fflush", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern System.Int32 fflush(_iobuf* p0);

    /// <summary>
    /// Appends at most p2 chars and then a terminator, so the destination needs p2 + 1 spare bytes
    /// beyond its current length.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("libc", EntryPoint="strncat", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern sbyte* strncat(sbyte* p0, sbyte* p1, System.UInt64 p2);

    [System.Runtime.InteropServices.DllImport("libc", EntryPoint="MapIntCode", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern System.Int32 MapIntCode(System.Int32 p0);

    /// <summary>
    /// Source and destination ranges must not overlap; C leaves overlapping copies undefined.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("libc", EntryPoint="memcpy", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void* memcpy(void* p0, void* p1, System.UInt64 p2);

    /// <summary>
    /// The stream pointer must not be used again after this call.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("libc", EntryPoint="fclose", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern System.Int32 fclose(_iobuf* p0);

    /// <summary>
    /// Returns null when the file cannot be opened in the given mode.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("libc", EntryPoint="fopen", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern _iobuf* fopen(sbyte* p0, sbyte* p1);

    /// <summary>
    /// Leaves the destination unterminated when the source has at least p2 chars, and pads with
    /// zeros when it is shorter.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("libc", EntryPoint="strncpy", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern sbyte* strncpy(sbyte* p0, sbyte* p1, System.UInt64 p2);

    /// <summary>
    /// Counts bytes up to the first zero byte, not including it.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("libc", EntryPoint="strlen", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern System.UInt64 strlen(sbyte* p0);

    /// <summary>
    /// The C# name labs binds the C abs entry point, declared here with 32-bit argument and result.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("libc", EntryPoint="abs", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern System.Int32 labs(System.Int32 p0);

    /// <summary>
    /// The argument is in radians.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("libm", EntryPoint="tan", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern System.Double tan(System.Double p0);

    [System.Runtime.InteropServices.DllImport("libm", EntryPoint="pow", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern System.Double pow(System.Double p0, System.Double p1);

    /// <summary>
    /// Rounds toward negative infinity, so -1.5 gives -2.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("libm", EntryPoint="floor", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern System.Double floor(System.Double p0);

    /// <summary>
    /// Returns NaN for arguments outside -1 to 1.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("libm", EntryPoint="acos", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern System.Double acos(System.Double p0);

    [System.Runtime.InteropServices.DllImport("libc", EntryPoint="__iob_func", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern _iobuf* __iob_func();

    /// <summary>
    /// Stores only the low byte of p1 into each of the p2 bytes.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("libc", EntryPoint="memset", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void* memset(void* p0, System.Int32 p1, System.UInt64 p2);

    /// <summary>
    /// Returns 0 for equal ranges, otherwise the sign of the first differing byte compared as
    /// unsigned char.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("libc", EntryPoint="memcmp", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern System.Int32 memcmp(void* p0, void* p1, System.UInt64 p2);

    [System.Runtime.InteropServices.DllImport("libc", EntryPoint="ConcatBuffers", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern std.Buffer* ConcatBuffers(std.Buffer* p0, std.Buffer* p1);

    [System.Runtime.InteropServices.DllImport("libc", EntryPoint="GetCharAt", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern sbyte* GetCharAt(std.Buffer* p0, System.UInt64 p1);

    [System.Runtime.InteropServices.DllImport("libc", EntryPoint="AppendCharPtr", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern std.StringObject* AppendCharPtr(std.StringObject* p0, System.Char* p1);

    /// <summary>
    /// Returns null on failure; because SetLastError is true, the reason is available through
    /// Marshal.GetLastWin32Error.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("kernel32", EntryPoint="LoadLibraryA", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern HINSTANCE__* LoadLibraryA(sbyte* p0);

    /// <summary>
    /// Returns the count of chars copied; a result equal to the buffer size means the path was
    /// truncated.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("kernel32", EntryPoint="GetModuleFileNameA", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern System.UInt32 GetModuleFileNameA(HINSTANCE__* p0, sbyte* p1, System.UInt32 p2);

    [System.Runtime.InteropServices.DllImport("libc", EntryPoint="strncpy_s", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern System.Int32 strncpy_s(sbyte* p0, System.UInt64 p1, sbyte* p2, System.UInt64 p3);

    [System.Runtime.InteropServices.DllImport("libc", EntryPoint="InitBuffer", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern std.Buffer* InitBuffer(std.Buffer* p0);

    [System.Runtime.InteropServices.DllImport("libc", EntryPoint="ClearBuffer", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void ClearBuffer(std.Buffer* p0);

    [System.Runtime.InteropServices.DllImport("libc", EntryPoint="GetBufferSize", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern System.UInt64 GetBufferSize(std.Buffer* p0);

    /// <summary>
    /// Returns the number of bytes written to the information structure, or 0 on failure.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("kernel32", EntryPoint="VirtualQuery", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern System.UInt64 VirtualQuery(void* p0, _MEMORY_BASIC_INFORMATION* p1, System.UInt64 p2);

    /// <summary>
    /// The structure's size field must be set before the call; the result is nonzero on success.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("kernel32", EntryPoint="GetVersionExW", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern System.Int32 GetVersionExW(_OSVERSIONINFOW* p0);

    [System.Runtime.InteropServices.DllImport("libc", EntryPoint="atol", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern System.Int32 atol(sbyte* p0);

    /// <summary>
    /// Returns null on success and the handle itself on failure.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("kernel32", EntryPoint="GlobalFree", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void* GlobalFree(void* p0);

    [System.Runtime.InteropServices.DllImport("kernel32", EntryPoint="GlobalUnlock", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern System.Int32 GlobalUnlock(void* p0);

    /// <summary>
    /// Turns a handle from GlobalAlloc into a pointer; each lock needs a matching GlobalUnlock
    /// before GlobalFree.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("kernel32", EntryPoint="GlobalLock", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void* GlobalLock(void* p0);

    /// <summary>
    /// Returns a handle, or null on failure, rather than a pointer for most flag values.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("kernel32", EntryPoint="GlobalAlloc", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void* GlobalAlloc(System.UInt32 p0, System.UInt64 p1);

    [System.Runtime.InteropServices.DllImport("libc", EntryPoint="__CxxUnregisterExceptionObject", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void __CxxUnregisterExceptionObject(void* p0, System.Int32 p1);

    [System.Runtime.InteropServices.DllImport("libc", EntryPoint="__CxxQueryExceptionSize", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern System.Int32 __CxxQueryExceptionSize();

    [System.Runtime.InteropServices.DllImport("libc", EntryPoint="__CxxDetectRethrow", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern System.Int32 __CxxDetectRethrow(void* p0);

    [System.Runtime.InteropServices.DllImport("libc", EntryPoint="__CxxRegisterExceptionObject", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern System.Int32 __CxxRegisterExceptionObject(void* p0, void* p1);

    [System.Runtime.InteropServices.DllImport("libc", EntryPoint="__CxxExceptionFilter", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern System.Int32 __CxxExceptionFilter(void* p0, void* p1, System.Int32 p2, void* p3);

    /// <summary>
    /// Bound to the C time function under the name _time64; GetCurrentTime64 wraps it.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("libc", EntryPoint="time", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern System.Int64 _time64(System.Int64* p0);

    [System.Runtime.InteropServices.DllImport("libc", EntryPoint="AllocateBlock", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void* AllocateBlock(System.UInt64 p0);

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsNativeDllMainInitialized()
    {
        // UInt32.MaxValue in __native_dllmain_reason is treated as no reason recorded, which gives
        // false.
        return (byte)(Module1.__native_dllmain_reason == UInt32.MaxValue ? 0 : 1) != 0;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsDllMainProcessAttach()
    {
        // Reason 1 counts as process attach.
        return (byte)(Module1.__native_dllmain_reason == 1 ? 1 : 0) != 0;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsDllMainProcessDetach()
    {
        // Reason 0 counts as process detach.
        return (byte)(Module1.__native_dllmain_reason == 0 ? 1 : 0) != 0;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsVcclritInitialized()
    {
        // Same UInt32.MaxValue test as IsNativeDllMainInitialized, applied to
        // __native_vcclrit_reason.
        return (byte)(Module1.__native_vcclrit_reason == UInt32.MaxValue ? 0 : 1) != 0;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool ShouldSkipNativeShutdown()
    {
        // Skips when no DllMain reason is recorded or a vcclrit reason is. Otherwise it skips only
        // for reasons other than attach (1) and detach (0), so reason 2 gives true and reason 1
        // gives false.
        bool result;
        if ((!IsNativeDllMainInitialized()) || (IsVcclritInitialized()))
        {
            result = true;
        }
        else
        {
            result = ((!IsDllMainProcessAttach()) && (!IsDllMainProcessDetach()));
        }
        return result;
    }

    internal static unsafe int KeepAliveCookie(void* cookie)
    {
        // cookie is never read, and the method always returns 0.
        System.GC.KeepAlive(System.Int32.MaxValue);
        return 0;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool NeedsInitialization()
    {
        // The first clause needs HasPerProcess() with InitializedPerProcess clear; the second needs
        // HasNative() with InitializedNative clear and native startup state 0. Either one allows
        // the exit callbacks to run.
        return (byte)(((Module1.HasPerProcess()) && (!Module1.InitializedPerProcess)) || ((Module1.HasNative()) && (!Module1.InitializedNative) && (0 == (int)Module1.__native_startup_state)) ? 1 : 0) != 0;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool NeedsUninitialization()
    {
        // Reports the Entered flag as it stands.
        return Module1.Entered;
    }

    internal static void ResetExitStage()
    {
        // With ExitStage at 0, OnAppDomainUnload skips all its work.
        Module1.ExitStage = 0;
    }

    internal static void ResetExitGuard()
    {
        // Re-arms the one-shot Interlocked.Exchange check in OnAppDomainUnload.
        Module1.ExitGuard = 0;
    }

    internal static void ClearShutdownRequested()
    {
        Module1.ShutdownRequested = false;
    }

    internal static void ResetCurrentState()
    {
        Module1.CurrentState = ((u.Progress.State)0);
    }

    internal static void ResetExitState()
    {
        Module1.ExitState = ((u.Progress.State)0);
    }

    internal static void ResetLastState()
    {
        Module1.LastState = ((u.Progress.State)0);
    }

    internal static void ResetPendingState()
    {
        Module1.PendingState = ((u.Progress.State)0);
    }

    internal static unsafe void InitializeDefaultAppDomain(u.LanguageSupport* a)
    {
        // The message is stored before InitializeDefaultDomain runs, so a failure there is
        // reported with this text when InitializeNativeModule reads the handle back.
        Module1.SetGcHandleMessage((SupportHandle*)a, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
        Module1.InitializeDefaultDomain();
    }

    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void RegisterUnloadEvents(u.LanguageSupport* a)
    {
        // Replaces the stage text before registration in the same way; the registered handler is
        // bound to OnAppDomainUnload.
        Module1.SetGcHandleMessage((SupportHandle*)a, "The C++ module failed to load during registration for the unload events.\n");
        System.EventHandler handler = new System.EventHandler(Module1.OnAppDomainUnload);
        Module1.RegisterUnloadHandler(handler);
    }

    internal static void RunAppExitCallback()
    {
        Module1._app_exit_callback();
    }

    /// <summary>
    /// Final exit step. The app-domain exit list runs first, then the CRT _cexit runs, but only
    /// when InitializedNativeFromCctor is set. Startup state is returned to 0 so a later load can
    /// start again.
    /// </summary>
    internal static unsafe int RunFinalExit(void* cookie)
    {
        Module1._exit_callback();
        // Clearing this lets NeedsInitialization report true again whenever HasPerProcess holds.
        Module1.InitializedPerProcess = false;
        if (Module1.InitializedNativeFromCctor)
        {
            Module1._cexit();
            // Back to startup state 0, which the native clause of NeedsInitialization requires.
            Module1.__native_startup_state = 0;
            // Clearing InitializedNativeFromCctor makes a second call skip _cexit, so the CRT is
            // torn down at most once.
            Module1.InitializedNativeFromCctor = false;
        }
        // Cleared even when _cexit was skipped.
        Module1.InitializedNative = false;
        return 0;
    }

    [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    [System.Runtime.ConstrainedExecution.PrePrepareMethod]
    internal static void OnAppDomainUnload(System.Object source, System.EventArgs arguments)
    {
        // Runs only when ExitStage is nonzero and this caller is the first to move ExitGuard from
        // 0 to 1; every other caller returns at once.
        if ((0 != Module1.ExitStage) && (System.Threading.Interlocked.Exchange(ref Module1.ExitGuard, 1) == 0))
        {
            bool flag = System.Threading.Interlocked.Decrement(ref Module1.DomainCount) == 0;
            // The app exit callback runs before the default domain is uninitialized.
            Module1._app_exit_callback();
            // Only the domain that took DomainCount down to 0 calls UninitializeDefaultDomain.
            if (flag)
            {
                Module1.UninitializeDefaultDomain();
            }
        }
    }

    /// <summary>
    /// Undoes the DomainCount increment from InitializeNativeModule after startup has failed. Any
    /// error raised while undoing it is chained onto the original exception rather than replacing
    /// it.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    internal static unsafe void FinishUnloadWithError(u.LanguageSupport* a, System.Exception innerException)
    {
        try
        {
            // Mirrors the increment in InitializeNativeModule. Reaching 0 means this was the last
            // user, so UninitializeDefaultDomain must run.
            bool unloadLanguageSupportApartment = System.Threading.Interlocked.Decrement(ref Module1.DomainCount) == 0;
            Module1.RunAppExitCallback();
            if (unloadLanguageSupportApartment)
            {
                Module1.UninitializeDefaultDomain();
            }
        }
        catch (System.Exception exception)
        {
            Module1.ChainExceptions(innerException, exception);
        }
        catch
        {
            // Reached for a throw that is not a System.Exception; the original exception is
            // chained with null.
            Module1.ChainExceptions(innerException, null);
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    internal static unsafe void InitializeNativeModule(u.LanguageSupport* a)
    {
        bool flag = false;
        // On runtimes that support constrained execution regions, this marks the following try so
        // its handlers are prepared before the body runs.
        System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
        try
        {
            // Default stage text; later steps may overwrite it before they fail.
            Module1.SetGcHandleMessage((SupportHandle*)a, "The C++ module failed to load.\n");
            System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
            // The empty try with work in finally makes the increment and the flag set happen
            // together. A thread abort cannot land between them, so the flag is set exactly when
            // DomainCount was raised.
            try {}
            finally
            {
                System.Threading.Interlocked.Increment(ref Module1.DomainCount);
                flag = true;
            }
            // Runs after DomainCount has been raised, so any failure here reaches the catch blocks
            // that lower it again.
            Module1.InitializeLanguageSupport(a);
        }
        catch (System.Exception innerException)
        {
            // Undo the count only if it was actually raised; otherwise DomainCount would drop below
            // its true value.
            if (flag)
            {
                Module1.FinishUnloadWithError(a, innerException);
            }
            // The message is read back from the handle because InitializeLanguageSupport may have
            // replaced it with a more specific stage text before failing.
            Module1.ReportStartupFailure(Module1.GetGcHandleMessage((SupportHandle*)a), innerException);
        }
        catch
        {
            if (flag)
            {
                Module1.FinishUnloadWithError(a, null);
            }
            Module1.ReportStartupFailure(Module1.GetGcHandleMessage((SupportHandle*)a), null);
        }
    }

    internal static unsafe u.LanguageSupport* AllocateSupportHandle(u.LanguageSupport* a)
    {
        // Returns a so the call can be chained; the handle itself lives inside a.
        Module1.AllocateGcHandle((SupportHandle*)a);
        return a;
    }

    internal static unsafe void FreeSupportHandle(u.LanguageSupport* a)
    {
        Module1.FreeGcHandle((SupportHandle*)a);
    }

    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe SupportHandle* AllocateGcHandle(SupportHandle* a)
    {
        // GCHandle.Alloc(null) makes a normal handle with no target, which SetGcHandleMessage
        // fills later. The handle is stored as a raw 64-bit value in the first eight bytes of a.
        System.IntPtr intPtr = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(null);
        *(long*)a = intPtr.ToInt64();
        return a;
    }

    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void FreeGcHandle(SupportHandle* a)
    {
        // Converting a zero IntPtr to GCHandle throws InvalidOperationException. The slot is
        // zeroed after Free, so a second call on the same handle throws instead of freeing twice.
        System.IntPtr value = new System.IntPtr(*(long*)a);
        System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)value;
        gCHandle.Free();
        *(long*)a = 0L;
    }

    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe SupportHandle* SetGcHandleMessage(SupportHandle* a, string t)
    {
        System.IntPtr value = new System.IntPtr(*(long*)a);
        System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)value;
        // Replaces the handle's target, so only the most recent message can be read back.
        gCHandle.Target = t;
        return a;
    }

    internal static unsafe string GetGcHandleMessage(SupportHandle* a)
    {
        System.IntPtr value = new System.IntPtr(*(long*)a);
        System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)value;
        // Null when no message has been set since AllocateGcHandle; a target that is not a string
        // would make the cast throw InvalidCastException.
        return (string)gCHandle.Target;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std._Container_base_aux* AssignContainerBase(std._Container_base_aux* a, std._Container_base_aux* b)
    {
        // Returns a unchanged and reads nothing from b.
        return a;
    }

    internal static unsafe void _AtModuleExit_m(delegate*<void> pf)
    {
        // A nonzero result from _atexit_m_appdomain ends the process through abort instead of
        // returning.
        if (Module1._atexit_m_appdomain(pf) != 0)
        {
            Module1.abort();
        }
    }

    internal static unsafe void _Fac_tidy_m()
    {
        std._Fac_node* ptr = null;
        int iptd = 0;
        bool flag = false;
        System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
        try
        {
            System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
            try {}
            finally
            {
                // Entering inside a finally means a thread abort cannot fall between taking the
                // guard and setting flag.
                Module1.EnterTidyGuard(iptd);
                flag = true;
            }
            // The first field of each node is read as the next pointer. The head moves on before
            // the node is destroyed, because DestroyFacetNode with flag 1 deletes it.
            while (Module1._Fac_head != null)
            {
                ptr = Module1._Fac_head;
                Module1._Fac_head = *(std._Fac_node**)Module1._Fac_head;
                Module1.DestroyFacetNode(ptr, 1u);
            }
        }
        finally
        {
            // LeaveTidyGuard runs only if EnterTidyGuard completed, and it still runs when
            // destroying a node throws.
            if (flag)
            {
                Module1.LeaveTidyGuard(iptd);
            }
        }
    }

    internal static unsafe void* DestroyFacetNode(std._Fac_node* a, uint f)
    {
        // DestructFacetNode always runs, and bit 0 of f decides whether the memory is deleted. The
        // returned pointer is the argument either way.
        Module1.DestructFacetNode(a);
        if ((f & 1u) != 0u)
        {
            Module1.delete((void*)a);
        }
        return (void*)a;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std.NativeBridgeOne* AssignBasicString(std.NativeBridgeOne* a, std.NativeBridgeOne* b)
    {
        // Returns a unchanged; b is not read.
        return a;
    }

    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe System.ValueType GetTlsObject()
    {
        System.ValueType result;
        if (Module1.ThreadDataHandle == null)
        {
            result = null;
        }
        else
        {
            System.IntPtr ptr = new System.IntPtr(Module1.ThreadDataHandle);
            // The handle is boxed as a ValueType; its target is not read here.
            result = (System.ValueType)System.Runtime.InteropServices.GCHandle.FromIntPtr(ptr);
        }
        return result;
    }

    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void SetTlsObject(object value)
    {
        // The raw handle is cleared before the new object is stored through SetLockObject.
        Module1.ThreadDataHandle = null;
        Module1.SetLockObject(value);
    }

    [System.Diagnostics.DebuggerStepThrough]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool HasTlsObject()
    {
        return (byte)((Module1.GetLockObject() != null) ? 1 : 0) != 0;
    }

    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void EnterTlsScope()
    {
        // A new lock object is created only when none exists, and the depth restarts at 0 so that
        // the first entry leaves it at 1. Later entries only raise the depth.
        if (!Module1.HasTlsObject())
        {
            System.Object lockObject = new System.Object();
            Module1.ThreadDataHandle = null;
            Module1.SetLockObject(lockObject);
            Module1.InitDepth = 0;
        }
        Module1.InitDepth = Module1.InitDepth + 1;
    }

    [System.Diagnostics.DebuggerStepThrough]
    internal static void DecrementTlsDepth()
    {
        // When the depth reaches 0 the per-thread object is released through DestroyLockObject. An
        // extra decrement makes the depth negative, and the release is then never reached again.
        Module1.InitDepth = Module1.InitDepth - 1;
        if (Module1.InitDepth == 0)
        {
            Module1.DestroyLockObject();
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    internal static void LockTlsObject()
    {
        // Monitor.Enter throws ArgumentNullException when GetLockObject returns null; TryLockTls
        // checks for that first.
        System.Threading.Monitor.Enter(Module1.GetLockObject());
    }

    [System.Diagnostics.DebuggerStepThrough]
    internal static void UnlockTlsObject()
    {
        // Must follow a matching Enter on the same thread, or Monitor.Exit throws
        // SynchronizationLockException.
        System.Threading.Monitor.Exit(Module1.GetLockObject());
    }

    [System.Diagnostics.DebuggerStepThrough]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool TryLockTls()
    {
        bool result = false;
        if (Module1.HasTlsObject())
        {
            // Returns true only when the lock was taken, so callers can pair it with TryUnlockTls.
            System.Threading.Monitor.Enter(Module1.GetLockObject());
            result = true;
        }
        return result;
    }

    [System.Diagnostics.DebuggerStepThrough]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool TryUnlockTls()
    {
        bool result = false;
        if (Module1.HasTlsObject())
        {
            System.Threading.Monitor.Exit(Module1.GetLockObject());
            result = true;
        }
        return result;
    }

    [System.Diagnostics.DebuggerStepThrough]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool InitializeTls()
    {
        Module1.EnterTlsScope();
        // Reports whether a lock object exists after entering; _initatexit_m and
        // _initatexit_app_domain check this before building their lists.
        return Module1.HasTlsObject();
    }

    [System.Diagnostics.DebuggerStepThrough]
    internal static void LeaveTlsScopeSafe()
    {
        // Same steps as DecrementTlsDepth.
        Module1.InitDepth = Module1.InitDepth - 1;
        if (Module1.InitDepth == 0)
        {
            Module1.DestroyLockObject();
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe int _initatexit_m()
    {
        int result = 0;
        bool expected = true;
        if (Module1.InitializeTls() == expected)
        {
            // AllocHGlobal throws OutOfMemoryException on failure instead of returning zero.
            // Setting end equal to begin starts the list empty, with room for the 32 entries
            // recorded below.
            System.IntPtr encode = System.Runtime.InteropServices.Marshal.AllocHGlobal(256);
            Module1.__onexitbegin_m = (delegate*<void>*)Module1._encode_pointer(encode.ToPointer());
            Module1.__onexitend_m = Module1.__onexitbegin_m;
            Module1.__exit_list_size_m = 32uL;
            // Returns 1 only when the lock object exists; otherwise nothing is allocated and 0 is
            // returned.
            result = 1;
        }
        return result;
    }

    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe int _initatexit_app_domain()
    {
        bool expected = true;
        if (Module1.InitializeTls() == expected)
        {
            System.IntPtr encode = System.Runtime.InteropServices.Marshal.AllocHGlobal(256);
            Module1.__onexitbegin_app_domain = (delegate*<void>*)Module1._encode_pointer(encode.ToPointer());
            Module1.__onexitend_app_domain = Module1.__onexitbegin_app_domain;
            Module1.__exit_list_size_app_domain = 32uL;
        }
        // Unlike _initatexit_m, this returns 1 even when InitializeTls fails and no list is built.
        return 1;
    }

    [System.Diagnostics.DebuggerStepThrough]
    internal static System.ModuleHandle GetThisModuleHandle()
    {
        // Handle of the module that defines u.ThisModule.
        return typeof(u.ThisModule).Module.ModuleHandle;
    }

    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe delegate*<void*> ResolveMethodPointer(delegate*<void*> methodToken)
    {
        System.ModuleHandle moduleHandle = Module1.GetThisModuleHandle();
        // The pointer value is taken as a metadata token, truncated to 32 bits, and resolved in
        // this module. The result is the method's entry point from
        // RuntimeMethodHandle.GetFunctionPointer.
        System.RuntimeMethodHandle runtimeMethodHandle = moduleHandle.ResolveMethodHandle((int)(long)(void*)methodToken);
        System.IntPtr functionPointer = runtimeMethodHandle.GetFunctionPointer();
        return (delegate*<void*>)functionPointer.ToPointer();
    }

    internal static unsafe char* ConvertStringToWide(DebenuPDFLibraryDLL1613* qp, std.StringObject* x)
    {
        // qp is not used. The chars pointer from GetStringChars is returned as it is, and no copy
        // is made here.
        System.Char* chars = Module1.GetStringChars(x);
        return chars;
    }
}
