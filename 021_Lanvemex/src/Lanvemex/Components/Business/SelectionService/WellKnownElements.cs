namespace Lanvemex.Components.Business.SelectionService
{
    // A piece of a type that the well-known table of DependencyInjectionFactory names; its own file
    // holds its members.

    public partial class TelrozoSelectionService : ITelrozoSelectionService { }
}
