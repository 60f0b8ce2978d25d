/*
 * Generic segment from Start to End with an unconstrained point type T.
 */
namespace Lanvemex.Infrastructure.Graphics
{
  public interface ILineSegment<T>
  {
    T Start { get; }

    T End { get; }
  }
}
