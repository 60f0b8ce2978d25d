namespace A
{
	/// <summary>
	/// Gruppen in der Vision.
	/// <para>
	/// Die Namen müssen eindeutig sein.
	/// </para>
	/// </summary>
	public enum VisionGroup
	{
		/// <summary>
		/// Values start at 100 and rise by one, ending at 104.
		/// </summary>
		Group1 = 100,
		Group2 = 101,
		Group3 = 102,
		Group4 = 103,
		Group5 = 104
	}
}
