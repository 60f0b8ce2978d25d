namespace SELTAFEN.Services
{
	/// <summary>
	/// Basic service definition and methods for local and remote services.
	/// </summary>
	public class ServiceBase
	{
		/// <summary>
		/// Current working root directory for services.
		/// </summary>
		internal string RootDirectory { get; set; }
		
		/// <summary>
		/// Create a new empty service base.
		/// </summary>
		public ServiceBase()
		{
		}
	}
}
