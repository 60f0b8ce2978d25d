namespace Lanvemex.Components.Business
{
   using System;
   using System.Collections.Generic;

   using ActiproSoftware.Windows.Controls.Ribbon.Input;

   using Lanvemex.Components.Business.Drawing;
   using Lanvemex.Components.Data.PatternData;
   using Lanvemex.Components.Data.PatternData.State;
   using Lanvemex.Components.Infrastructure;
   using Lanvemex.Components.UI;

   /// <summary>
   /// Application-wide singleton holding the state of the active drawing; disposing it ends that
   /// shared state for every user.
   /// </summary>
   [System.Runtime.InteropServices.Guid("5906A18A-E96F-4A12-A5C1-4037F950A518")]
   [Singleton]
   public interface IGlobalStatus : IDisposable
   {
      /// <summary>
      ///    Gets or sets the current ribbon command representing the current active
      ///    drawing tool.
      /// </summary>
      RibbonCommand CurrentActiveDrawingTool { get; set; }

      /// <summary>
      ///    Gets the current active IDrawing of the current active pattern.
      /// </summary>
      IDrawing CurrentActiveIDrawing { get; }

      /// <summary>
      ///    Gets or sets the state data container for global search and replace functions.
      /// </summary>
      IStateDataBase CurrentDrawingStateForSearchAndReplace { get; set; }

      /// <summary>
      ///    Creates the options of the parallel loops a drawing tool runs over the rows it changes.
      /// </summary>
      System.Threading.Tasks.ParallelOptions CreateParallelOptions();

      /// <summary>
      ///    Gets or sets the current edging type.
      /// </summary>
      EdgingType CurrentEdgingType { get; set; }

      /// <summary>
      ///    Gets or sets the type of insert needle bed action.
      /// </summary>
      InsertNeedleBedType CurrentInsertNeedleBedType { get; set; }

      /// <summary>
      ///    Gets or sets a value indicating whether this instance is global delete needle data.
      /// </summary>
      bool IsGlobalDeleteNeedleData { get; set; }

      /// <summary>
      /// Toggles echo mode of the active drawing tool.
      /// </summary>
      ActionRibbonCommand DrawingToolEchoModeCommand { get; }

      /// <summary>
      /// Drawing attributes keyed by attribute kind, shared by all drawing tools.
      /// </summary>
      IDictionaryDrawingAttributes DrawingAttributes { get; }

      /// <summary>
      ///    Occurs when a drawing attribute has changed; the argument is the changed kind.
      /// </summary>
      event EventHandler<EventArgs<DrawingAttributeKind>> DrawingAttributesChanged;

      /// <summary>
      /// The three mapping methods translate between control data kinds, table kinds and drawing
      /// attribute kinds, so a new kind must be added to every mapping.
      /// </summary>
      DrawingAttributeKind GetDrawingAttributeKind(ControlDataKind cdKind);

      DrawingAttributeKind GetDrawingAttributeKind(Lanvemex.Components.Data.PatternData.Tables.TableKind tableKind);

      ControlDataKind GetControlDataKind(DrawingAttributeKind drawingAttribute);
        
      Lanvemex.Components.Data.PatternData.Tables.TableKind GetTableKind(DrawingAttributeKind drawingAttribute);

      /// <summary>
      ///    Gets or sets the top level data presenter.
      /// </summary>
      ITopLevelDataPresenter TopLevelDataPresenter { get; set; }

      /// <summary>
      ///    Gets or sets the current options for inserting needle ranges.
      /// </summary>
      InsertRangeOptions CurrentInsertRangeOptions { get; set; }

      /// <summary>
      ///    Checks the last drawing and sets it if possible.
      /// </summary>
      void CheckAndSetLastDrawing();

      /// <summary>
      /// Returns the global state to its initial values, for example when the active pattern
      /// changes.
      /// </summary>
      void Reset();

      /// <summary>
      /// Raised after the global state was reset (the implementer raises it from Reset).
      /// </summary>
      event EventHandler ResetOccured;

      /// <summary>
      /// Messages queued for the output window and handed on in arrival order.
      /// </summary>
      Queue<OutputWindowMessage> OutputMessage { get; }

      /// <summary>
      /// Global state machine that decides which editor actions are currently allowed.
      /// </summary>
      IStateMachine StateMachine { get; }

      /// <summary>
      /// The selection service is reached through this global status.
      /// </summary>
      ITelrozoSelectionService TelrozoSelectionService { get; }

      event EventHandler<EventArgs<IDrawing>> CurrentDrawingToolChanged;

      event EventHandler<EventArgs<EdgingType>> CurrentEdgingTypeChanged;

      event EventHandler<EventArgs<InsertNeedleBedType>> CurrentInsertNeedleBedTypeChanged;
   }
}
