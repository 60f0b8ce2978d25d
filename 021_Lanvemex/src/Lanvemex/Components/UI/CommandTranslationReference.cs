using System.Collections.Generic;
using ActiproSoftware.Windows.Controls.Ribbon.Input;
using Lanvemex.Translation;

namespace Lanvemex.Components.UI
{
    /// <summary>
    /// Links a ribbon command to the translation ids for its label, tooltip and tooltip header, and
    /// to the keys of its large and small images.
    /// </summary>
    public class CommandTranslationReference
    {
        public CommandTranslationReference()
        {
        }

        public TranslationCommandIds Label { get; set; }

        public TranslationCommandIds ToolTip { get; set; }

        public TranslationCommandIds ToolTipHeader { get; set; }

        public string ImageSourceLargeKey { get; set; }

        public string ImageSourceSmallKey { get; set; }

        /// <summary>The command; where none is set, the one its factory builds (once).</summary>
        public RibbonCommand Command
        {
            get
            {
                if (command == null && RibbonCommandsFactory != null)
                {
                    command = RibbonCommandsFactory();
                }

                return command;
            }
            set => command = value;
        }

        private RibbonCommand command;

        /// <summary>Builds the command on its first read (the drawing tool commands).</summary>
        public System.Func<RibbonCommand> RibbonCommandsFactory { get; set; }

        /// <summary>The ids of the command's menu and status bar texts.</summary>
        public TranslationCommandIds MenuCommandId { get; set; }

        public TranslationCommandIds StatusCommandId { get; set; }

        /// <summary>The command's large and small images.</summary>
        public System.Windows.Media.ImageSource Due { get; set; }

        public System.Windows.Media.ImageSource Small { get; set; }

        public TranslationCommandIds DescriptionTranslationCommandId { get; set; }

        public TranslationCommandIds ToolTipLongTranslationCommandId { get; set; }

        public string ToolTipImageRessourceName { get; set; }

        public string DefaultValueImageRessourceName { get; set; }

        public TranslationCommandIds Header { get; set; }

        public TranslationCommandIds Description { get; set; }

        public TranslationCommandIds Summary { get; set; }

        /// <summary>The command's description and condition as texts (<c>LanvemexCommands.ShapeToolAndCastOffCommands.cs</c>: the texts its checked and enabled fragments repeat).</summary>
        public string DescriptionText { get; set; }

        public string Explanation { get; set; }

        /// <summary>The id of the command's default translation (<c>LanvemexCommands.ShapeToolAndCastOffCommands.cs</c>).</summary>
        public TranslationCommandIds DefaultTranslationIdentifier { get; set; }

        /// <summary>A notation instruction's command group, its ribbon title's and title's text keys, its screen tip's title and content keys
        /// and its settings pages (<c>LanvemexCommands.NotationCommands.cs</c>).</summary>
        public TranslationCommandIds CommandGroupId { get; set; }

        public string RibbonTitle { get; set; }

        public string Title { get; set; }

        public string ScreenTipTitle { get; set; }

        public string ScreenTipContent { get; set; }

        public List<RibbonPage> RibbonPages { get; } = new List<RibbonPage>();

        /// <summary>The resource manager the command's texts are read from, the keys of its text and detail text, and its small and
        /// large icons' ids (<c>LanvemexCommands.WorkflowImportAndLayoutCommands.cs</c>).</summary>
        public System.Resources.ResourceManager ResourceManager { get; set; }

        public string TextKey { get; set; }

        public string TextDetailKey { get; set; }

        public TranslationCommandIds SmallIconResourceName { get; set; }

        public TranslationCommandIds LargeIconResourceName { get; set; }

        public bool IsChecked { get; set; }

        public TranslationCommandIds KeyTipTranslationId { get; set; }

        public TranslationCommandIds FriendlyName { get; set; }

        public TranslationCommandIds TranslationCmdId { get; set; }

        public int FriendlyName_Base { get; set; }

        public int FriendlyName_Deu { get; set; }

        public TranslationCommandIds TranslationId { get; private set; }

        public TranslationCommandIds HelpTextTranslationId { get; private set; }

        public TranslationCommandIds SecondaryTranslationId { get; private set; }

        public string NewIconUri16 { get; private set; }

        public string NewIconUri32 { get; private set; }

        public TranslationCommandIds ImageId { get; set; }

        public TranslationCommandIds ShortHand { get; set; }

        public TranslationCommandIds ShortGroupHint { get; set; }

        public string ToDo { get; set; }

        public List<RibbonCommand> Tooltips { get; set; }

        /// <summary>The context menu command's source id, its (plural) text and its singular text, the latter a format for its reference text.</summary>
        public TranslationCommandIds SourceTranslationCommandId { get; set; }

        public StringTranslationReference TextTranslationId { get; set; }

        public StringTranslationReference TextTranslationSingularId { get; set; }

        /// <summary>The word a context menu command's singular text is formatted with, and the one taken instead where set.</summary>
        public LANGTEXT ReferenceText { get; set; }

        public LANGTEXT IsNotReferenceText { get; set; }

