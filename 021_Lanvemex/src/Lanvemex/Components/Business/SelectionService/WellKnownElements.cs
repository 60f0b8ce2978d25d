namespace Lanvemex.Components.Business.SelectionService
{
    // A piece of a type that the well-known table of DependencyInjectionFactory names and whose own
    // file doesn't build yet: a plain declaration, so that the table builds. The tree's own piece
    // joins it once its file builds.

    public partial class TelrozoSelectionService : ITelrozoSelectionService { }
}
