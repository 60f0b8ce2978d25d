namespace Lanvemex.Components.Data.Templates
{
    /// <summary>
    /// The keys of the vision's translations that a template (setter 30) hands to <see
    /// cref="Localizer"/>: each key is its own name, as a resource key class holds them.
    /// </summary>
    internal static class TranslationsLANVEMEXVision
    {
        public const string DefaultShapeSize = "DefaultShapeSize";

        public const string DefaultShapeSize_Unisex = "DefaultShapeSize_Unisex";

        public const string GarmentKnotService_GetDiameterWZ = "GarmentKnotService_GetDiameterWZ";

        public const string GarmentKnotService_GetDiameterWidth = "GarmentKnotService_GetDiameterWidth";

        public const string GarmentKnotservice_DefaultTemplate_Name = "GarmentKnotservice_DefaultTemplate_Name";

        public const string GarmentKnotservice_DieCutter_AllowanceTolerance = "GarmentKnotservice_DieCutter_AllowanceTolerance";

        public const string GarmentKnotservice_DieCutter_Name = "GarmentKnotservice_DieCutter_Name";

        public const string GarmentKnotservice_GetFirstStyleDiameterAllowance = "GarmentKnotservice_GetFirstStyleDiameterAllowance";

        public const string GarmentKnotservice_Refpoint_AllowanceTolerance = "GarmentKnotservice_Refpoint_AllowanceTolerance";

        public const string GarmentKnotservice_Refpoint_Name = "GarmentKnotservice_Refpoint_Name";

        public const string GarmentKnotservice_Refpoint_OrientationDependent = "GarmentKnotservice_Refpoint_OrientationDependent";

        public const string GarmentKnotservice_Right = "GarmentKnotservice_Right";

        public const string GarmentKnotservice_Value_Left = "GarmentKnotservice_Value_Left";

        public const string GarmentKnotword_Value3 = "GarmentKnotword_Value3";

        public const string Garment_Root_Orientation_Value = "Garment_Root_Orientation_Value";

        public const string Template_g1 = "Template_g1";

        public const string Template_g2 = "Template_g2";

        public const string Template_g3 = "Template_g3";

        public const string Template_g4 = "Template_g4";

        public const string Template_g4_g3 = "Template_g4_g3";

        public const string Template_gX_gY = "Template_gX_gY";

        public const string Template_gY_gX = "Template_gY_gX";
    }

    /// <summary>
    /// The translation of a key (a template's, setter 30: the shape's name, its rows' names,
    /// queries, tolerances and orientations, the default size's name and style). No translation
    /// of these keys is held, so a key is answered as a dictionary answers a key it doesn't hold:
    /// with the key.
    /// </summary>
    internal static class Localizer
    {
        public static string Get(string key) => key;
    }
}
