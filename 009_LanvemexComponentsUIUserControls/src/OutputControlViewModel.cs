/*
 * Keeps a list of output messages and turns a chosen message into a needle selection on the state
 * data it refers to. Messages come from Add or from RefreshList, which rebuilds them from
 * IGlobalStatus.OutputMessage. Choosing a message, by setting SelectedMessage or through the view,
 * calls OnRunSelectionQuery. That method opens a symbol view for the message's context, runs its
 * query or queries through ISearchQueryParser, and marks the hits inside a transaction. When a
 * TechnicStateRemovedMessage arrives, every message whose context is the removed state is dropped.
 */
namespace Lanvemex.Components.UI.UserControls
{
  using System;
  using System.Collections.Generic;
  using System.Collections.ObjectModel;
  using System.Linq;
  using Lanvemex.Components.Infrastructure;
  using Lanvemex.Components.Data;
  using Lanvemex.Components.Data.PatternData.State;
  using Lanvemex.Components.Business;
  using Lanvemex.Components.UI.Services;
  using Lanvemex.Translation;

  [HelpTopic(HelpTopicId.Control_OutputControl)]
  public class OutputControlViewModel : ViewModelBase, IEventAggregatorConsumer<TechnicStateRemovedMessage>
  {
    private ActionRibbonCommand deleteAllMessagesCommand;
    /// <summary>
    /// Only this private collection is ever changed; callers see it through the read-only wrappers
    /// that Messages returns.
    /// </summary>
    private readonly ObservableCollection<MessageWrapper> messages = new ObservableCollection<MessageWrapper>();
    private MessageWrapper selectedMessage;

    public OutputControlViewModel()
    {
      EventAggregator.Subscribe(this);
    }

    public ActionRibbonCommand DeleteAllMessagesCommand
    {
      get
      {
        if (this.deleteAllMessagesCommand == null)
        {
          this.deleteAllMessagesCommand = new ActionRibbonCommand(DeleteAllMessagesCommand_Executed, DeleteAllMessagesCommand_CanExecute, true);
          LanvemexCommands.InitActionRibbonCommandFromLanvemexCommand(LanvemexCommands.DeleteOutputWindowMessages, this.deleteAllMessagesCommand);
        }

        return this.deleteAllMessagesCommand;
      }

      set
      {
        this.deleteAllMessagesCommand = value;
      }
    }

    /// <summary>
    /// Each get makes a new wrapper over the same collection, so bindings that re-read it after
    /// OnPropertyChanged still see every later change.
    /// </summary>
    public ReadOnlyObservableCollection<MessageWrapper> Messages
    {
      get
      {
        return new ReadOnlyObservableCollection<MessageWrapper>(this.messages);
      }
    }

    public MessageWrapper SelectedMessage
    {
      get
      {
        return this.selectedMessage;
      }

      set
      {
        // The check compares references, so assigning the same wrapper again does not run the
        // query a second time.
        if (value == this.selectedMessage)
        {
          return;
        }

        this.selectedMessage = value;

        OnRunSelectionQuery(value);
      }
    }

    /// <summary>
    /// Raises a change for Messages so that bindings pick up the new wrapper object.
    /// </summary>
    public void Add(IEvidenceMessageBase msg)
    {
      this.messages.Add(new MessageWrapper { EvidenceMessage = msg });
      OnPropertyChanged(() => this.Messages);
    }

    public override void ShowHelp()
    {
      var msgWrapper = this.SelectedMessage;
      if (msgWrapper == null)
      {
        return;
      }

      DependencyInjectionFactory.GetInstance<IHelpSystem>()
        .ShowMessageHelp(msgWrapper.EvidenceMessage);
    }

