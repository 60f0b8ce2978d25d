namespace Lanvemex.Components.ViewModelFactory
{
    using Lanvemex.Components.Data.PatternData.Tables;

    /// <summary>
    /// Represents the single shape kind item view model.
    /// </summary>
    /// <seealso cref="StaticRepositoryItem{SingleShapeKind}" />
    /// <seealso cref="ISingleShapeKindItemViewModel" />
    public class SingleShapeKindItemViewModel : StaticRepositoryItem<SingleShapeKind>, ISingleShapeKindItemViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SingleShapeKindItemViewModel"/> class.
        /// </summary>
        /// <param name="singleShapeKind">Kind of the single shape.</param>
        public SingleShapeKindItemViewModel(SingleShapeKind singleShapeKind)
        {
            // Value is assigned before the text lookup that reads it.
            this.Value = singleShapeKind;
            this.SetDisplayName();
            this.SetIndicator();
        }

        /// <summary>
        /// Sets the display name.
        /// </summary>
        protected sealed override void SetDisplayName()
        {
            // A shape kind without a case keeps the empty key for the lookup.
            string key = string.Empty;

            switch (Value)
            {
                // None is a real entry with its own text, so the list offers "no kind" as a
                // choice.
                case SingleShapeKind.None:
                    {
                        key = "SingleShapeTypeViewModel_Item_ShapeKindNone";
                        break;
                    }
                case SingleShapeKind.Body:
                    {
                        key = "SingleShapeTypeViewModel_Item_ShapeKindBody";
                        break;
                    }
                case SingleShapeKind.Sleeve:
                    {
                        key = "SingleShapeTypeViewModel_Item_ShapeKindSleeve";
                        break;
                    }
                case SingleShapeKind.CollarAndBlend:
                    {
                        key = "SingleShapeTypeViewModel_Item_ShapeKindCollar";
                        break;
                    }
            }

            // The text is resolved once at construction.
            this.DisplayText = Lanvemex.Translation.TranslationManager.Translation[key].ToString();
        }

        /// <summary>
        /// Sets the indicator.
        /// </summary>
        protected sealed override void SetIndicator()
        {
        }
    }
}
