/*
 * Supplies error description texts as static string properties. Each read is a fresh lookup of its
 * key in one ResourceManager over this assembly's embedded resources, resolved for the current UI
 * culture. Several descriptions are split into a text and a matching _part2 key, which are two
 * separate lookups.
 */
namespace Lanvemex.Components.Infrastructure.Properties
{
    using global::System.Resources;

    /// <summary>
    /// The error descriptions of StandardExceptions, read from Resources.resx.
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// Keyed by the full name of the embedded Resources resource; typeof(Resources).Assembly
        /// picks the assembly that holds it.
        /// </summary>
        private static readonly ResourceManager ResourceManager = new ResourceManager("Lanvemex.Components.Infrastructure.Properties.Resources", typeof(Resources).Assembly);

        internal static string ErrorDescription_ContractFailureException => ResourceManager.GetString("ErrorDescription_ContractFailureException");
        /// <summary>
        /// Independent of the line above: one of the pair can be missing while the other is found,
        /// which gives null for that part only.
        /// </summary>
        internal static string ErrorDescription_ContractFailureException_part2 => ResourceManager.GetString("ErrorDescription_ContractFailureException_part2");
        internal static string ErrorDescription_GrasperRecipe_Process_InvalidNumberGraspers => ResourceManager.GetString("ErrorDescription_GrasperRecipe_Process_InvalidNumberGraspers");
        internal static string ErrorDescription_ArgumentNullReferenceException => ResourceManager.GetString("ErrorDescription_ArgumentNullReferenceException");
        internal static string ErrorDescription_ArgumentNullReferenceException_part2 => ResourceManager.GetString("ErrorDescription_ArgumentNullReferenceException_part2");
        internal static string ErrorDescription_ArgumentTypeException => ResourceManager.GetString("ErrorDescription_ArgumentTypeException");
        internal static string ErrorDescription_ArgumentTypeException_part2 => ResourceManager.GetString("ErrorDescription_ArgumentTypeException_part2");
        internal static string ErrorDescription_MissingHelpTopicException => ResourceManager.GetString("ErrorDescription_MissingHelpTopicException");
        internal static string ErrorDescription_KeyNotFoundException => ResourceManager.GetString("ErrorDescription_KeyNotFoundException");
        internal static string ErrorDescription_KeyNotFoundException_part2 => ResourceManager.GetString("ErrorDescription_KeyNotFoundException_part2");
    }
}
