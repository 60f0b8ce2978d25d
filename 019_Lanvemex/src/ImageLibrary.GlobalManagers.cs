/*
 * Nested inside the partial ImageLibrary class, GlobalManagers holds one empty public class per
 * manager interface, and each class implements exactly the ImageLibrary.Interfaces interface of
 * the matching name. The classes have no members and no state. Their implicit public parameterless
 * constructor is all they offer, so code that maps an interface to its class can create them with
 * new or by reflection.
 */
namespace Lanvemex
{
    // Stand-in declarations of the types that the well-known table of DependencyInjectionFactory names
    // and that belong to the larger program: only what the table uses.

    public static partial class ImageLibrary
    {
        public static class GlobalManagers
        {
            public class BrushManager : Interfaces.IBrushManager { }

            /// <summary>
            /// The interface is spelled ICleaningPaternManager, with a single t, and this class
            /// implements that exact type, so a lookup by interface type has to use that spelling.
            /// </summary>
            public class CleaningPatternManager : Interfaces.ICleaningPaternManager { }

            public class ColorManager : Interfaces.IColorManager { }

            public class FilterExpressionManager : Interfaces.IFilterExpressionManager { }

            public class GobelinManager : Interfaces.IGobelinManager { }

            public class LogosManager : Interfaces.ILogosManager { }

            public class MultiTexturesManager : Interfaces.IMultiTexturesManager { }

            public class MultiTexturesFilterPatternsManager : Interfaces.IMultiTexturesFilterPatternsManager { }

            public class NoiseManager : Interfaces.INoiseManager { }

            public class PaletteManager : Interfaces.IPaletteManager { }

            public class PatternManager : Interfaces.IPatternManager { }

            public class PolynomManager : Interfaces.IPolynomManager { }

            public class RecupManager : Interfaces.IRecupManager { }

            public class SingleStuffingPatternManager : Interfaces.ISingleStuffingPatternManager { }

            public class SpecialPatternsManager : Interfaces.ISpecialPatternsManager { }

            public class SystemColorManager : Interfaces.ISystemColorManager { }

            public class SystemPaletteManager : Interfaces.ISystemPaletteManager { }

            public class TextureManager : Interfaces.ITextureManager { }

            public class TonesManager : Interfaces.ITonesManager { }
        }
    }
}
