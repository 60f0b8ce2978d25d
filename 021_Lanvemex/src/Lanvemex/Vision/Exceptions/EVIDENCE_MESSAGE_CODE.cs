namespace Lanvemex.Vision.Exceptions
{
    /// <summary>
    /// The outcome an import or synchronisation message reports (its message id).
    /// </summary>
    public enum EVIDENCE_MESSAGE_CODE
    {
        NOT_OK = 1,
    }
}
