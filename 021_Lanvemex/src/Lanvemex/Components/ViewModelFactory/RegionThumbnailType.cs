/*
 * Two region thumbnail kinds; DesignState is 0, the default value.
 */
namespace Lanvemex.Components.ViewModelFactory
{
  public enum RegionThumbnailType
  {
    DesignState,
    TechnicState
  }
}
