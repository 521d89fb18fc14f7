/*
 * Two disposable holders of unmanaged memory: UnmanagedBuffer releases a native pointer through
 * Module1.ReleaseMemory, and UnicodeStringHandle frees a UTF-16 copy made by
 * Marshal.StringToHGlobalUni. Both clear their field after freeing, so repeated Dispose calls
 * never free the same memory twice.
 */
using System;
using System.Runtime.InteropServices;

namespace msclr
{
	namespace interop
	{
		internal unsafe class UnmanagedBuffer : context_node_base, IDisposable
		{
			private sbyte* _ptr;

			private void DisposeManaged()
			{
				FreeBuffer();
			}

			private void FreeBuffer()
			{
				if (_ptr != null)
				{
					Module1.ReleaseMemory((void*)_ptr);
				}
				// Cleared even when already null, so a second Dispose finds null and skips the
				// release.
				_ptr = null;
			}

			protected virtual void Dispose(bool disposing)
			{
				if (disposing)
				{
					DisposeManaged();
				}
				else
				{
					// Neither class declares a finalizer, so this branch runs only if a subclass
					// calls Dispose(false).
					FreeBuffer();
				}
			}

			public void Dispose()
			{
				Dispose(true);
				GC.SuppressFinalize(this);
			}
		}
		internal class UnicodeStringHandle : context_node_base, IDisposable
		{
			private IntPtr _ip;

			/// <summary>
			/// Allocates a UTF-16 copy in the unmanaged heap and writes its address into toObject.
			/// That pointer is valid only until this handle is disposed.
			/// </summary>
			public unsafe UnicodeStringHandle(char** toObject, string fromObject)
			{
				IntPtr ptr = Marshal.StringToHGlobalUni(fromObject);
				_ip = ptr;
				*toObject = (char*)_ip.ToPointer();
			}

			private void DisposeManaged()
			{
				FreeString();
			}

			private void FreeString()
			{
				if (_ip != IntPtr.Zero)
				{
					Marshal.FreeHGlobal(_ip);
				}
				_ip = IntPtr.Zero;
			}

			protected virtual void Dispose(bool disposing)
			{
				if (disposing)
				{
					DisposeManaged();
				}
				else
				{
					FreeString();
				}
			}

			public void Dispose()
			{
				Dispose(true);
				GC.SuppressFinalize(this);
			}
		}
	}
}
