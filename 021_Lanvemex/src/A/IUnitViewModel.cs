/*
 * Defines the change-notifying contract a view binds to for one unit: display text, run state and
 * time, evidence messages and settable status flags.
 */
namespace A {
    public interface IUnitViewModel : System.ComponentModel.INotifyPropertyChanged {

        string UnitName { get; }
        string BinaryFilename { get; }
        string UnitTooltip { get; }
        bool IsPauseBeforeRule { get; set; }
        bool IsExpand { get; }
        bool IsTechnic { get; }
        LAJ CurrentState { get; }
        System.TimeSpan? RunTime { get; }
        bool IsSkipped { get; set; }
        System.Collections.Generic.IEnumerable<Lanvemex.Components.Infrastructure.IEvidenceMessageBase> Messages { get; }
        /// <summary>
        /// These activity flags are independent setters; nothing here keeps them opposite.
        /// </summary>
        bool IsUnitActive { get; set; }
        bool IsUnitInactive { get; set; }
        bool IsUnitRun { get; set; }
        bool IsUnitRunTempData { get; set; }

        void Reset();

        bool CanExecute();

        void Refresh();
    }
}
