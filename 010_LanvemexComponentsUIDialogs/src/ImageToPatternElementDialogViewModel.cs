/*
 * Drives importing an image as a pattern element. Init loads the image through an
 * image-to-pattern-element business object from dependency injection, and on any failure shows a
 * translated error box and returns false. Otherwise it converts the image and builds one
 * ColorMappingItemViewModel per mapped color, plus the two grid columns that show them. Each
 * item's MappingChange leads to OnItemChanged, which hands the whole mapping back to the business
 * object and converts again, so the preview name, size and thumbnail follow every color choice. OK
 * adds the current element to the presenter and records its key, and Cleanup detaches from every
 * mapping item and cleans each one up.
 */
using Lanvemex.ExtensionMethods;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.PatternElement;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.UI.BasicControls.Controls.DataGrid;
using Lanvemex.Components.UI.Dialogs;
using Lanvemex.Components.UI.UserControls;
using Lanvemex.Translation;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Lanvemex.Components.UI.Dialogs
{
    public class ImageToPatternElementDialogViewModel : DialogViewModelBase
    {
        private IPatternElementData currentPatternElement;

        private IImageToPatternElement imageToPatternElementBusiness;

        private int patternElementHeight;

        private ImageSource patternElementImage;

        private string patternElementName;

        private int patternElementWidth;

        public IList<ColorMappingItemViewModel> Colors { get; set; }

        public ObservableCollection<NewColumnPropertyWrapper> Columns { get; set; }

        public IPatternElementData CurrentPatternElement
        {
            get
            {
                return currentPatternElement;
            }

            set
            {
                currentPatternElement = value;

                // A null element is stored, but it leaves name, size and image at their previous
                // values and raises no change for this property.
                if (CurrentPatternElement != null)
                {
                    PatternElementName = CurrentPatternElement.MetaData.Name;
                    PatternElementHeight = CurrentPatternElement.StateData.NrOfRows;
                    PatternElementWidth = CurrentPatternElement.StateData.NrOfNeedles;
                    // A new 256 by 256 thumbnail is created each time an element is set, which
                    // includes every reconversion after a mapping change.
                    PatternElementImage = CurrentPatternElement.StateData.CreateColorThumbnail(new Dimension<int>(256, 256));
                    OnAutoPropertyChanged();
                }
            }
        }

        public Key16? ImportedPatternElementKey { get; set; }

        public int PatternElementHeight
        {
            get
            {
                return patternElementHeight;
            }

            set
            {
                patternElementHeight = value;
                OnAutoPropertyChanged();
            }
        }

        public ImageSource PatternElementImage
        {
            get
            {
                return patternElementImage;
            }

            set
            {
                patternElementImage = value;
                OnAutoPropertyChanged();
            }
        }

        public string PatternElementName
        {
            get
            {
                return patternElementName;
            }

            set
            {
                patternElementName = value;
                OnAutoPropertyChanged();
            }
        }

        public int PatternElementWidth
        {
            get
            {
                return patternElementWidth;
            }

            set
            {
                patternElementWidth = value;
                OnAutoPropertyChanged();
            }
        }

        /// <summary>
        /// This is set by Init and used by OnOk, so OK relies on Init having succeeded.
        /// </summary>
        private IPatternElementsDataPresenter PatternElementsDataPresenter { get; set; }

        public override void Cleanup()
        {
            // Colors is still null if Init failed or never ran.
            if (Colors != null)
            {
                // This view model's handler is detached from every item first, and then each item
                // releases its color selection controller.
                Colors.ForEach(itm => { itm.MappingChange -= OnItemChanged; });
                Colors.ForEach(itm => itm.Cleanup());
            }
            base.Cleanup();
        }

        public bool Init(Uri imagePath, IPatternElementsDataPresenter patternElementsDataPresenter)
        {
            PatternElementsDataPresenter = patternElementsDataPresenter;

            // A fresh business instance is created on each Init. It holds the loaded image and the
            // color mapping that later conversions use.
            imageToPatternElementBusiness = DependencyInjectionFactory.GetInstance<IImageToPatternElement>();
            // Images with too few or more than 32 colors are rejected with the
            // ToManyColors result.
            imageToPatternElementBusiness.MaxColor = 32;
            ImageToPatternElementResult result = imageToPatternElementBusiness.LoadImage(imagePath);

            // Any result other than Success counts as failure; results with no case
            // here show an empty message.
            if (result != ImageToPatternElementResult.Success)
            {
                string errorMessageTitle = Translation["ImageToPatternElementDialog_ErrorMessageTitle"].ToString();
                string errorMessageContent = string.Empty;

                switch (result)
                {
                    case ImageToPatternElementResult.FileError:
                        errorMessageContent = Translation["ImageToPatternElementDialog_ErrorMessageContent_FileError"].ToString();
                        break;
                    case ImageToPatternElementResult.ToManyColors:
                        // The format string receives MaxColor, 32 here, as its only argument.
                        errorMessageContent = string.Format(Translation["ImageToPatternElementDialog_ErrorMessageContent_ToManyColors_WithMax"].ToString(), imageToPatternElementBusiness.MaxColor);
                        break;
                    case ImageToPatternElementResult.TemplateLoadError:
                        errorMessageContent = Translation["ImageToPatternElementDialog_ErrorMessageContent_TemplateLoadError"].ToString();
                        break;
                }

                // When this returns false, the dialog's Init also returns false and skips
                // InitViewModel.
                LanvemexMessageBox.Show(errorMessageContent, errorMessageTitle, MessageBoxButton.OK, MessageBoxImage.Error);

                return false;
            }

            // The CurrentPatternElement setter fills in the name, row and needle counts, and
            // thumbnail from the converted element.
            CurrentPatternElement = imageToPatternElementBusiness.ConvertImage();

            // One mapping item is built per entry of the business object's current ColorMapping.
            InitColors();
            CreateColumns();

            return true;
        }

        protected override bool OnOk()
        {
            // This adds the element from the latest conversion, so it reflects the mapping as last
            // chosen.
            PatternElementsDataPresenter.AddPatternElement(CurrentPatternElement);
            ImportedPatternElementKey = CurrentPatternElement.MetaData.Key;
            return true;
        }

        private void CreateColumns()
        {
            // This variable only serves as a typed target for the Property.NameOf lambdas that
            // build the binding paths below.
            ColorMappingItemViewModel dummyItem = null;

            // A new collection is created on each call.
            Columns = new ObservableCollection<NewColumnPropertyWrapper>();

            //Icon
            Columns.Add(new IconColumnPropertyWrapper(DataGridCellTemplate.IconTemplate)
            {
                Binding = Property.NameOf(() => dummyItem.DataColor.Brush),
                CellProperties =
                {
                    CanUserEdit = false
                },
                ColumnProperties =
                {
                    CanUserResize = false,
                    CanUserSort = false,
                    CanCopyContent = false,
                    TranslationToolTipKey = "ImageToPatternElementDialog_ColorColumnToolTip",
                    Width = new DataGridLength(34),
                    IsAvailableInHeaderContextMenu = false
                }
            });
            //all color types
            Columns.Add(new ComboBoxColumnPropertyWrapper(DataGridCellTemplate.ComboBoxCellTemplate)
            {
                Binding = Property.NameOf(() => dummyItem.SelectedColorTypes),
                ComboBoxIsDropDownOpenBindingPath = Property.NameOf(() => dummyItem.SelectedColorTypes.ViewModel.IsDropDownOpen),
                ComboBoxItemTemplateSelector = "ColorTemplateSelector",
                ItemsSourceBindingPath = Property.NameOf(() => dummyItem.ColorTypes),
                ShowComboBoxAsMultiline = true,
                ColumnProperties =
                {
                    HeaderIconResource = "YarnTypeTable16",
                    TranslationKey = "ImageToPatternElementDialog_YarnColorColumn",
                    TranslationToolTipKey = "ImageToPatternElementDialog_YarnColorColumnToolTip",
                }
            });
        }

        private void InitColors()
        {
            Colors = new List<ColorMappingItemViewModel>();
            foreach (KeyValuePair<System.Windows.Media.Color, Key16> mappingItem in imageToPatternElementBusiness.ColorMapping)
            {
                ColorMappingItemViewModel viewModelMappingItem = new ColorMappingItemViewModel(new DataColor(mappingItem.Key), mappingItem.Value);
                // The handler is subscribed after construction, so the constructor's own MappedKey
                // assignment does not trigger a reconversion.
                viewModelMappingItem.MappingChange += OnItemChanged;

                Colors.Add(viewModelMappingItem);
            }
        }

        private void OnItemChanged(object sender, EventArgs e)
        {
            // The whole mapping is rebuilt from all items in list order, not just from the sender,
            // and is handed over as a new list.
            var newColorMapping = Colors.Select(itm => new KeyValuePair<System.Windows.Media.Color, Key16>(itm.DataColor.Color, itm.MappedKey)).ToList();
            imageToPatternElementBusiness.ColorMapping = newColorMapping;
            // Reconverting replaces CurrentPatternElement, which refreshes the preview properties.
            CurrentPatternElement = imageToPatternElementBusiness.ConvertImage();
        }
    }
}
