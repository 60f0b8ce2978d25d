/*
 * Builds the selectable list of Jacquard picture sides, one JacquardPictureSideItemViewModel per
 * enum member, and sets the repository's DisplayName through the translation table.
 */
using System;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.UI;

namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// Static repository for <see cref="JacquardPictureSide"/>
    /// </summary>
    public class JacquardPictureSideViewModel : StaticRepository<IJacquardPictureSideItemViewModel, JacquardPictureSide>, IJacquardPictureSideViewModel
    {
        #region Constuct

        public JacquardPictureSideViewModel()
        {
            InternalItems = new AsyncObservableCollection<IJacquardPictureSideItemViewModel>();

            // The members come in ascending order of underlying value, which is the order shown.
            foreach (JacquardPictureSide jacquardPictureSide in Enum.GetValues(typeof(JacquardPictureSide)))
            {
                InternalItems.Add(CreateNewItem(jacquardPictureSide));
            }
        }
        #endregion

        internal sealed override IJacquardPictureSideItemViewModel CreateNewItem(JacquardPictureSide value)
        {
            return new JacquardPictureSideItemViewModel(value);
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
