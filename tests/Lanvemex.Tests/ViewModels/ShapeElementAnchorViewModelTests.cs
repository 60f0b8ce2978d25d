/*
 * Drives ShapeElementAnchorViewModel with a hand-written anchor. Each write of the anchor's
 * PositionElement records whether a transaction was open and raises Changed for that property.
 * Setting X on the view model must write the new position with Y kept, inside a transaction. The
 * view model must then raise PropertyChanged for the position and both coordinates. Because those
 * notifications come from a pool task, they are gathered in a blocking collection and drained with
 * a timeout.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Xml.Linq;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.ViewModelFactory;
using Xunit;

namespace Lanvemex.Tests.ViewModels
{
    /// <summary>
    /// A shape element's anchor view model (the shape element view model itself sits on
    /// RepositoryBase, whose WPF colour doesn't load under Mono). The anchor's own class isn't built
    /// yet, so the anchor is a recording double.
    /// </summary>
    public class ShapeElementAnchorViewModelTests
    {
        private sealed class Anchor : IShapeElementAnchorRef
        {
            /// <summary>
            /// One entry per PositionElement write, in write order; the object initializer in the
            /// test adds the first entry.
            /// </summary>
            public readonly List<bool> WritesInTransaction = new List<bool>();
            private Position<double> positionElement;

            public event EventHandler<EventArgs<ShapeElementAnchorRefProperties>> Changed;

            public Position<double> PositionElement
            {
                get
                {
                    return positionElement;
                }

                set
                {
                    // Read before the value changes, so each entry tells whether that particular
                    // write happened inside a transaction.
                    WritesInTransaction.Add(DependencyInjectionFactory.GetInstance<ITransactionManager>().IsTransactionOpened);
                    positionElement = value;
                    // Raised only after the value is stored, so a handler reading PositionElement
                    // sees the new position.
                    Changed?.Invoke(this, new EventArgs<ShapeElementAnchorRefProperties>(ShapeElementAnchorRefProperties.PositionElement));
                }
            }

            public UnionKeyOrId LineKeyBase { get; set; }

            public UnionKeyOrId LineKeyElement { get; set; }

            public ShapeDocking DockingTypeBase { get; set; }

            public ShapeDocking DockingTypeElement { get; set; }

            public Position<int> PositionElementAbsolutStitches { get; set; }

            public void CopyTo(IShapeElementAnchorRef target)
            {
            }

            public XElement Save(IStorageSchema schema, XElement targetNode) => targetNode;

            public bool Load(XElement node) => true;

            public void Process(IDataTaskRef dataTaskRef, ProcessType processType)
            {
            }
        }

        [Fact]
        public void MovingTheElementInXKeepsItsYInOneTransactionAndShowsThePosition()
        {
            var anchor = new Anchor { PositionElement = new Position<double>(1, 2) };
            var viewModel = new ShapeElementAnchorViewModel(null, anchor);
            // The view model raises PropertyChanged on a pool task.
            var shown = new BlockingCollection<string>();
            viewModel.PropertyChanged += (sender, e) => shown.Add(e.PropertyName);

            viewModel.PositionElementX = 5;

            Assert.Equal(new Position<double>(5, 2), anchor.PositionElement);
            // The first false comes from the object initializer's write; the true comes from the
            // view model's write, which therefore ran inside an open transaction.
            Assert.Equal(new[] { false, true }, anchor.WritesInTransaction);
            var names = new HashSet<string>();
            // Stops once three distinct names have arrived or a take waits 5000 ms in vain;
            // repeated names don't count because the set keeps each one once.
            while (names.Count < 3 && shown.TryTake(out string name, 5000))
            {
                names.Add(name);
            }

            Assert.Equal(new HashSet<string> { "PositionElement", "PositionElementX", "PositionElementY" }, names);
        }
    }
}
