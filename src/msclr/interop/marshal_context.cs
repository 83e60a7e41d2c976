using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace msclr.interop
{
	internal class context_node_base
	{
		public static bool _Needs_Context = true;

		public context_node_base()
		{
		}
	}

	internal partial class marshal_context : IDisposable
	{
		public partial class MarshalHelper
		{
			public MarshalHelper()
			{
			}

			/// <summary>
			/// An unmanaged, null-terminated ANSI copy of the string, freed when the context is.
			/// </summary>
			public static unsafe sbyte* marshal_as(string _from, LinkedList<object> _clean_up_list)
			{
				sbyte* ptr = (sbyte*)Marshal.StringToHGlobalAnsi(_from).ToPointer();
				_clean_up_list.AddLast(new UnmanagedBuffer(ptr));
				return ptr;
			}
		}

		internal readonly LinkedList<object> _clean_up_list = new LinkedList<object>();

		public marshal_context()
		{
		}

		/// <summary>
		/// Disposes each IDisposable entry in the list; the entries are not removed, so a second
		/// call disposes them again, and each entry then finds its handle already cleared.
		/// </summary>
		private void DestroyContext()
		{
			foreach (object current in _clean_up_list)
			{
				if (current is IDisposable disposable)
				{
					disposable.Dispose();
				}
			}
		}

		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				DestroyContext();
			}
		}

		public void Dispose()
		{
			Dispose(disposing: true);
			GC.SuppressFinalize(this);
		}

		public unsafe sbyte* MarshalString(string _from)
		{
			return MarshalHelper.marshal_as(_from, _clean_up_list);
		}
	}

	internal class UnicodeStringHolder : context_node_base, IDisposable
	{
		private IntPtr _ip;

		public unsafe UnicodeStringHolder(char** _to_object, string _from_object)
		{
			// The unmanaged copy is owned by this holder and released by FreeString; the caller's
			// pointer is only valid until Dispose.
			_ip = Marshal.StringToHGlobalUni(_from_object);
			*(void**)_to_object = _ip.ToPointer();
		}

		private void ReleaseString()
		{
			FreeString();
		}

		private void FreeString()
		{
			// A zero handle means nothing was allocated or it was freed already, so nothing is freed.
			if (_ip != IntPtr.Zero)
			{
				Marshal.FreeHGlobal(_ip);
				_ip = IntPtr.Zero;
			}
		}

		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				ReleaseString();
				return;
			}
			FreeString();
		}

		public void Dispose()
		{
			Dispose(disposing: true);
			GC.SuppressFinalize(this);
		}
	}

	internal class UnmanagedBuffer : context_node_base, IDisposable
	{
		private unsafe sbyte* _ptr;

		public unsafe UnmanagedBuffer(sbyte* ptr)
		{
			_ptr = ptr;
		}

		private void ReleaseBuffer()
		{
			FreeBuffer();
		}

		private unsafe void FreeBuffer()
		{
			if (_ptr != null)
			{
				Module1.FreeMemory(_ptr);
				_ptr = null;
			}
		}

		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				ReleaseBuffer();
				return;
			}
			FreeBuffer();
		}

		public void Dispose()
		{
			Dispose(disposing: true);
			GC.SuppressFinalize(this);
		}
	}
}
