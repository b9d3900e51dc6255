/*
 * Holds one IUnknown reference for subclasses and releases it exactly once, either from Dispose or
 * from the finalizer.
 */
namespace MyAlbum.Controls.Win32
{
	using System;
	
	public class COMInterface : IDisposable
	{
		#region Instance variables

		protected IUnknown iUnknown;

		#endregion

		#region Constructors and destructors

		protected COMInterface(IUnknown iUnknown)
		{
			this.iUnknown = iUnknown;
		}

		~COMInterface()
		{
			Dispose(false);
		}

		#endregion

		#region Private and protected methods

		protected virtual void Dispose(bool disposing)
		{
			lock(this)
			{
				// Clearing the field after Release keeps a second Dispose, or a finalizer run,
				// from releasing it again.
				if (iUnknown != null)
				{
					iUnknown.Release();
					iUnknown = null;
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
