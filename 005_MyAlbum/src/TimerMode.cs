namespace MyAlbum
{
	/// <summary>
	/// timer mode.
	/// </summary>
	public enum TimerMode
	{
		/// <summary>
		/// only tick one.
		/// </summary>
		OneShot,
		/// <summary>
		/// periodic tick.
		/// </summary>
		Periodic
	};

}
