/*
 * Backs an options page with two database entries, for customer knitting elements and customer
 * machines, plus an M1 directory path. While a database entry has no value of its own, it shows
 * the translated Default text in gray as a placeholder. The text box handlers clear that
 * placeholder on the first key press and put it back when the box is left empty or emptied with
 * Backspace, and OnLanguageChanged refreshes it. The browse commands fill the database entries
 * from SQL Server instances found on the network, or fill the path from a file picker. The
 * knitting element entry can also be set to the token ".sdf" or ".mdf" through IsKECompactServer
 * and IsKEExpressServer.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Sql;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Microsoft.Win32;
using Lanvemex.Translation;

namespace Lanvemex.Components.UI.Dialogs
{
  /// <summary>
  /// Setters raise notifications for every property derived from the changed field, because the
  /// foreground and server flags are computed from the stored text rather than stored separately.
  /// </summary>
  [HelpTopic(HelpTopicId.OptionsDlg_Directory)]
  public class DirectoryControlViewModel : ViewModelBase
  {
    /// <summary>
    /// Created once in the constructor and exposed read-only; each command runs one of the private
    /// browse methods below.
    /// </summary>
    private readonly ActionCommand browseForKnittingElementDatabase;
    private readonly ActionCommand browseForMachineDatabase;
    private readonly ActionCommand browseForM1Directory;

    /// <summary>
    /// Text of the knitting element entry: a user value, the placeholder, "" while the user types,
    /// or one of the tokens ".sdf" and ".mdf".
    /// </summary>
    private string customerKnittingElementDatabase;
    private string customerMachineDatabase;
    private string m1Directory;

    //
    // constructors

    public DirectoryControlViewModel()
    {
      // Both database entries start as the placeholder, so their foreground starts gray; the M1
      // path starts empty and never gets a placeholder.
      this.customerKnittingElementDatabase = this.Default;
      this.browseForKnittingElementDatabase = new ActionCommand(new Action(this.OnBrowseForKnittingElementDatabase), null, true);

      this.customerMachineDatabase = this.Default;
      this.browseForMachineDatabase = new ActionCommand(new Action(this.OnBrowseForMachineDatabase), null, true);

      this.m1Directory                = String.Empty;
      this.browseForM1Directory       = new ActionCommand(new Action(this.OnBrowseForM1Directory), null, true);
    }

    //
    // methods

    public override void OnLanguageChanged()
    {
      // A gray foreground means the entry has no value of its own; reassigning Default reads the
      // translation again so the placeholder follows the new language, while entries with user
      // text are left untouched.
      if (this.CustomerKnittingElementDatabaseForeground.Equals(Brushes.Gray))
      {
        this.CustomerKnittingElementDatabase = Default;
      }

      if (this.CustomerMachineDatabaseForeground.Equals(Brushes.Gray))
      {
        this.CustomerMachineDatabase = Default;
      }

      base.OnLanguageChanged();
    }

    //
    // Properties

    public string CustomerKnittingElementDatabase
    {
      get { return this.customerKnittingElementDatabase; }

      set
      {
        if (this.customerKnittingElementDatabase != value)
        {
          // A null field with null or empty input becomes the placeholder instead; example: field
          // null, value "" gives Default, but field Default, value "" stores "", which
          // PreviewKeyDown uses to clear the placeholder.
          if (this.customerKnittingElementDatabase == null && string.IsNullOrEmpty(value))
          {
            this.customerKnittingElementDatabase = this.Default;
          }
          else
          {
            this.customerKnittingElementDatabase = value;
          }

          // Foreground and both server flags depend on this field, so they are announced along
          // with it.
          this.OnPropertyChanged(() => this.CustomerKnittingElementDatabase);
          this.OnPropertyChanged(() => this.CustomerKnittingElementDatabaseForeground);
          this.OnPropertyChanged(() => this.IsKECompactServer);
          this.OnPropertyChanged(() => this.IsKEExpressServer);
        }
      }
    }

    public string CustomerMachineDatabase
    {
      get { return this.customerMachineDatabase; }

      set
      {
        if (this.customerMachineDatabase != value)
        {
          // Same null-to-placeholder rule as the knitting element entry.
          if (this.customerMachineDatabase == null && string.IsNullOrEmpty(value))
          {
            this.customerMachineDatabase = this.Default;
          }
          else
          {
            this.customerMachineDatabase = value;
          }

          this.OnPropertyChanged(() => this.CustomerMachineDatabase);
          this.OnPropertyChanged(() => this.CustomerMachineDatabaseForeground);
        }
      }
    }

    /// <summary>
    /// True for null, "" or the placeholder, so an entry emptied while typing also counts as
    /// default and shows gray.
    /// </summary>
    public bool IsCustomerKnittingElementDatabaseDefault
    {
      get { return string.IsNullOrEmpty(this.customerKnittingElementDatabase) || this.customerKnittingElementDatabase == this.Default; }
    }

    public bool IsKECompactServer
    {
      // The tokens are stored as the entry text itself, so the two flags exclude each other and
      // both are false for any other text.
      get { return this.customerKnittingElementDatabase == ".sdf"; }

      set
      {
        // Writes the field directly, skipping the equality check of
        // CustomerKnittingElementDatabase, so all four notifications are raised here; false always
        // restores the placeholder, even if ".mdf" was stored.
        this.customerKnittingElementDatabase = value ? ".sdf" : this.Default;
        this.OnPropertyChanged(() => this.IsKEExpressServer);
        this.OnPropertyChanged(() => this.IsKECompactServer);
        this.OnPropertyChanged(() => this.CustomerKnittingElementDatabase);
        this.OnPropertyChanged(() => this.CustomerKnittingElementDatabaseForeground);
      }
    }

    public bool IsKEExpressServer
    {
      get { return this.customerKnittingElementDatabase == ".mdf"; }

      set
      {
        // Mirror of IsKECompactServer using ".mdf".
        this.customerKnittingElementDatabase = value ? ".mdf" : this.Default;
        this.OnPropertyChanged(() => this.IsKEExpressServer);
        this.OnPropertyChanged(() => this.IsKECompactServer);
        this.OnPropertyChanged(() => this.CustomerKnittingElementDatabase);
        this.OnPropertyChanged(() => this.CustomerKnittingElementDatabaseForeground);
      }
    }

    public bool IsCustomerMachineDatabaseDefault
    {
      get { return string.IsNullOrEmpty(this.customerMachineDatabase) || this.customerMachineDatabase == this.Default; }
    }

    public Brush CustomerKnittingElementDatabaseForeground
    {
      // Black for a user value, gray for the placeholder or an empty entry; OnLanguageChanged
      // tests this brush to recognise the placeholder.
      get { return !(this.IsCustomerKnittingElementDatabaseDefault) ? Brushes.Black : Brushes.Gray; }
    }

    public Brush CustomerMachineDatabaseForeground
    {
      get { return !(this.IsCustomerMachineDatabaseDefault) ? Brushes.Black : Brushes.Gray; }
    }

    public ActionCommand BrowseForKnittingElementDatabase
    {
      get { return this.browseForKnittingElementDatabase; }
    }

    public ActionCommand BrowseForMachineDatabase
    {
      get { return this.browseForMachineDatabase; }
    }

    public string Default
    {
      // Looked up in the translation table on every read rather than cached, so comparisons use
      // the current language.
      get { return TranslationManager.Translation["Dialogs_OptionsDlgDirectoryControl_DefaultSelectionString"].ToString(); }
    }

    public string M1Directory
    {
      get { return this.m1Directory; }
      set
      {
        // The M1 path has no placeholder handling; an empty value stays empty.
        if (this.m1Directory != value)
        {
          this.m1Directory = value;
          this.OnPropertyChanged(() => this.M1Directory);
        }
      }
    }

    public ActionCommand BrowseForM1Directory
    {
      get { return this.browseForM1Directory; }
    }

    /// <summary>
    /// Key and value are the same display name, so the dictionary mainly removes duplicates;
    /// SqlDataSourceEnumerator queries the network and can take noticeable time, which is why the
    /// browse methods show a wait cursor around this call.
    /// </summary>
    public Dictionary<string, string> GetSQLServers()
    {
      Dictionary<string, string> list = new Dictionary<string, string>();

      foreach (DataRow server in SqlDataSourceEnumerator.Instance.GetDataSources().Rows)
      {
        // Column 0 is the server and column 1 the instance. Server "PC1" with instance
        // "SQLEXPRESS" gives "PC1\SQLEXPRESS", and an empty instance gives "PC1". A name that
        // appears twice is listed once.
        string servername = string.IsNullOrEmpty(server[1].ToString()) ? server[0].ToString() : server[0] + @"\" + server[1];
        list[servername] = servername;
      }

      return list;
    }

    /// <summary>
    /// Runs before the text box applies the key. Backspace on an empty entry restores the
    /// placeholder and returns without marking the key handled. Any other key while the placeholder
    /// is shown first clears the entry to "". Example: the entry shows Default and the user types
    /// "S"; the entry becomes "" and the box then inserts "S".
    /// </summary>
    public void KETextBox_PreviewKeyDown(object sender, KeyEventArgs e)
    {
      if (e.Key == Key.Back && string.IsNullOrEmpty(this.CustomerKnittingElementDatabase) == true)
      {
        this.CustomerKnittingElementDatabase = this.Default;
        return;
      }

      if (this.IsCustomerKnittingElementDatabaseDefault == true)
        this.CustomerKnittingElementDatabase = string.Empty;
    }

    /// <summary>
    /// Leaving the box empty restores the placeholder, so the entry is never blank once focus moves
    /// away.
    /// </summary>
    public void KETextBox_LostFocus(object sender, RoutedEventArgs e)
    {
      if (string.IsNullOrEmpty(this.CustomerKnittingElementDatabase))
      {
        this.CustomerKnittingElementDatabase = this.Default;
      }
    }

    /// <summary>
    /// Same rule as KETextBox_LostFocus, for the machine database entry.
    /// </summary>
    public void MATextBox_LostFocus(object sender, RoutedEventArgs e)
    {
      if (string.IsNullOrEmpty(this.CustomerMachineDatabase))
      {
        this.CustomerMachineDatabase = this.Default;
      }
    }

    /// <summary>
    /// Same key rules as KETextBox_PreviewKeyDown, for the machine database entry.
    /// </summary>
    public void MATextBox_PreviewKeyDown(object sender, KeyEventArgs e)
    {
      if (e.Key == Key.Back && string.IsNullOrEmpty(this.CustomerMachineDatabase) == true)
      {
        this.CustomerMachineDatabase = this.Default;
        return;
      }

      if (this.IsCustomerMachineDatabaseDefault == true)
        this.CustomerMachineDatabase = string.Empty;
    }

    /// <summary>
    /// The wait cursor is shown only while the server list is gathered and is set to Arrow, not to
    /// any earlier cursor, before the modal dialog opens. The choice is written through the
    /// property setter so dependent notifications fire. Cleanup runs whether or not the user
    /// confirmed.
    /// </summary>
    private void OnBrowseForKnittingElementDatabase()
    {
      // set cursor
      Application.Current.MainWindow.Cursor = Cursors.Wait;

      // open dialog
      IItemSelectionDialog dlg = new ItemSelectionDialog();
      dlg.Title = TranslationManager.Translation["Dialogs_ItemSelectionDialog_TitleSelectMachineDatabase"].ToString();
      dlg.SelectableItems = this.GetSQLServers();

      // reset cursor
      Application.Current.MainWindow.Cursor = Cursors.Arrow;

      dlg.DoModal(Application.Current.MainWindow);

      // if Ok has to be processed
      if (dlg.ExitState == DialogExitState.OK)
      {
        this.CustomerKnittingElementDatabase = dlg.SelectedItem.ToString();
      }

      // cleanup
      dlg.Cleanup();
    }

    /// <summary>
    /// Same flow as the knitting element browse, filling the machine database entry.
    /// </summary>
    private void OnBrowseForMachineDatabase()
    {
      // set cursor
      Application.Current.MainWindow.Cursor = Cursors.Wait;

      // open dialog      
      IItemSelectionDialog dlg = new ItemSelectionDialog();
      dlg.Title = TranslationManager.Translation["Dialogs_ItemSelectionDialog_TitleSelectM1ForImport"].ToString();
      dlg.SelectableItems = this.GetSQLServers();

      // reset cursor
      Application.Current.MainWindow.Cursor = Cursors.Arrow;

      dlg.DoModal(Application.Current.MainWindow);

      // if Ok has to be processed
      if (dlg.ExitState == DialogExitState.OK)
      {
        this.CustomerMachineDatabase = dlg.SelectedItem.ToString();
      }

      // cleanup
      dlg.Cleanup();
    }

    /// <summary>
    /// Unlike the database browses, the wait cursor stays set while the file dialog is open and is
    /// reset only after it closes.
    /// </summary>
    private void OnBrowseForM1Directory()
    {
      // set cursor
      Application.Current.MainWindow.Cursor = Cursors.Wait;

      // open dialog      
      OpenFileDialog dlg = new OpenFileDialog();
      // Only files named m1.exe are listed.
      dlg.Filter = "M1Plus (m1.exe)|m1.exe||";
      dlg.Title = TranslationManager.Translation["Dialogs_ItemSelectionDialog_TitleSelectM1ForImport"].ToString();

      // if Ok has to be processed
      if ((bool)dlg.ShowDialog(Application.Current.MainWindow))
      {
        // ShowDialog yields true only on confirmation; the value stored is the full path of the
        // chosen file.
        this.M1Directory = dlg.FileName;
      }

      // reset cursor
      Application.Current.MainWindow.Cursor = Cursors.Arrow;
    }
  }
}
