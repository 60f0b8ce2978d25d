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
        DrawWithJaquardColor
    }
}
