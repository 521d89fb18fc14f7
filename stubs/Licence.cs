// Stand-in for my_decrypt, the licence-key decryption. Its key schedule and key are not in the
// code, and no key may be made, so it refuses: it returns "0", an expiry time that no licence
// time window accepts.
partial class Module1
{
	private static readonly System.IntPtr refusedKey = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi("0");

	internal static unsafe void* my_decrypt(sbyte* key)
	{
		return (void*)refusedKey;
	}
}
