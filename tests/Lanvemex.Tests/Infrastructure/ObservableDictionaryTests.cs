/*
 * Records each change kind that an ObservableDictionary raises and checks that only real changes
 * are reported.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Xunit;

namespace Lanvemex.Tests.Infrastructure
{
    public class ObservableDictionaryTests
    {
        [Fact]
        public void ChangesAreReportedOnlyWhenTheyHappen()
        {
            var dictionary = new ObservableDictionary<string, int>();
            var changes = new List<ObservableEventArgs.ObservableChangeType>();
            dictionary.Changed += (sender, e) => changes.Add(e.ChangeType);

            dictionary.Add("a", 1);
            // Setting an existing key through the indexer is reported as Added, the second entry
            // expected below.
            dictionary["a"] = 2;
            // Removing a missing key returns false and raises nothing.
            Assert.False(dictionary.Remove("missing"));
            Assert.True(dictionary.Remove("a"));
            // The first Add of "b" raises Added; the duplicate Add throws and adds no event.
            Assert.Throws<System.ArgumentException>(() => { dictionary.Add("b", 1); dictionary.Add("b", 2); });

            Assert.Equal(new[]
            {
                ObservableEventArgs.ObservableChangeType.Added,
                ObservableEventArgs.ObservableChangeType.Added,
                ObservableEventArgs.ObservableChangeType.Removed,
                ObservableEventArgs.ObservableChangeType.Added,
            }, changes.ToArray());
        }
    }
}
