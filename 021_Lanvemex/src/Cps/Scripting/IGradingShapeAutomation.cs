namespace Cps.Scripting
{
    /// <summary>
    /// A grading shape loaded by a script. The methods return false when the shape, or the named
    /// item in it, is not found.
    /// </summary>
    public interface IGradingShapeAutomation : IAutomationBase
    {
        string Name { get; set; }

        string Description { get; set; }

        bool Save();

        bool SaveAs(string fileName);

        bool SetStitchDensity(string stitchDensityName, double wish, double realValue);

        bool SetMeasurementValue(string measurementName, string sizeName, double resultvalue);

        bool SetImageForMarking(string markingName, string fabricPieceName, string imagePath, int openCVFlag);
    }
}
