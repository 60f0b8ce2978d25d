using JetBrains.Annotations;
using System.Collections.ObjectModel;

namespace Lanvemex.Components.UI.ElleMex.Common.Extensions
{
  [PublicAPI]
  public static class ObservableCollection
  {
    /// <summary>
    /// Removes all the elements from the specific <see cref="ObservableCollection{T}" /> instance.
    /// </summary>
    /// <typeparam name="T">The type of elements in the collection.</typeparam>
    public static void RemoveAllSpecific<T>(this ObservableCollection<T> sourceCollection)
    {
      // Removes from the end one item at a time, so each removal raises its own Remove
      // notification instead of the single Reset that Clear raises.
      for (int i = (sourceCollection.Count - 1); i >= 0; i--)
      {
        sourceCollection.RemoveAt(i);
      }
    }
  }
}
