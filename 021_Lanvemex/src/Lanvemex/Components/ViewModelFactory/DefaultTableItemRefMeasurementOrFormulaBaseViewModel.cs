/*
 * Concrete view model for a table reference to a measurement or formula, built on the generic
 * reference base with the item type fixed. Every property is a plain auto-property whose setter
 * raises no change notification. The size-specific data methods keep no state, so what the
 * collection properties return depends only on what was last assigned to them.
 */
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.UI;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace Lanvemex.Components.ViewModelFactory
{
    public class DefaultTableItemRefMeasurementOrFormulaBaseViewModel : DefaultTableItemRefBaseViewModel<ITableItemRefMeasurementOrFormulaBase>, ITableItemRefMeasurementOrFormulaBaseViewModel
    {
        #region public

        #region public constructors
        public DefaultTableItemRefMeasurementOrFormulaBaseViewModel() { }
        #endregion

        #region public properties

        public ISizeSpecificMeasurementOrFormulaViewModel CurrentSizeSpecificMeasurementOrFormula { get; set; }
        public String Description { get; set; }
        public String DescriptionWithoutTranslation { get; set; }
        public String DisplayIndex { get; set; }
        public Int32 Index { get; set; }
        public Boolean IsFormula { get; set; }
        public Boolean IsMeasurement { get; set; }
        public DataColor ItemColor { get; set; }
        public IShapeDataViewModel ShapeDataViewModel { get; set; }
        public Guid ShapeTypeControlId { get; set; }
        /// <summary>
        /// Independent of SizeSpecificMeasurementOrFormulaDataCollection; setting one does not
        /// update the other.
        /// </summary>
        public ReadOnlyObservableCollection<ISizeSpecificMeasurementOrFormulaViewModel> SizeSpecificMeasurementOrFormulaCollection { get; set; }
        public IEnumerable<ISizeSpecificMeasurementOrFormulaData> SizeSpecificMeasurementOrFormulaDataCollection { get; set; }
        #endregion

        #region public methods
        /// <summary>
        /// Ignores the value, so nothing is added to either collection.
        /// </summary>
        public void AddSizeSpecificMeasurementOrFormulaData(ISizeSpecificMeasurementOrFormulaData value)
        {
        }

        /// <summary>
        /// Clears nothing; both collection properties keep whatever was assigned.
        /// </summary>
        public void ClearAllSizeSpecificMeasurementOrFormulaData()
        {
        }

        /// <summary>
        /// Always returns null, so callers must handle a missing data object.
        /// </summary>
        public ISizeSpecificMeasurementOrFormulaData CreateSizeSpecificMeasurementOrFormulaData()
        {
            return null;
        }

        public IValidation MeasurementOrFormulaDescriptionValidation { get; set; }

        /// <summary>
        /// Always reports false, since nothing is ever stored here to remove.
        /// </summary>
        public Boolean RemoveSizeSpecificMeasurementOrFormulaData(ISizeSpecificMeasurementOrFormulaData value)
        {
            return false;
        }
        #endregion

        #endregion
    }
}
