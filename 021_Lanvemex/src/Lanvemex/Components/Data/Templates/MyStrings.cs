/*
 * Holds static text resources as read-only properties that the article templates read by name.
 * Every property is expression-bodied, so each read runs its getter anew; the class keeps no
 * state, and reads may happen in any order or from any thread.
 */
namespace Lanvemex.Components.Data.Templates
{
    /// <summary>
    /// The text resources that templates 20 and 21 read their article data from (the table key, the
    /// size list's Guid, flags, names and the concrete dimensions' values and codes). Each entry is
    /// empty, so a template stops at its first conversion.
    /// </summary>
    internal static class MyStrings
    {
        /// <summary>
        /// Each member is a static property, not a const, so it cannot serve as a case label, an
        /// attribute argument or an optional parameter's default. Reading it needs no instance and
        /// has no side effect.
        /// </summary>
        internal static string AluRad1A => string.Empty;

        internal static string AluRad1AEco => string.Empty;

        internal static string BezeichnungALU => string.Empty;

        internal static string BezeichnungALUECO => string.Empty;

        internal static string BezeichnungBRUN => string.Empty;

        internal static string BezeichnungBRUNAECO => string.Empty;

        internal static string DarstellungBestellkennzeichnung => string.Empty;

        internal static string FastCanceledDocu => string.Empty;

        internal static string FlHRAD2AECO => string.Empty;

        internal static string FlHRAD2AECO0 => string.Empty;

        internal static string GleichheitsZeichen => string.Empty;

        internal static string HochDruck2 => string.Empty;

        internal static string HochDruckFrei => string.Empty;

        internal static string III => string.Empty;

        internal static string ListOfSizesFemalePumpsRadialSealingName => string.Empty;

        internal static string Zeitschriftennummer2017 => string.Empty;

        /// <summary>
        /// The underscore-prefixed members run without gaps from _35 to _58 and then go on with
        /// _709, _725, _755 and __001. Each is read on its own, so renaming or removing one affects
        /// only the callers that name it.
        /// </summary>
        internal static string _35 => string.Empty;

        internal static string _36 => string.Empty;

        internal static string _37 => string.Empty;

        internal static string _38 => string.Empty;

        internal static string _39 => string.Empty;

        internal static string _40 => string.Empty;

        internal static string _41 => string.Empty;

        internal static string _42 => string.Empty;

        internal static string _43 => string.Empty;

        internal static string _44 => string.Empty;

        internal static string _45 => string.Empty;

        internal static string _46 => string.Empty;

        internal static string _47 => string.Empty;

        internal static string _48 => string.Empty;

        internal static string _49 => string.Empty;

        internal static string _50 => string.Empty;

        internal static string _51 => string.Empty;

        internal static string _52 => string.Empty;

        internal static string _53 => string.Empty;

        internal static string _54 => string.Empty;

        internal static string _55 => string.Empty;

        internal static string _56 => string.Empty;

        internal static string _57 => string.Empty;

        internal static string _58 => string.Empty;

        internal static string _709 => string.Empty;

        internal static string _725 => string.Empty;

        internal static string _755 => string.Empty;

        /// <summary>
        /// __001 has two leading underscores and is a separate member from the single-underscore
        /// run above it.
        /// </summary>
        internal static string __001 => string.Empty;

        internal static string x1AEco => string.Empty;

        internal static string x2A => string.Empty;
    }
}
