namespace A.Properties
{
    /// <summary>
    /// The shape part names that the single shape business names its elements with
    /// (BasicShapeGraduationModuleLogic.cs, GetShapeElementName). Each
    /// holds the text its name gives.
    /// </summary>
    internal static class Resources
    {
        public static string String_ShapePartName_Base
        {
            get { return "Base"; }
        }

        public static string String_ShapePartName_Neck
        {
            get { return "Neck"; }
        }

        public static string String_ShapePartName_Gore
        {
            get { return "Gore"; }
        }

        public static string String_ShapePartName_GoreInverse
        {
            get { return "Gore inverse"; }
        }

        public static string String_ShapePartName_Hole
        {
            get { return "Hole"; }
        }

        public static string String_ShapePartName_Inside
        {
            get { return "Inside"; }
        }

        public static string String_ShapePartName_Dart
        {
            get { return "Dart"; }
        }
    }
}
