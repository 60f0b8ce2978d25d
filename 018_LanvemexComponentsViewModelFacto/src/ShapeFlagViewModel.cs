/*
 * Repository of the shape flags that are offered as symbols. Unlike the enum-based repositories,
 * it does not enumerate ShapeFlags. It builds nine items, each made by passing ShapeFlags.None and
 * true to one ShapeFlagsEncoder setter. The collection keeps the order of the Add calls.
 */
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.UI;
using Lanvemex.Translation;

namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// Repository for shape flags.
    /// </summary>
    public class ShapeFlagViewModel : StaticRepository<IShapeFlagItemViewModel, ShapeFlags>, IShapeFlagViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ShapeFlagViewModel" /> class.
        /// </summary>
        public ShapeFlagViewModel()
        {
            // A new collection replaces InternalItems before any item is added.
            InternalItems = new AsyncObservableCollection<IShapeFlagItemViewModel>();

            // Each item starts from ShapeFlags.None, so ShapeFlagItemViewModel takes its text and
            // icon from the branch for this one flag.
            InternalItems.Add(CreateNewItem(ShapeFlagsEncoder.SetDockingLeft(ShapeFlags.None, true)));
            InternalItems.Add(CreateNewItem(ShapeFlagsEncoder.SetDockingRight(ShapeFlags.None, true)));

            InternalItems.Add(CreateNewItem(ShapeFlagsEncoder.SetSuspendUp(ShapeFlags.None, true)));
            InternalItems.Add(CreateNewItem(ShapeFlagsEncoder.SetSuspendDown(ShapeFlags.None, true)));

            InternalItems.Add(CreateNewItem(ShapeFlagsEncoder.SetGore(ShapeFlags.None, true)));
            InternalItems.Add(CreateNewItem(ShapeFlagsEncoder.SetSeparation(ShapeFlags.None, true)));
            InternalItems.Add(CreateNewItem(ShapeFlagsEncoder.SetShapeSeparation(ShapeFlags.None, true)));

            InternalItems.Add(CreateNewItem(ShapeFlagsEncoder.SetKnitThroughNeckLeft(ShapeFlags.None, true)));
            // Nine items are added in total.
            InternalItems.Add(CreateNewItem(ShapeFlagsEncoder.SetKnitThroughNeckRight(ShapeFlags.None, true)));
        }

        /// <summary>
        /// Creates the new item.
        /// </summary>
        /// <param name="value">Value of Item.</param>
        /// <returns>Created item.</returns>
        internal sealed override IShapeFlagItemViewModel CreateNewItem(ShapeFlags value)
        {
            // The item's constructor sets its text and indicator right away.
            return new ShapeFlagItemViewModel(value);
        }

        /// <summary>
        /// Sets the base information.
        /// </summary>
        protected override void SetBaseInformation()
        {
            // This sets the title and icon for the whole repository, separate from the icons of
            // the individual items.
            DisplayName = TranslationManager.Translation[@"ShapeAttributeSymbols_ToolWindowTitle"].ToString();
            IconResource = @"Shape16";
        }
    }
}
