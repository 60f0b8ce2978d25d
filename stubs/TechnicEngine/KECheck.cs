// Stand-in for the technique engine's knitting element check (IKECheck): the connection point
// check that may change an element. It finds nothing and leaves the element as it is.
using System.Collections.Generic;
using System.Linq;
using Lanvemex.Components.Data.PatternData.KnittingElement;
using Lanvemex.Components.Technic;

namespace Lanvemex.TechnicEngine
{
    public sealed class KECheck : IKECheck
    {
        public IKnittingElementData KnittingElement { get; set; }

        /// <summary>Answers that the element was not changed.</summary>
        public bool Check(bool showMismatchMessages = true)
        {
            return false;
        }

        /// <summary>Finds no connection points and answers that the element was not changed.</summary>
        public bool CheckWithConnectionPointList(out IEnumerable<IConnectionPointInfo> allCpInfos, bool doCreateErrorMessages = true)
        {
            allCpInfos = Enumerable.Empty<IConnectionPointInfo>();
            return false;
        }
    }
}
