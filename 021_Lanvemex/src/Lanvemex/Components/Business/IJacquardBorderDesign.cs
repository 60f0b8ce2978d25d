/*
 * A jacquard border step configured entirely through settable properties and then run by the
 * parameterless Process. It carries state data, left and right step widths, a start carriage
 * direction with a flag for setting it, and a selection flag.
 */
namespace Lanvemex.Components.Business
{
   using Lanvemex.Components.Data.PatternData;
   using Lanvemex.Components.Data.PatternData.State;

   [System.Runtime.InteropServices.Guid("20234B7B-18E1-4E0D-9B8D-7076A16E635A")]
   public interface IJacquardBorderDesign
   {
      IStateDataBase StateData { get; set; }

      int StepWidthLeft { get; set; }

      int StepWidthRight { get; set; }

      IControlDataEnums.CarriageDirection StartCarriageDirection { get; set; }

      bool DoSetCarriageDirection { get; set; }

      bool UseSelection { get; set; }

      void Process();
   }
}
