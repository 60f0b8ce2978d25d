namespace Lanvemex.Components.UI.UserControls
{
    /// <summary>
    /// FirstColorSequence and SecondColorSequence edit sequences, and the two Draw modes paint with
    /// the jacquard.
    /// </summary>
    public enum JacquardColorSequenceControlMode
    {
        FirstColorSequence,
        SecondColorSequence,
        DrawWithJaquard,
        DrawWithJaquardColor,

        // The modes the colour sequence view model and its dialogs are opened in.
        OrnamentEditor,
        Pattern,

        // The modes the jacquard colour selection dialog opens its controller in: a colour design or a pattern.
        ColorBoard,
        PatternBoard
    }
}
