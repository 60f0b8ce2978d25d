namespace Lanvemex.Components.Data
{
    /// <summary>
    /// Whether change notifications of the data are suspended: a caller that rebuilds an element
    /// sets it and puts the previous value back afterwards.
    /// </summary>
    public static class ChangeNotification
    {
        public static bool IsSuspended { get; set; }
    }
}
