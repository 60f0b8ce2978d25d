/*
 * Records each change kind that an ObservableHashSet raises and checks that a call which changes
 * nothing raises no event.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Xunit;

namespace Lanvemex.Tests.Infrastructure
{
    public class ObservableHashSetTests
    {
        [Fact]
        public void ChangesAreReportedOncePerRealChange()
        {
            var set = new ObservableHashSet<int>();
            var changes = new List<ObservableEventArgs.ObservableChangeType>();
            set.Changed += (sender, e) => changes.Add(e.ChangeType);

            Assert.True(set.Add(1));
            // A duplicate Add returns false and raises nothing.
            Assert.False(set.Add(1));
            set.Add(2);
            set.Add(3);
            // Removing an absent value returns false with no event.
            Assert.False(set.Remove(7));
            Assert.True(set.Remove(1));
            Assert.Equal(0, set.RemoveWhere(i => i > 10));
            // Two elements (2 and 3) match, yet one Removed event is expected for the whole call.
            Assert.Equal(2, set.RemoveWhere(i => i > 1));

            Assert.Equal(new[]
            {
                ObservableEventArgs.ObservableChangeType.Added,
                ObservableEventArgs.ObservableChangeType.Added,
                ObservableEventArgs.ObservableChangeType.Added,
                ObservableEventArgs.ObservableChangeType.Removed,
                ObservableEventArgs.ObservableChangeType.Removed,
            }, changes.ToArray());
        }
    }
}
