/*
 * Wraps one ShapeMainLineType value as a repository item with a display text read through the
 * inherited Translation indexer. The constructor sets Value, then runs SetDisplayName and
 * SetIndicator, which both switch on it. Undefined is handled apart and gets an empty text without
 * a lookup. Seven other values have their own translation keys.
 */
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.UI;

namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// ViewModel for shapeMainLineType.
    /// </summary>
    public class ShapeMainLineTypeItemViewModel : StaticRepositoryItem<ShapeMainLineType>, IShapeMainLineTypeItemViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ShapeMainLineTypeItemViewModel" /> class.
        /// </summary>
        /// <param name="shapeMainLineType">The shape main line type.</param>
        public ShapeMainLineTypeItemViewModel(ShapeMainLineType shapeMainLineType)
        {
            // Value must be assigned first, because both overrides switch on it.
            Value = shapeMainLineType;
            SetDisplayName();
            SetIndicator();
        }

        /// <summary>
        /// Sets the display name.
        /// </summary>
        protected sealed override void SetDisplayName()
        {
            // Values that appear in no case below, such as WidenBase, NarrowBase and BindOffBase,
            // keep this empty key and still reach the lookup.
            string resDisplayName = string.Empty;
            switch (Value)
            {
                // Undefined returns early, so its DisplayText is set to an empty string directly
                // and the translation lookup at the end never runs for it.
                case ShapeMainLineType.Undefined:
                    DisplayText = string.Empty;
                    return;
                case ShapeMainLineType.WithoutFunction:
                    resDisplayName = @"ShapeLineViewModel_Label_WithoutFunction";
                    break;

                case ShapeMainLineType.Gore:
                    resDisplayName = @"GoreLineEditGroup";
                    break;

                // The narrowing and widening cases use the keys NarrowGroupLineEdit,
                // MultiNarrowGroupLineEdit, WidenLineEditGroup and MultiWidenLineEditGroup.
                case ShapeMainLineType.Narrowing:
                    resDisplayName = @"NarrowGroupLineEdit";
                    break;

                case ShapeMainLineType.MultiStepNarrowing:
                    resDisplayName = @"MultiNarrowGroupLineEdit";
                    break;

                case ShapeMainLineType.Widening:
                    resDisplayName = @"WidenLineEditGroup";
                    break;

                case ShapeMainLineType.MultiStepWidening:
                    resDisplayName = @"MultiWidenLineEditGroup";
                    break;

                case ShapeMainLineType.BindOff:
                    resDisplayName = @"BindOffLineEditGroup";
                    break;
            }

            // Every value except Undefined reaches this line. The translated entry is converted
            // with ToString.
            DisplayText = Translation[resDisplayName].ToString();
        }

        /// <summary>
        /// Sets the indicator based on the shape main line type.
        /// </summary>
        protected sealed override void SetIndicator()
        {
            // Each case only breaks, so no main line type assigns IndicatorIconResource here.
            switch (Value)
            {
                case ShapeMainLineType.Undefined:
                    break;

                case ShapeMainLineType.WithoutFunction:
                    break;

                case ShapeMainLineType.Gore:
                    break;

                case ShapeMainLineType.BindOff:
                    break;

                case ShapeMainLineType.Narrowing:
                    break;

                case ShapeMainLineType.Widening:
                    break;

                // WidenBase, NarrowBase and BindOffBase appear in this switch but have no case in
                // SetDisplayName.
                case ShapeMainLineType.WidenBase:
                    break;

                case ShapeMainLineType.MultiStepWidening:
                    break;

                case ShapeMainLineType.NarrowBase:
                    break;

                case ShapeMainLineType.MultiStepNarrowing:
                    break;

                case ShapeMainLineType.BindOffBase:
                    break;
            }
        }
    }
}
