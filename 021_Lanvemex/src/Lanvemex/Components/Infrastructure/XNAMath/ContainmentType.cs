namespace Lanvemex.Components.Infrastructure.XNAMath
{
    /// <summary>
    /// <para>Describes the intersection between two bounding boxes.</para>
    /// <para>格子结构同另一个格子结构之间交叉部分的信息。</para>
    /// </summary>
    public enum ContainmentType
    {
        /// <summary>
        /// There is no overlap between a bounding box and another. 
        /// </summary>
        /// <remarks>
        /// <para>两个格子之间没有重叠的部分。</para>
        /// </remarks>
        Disjoint,
        /// <summary>
        /// A bounding box completely encloses another.
        /// </summary>
        /// <remarks>
        /// <para>一个格子完全将另一个格子包含起来。</para>
        /// </remarks>
        Contains,
        /// <summary>
        /// A bounding box overlaps another, without complete enclosure. 
        /// </summary>
        /// <remarks>
        /// <para>两个格子互相重叠，但是没有哪个格子能够完全把另一个格子包含起来。</para>
        /// </remarks>
        Intersects
    };
    
}
