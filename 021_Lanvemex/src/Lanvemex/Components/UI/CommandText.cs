namespace Lanvemex.Components.UI
{
    /// <summary>The texts of the needle action insert commands (<c>LanvemexCommands.StitchInsertCommands.cs</c>), read from the commands' translations by their text keys.</summary>
    public static class CommandText
    {
        /// <summary>The commands' text under the key; where it holds none, the key itself when <paramref name="keyWhereMissing"/> is set, else null.</summary>
        public static string Translate(string key, bool keyWhereMissing)
        {
            string text = Translation.Pool.Commands.ResourceManager.GetString(key);
            return string.IsNullOrEmpty(text) && keyWhereMissing ? key : text;
        }

        /// <summary>The text with the two numbers put in its places {0} and {1}.</summary>
        public static string Format(string text, int first, int second)
        {
            return string.Format(text, first, second);
        }
    }
}
