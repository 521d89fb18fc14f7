/*
 * Holds unmanaged memory blocks so they are freed once, either by an explicit Dispose or by a
 * finalizer. marshal_context disposes every IDisposable in its list, and each handle clears its
 * pointer after freeing it, so a repeated Dispose does nothing.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace msclr.interop
{
	internal class context_node_base
	{
		public context_node_base()
		{
		}

		public static bool _Needs_Context = true;
	}

	internal class marshal_context : IDisposable
	{
		/// <summary>
		/// The list is not cleared after disposal, so the nodes must tolerate a second Dispose, as
		/// both handle types do.
		/// </summary>
		internal readonly LinkedList<object> _clean_up_list = new LinkedList<object>();

		public marshal_context()
		{
		}

		private void CleanUpNodes()
		{
			foreach (object node in _clean_up_list)
			{
				IDisposable disposable = node as IDisposable;
				if (disposable != null)
				{
					disposable.Dispose();
				}
			}
		}

		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				CleanUpNodes();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}

	internal unsafe class UnmanagedPointerHandle : context_node_base, IDisposable
	{
		private sbyte* _ptr;

		~UnmanagedPointerHandle()
		{
			Dispose(false);
		}

		private void ReleaseHandle()
		{
			FreePointer();
		}

		private void FreePointer()
		{
			// The pointer is cleared after release so the finalizer or a later Dispose does not
			// free it again.
			if (_ptr != null)
				Module1.ReleaseMemory((void*)_ptr);
			_ptr = null;
		}

		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				ReleaseHandle();
			}
			else
			{
				FreePointer();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}

	internal unsafe class UnmanagedStringHandle : context_node_base, IDisposable
	{
		private IntPtr _ip;

		public UnmanagedStringHandle(char** _to_object, string _from_object)
		{
			IntPtr p;
			// Makes a UTF-16 copy in HGlobal memory and writes its address through the caller's
			// pointer. That address is invalid once this handle is disposed or finalized.
			p = Marshal.StringToHGlobalUni(_from_object);
			_ip = p;
			*_to_object = (char*)_ip.ToPointer();
		}

		~UnmanagedStringHandle()
		{
			Dispose(false);
		}

		private void ReleaseHandle()
		{
			FreeString();
		}

		private void FreeString()
		{
			// A zero handle means the string is already freed, so repeated calls are harmless.
			if (_ip != IntPtr.Zero)
				Marshal.FreeHGlobal(_ip);
			_ip = IntPtr.Zero;
		}

		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				ReleaseHandle();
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
