namespace Lanvemex.Components.Business
{
    /// <summary>
    /// Outcome of a jacquard check; NoError is the default value.
    /// </summary>
    public enum JacquardErrorState
    {
        NoError,
        NoKnittingElement,
        MinimumColors,
        MaximumColors,
        AnyMultiSystemColor,
        UndefinedError,
    }
}