    /// <summary>
    /// Exits with no effect when the message is null, when its weak context has no live target, or
    /// when that target is not an IStateDataBase with MetaData.
    /// </summary>
    public void OnRunSelectionQuery(MessageWrapper msg)
    {
      if (msg == null)
      {
        return;
      }

      object weakContext;
      if (msg.EvidenceMessage.Context == null || !msg.EvidenceMessage.Context.TryGetTarget(out weakContext))
      {
        return;
      }

      var stateData = weakContext as IStateDataBase;
      if (stateData?.MetaData == null)
      {
        return;
      }

      // If no IApplicationService is registered, no view is opened and activeView stays null, so
      // hits are still marked but the view is never centred.
      var appService = DependencyInjectionFactory.GetInstance<IApplicationService>();
      IViewBase activeView = null;
      if (appService != null)
      {
        appService.ViewManagerService.OpenView(new OpenSymbolViewParameter { StateData = stateData });
        activeView = appService.ViewManagerService.CurrentActiveView;
      }

      // The old selection is cleared first, so afterwards only this message's hits are marked.
      stateData.ClearSelection(true);

      if (!String.IsNullOrEmpty(msg.EvidenceMessage.SelectionQuery))
      {
        var searchParser = DependencyInjectionFactory.GetInstance<ISearchQueryParser>();

        //i prefere current state because i dont know who else set his rows.Selection in a system independent way
        searchParser.SourceRows = stateData.Rows.ToArray();
        // The first seven characters of the query are dropped before parsing; a query shorter than
        // seven characters makes Substring throw ArgumentOutOfRangeException. Each entry in
        // rowMarkings lines up with the row at the same index, because SourceRows was set from
        // stateData.Rows in order.
        var rowMarkings = searchParser.SearchNd2(msg.EvidenceMessage.SelectionQuery.Substring(7));
        if (rowMarkings != null)
        {
          // The view is centred at most once per query: on the first hit that is not already
          // visible. Hits that are already visible leave the flag set, so a later hidden hit can
          // still cause the centring.
          var marginOnce = true;
          var tm = DependencyInjectionFactory.GetInstance<ITransactionManager>();
          tm.StartTransaction(TransactionId.SelectNeedles);
          tm.StartTask();
          for (int rowIdx = 0; rowIdx < rowMarkings.Length; rowIdx++)
          {
            var row = stateData.GetRowByIndex(rowIdx);
            // Each row's selection is changed in a writeable copy and stored back with row.Set
            // after all of its needles are checked. The flag is OR'd in, so any selection bits
            // already present are kept.
            var sel = row.GetOrDefault<INeedleDataSelection>(NeedleDataKind.Selection).GetWriteable();
            for (int needleIdx = 0; needleIdx < sel.Length; needleIdx++)
            {
              if (rowMarkings[rowIdx].Get(needleIdx))
              {
                sel[needleIdx] |= SelectionKind.SearchResult;
                if (marginOnce && activeView != null)
                {
                  if (!activeView.IsPositionVisible(row.RowId, needleIdx))
                  {
                    activeView.CenterView(row.RowId, needleIdx);
                    marginOnce = false;
                  }
                }
              }
            }

            row.Set(NeedleDataKind.Selection, sel);
          }

          tm.CloseTransaction();
        }
      }

      // This block runs even after the single-query block above, and its marks add to the ones
      // already set. All queries in the list share one transaction, while each query has its own
      // centring flag.
      if (msg.EvidenceMessage.SelectionQueryList != null && msg.EvidenceMessage.SelectionQueryList.Any())
      {
        var searchParser = DependencyInjectionFactory.GetInstance<ISearchQueryParser>();

        //i prefere current state because i dont know who else set his rows.Selection in a system independent way
        searchParser.SourceRows = stateData.Rows.ToArray();
        var tm = DependencyInjectionFactory.GetInstance<ITransactionManager>();
        tm.StartTransaction(TransactionId.SelectNeedles);
        tm.StartTask();
        foreach (var selectionQuery in msg.EvidenceMessage.SelectionQueryList)
        {
          var rowMarkings = searchParser.SearchNd2(selectionQuery.Substring(7));
          if (rowMarkings != null)
          {
            var marginOnce = true;
            for (int rowIdx = 0; rowIdx < rowMarkings.Length; rowIdx++)
            {
              var row = stateData.GetRowByIndex(rowIdx);
              var sel = row.GetOrDefault<INeedleDataSelection>(NeedleDataKind.Selection).GetWriteable();
              for (int needleIdx = 0; needleIdx < sel.Length; needleIdx++)
              {
                if (rowMarkings[rowIdx].Get(needleIdx))
                {
                  sel[needleIdx] |= SelectionKind.SearchResult;
                  if (marginOnce && activeView != null)
                  {
                    if (!activeView.IsPositionVisible(row.RowId, needleIdx))
                    {
                      activeView.CenterView(row.RowId, needleIdx);
                      marginOnce = false;
                    }
                  }
                }
              }

              row.Set(NeedleDataKind.Selection, sel);
            }
          }
        }
        tm.CloseTransaction();
      }
    }

