namespace Lanvemex.Components.Business
{
   using Lanvemex.Components.Data.PatternData.Tables;
   using Lanvemex.Components.ViewModelFactory;

   /// <summary>
   /// Grading properties of a shape: input unit, stitch density, knitting method and default line
   /// values.
   /// </summary>
   public interface IGradingPropertiesBusiness
   {
      /// <summary>
      /// Updates the user input unit.
      /// </summary>
      /// <param name="gradingPropertiesDataViewModel"></param>
      void UpdateUserInputUnit(IGradingPropertiesDataViewModel gradingPropertiesDataViewModel);

      /// <summary>
      /// Sets the stitch density to.
      /// </summary>
      /// <param name="gradingPropertiesDataViewModel"></param>
      /// <param name="newValue"></param>
      void SetStitchDensityTo(IGradingPropertiesDataViewModel gradingPropertiesDataViewModel, double newValue);

      /// <summary>
      /// Converts the shape to hand knitting method.
      /// </summary>
      /// <param name="gradingPropertiesDataViewModel"></param>
      /// <param name="newValue"></param>
      void ConvertShapeToHandKnittingMethod(IGradingPropertiesDataViewModel gradingPropertiesDataViewModel, bool newValue);

      /// <summary>
      /// Updates the properties to all shapes.
      /// </summary>
      /// <param name="gradingPropertiesDataViewModel"></param>
      void UpdatePropertiesToAllSingleShapes(IGradingPropertiesDataViewModel gradingPropertiesDataViewModel);

      /// <summary>
      /// Updates the default shape line data.
      /// </summary>
      /// <param name="gradingPropertiesDataViewModel">The default shape line grading properties of all shape view model.</param>
      /// <param name="changedValue">The changed default shape line grading properties.</param>
      void UpdateDefaultShapeLineData(IGradingPropertiesDataViewModel gradingPropertiesDataViewModel, DefaultShapeLineValuesProperties changedValue);
   }
}
