/*
 * Success is first, so value 0 and the default.
 */
namespace Lanvemex.Components.Business
{
    public enum ImageToPatternElementResult
    {
        Success,
        FileError,
        ToManyColors,
        TemplateLoadError
    }
}
