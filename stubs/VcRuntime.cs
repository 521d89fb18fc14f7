// Stand-in for the VC++ runtime internals that the C++ module start-up block of
// src/Module1.Runtime.cs refers to (mstartup/msilexit state, the std:: helper types and the
// u.* support types). That block is the C++ module start-up, which Mono never runs: these
// members only let it compile. Nothing here is reached from BarcodeReader or the engine.
using System.Runtime.InteropServices;

namespace u
{
    internal struct LanguageSupport { }
    internal struct ThisModule { }
    internal static class Progress
    {
        internal enum State { }
    }
}

namespace std
{
    internal struct Buffer { }
    internal struct StringObject { }
    internal struct StringPointer { }
    internal struct exception { }
    internal struct _Container_base_aux { }
    internal struct _Fac_node { }
    internal static class locale
    {
        internal struct facet { }
    }
}

internal struct SupportHandle { }
internal struct _EXCEPTION_POINTERS { }
internal struct _MEMORY_BASIC_INFORMATION { }
internal struct _OSVERSIONINFOW { }
internal struct _finddata64i32_t { }

partial class Module1
{
    internal static bool InitializedPerProcess, Entered, InitializedNative, InitializedNativeFromCctor;
    internal static int DomainCount;
    internal static int __native_startup_state;
    internal static unsafe std._Fac_node* _Fac_head;
    internal static unsafe delegate*<void>* __onexitbegin_m, __onexitend_m;
    internal static ulong __exit_list_size_m;

    internal static bool HasPerProcess() { return false; }
    internal static bool HasNative() { return false; }
    internal static void InitializeDefaultDomain() { }
    internal static unsafe void InitializeLanguageSupport(u.LanguageSupport* a) { }
    internal static void UninitializeDefaultDomain() { }
    internal static unsafe void DestructFacetNode(std._Fac_node* a) { }
    internal static void SetLockObject(object value) { }
    internal static object GetLockObject() { return null; }
    internal static void DestroyLockObject() { }
    internal static void _app_exit_callback() { }
    internal static void _exit_callback() { }
    internal static unsafe int _atexit_m_appdomain(delegate*<void> pf) { return 0; }
}

internal struct PointerHolder { }
internal struct NativeObject { }

partial class Module1
{
    internal static uint __native_dllmain_reason = uint.MaxValue;
    internal static uint __native_vcclrit_reason = uint.MaxValue;

    internal static unsafe std.CopyableBlock* AssignCopyableBlock(std.CopyableBlock* a, std.CopyableBlock* b) { return a; }
    internal static unsafe std.CopyableRecord* AssignCopyableRecord(std.CopyableRecord* a, std.CopyableRecord* b) { return a; }
    internal static unsafe void RunAxDestructor(NativeObject* a) { }
}
