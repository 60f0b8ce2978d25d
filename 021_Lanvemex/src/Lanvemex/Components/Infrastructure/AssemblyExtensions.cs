using System.Reflection;

namespace Lanvemex.Components.Infrastructure
{
    /// <summary>
    /// Helpers for assembly names.
    /// </summary>
    public static class AssemblyExtensions
    {
        /// <summary>
        /// Formats the full qualified name of an assembly of this product from its simple name:
        /// the version, culture and public key token are those of the assembly holding this class.
        /// </summary>
        /// <param name="assemblyName">The simple name of the assembly.</param>
        /// <returns>The full qualified name, as <see cref="Assembly.Load(string)"/> takes it.</returns>
        public static string FormatFullQualifiedName(string assemblyName)
        {
            var name = new AssemblyName(typeof(AssemblyExtensions).Assembly.FullName) { Name = assemblyName };
            return name.FullName;
        }
    }
}
