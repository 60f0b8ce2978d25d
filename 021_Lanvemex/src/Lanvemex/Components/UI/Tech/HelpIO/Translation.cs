namespace Lanvemex.Components.UI.Tech.HelpIO
{
    /// <summary>
    /// Translation keys of the input validation rules' messages. Each key is its own name; its text
    /// is looked up through <see cref="Strings.Translation"/>.
    /// </summary>
    public static class Translation
    {
        public const string Help_ValueToLow2 = "Help_ValueToLow2";

        public const string Help_ValueToHigh2 = "Help_ValueToHigh2";

        public const string Help_ValueHasWrongStepwidth2 = "Help_ValueHasWrongStepwidth2";

        public const string Help_CharIsNotOfTypeDouble = "Help_CharIsNotOfTypeDouble";

        public const string Help_ValueIsToLong = "Help_ValueIsToLong";

        public const string Help_ValueWithCharIsNotAllowed = "Help_ValueWithCharIsNotAllowed";
    }
}
