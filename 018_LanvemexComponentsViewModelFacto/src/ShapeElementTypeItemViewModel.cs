/*
 * Wraps one ShapeElementType value as a repository item, with a translated display text and an
 * icon resource name. The constructor sets Value, then calls SetDisplayName and SetIndicator,
 * which both switch on it. Each of the seven handled types maps to a key formed from
 * ShapeElementType_ and the member name, and that key is read through
 * TranslationManager.Translation. The indicator always receives a value, because a default icon is
 * set before the switch.
 */
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.UI;
using Lanvemex.Translation;

namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// ViewModel for shapeElementType.
    /// </summary>
    public class ShapeElementTypeItemViewModel : StaticRepositoryItem<ShapeElementType>, IShapeElementTypeItemViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ShapeElementTypeItemViewModel" /> class.
        /// </summary>
        /// <param name="shapeElementType">The shape element type.</param>
        public ShapeElementTypeItemViewModel(ShapeElementType shapeElementType)
        {
            // Value is set first because both overrides read it.
            Value = shapeElementType;
            SetDisplayName();
            SetIndicator();
        }

        /// <summary>
        /// Sets the display name.
        /// </summary>
        protected sealed override void SetDisplayName()
        {
            // A value without a case keeps this empty key and still goes through the translation
            // lookup below, rather than throwing as the curve item does.
            string resDisplayName = string.Empty;
            switch (Value)
            {
                case ShapeElementType.Base:
                    resDisplayName = @"ShapeElementType_Base";
                    break;

                case ShapeElementType.Neck:
                    resDisplayName = @"ShapeElementType_Neck";
                    break;

                case ShapeElementType.Gore:
                    resDisplayName = @"ShapeElementType_Gore";
                    break;

                case ShapeElementType.GoreInvers:
                    resDisplayName = @"ShapeElementType_GoreInvers";
                    break;

                case ShapeElementType.Hole:
                    resDisplayName = @"ShapeElementType_Hole";
                    break;

                case ShapeElementType.Inside:
                    resDisplayName = @"ShapeElementType_Inside";
                    break;

                case ShapeElementType.Dart:
                    resDisplayName = @"ShapeElementType_Dart";
                    break;
            }

            // The translated entry is converted with ToString and stored.
            DisplayText = TranslationManager.Translation[resDisplayName].ToString();
        }

        /// <summary>
        /// Sets the indicator based on the shape element type.
        /// </summary>
        protected sealed override void SetIndicator()
        {
            // The default icon is assigned before the switch, so any value without a case ends
            // with ShapeData32 instead of an unassigned indicator.
            IndicatorIconResource = @"ShapeData32";
            switch (Value)
            {
                case ShapeElementType.Base:
                    IndicatorIconResource = @"BaseShapeElement16";
                    break;
                // Neck is the only case that uses a name ending in 32. The others use names ending
                // in 16.
                case ShapeElementType.Neck:
                    IndicatorIconResource = @"VNeck32";
                    break;
                case ShapeElementType.Gore:
                    IndicatorIconResource = @"GoreShapeElement16";
                    break;
                case ShapeElementType.GoreInvers:
                    IndicatorIconResource = @"GoreInversShapeElement16";
                    break;
                case ShapeElementType.Hole:
                    IndicatorIconResource = @"HoleShapeElement16";
                    break;
                case ShapeElementType.Inside:
                    IndicatorIconResource = @"InsideShapeElement16";
                    break;
                case ShapeElementType.Dart:
                    IndicatorIconResource = @"DartShapeElement16";
                    break;
            }
        }
    }
}
