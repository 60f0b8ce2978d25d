namespace Lanvemex.Components.Infrastructure.XNAMath
{
    /// <summary>
    /// <para>Specifies on which side of a plane a point exists.</para>
    /// <para>定义了一个点到底位于一个平面的哪一侧。</para>
    /// </summary>
    public enum PlaneIntersectionType
    {
        /// <summary>
        /// <para>The point lies in front of the plane.</para>
        /// <para>这个点在这个平面的前方。</para>
        /// </summary>
        Front,
        /// <summary>
        /// <para>The point lies behind the plane.</para>
        /// <para>这个点在这个平面的后部。</para>
        /// </summary>
        Back,
        /// <summary>
        /// <para>The point intersects the plane.</para>
        /// <para>这个点与这个平面相交了。</para>
        /// </summary>
        Intersecting
    }
}
