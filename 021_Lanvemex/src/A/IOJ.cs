using System;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: IOJ.J() is Guid.NewGuid(), the id a new region data (RegionDataBase.cs) starts
	/// with (protected Guid id = IOJ.J()).
	/// </summary>
	internal static class IOJ
	{
		public static Guid J()
		{
			return Guid.NewGuid();
		}
	}
}
