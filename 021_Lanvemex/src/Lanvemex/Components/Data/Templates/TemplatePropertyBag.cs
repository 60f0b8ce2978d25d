using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Lanvemex.Components.Data.PatternData;

namespace Lanvemex.Components.Data.Templates
{
    /// <summary>
    /// The property bag through which the templates 62 to 64 set their short-named values (a
    /// setting with <c>SetS</c>, a field with <c>SetF</c>) on a shape, its items and their entries:
    /// each object keeps what is set under its key and hands it back.
    /// </summary>
    public static class TemplatePropertyBag
    {
        private static readonly ConditionalWeakTable<IDataContractRef, Dictionary<string, object>> bags =
            new ConditionalWeakTable<IDataContractRef, Dictionary<string, object>>();

        public static void SetS(this IDataContractRef owner, string key, object value) => bags.GetOrCreateValue(owner)[key] = value;

        public static void SetF(this IDataContractRef owner, string key, object value) => bags.GetOrCreateValue(owner)[key] = value;

        /// <summary>
        /// Gets the value set under the key, or null.
        /// </summary>
        public static object Get(IDataContractRef owner, string key) =>
            bags.TryGetValue(owner, out var bag) && bag.TryGetValue(key, out var value) ? value : null;
    }
}
