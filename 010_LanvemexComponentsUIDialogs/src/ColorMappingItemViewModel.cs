/*
 * Pairs one image color with the key it is mapped to, and keeps that key in step with a color
 * selection controller taken from dependency injection. The constructor configures and initializes
 * the controller, preselects the current key, and then subscribes to its change event. A later
 * user choice in the controller flows into MappedKey and, if the key differs, raises
 * MappingChange. ColorTypes wraps the same controller in a one-element list so a combo box column
 * can bind to it as its items source. Cleanup detaches from the controller and cleans it up.
 */
using Lanvemex.Components.Data;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.UI.UserControls;
using System;
using System.Collections.Generic;

namespace Lanvemex.Components.UI.Dialogs
{
    public class ColorMappingItemViewModel : BindingBase, ICleanup
    {
        private Key16 mappedKey;

        public ColorMappingItemViewModel(DataColor dataColor, Key16 mappedKey)
        {
            DataColor = dataColor;
            // This runs before any MappingChange subscriber can exist, so this first assignment
            // notifies nobody.
            MappedKey = mappedKey;

            ColorSelection = DependencyInjectionFactory.GetInstance<IAllColorTypesColorSelectionController>();
            ColorSelection.ShowEmptyColor = false;
            ColorSelection.ShowYarnColor = true;
            ColorSelection.ShowPlatingColor = true;
            ColorSelection.ShowPlatingColorsAsSimpleList = true;
            ColorSelection.Init();

            // The key is set before subscribing, so any change notification caused by this
            // assignment never reaches OnColorSelectionChanged.
            ColorSelection.SelectedKey = MappedKey;
            ColorSelection.SelectedColorChanged += OnColorSelectionChanged;

            ColorTypes = new List<IAllColorTypesColorSelectionController>() { ColorSelection };
        }

        public event EventHandler MappingChange;

        /// <summary>
        /// This always returns ColorSelection, and assignments through it have no effect.
        /// </summary>
        public IAllColorTypesColorSelectionController SelectedColorTypes
        {
            get
            {
                return ColorSelection;
            }
            set
            {
                //nothing to do here
            }
        }

        public IAllColorTypesColorSelectionController ColorSelection { get; set; }

        public IList<IAllColorTypesColorSelectionController> ColorTypes { get; set; }

        public DataColor DataColor { get; }

        public Key16 MappedKey
        {
            get
            {
                return mappedKey;
            }

            set
            {
                // An equal key is ignored, so reselecting the same key raises no MappingChange.
                if (!MappedKey.Equals(value))
                {
                    mappedKey = value;

                    OnMappingChange();
                }
            }
        }

        public void Cleanup()
        {
            ColorSelection.SelectedColorChanged -= OnColorSelectionChanged;
            ColorSelection.Cleanup();
        }

        private void OnColorSelectionChanged(object sender, EventArgs e)
        {
            MappedKey = ColorSelection.SelectedKey;
        }

        private void OnMappingChange()
        {
            MappingChange?.Invoke(this, EventArgs.Empty);
        }
    }
}
