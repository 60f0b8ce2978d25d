namespace Lanvemex.Components.ViewModelFactory
{
    using Lanvemex.Components.Data;
    using Lanvemex.Components.Data.PatternData.Tables;
    using System;
    using System.ComponentModel;

    /// <summary>
    /// The dimension between two grading points is scaled by Factor and shifted by Offset.
    /// </summary>
    public interface IConcreteDimensioningViewModel : IRepositoryItem,
        IRepositoryBindingBase,
        INotifyPropertyChanged
    {
        IConcreteDimensioningData ConcreteDimensioningData { get; }
        Key16 EndGradingPointKey { get; set; }
        ITableItemGradingPointViewModel EndGradingPointViewModel { get; }
        /// <summary>
        /// For example, a measured 40 with Factor 0.5 and Offset 2 gives 22.
        /// </summary>
        double Factor { get; set; }
        double Offset { get; set; }

        /// <summary>
        /// Gets or sets the view the dimensioning is shown in, which the shape link logic hands on
        /// to a dimensioning it creates (kept as set).
        /// </summary>
        Lanvemex.Components.Business.ViewType ViewType { get; set; }
        Key16 StartGradingPointKey { get; set; }
        ITableItemGradingPointViewModel StartGradingPointViewModel { get; }
        bool IsMasterDimension { get; set; }

        event EventHandler<EventArgs<ConcreteDimensioningDataProperties>> ItemChanged;

	    ITableItemDimensioningViewModel TableItemDimensioningViewModel { get; }
        void Cleanup();

        /// <summary>
        /// Gets or sets whether the fabric piece business leaves this concrete dimensioning out when it moves the dimensionings of a cut side (kept as set).
        /// </summary>
        bool Ignore { get; set; }

        /// <summary>
        /// Gets or sets whether this concrete dimensioning only backs up another, so that it does not make a folding piece (kept as set).
        /// </summary>
        bool IsBackup { get; set; }
    }

}
