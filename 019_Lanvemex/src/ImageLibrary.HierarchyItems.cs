namespace Lanvemex
{
    // Stand-in declarations of the types that the well-known table of DependencyInjectionFactory names
    // and that belong to the larger program: only what the table uses.

    public static partial class ImageLibrary
    {
        public static class HierarchyItems
        {
            public class BrushItem : Interfaces.IBrushItem { }

            public class CleaningPatternItem : Interfaces.ICleaningPatternItem { }

            /// <summary>
            /// ColorTableHolder and SystemColorTableHolder are the two holder types; like the item
            /// classes, each implements a single member-less interface and nothing more.
            /// </summary>
            public class ColorTableHolder : Interfaces.IColorTableHolder { }

            public class FilterExpressionElement : Interfaces.IFilterExpressionElement { }

            public class FilterExpressionGroup : Interfaces.IFilterExpressionGroup { }

            public class FilterExpressionItem : Interfaces.IFilterExpressionItem { }

            public class GobelinItem : Interfaces.IGobelinItem { }

            /// <summary>
            /// HierarchicalItem implements IHierarchicalItem alone; none of the other item classes
            /// here derives from it or implements its interface.
            /// </summary>
            public class HierarchicalItem : Interfaces.IHierarchicalItem { }

            public class LogosItem : Interfaces.ILogosItem { }

            public class MultiTexturesItem : Interfaces.IMultiTexturesItem { }

            public class MultiTexturesFilterPatternsItem : Interfaces.IMultiTexturesFilterPatternsItem { }

            public class NoiseItem : Interfaces.INoiseItem { }

            public class PaletteItem : Interfaces.IPaletteItem { }

            public class PatternItem : Interfaces.IPatternItem { }

            public class PolynomItem : Interfaces.IPolynomItem { }

            public class RecupItem : Interfaces.IRecupItem { }

            public class SingleStuffingPatternItem : Interfaces.ISingleStuffingPatternItem { }

            public class SpecialPatternsItem : Interfaces.ISpecialPatternsItem { }

            public class StuffingLibraryItem : Interfaces.IStuffingLibraryItem { }

            public class SystemColorItem : Interfaces.ISystemColorItem { }

            public class SystemColorTableHolder : Interfaces.ISystemColorTableHolder { }

            public class SystemPaletteItem : Interfaces.ISystemPaletteItem { }

            public class TextureItem : Interfaces.ITextureItem { }

            public class TonesItem : Interfaces.ITonesItem { }
        }
    }
}
