/*
 * Finds knitting element hosts whose referenced element has a newer version in the allocation
 * table. A presenter check fills one shared list under a lock, which the property then copies out,
 * so the property reflects only the latest check; the Begin method runs that check on a task.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data.IO.KnittingElements;
using Lanvemex.Components.Data.PatternData.KnittingElement;

namespace Lanvemex.Vision
{
    internal sealed class UBA : IKeOutOfDateVerify
    {
        private readonly List<IKnittingElementHost> _outOfDateHosts = new List<IKnittingElementHost>();

        public bool IsKnittingElementInDatabaseUpToDate(IKnittingElementHost host)
        {
            if (host.KnittingElementId == null)
            {
                throw new Exceptions.DataIntegrity("Cannot check whether knitting element host is up-to-date since it does not have a referenced knitting element id");
            }

            // A table entry that is not an IFatKnittingElement yields null here, and the host is
            // then not reported.
            var element = Lanvemex.DependencyInjectionFactory
                .GetInstance<IKnittingElementAllocationTable>()[host.KnittingElementId.Value] as IFatKnittingElement;

            if (element == null)
            {
                return false;
            }

            var referencedVersion = host.KnittingElementId.Value.Version;
            // True only for a strictly higher stored version: stored 5 against referenced 4 gives
            // true, while 4 against 4 gives false.
            return element.ElementId.Value.Version > referencedVersion;
        }

        public bool AreKnittingElementInDatabaseOutOfDate(IKnittingElementsDataPresenter presenter)
        {
            lock (_outOfDateHosts)
            {
                // Emptied first so hosts from an earlier check do not remain.
                _outOfDateHosts.Clear();

                // Iterates a snapshot array of the presenter's hosts.
                foreach (IKnittingElementHost host in presenter.KnittingElementHosts.ToArray())
                {
                    if (IsKnittingElementInDatabaseUpToDate(host))
                    {
                        // Remote is newer.
                        _outOfDateHosts.Add(host);
                    }
                }

                return _outOfDateHosts.Count > 0;
            }
        }

        public IKnittingElementHost[] OutOfDateKnittingElementHosts
        {
            get
            {
                lock (_outOfDateHosts)
                {
                    // Returns a copy, so a later check does not change what callers hold.
                    return _outOfDateHosts.ToArray();
                }
            }
        }

        public Task<bool> BeginAreKnittingElementInDatabaseOutOfDate(IKnittingElementsDataPresenter presenter)
        {
            return Task.Factory.StartNew(() => AreKnittingElementInDatabaseOutOfDate(presenter));
        }
    }
}
