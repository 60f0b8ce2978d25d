/*
 * Builds the selectable list of stitch-length sources, one JacquardUseOfStitchLengthItemViewModel
 * per enum member, and sets the repository's DisplayName through the translation table.
 */
using System;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.UI;

namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// Static repository for <see cref="JacquardUseOfStitchLength"/>
    /// </summary>
    public class JacquardUseOfStitchLengthViewModel : StaticRepository<IJacquardUseOfStitchLengthItemViewModel, JacquardUseOfStitchLength>, IJacquardUseOfStitchLengthViewModel
    {
        #region Constuct

        public JacquardUseOfStitchLengthViewModel()
        {
            InternalItems = new AsyncObservableCollection<IJacquardUseOfStitchLengthItemViewModel>();

            // Enum.GetValues returns the members sorted by underlying value, so that is the order
            // in which the entries are listed.
            foreach (JacquardUseOfStitchLength jacquardUseColors in Enum.GetValues(typeof(JacquardUseOfStitchLength)))
            {
                InternalItems.Add(CreateNewItem(jacquardUseColors));
            }
        }
        #endregion

        internal sealed override IJacquardUseOfStitchLengthItemViewModel CreateNewItem(JacquardUseOfStitchLength value)
        {
            return new JacquardUseOfStitchLengthItemViewModel(value);
        }

        /// <summary>
        /// Unlike the empty overrides in the sibling repositories, this one fills DisplayName
        /// through a TranslationManager lookup.
        /// </summary>
        protected override void SetBaseInformation()
        {
            DisplayName = Lanvemex.Translation.TranslationManager.Translation[string.Empty].ToString();
        }
    }
}
