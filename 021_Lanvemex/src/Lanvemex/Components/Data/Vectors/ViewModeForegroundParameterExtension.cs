using System;

namespace Lanvemex.Components.Data.Vectors
{
    /// <summary>
    /// The background parameter a foreground parameter reads its colours from (the knit vector
    /// cache fills the foreground palette by it): a front or rear parameter is the background's
    /// "front only" or "rear only" one, else the one without the side, the others the background
    /// parameter of the same name; one without such a parameter (White) is None.
    /// </summary>
    public static class ViewModeForegroundParameterExtension
    {
        public static ViewModeParameter ToViewModeParameter(this ViewModeForegroundParameter foreground)
        {
            var name = foreground.ToString();
            var side = name.EndsWith("Front", StringComparison.Ordinal) ? "Front" : name.EndsWith("Rear", StringComparison.Ordinal) ? "Rear" : null;
            if (side != null)
            {
                ViewModeParameter sided;
                if (Enum.TryParse(name + "Only", out sided))
                {
                    return sided;
                }

                // A parameter without sides (HoldDown, Reclaiming) serves both.
                name = name.Substring(0, name.Length - side.Length);
            }

            ViewModeParameter parameter;
            return Enum.TryParse(name, out parameter) ? parameter : ViewModeParameter.None;
        }
    }
}
