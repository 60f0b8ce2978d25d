namespace Lanvemex.Components.Data
{
    /// <summary>
    /// Data shared by several holders, which each drop their reference when they let it go.
    /// </summary>
    public interface IReferenceCounted
    {
        /// <summary>
        /// Drops one holder's reference.
        /// </summary>
        void RemoveReference();
    }
}
