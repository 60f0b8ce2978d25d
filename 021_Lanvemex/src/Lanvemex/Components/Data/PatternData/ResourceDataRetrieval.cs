/*
 * Holds one transaction manager, taken from the dependency injection factory when the type is
 * initialized, in a public static field.
 */
using System.Diagnostics.CodeAnalysis;

namespace Lanvemex.Components.Data.PatternData
{
  [SuppressMessage("ReSharper", "InconsistentNaming")]
  internal static class ResourceDataRetrieval
  {
    #region Instance

    public static ITransactionManager Instance = DependencyInjectionFactory.GetInstance<ITransactionManager>();

    #endregion
  }
}
