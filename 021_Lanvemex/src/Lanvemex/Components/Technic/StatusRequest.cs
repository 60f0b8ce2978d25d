namespace Lanvemex.Components.Technic
{
    /// <summary>Eine Strukture für die StatusRequest.</summary>
    public enum StatusRequest
    {
        /// <summary> Der Arbeitsablauf ist vorbei. </summary>
        WorkflowFinished,

        /// <summary> Zeige technische Ansicht an. </summary>
        ShowTechnicView,

        /// <summary> Jacquar result Datei erstellen. </summary>
        J
    }
}