    /// <summary>
    /// Empties the global message store, then rebuilds the local list from it, so both end up
    /// empty.
    /// </summary>
    public void Clear()
    {
      DependencyInjectionFactory.GetInstance<IGlobalStatus>().OutputMessage.Clear();
      RefreshList();
    }

    public void RefreshList()
    {
      messages.Clear();
      // The global messages are added in reverse order, and each one is wrapped anew.
      foreach (var msg in DependencyInjectionFactory.GetInstance<IGlobalStatus>().OutputMessage.Reverse())
      {
        messages.Add(new MessageWrapper { EvidenceMessage = msg.EvidenceMessage });
      }
    }

    public void Handle(TechnicStateRemovedMessage message)
    {
      var tstate = message.TechnicState;
      if (tstate != null)
      {
        bool changed = false;
        // The loop walks a snapshot taken with ToList, because removing items from an
        // ObservableCollection while enumerating it directly would throw.
        foreach (var msg in messages.ToList())
        {
          object context;
          // This is a reference comparison against the removed state. A message whose context has
          // already been collected does not match and stays in the list.
          if (msg.EvidenceMessage.Context != null && msg.EvidenceMessage.Context.TryGetTarget(out context)
              && context as IStateDataBase == tstate)
          {
            messages.Remove(msg);
            changed = true;
          }
        }

        if (changed)
        { OnPropertyChanged(() => this.Messages); }
      }
    }
    private bool DeleteAllMessagesCommand_CanExecute(object obj)
    {
      // The check uses the local list, so the command is disabled once Handle or Clear has emptied
      // that list.
      return this.messages.Count > 0;
    }

    private void DeleteAllMessagesCommand_Executed()
    {
      Clear();
    }

    public class MessageWrapper
    {
      public IEvidenceMessageBase EvidenceMessage { get; set; }

      /// <summary>
      /// The translation is found under the key MessageIdAsEnumName plus "Message", and Params are
      /// formatted into it. If string.Format throws FormatException, result keeps the unformatted
      /// text. The fallback "# " plus DevelopmentMessage is used when the text is empty, equals the
      /// bare enum name, or contains "#KM".
      /// </summary>
      public string TranslatedText
      {
        get
        {
          string result = null;
          try
          {
            result = TranslationManager.Translation[this.EvidenceMessage.MessageIdAsEnumName + "Message"].ToString();
            if (this.EvidenceMessage.Params != null && this.EvidenceMessage.Params.Length != 0)
            {
              result = string.Format(result, this.EvidenceMessage.Params);
            }
          }
          catch (FormatException)
          {
          }
          catch (ArgumentNullException)
          {
          }

          if (string.IsNullOrEmpty(result) || result == this.EvidenceMessage.MessageIdAsEnumName || result.Contains("#KM"))
          {
            result = "# " + this.EvidenceMessage.DevelopmentMessage;
          }

          return result;
        }
      }

      /// <summary>
      /// When ShortSign is empty, the result is an empty string. Otherwise it is ShortSign, then ":
      /// ", then MessageId; for example, "AB" and 12 give "AB: 12".
      /// </summary>
      public string Module
      {
        get
        {
          return string.IsNullOrEmpty(this.EvidenceMessage.ShortSign) ? string.Empty :
            this.EvidenceMessage.ShortSign + ": " + this.EvidenceMessage.MessageId;
        }
      }
    }
  }
}