        /// <summary>The command, as the context menu commands name it.</summary>
        public RibbonCommand ReferencedRibbonCommand
        {
            get => Command;
            set => Command = value;
        }

        /// <summary>The states the command takes under conditions over the model.</summary>
        public List<CommandState> States { get; } = new List<CommandState>();

        /// <summary>The menu, tool bar and context menu groups the command is shown in.</summary>
        public TranslationCommandIds MenuGroupId { get; set; }

        public TranslationCommandIds ToolGroupId { get; set; }

        public TranslationCommandIds ContextMenuGroupId { get; set; }

        /// <summary>The names of the translation ids of the command's menu text and tool tip.</summary>
        public string MenuTextIdentifier { get; set; }

        public string ToolTipTextIdentifier { get; set; }

        /// <summary>The translation ids of the command's keys, and of the keys that run it when pressed and released.</summary>
        public TranslationCommandIds Keys { get; set; }

        public TranslationCommandIds KeyDown { get; set; }

        public TranslationCommandIds KeyUp { get; set; }

        /// <summary>The keys of the command's images on the edit bar and in the context menu.</summary>
        public string EditBar { get; set; }

        public string ContextMenuImage { get; set; }

        public void SetTranslationId(TranslationCommandIds id)
        {
            TranslationId = id;
        }

        public void SetHelpTextTranslationId(TranslationCommandIds id)
        {
            HelpTextTranslationId = id;
        }

        public void SetSecondaryTranslationId(TranslationCommandIds id)
        {
            SecondaryTranslationId = id;
        }

        public void SetNewIconUri16(string uri)
        {
            NewIconUri16 = uri;
        }

        public void SetNewIconUri32(string uri)
        {
            NewIconUri32 = uri;
        }

        public void SetRibbonCommand(RibbonCommand command)
        {
            Command = command;
        }

        /// <summary>The id of the pane the command is shown in, and the text keys of its label and key tip (the needle action insert commands of <c>LanvemexCommands.DeliverAndFloatInsertCommands.cs</c>).</summary>
        public TranslationCommandIds PaneTranslationCommandId { get; set; }

        public string LabelKey { get; set; }

        public string KeyTipKey { get; set; }

        /// <summary>
        /// The name, tooltip caption and tooltip ids of <c>LanvemexCommands.AppAndShapeDrawingCommands.cs</c>' commands, kept beside the label and
        /// tooltip ids: their names hold no resource set prefix, which the translation of a label id reads.
        /// </summary>
        public TranslationCommandIds NameTranslationId { get; set; }

        public TranslationCommandIds ToolTipCaptionTranslationId { get; set; }

        public TranslationCommandIds ToolTipTranslationId { get; set; }

        /// <summary>Sets the reference's translation id (the needle action insert commands' form of <see cref="SetTranslationId"/>).</summary>
        public void Initialize(TranslationCommandIds id)
        {
            SetTranslationId(id);
        }

        /// <summary>The id of the command's help page.</summary>
        public TranslationCommandIds HelpPage { get; private set; }

        public void HelpPage_SetAt(TranslationCommandIds id)
        {
            HelpPage = id;
        }

        /// <summary>The text keys of the command's label and keyword (the needle action insert commands).</summary>
        public string Tooltip_LabelKeyPrefix { get; set; }

        public string KeywordTranslationId { get; set; }

        /// <summary>Sets the reference's command (the needle action insert commands' form of <see cref="SetRibbonCommand"/>).</summary>
        public void AddCommand(RibbonCommand ribbonCommand)
        {
            SetRibbonCommand(ribbonCommand);
        }

        /// <summary>The help entry's symbol, its short help text and the further symbol of its topic (the table editor's help entries).</summary>
        public TranslationCommandIds Symbol { get; set; }

        public TranslationCommandIds ShortHelpMessageId { get; set; }

        public TranslationCommandIds AdditionalSymbol { get; set; }

        /// <summary>The pack URIs of the help entry's icon and of its icon under the mouse.</summary>
        public string IconPath { get; set; }

        public string IconHotTrackPath { get; set; }

        /// <summary>The icon that <see cref="SetIconResources"/> loaded.</summary>
        public object IconSource { get; private set; }

        /// <summary>The commands the help entry tells of.</summary>
        public List<RibbonCommand> RelatedCommands { get; } = new List<RibbonCommand>();

        /// <summary>Adds a command the help entry tells of; the first one added is the entry's command where none is set.</summary>
        public void AddRelatedCommand(RibbonCommand relatedCommand)
        {
            RelatedCommands.Add(relatedCommand);
            if (Command == null)
            {
                Command = relatedCommand;
            }
        }

        /// <summary>Loads the icon under the resource path of this assembly at the pixel size of the scale (small: 16).</summary>
        public void SetIconResources(string resourcePath, IconScale scale)
        {
            IconSource = ResourceDictionaryManager.RetrieveResourceBitmapSource(typeof(CommandTranslationReference).Assembly, new System.Windows.Size(16, 16), new[] { resourcePath });
        }
    }
}
