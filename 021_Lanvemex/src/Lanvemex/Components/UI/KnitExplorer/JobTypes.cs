/*
 * Kinds of explorer jobs, with Unknown as 0 and the default.
 */
namespace Lanvemex.Components.UI.KnitExplorer
{
	public enum JobTypes
	{
		Unknown = 0,
		Copy,
		Cut,
		Delete,
		Import,
		Export,
		NewFolder,
		CreateLink,
		Search
	}
}
