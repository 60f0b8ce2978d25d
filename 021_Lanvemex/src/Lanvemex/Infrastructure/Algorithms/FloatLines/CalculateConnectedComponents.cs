/*
 * Groups 2D line segments into connected components, separately for each tag; two segments are
 * connected if they share an endpoint, as judged by FloatVector2d equality. Run walks the segments
 * once and keeps, for each component, its set of vertices and its list of segments. Each segment
 * either starts, extends or merges components. A segment that exactly repeats one already in its
 * component, in either direction, cancels that one instead of being added. A final pass drops
 * empty components and tags and rebuilds the vertex sets where segments were cancelled.
 */
using System.Collections.Generic;
using System.Linq;
using Lanvemex.Infrastructure.Graphics;

namespace Lanvemex.Infrastructure.Algorithms.FloatLines
{
    public static class CalculateConnectedComponents<T>
    {
        public class ConnectetComponent
        {
            public ConnectetComponent()
            {
                Segs = new List<TaggedFloatLineSegment2d<T>>();
                Vectors = new HashSet<FloatVector2d>();
                SegRemoved = false;
            }
            /// <summary>
            /// Set when a segment was cancelled, which tells the post-pass to rebuild Vectors from
            /// the remaining segments.
            /// </summary>
            public bool SegRemoved;
            public List<TaggedFloatLineSegment2d<T>> Segs;
            public HashSet<FloatVector2d> Vectors;
        }

        public static void Run(IEnumerable<TaggedFloatLineSegment2d<T>> segs, out Dictionary<T, List<ConnectetComponent>> components)
        {
            components = new Dictionary<T, List<ConnectetComponent>>();
            foreach (var taggedFloatLineSegment2d in segs)
            {
                // Zero-length segments are skipped and never create a tag entry.
                if ((taggedFloatLineSegment2d.Start == taggedFloatLineSegment2d.End))
                {
                    continue;
                }
                if (!components.ContainsKey(taggedFloatLineSegment2d.Tag))
                {
                    components.Add(taggedFloatLineSegment2d.Tag, new List<ConnectetComponent>());
                }

                var comps = components[taggedFloatLineSegment2d.Tag];

                var idxA = -1;
                var idxB = -1;

                // If several components contain the same endpoint, the highest index wins, because
                // later matches overwrite the index.
                for (var index = 0; index < comps.Count; index++)
                {
                    var componment = comps[index];
                    if (componment.Vectors.Contains(taggedFloatLineSegment2d.Start))
                    {
                        idxA = index;
                    }
                    if (componment.Vectors.Contains(taggedFloatLineSegment2d.End))
                    {
                        idxB = index;
                    }
                }

                if (idxA >= 0)
                {
                    if (idxB >= 0)
                    {
                        ///// GEHÖRT Jetzt ALLES ZUSAMMEN

                        if (idxA == idxB)
                        {
                            bool found = false;

                            if (idxA == idxB)
                            {
                                foreach (var taggedFloatLineSegment2d1 in comps[idxA].Segs)
                                {
                                    // A segment that matches an existing one from either end
                                    // removes it. An even number of copies therefore leaves none
                                    // and an odd number leaves one. For example, (0,0)-(1,0)
                                    // followed by (1,0)-(0,0) empties the component, which the
                                    // post-pass then deletes.
                                    if ((taggedFloatLineSegment2d1.Start == taggedFloatLineSegment2d.Start && taggedFloatLineSegment2d1.End == taggedFloatLineSegment2d.End)
                                        || (taggedFloatLineSegment2d1.Start == taggedFloatLineSegment2d.End && taggedFloatLineSegment2d1.End == taggedFloatLineSegment2d.Start))
                                    {
                                        found = true;
                                        comps[idxA].SegRemoved = true;
                                        var removed = comps[idxA].Segs.Remove(taggedFloatLineSegment2d1);
                                        break;
                                    }
                                }
                            }

                            if (!found)
                            {
                                comps[idxA].Segs.Add(taggedFloatLineSegment2d);
                            }
                        }
                        else
                        {
                            // The segment bridges two components, so B's vertices and segments
                            // move into A, the bridging segment is added, and B is removed last.
                            // For example, component 0 with {a,b} and component 1 with {c,d} plus
                            // segment b-c leave a single component with {a,b,c,d}.
                            comps[idxA].Vectors.UnionWith(comps[idxB].Vectors);
                            comps[idxA].Segs.AddRange(comps[idxB].Segs);
                            comps[idxA].Segs.Add(taggedFloatLineSegment2d);
                            comps.RemoveAt(idxB);
                        }
                    }
                    else
                    {
                        ///// FÜGE B RECHTS AN
                        var added = comps[idxA].Vectors.Add(taggedFloatLineSegment2d.End);
                        // Only End is new here, because Start is already in the component.
                        comps[idxA].Segs.Add(taggedFloatLineSegment2d);
                    }
                }
                else
                {
                    if (idxB >= 0)
                    {
                        ///// FÜGE A RECHTS AN
                        var added = comps[idxB].Vectors.Add(taggedFloatLineSegment2d.Start);
                        comps[idxB].Segs.Add(taggedFloatLineSegment2d);
                    }
                    else
                    {
                        ////// FÜGT NEUE COMPONENTE HINZU
                        var ccomp = new ConnectetComponent();
                        // Neither endpoint is known yet, so a new component starts with both of
                        // them.
                        var added = ccomp.Vectors.Add(taggedFloatLineSegment2d.Start);
                        added = ccomp.Vectors.Add(taggedFloatLineSegment2d.End);
                        ccomp.Segs.Add(taggedFloatLineSegment2d);
                        comps.Add(ccomp);
                    }
                }
            }

            foreach (var keyValuePair in components)
            {
                for (var i = keyValuePair.Value.Count - 1; i >= 0; i--)
                {
                    // Components emptied by cancellation are removed. Iterating backwards keeps
                    // RemoveAt from skipping entries.
                    if (keyValuePair.Value[i].Segs.Count == 0)
                    {
                        keyValuePair.Value.RemoveAt(i);
                        continue;
                    }

                    if (keyValuePair.Value[i].SegRemoved == false)
                        continue;
                    
                    ///// NACHBEARBEITUNG, VEKTOREN ÜBERPRÜFEN
                    keyValuePair.Value[i].Vectors.Clear();
                    // Vectors is rebuilt from the surviving segments, so endpoints of cancelled
                    // segments drop out. The component itself is not split, even if a cancellation
                    // disconnected it.
                    foreach (var taggedFloatLineSegment2d in keyValuePair.Value[i].Segs)
                    {
                        if (!keyValuePair.Value[i].Vectors.Contains(taggedFloatLineSegment2d.Start))
                        {
                            var aea = keyValuePair.Value[i].Vectors.Add(taggedFloatLineSegment2d.Start);
                        }

                        if (!keyValuePair.Value[i].Vectors.Contains(taggedFloatLineSegment2d.End))
                        {
                            var aea = keyValuePair.Value[i].Vectors.Add(taggedFloatLineSegment2d.End);
                        }
                    }
                    
                }
            }

            // Tags whose component lists ended up empty are removed. Counting down lets Remove run
            // while entries are fetched by ElementAt.
            for (var i = components.Count - 1; i >= 0; i--)
            {
                var item = components.ElementAt(i);
                if (item.Value.Count <= 0)
                {
                    var removed = components.Remove(item.Key);
                }
            }
        }
    }
}
