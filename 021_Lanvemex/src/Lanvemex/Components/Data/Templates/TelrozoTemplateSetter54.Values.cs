namespace Lanvemex.Components.Data.Templates
{
    /// <summary>
    /// The values that the template 54 reads by their keys (its <c>Text</c>, <c>Number</c> and
    /// <c>Real</c>). Each is empty (no text, 0), as the templates 20
    /// and 21's <see cref="MyStrings"/>, and the template stops at its first conversion.
    /// </summary>
    public sealed partial class TelrozoTemplateSetter54
    {
        private static string Text(string key) => string.Empty;

        private static int Number(string key) => 0;

        private static double Real(int key) => 0;
    }
}
