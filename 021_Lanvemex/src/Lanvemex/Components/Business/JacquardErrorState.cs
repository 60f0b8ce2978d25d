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
        // The jacquard editor's (DesignJacquard) refusals of an update: the key is not in the table, or no needle carries it.
        JacquardKeyNotInJacquardList,
        JacquardNotInWorkingArea,
    }
}
