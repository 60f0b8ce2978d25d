namespace A
{
    /// <summary>
    /// The messages the single shape business's range colours read (their resource is absent).
    /// </summary>
    internal static class LocalResources
    {
        internal static string Message059
        {
            get { return "No shape line was found for the shape's current row."; }
        }
    }
}
