/*
 * Owns one pointer to shell-allocated memory and frees it with SHFreeMalloc, either on Dispose or
 * from the finalizer. Subclasses supply the pointer through the protected constructor.
 */
namespace MyAlbum.Controls.Win32
{
	using System;
	
	public class ShellHandle : IDisposable
	{
		#region Instance variables

		protected IntPtr handle = IntPtr.Zero;

		#endregion

        #region Constructors and destructors

        protected ShellHandle(IntPtr handle)
		{
			this.handle = handle;
		}

		~ShellHandle()
		{
			Dispose(false);
		}

        #endregion
        #region Properties
        /// <summary>
        /// Returns IntPtr.Zero after disposal, so callers must not keep the value past Dispose.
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
					WindowsAPI.SHFreeMalloc(handle);
					// Resetting the pointer inside the lock makes later Dispose calls do nothing,
					// so the memory is freed only once.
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
