/*
 * Declares the bindable editor for one jacquard table item. It holds two color sequences addressed
 * by JacquardColorSequenceNumber, picture-side, color-use and stitch-length sub view models with
 * their selections, offsets and an error state. The sequence methods create, add, remove, move and
 * compare entries. ICleanup marks it as needing teardown, and further methods select or remove the
 * jacquard in the pattern.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.ViewModelFactory
{
    public interface IJacquardItemViewModel : ITableRepositoryItem, IRepositoryItem,
        IRepositoryBindingBase, INotifyPropertyChanged, ITableItemJacquardRw, Lanvemex.Components.Infrastructure.ICleanup
    {
        /// <summary>
        /// Error state typed by the Business layer's JacquardErrorState.
        /// IJacquardViewModel.GetErrorText turns such a value into text.
        /// </summary>
        Business.JacquardErrorState ErrorState { get; }
        /// <summary>
        /// FirstColorSequence and SecondColorSequence are read-only enumerables. Changes go through
        /// the sequence methods below, which take a JacquardColorSequenceNumber.
        /// </summary>
        IEnumerable<IJacquardColorSequenceItemViewModel> FirstColorSequence { get; }
        int IndexOfReliefColorSecondSequence { get; }
        bool IsPictureSideBackEnable { get; set; }
        bool IsPictureSideFrontAndBackEnable { get; set; }
        bool IsPictureSideFrontEnable { get; set; }
        ITableItemJacquard Item { get; }

        IJacquardPictureSideViewModel JacquardPictureSideViewModel { get; }
        string JacquardStatusText { get; }
        IJacquardUseColorsViewModel JacquardUseColorsViewModel { get; }
        IJacquardUseOfStitchLengthViewModel JacquardUseOfStitchLengthViewModel { get; }
        /// <summary>
        /// Bounds on the number of colors, exposed read-only.
        /// </summary>
        int MaximalColorsCount { get; }
        int MinimalColorsCount { get; }
        int OffsetX { get; set; }
        int OffsetY { get; set; }
        IEnumerable<IJacquardColorSequenceItemViewModel> SecondColorSequence { get; }
        IJacquardPictureSideItemViewModel SelectedPictureSideItem { get; set; }
        IJacquardUseOfStitchLengthItemViewModel SelectedStitchLengthUsageItem { get; set; }
        IJacquardUseColorsItemViewModel SelectedUseColorsItem { get; set; }

        /// <summary>
        /// CreateNewColorSequenceItem takes no sequence argument, so placing a new item into a
        /// sequence is this separate call.
        /// </summary>
        void AddColorSequenceItem(JacquardColorSequenceNumber sequenceNumber, IJacquardColorSequenceItemViewModel item);
        IJacquardColorSequenceItemViewModel CreateNewColorSequenceItem();
        /// <summary>
        /// Compares a list of color keys with one chosen sequence, returning true or false.
        /// </summary>
        bool EqualsColors(IList<Key16> colors, JacquardColorSequenceNumber colorSequence);
        IEnumerable<IJacquardColorSequenceItemViewModel> GetColorSequence(JacquardColorSequenceNumber sequenceNumber);
        /// <summary>
        /// Moves source to target within the one sequence given.
        /// </summary>
        void MoveJacquardSequence(JacquardColorSequenceNumber sequenceNumber, IJacquardColorSequenceItemViewModel source, IJacquardColorSequenceItemViewModel target);
        /// <summary>
        /// Returns a bool rather than throwing, so callers can tell whether the item was removed.
        /// </summary>
        bool RemoveColorSequenceItem(JacquardColorSequenceNumber sequenceNumber, IJacquardColorSequenceItemViewModel item);
        void InitColorsFromSelection(IList<Key16> selectedColors);
        void SelectedJacquardInPattern();
        void RemoveJacquard();
    }
}
