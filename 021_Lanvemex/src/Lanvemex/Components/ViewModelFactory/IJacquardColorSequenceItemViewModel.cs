/*
 * Declares one bindable entry of a jacquard color sequence: it adds position, relief flag, color,
 * tooltip and front and rear stitch-length choices, and compares for equality against the
 * underlying IJacquardColorSequenceRw.
 */
using System;
using System.ComponentModel;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.ViewModelFactory
{
    public interface IJacquardColorSequenceItemViewModel : IRepositoryBindingBase, INotifyPropertyChanged, IJacquardColorSequenceRw, IEquatable<IJacquardColorSequenceRw>
    {
        bool IsRelief { get; }
        int Position { get; }
        /// <summary>
        /// Front and rear stitch lengths are chosen separately as table item view models, both
        /// settable.
        /// </summary>
        ITableItemStitchLengthViewModel SelectedStitchLengthFrontItem { get; set; }
        ITableItemStitchLengthViewModel SelectedStitchLengthRearItem { get; set; }
        DataColor Color { get; }
        string ColorToolTip { get; }
    }
}
