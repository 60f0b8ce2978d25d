namespace Lanvemex.Components.Native
{
	/// <summary>
	/// The hidden strings of the shape manager's text dump: each id is a place in the string pool
	/// (its name gives the number), read through the pool, undecoded.
	/// </summary>
	internal static class Resource
	{
		public static string GetString(StringAsciiRepresentation id)
		{
			return A.HUJ.J((int)id);
		}
	}

	/// <summary>
	/// The ids of the hidden strings the shape manager reads, valued with the number of each name.
	/// </summary>
	internal enum StringAsciiRepresentation
	{
		s212__1__2__w_ = 212,
		s328__first_y_line__1__0_y = 328,
		s329__last_y_line_Height_1__1__ = 329
	}
}
