namespace Lanvemex.Components.AR.Pattern.State
{
    /// <summary>
    /// The hidden strings that <c>WMD</c> reads (its attribute and element names, file name parts and
    /// log texts): each <c>MagicN</c> is the string of the obfuscator's pool at offset N, as
    /// <c>HUJ.J(N)</c> reads it: the same offsets are read through the pool elsewhere (<c>HUJ.J(187147)</c>
    /// in <c>M1J</c>; offset 302, the version attribute WMD writes with <c>Magic302</c>, is the version
    /// attribute that <c>FadeOutRef</c> reads from the string table), so each hands on to <c>HUJ</c>.
    /// </summary>
    internal static class MagicValues
    {
        internal static string Magic302 => global::A.HUJ.J(302);

        internal static string Magic305 => global::A.HUJ.J(305);

        internal static string Magic62159 => global::A.HUJ.J(62159);

        internal static string Magic62168 => global::A.HUJ.J(62168);

        internal static string Magic62179 => global::A.HUJ.J(62179);

        internal static string Magic70800 => global::A.HUJ.J(70800);

        internal static string Magic177612 => global::A.HUJ.J(177612);

        internal static string Magic186992 => global::A.HUJ.J(186992);

        internal static string Magic187042 => global::A.HUJ.J(187042);

        internal static string Magic187047 => global::A.HUJ.J(187047);

        internal static string Magic187052 => global::A.HUJ.J(187052);

        internal static string Magic187062 => global::A.HUJ.J(187062);

        internal static string Magic187067 => global::A.HUJ.J(187067);

        internal static string Magic187072 => global::A.HUJ.J(187072);

        internal static string Magic187077 => global::A.HUJ.J(187077);

        internal static string Magic187087 => global::A.HUJ.J(187087);

        internal static string Magic187142 => global::A.HUJ.J(187142);

        internal static string Magic187147 => global::A.HUJ.J(187147);

        internal static string Magic187152 => global::A.HUJ.J(187152);

        internal static string Magic187157 => global::A.HUJ.J(187157);

        internal static string Magic187162 => global::A.HUJ.J(187162);

        internal static string Magic187167 => global::A.HUJ.J(187167);

        internal static string Magic187172 => global::A.HUJ.J(187172);

        internal static string Magic187177 => global::A.HUJ.J(187177);

        internal static string Magic187182 => global::A.HUJ.J(187182);

        internal static string Magic187187 => global::A.HUJ.J(187187);

        internal static string Magic216948 => global::A.HUJ.J(216948);

        internal static string Magic216953 => global::A.HUJ.J(216953);

        internal static string Magic216988 => global::A.HUJ.J(216988);

        internal static string Magic217025 => global::A.HUJ.J(217025);

        internal static string Magic217062 => global::A.HUJ.J(217062);

        internal static string Magic217095 => global::A.HUJ.J(217095);

        internal static string Magic217134 => global::A.HUJ.J(217134);

        internal static string Magic217173 => global::A.HUJ.J(217173);

        internal static string Magic217210 => global::A.HUJ.J(217210);

        internal static string Magic217241 => global::A.HUJ.J(217241);

        internal static string Magic217270 => global::A.HUJ.J(217270);

        internal static string Magic217309 => global::A.HUJ.J(217309);

        internal static string Magic217318 => global::A.HUJ.J(217318);
    }
}
