namespace MyAlbum
{
	using System.Runtime.InteropServices;

	/// <summary>
	/// timer info.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct TimerCaps
	{
		/// <summary>
		/// min period.
		/// </summary>
		public int periodMin;
		/// <summary>
		/// max period.
		/// </summary>
		public int periodMax;
	};

}
