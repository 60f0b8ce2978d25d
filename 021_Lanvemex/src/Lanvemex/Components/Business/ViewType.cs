namespace Lanvemex.Components.Business
{
    /// <summary>
    /// Any is the default value of 0.
    /// </summary>
    public enum ViewType
    {
        Any,
        SymbolView,
        StitchNotationView,
        FabricView,

        /// <summary>
        /// special view type needs for the special SymbolView for recoloring of a symbol by the user.
        /// </summary>
        RecolorSymbolView,
        /// <summary>
        /// Values follow on from RecolorSymbolView.
        /// </summary>
        LineShapeEditorView,
        GradingView,

        /// <summary>
        /// No view: the main window's view type while no grading view is active.
        /// </summary>
        None,
    }
}
