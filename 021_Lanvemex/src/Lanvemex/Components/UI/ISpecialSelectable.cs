/*
 * Reports whether it is selected and offers a Copy operation.
 */
namespace Lanvemex.Components.UI
{
    public interface ISpecialSelectable
    {
        bool IsSelected { get; }
        void Copy();
    }
}
