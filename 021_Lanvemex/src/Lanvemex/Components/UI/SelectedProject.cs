using System;
using ActiproSoftware.Windows.Controls.Ribbon.Input;
using Lanvemex.Translation;

namespace Lanvemex.Components.UI
{
    /// <summary>
    /// The project the workflow, import and layout commands of <c>LanvemexCommands.WorkflowImportAndLayoutCommands.cs</c> look at. It starts as a new
    /// user's, with no workflow available and nothing selected.
    /// </summary>
    public static class SelectedProject
    {
        public static SelectedProjectState Project { get; } = new SelectedProjectState();
    }

    /// <summary>
    /// Whether the project has a workflow and of which type, and whether a drawing or a shape is selected.
    /// </summary>
    public sealed class SelectedProjectState
    {
        public bool IsWorkflowAvailable { get; set; }

        public WorkflowType WorkflowType { get; set; }

        public bool IsDrawingSelected { get; set; }

        public bool IsShapeSelected { get; set; }
    }

    /// <summary>
    /// The workflow a project runs: technic only, or technic and Sintral.
    /// </summary>
    public enum WorkflowType
    {
        Technic,
        TechnicAndSintral
    }

    /// <summary>
    /// How the workflow commands are shown in the ribbon: a gallery of the given priority, item size and image alignment, without
    /// a drop-down list.
    /// </summary>
    public static class AbstractSelectedProjectViewModel
    {
        public static int WorkflowCommandPriority => 0;

        public static string WorkflowCommandActiveImageAlignment => "Left";

        public static bool WorkflowCommandIsGallery => true;

        public static double WorkflowCommandGalleryItemsWidth => 32;

        public static double WorkflowCommandGalleryItemsHeight => 32;

        public static bool WorkflowCommandHasDropDownList => false;

        public static Func<bool> WorkflowCommandHasDropDownListDelegate()
        {
            return () => WorkflowCommandHasDropDownList;
        }
    }

    /// <summary>
    /// The names of the commands of <c>LanvemexCommands.WorkflowImportAndLayoutCommands.cs</c>; each value is the member's own name.
    /// </summary>
    public static class LanvemexUIMultilingualService
    {
        public const string Command_StartWorkflow = "Command_StartWorkflow";
        public const string Command_StartTechnicAndSintralAllRegions = "Command_StartTechnicAndSintralAllRegions";
        public const string Command_ShowGlobalStatusMonitor = "Command_ShowGlobalStatusMonitor";
        public const string Command_Help = "Command_Help";
        public const string Command_ShowTELROZOHelp = "Command_ShowTELROZOHelp";
        public const string Command_ImportImage = "Command_ImportImage";
        public const string Command_ImportShape = "Command_ImportShape";
        public const string Command_ImportM1plusShape = "Command_ImportM1plusShape";
        public const string Command_ImportSetup = "Command_ImportSetup";
        public const string Command_DrawingInsertNeedle = "Command_DrawingInsertNeedle";
        public const string Command_DrawingInsertRow = "Command_DrawingInsertRow";
        public const string Command_KAFromSelection = "Command_KAFromSelection";
        public const string Command_LoadDefaultLayoutSettings = "Command_LoadDefaultLayoutSettings";
        public const string Command_LoadLastLayoutSettings = "Command_LoadLastLayoutSettings";
        public const string Command_LoadUserLayoutSettings1 = "Command_LoadUserLayoutSettings1";
        public const string Command_LoadUserLayoutSettings2 = "Command_LoadUserLayoutSettings2";
    }

    /// <summary>
    /// Texts by key and key tips of the commands of <c>LanvemexCommands.WorkflowImportAndLayoutCommands.cs</c>.
    /// </summary>
    public static class CommandTextExtensions
    {
        /// <summary>
        /// The text of a key, as the translation dictionary gives it (read from the common texts).
        /// </summary>
        public static string Translate(this string key)
        {
            return TranslationManager.Translation[key].ToString();
        }

        /// <summary>
        /// Sets the command's key tip to the text of its description key tip id; returns the command.
        /// </summary>
        public static RibbonCommand ConfigureKeytip(this RibbonCommand command)
        {
            if (command.DescriptionKeytip is TranslationCommandIds id)
            {
                command.KeyTipAccessText = TranslationManager.GetTextById(id);
            }
            return command;
        }
    }
}
