/*
 * Owns one GDI object handle and deletes it with DeleteObject, either when Dispose is called or
 * from the finalizer if Dispose was never called. Subclasses supply the handle through the
 * protected constructor.
 */
namespace MyAlbum.Controls.Win32
{
	using System;
	
	public class GdiHandle : IDisposable
	{
		#region Instance variables

		protected IntPtr handle = IntPtr.Zero;

		#endregion

		#region Constructors and destructors

		protected GdiHandle(IntPtr handle)
		{
			this.handle = handle;
		}

		~GdiHandle()
		{
			Dispose(false);
		}

		#endregion

		#region Properties

		/// <summary>
		/// Returns IntPtr.Zero once the object has been disposed.
		/// </summary>
		public IntPtr Handle
		{
			get
			{
				return handle;
			}
		}

		#endregion

		#region Private and protected methods

		protected virtual void Dispose(bool disposing)
		{
			lock(this)
			{
				if (handle != IntPtr.Zero)
				{
					WindowsAPI.DeleteObject(handle);
					// Zeroing the handle under the lock stops a second Dispose from deleting it
					// twice.
					handle = IntPtr.Zero;
				}
			}
		}

		#endregion

		#region IDisposable Members

		public void Dispose()
		{
			GC.SuppressFinalize(this); // Must be called first, since Dispose() might(?) destroy all other non-managed resources
			Dispose(true);
		}

		#endregion
	}
}
