using System.Xml.Linq;
using Lanvemex.Components.Data.PatternData.State;

namespace A
{
    /// <summary>
    /// The base of A's enum-valued control data (ControlDataTransferMultiSystem,
    /// ControlDataTransferCastingOffCombine), declared nowhere in the first commit: A's control data
    /// base under the names these classes call its members by, each handing on to that member.
    /// </summary>
    internal abstract class ControlDataEnumBase : ControlDataBase
    {
        protected ControlDataEnumBase()
        {
        }

        protected ControlDataEnumBase(bool isEmpty)
            : base(isEmpty)
        {
        }

        /// <summary>
        /// Whether a write goes to a copy: GetWriteable clones when it is set, as ControlDataBase's
        /// GetWriteable does when IsWriteable is set.
        /// </summary>
        public bool IsReadOnly => IsWriteable;

        /// <summary>
        /// A copy of the control data (ControlDataBase.LanvemexClone).
        /// </summary>
        public IControlDataBaseRw Clone() => LanvemexClone();

        /// <summary>
        /// Called by every setter after it stored a value: the control data holds a value, so it
        /// is no longer empty (as A's other control data set IsEmpty = false in their setters).
        /// </summary>
        protected void OnDataChanged(bool hasValue)
        {
            IsEmpty = !hasValue;
        }

        /// <summary>
        /// Writes the template and empty attributes (ControlDataBase.SaveTemplateAttributes).
        /// </summary>
        protected void SaveBase(int version, XElement targetNode) => SaveTemplateAttributes(version, targetNode);

        /// <summary>
        /// Reads the empty attribute (ControlDataBase.LoadTemplateAttributes).
        /// </summary>
        protected void LoadBase(int version, XElement node) => LoadTemplateAttributes(version, node);
    }
}
