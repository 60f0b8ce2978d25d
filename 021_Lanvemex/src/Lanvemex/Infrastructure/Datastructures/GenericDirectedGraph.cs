using System.Collections.Generic;

namespace Lanvemex.Infrastructure.Datastructures
{
    /// <summary>
    /// This class extends the original GraphLib directed gtaph to add
    /// support for removing vertices and edges. It is kept separate in case
    /// any optimizations are broken due to the removal functionality.
    /// </summary>
    public class GenericDirectedGraph<T1, T2>
                 where T1 : class
                 where T2 : class
    {
        /// <summary>
        /// Class for representing a vertex
        /// </summary>
        public class Vertex
        {
            public T1 UserData;

            internal List<Edge> _inEdges;
            internal List<Edge> _outEdges;
            /// <summary>
            /// Index into the vertex array while live; after removal it holds -(next free index) -
            /// 1, or int.MinValue at the end of the free list.
            /// </summary>
            internal int _next;
            
            public Vertex()
            { }

            /// <summary>
            /// List of inbound edges
            /// </summary>
            public List<Edge> InEdges { get { return _inEdges; } }

            /// <summary>
            /// List of outbound edges
            /// </summary>
            public List<Edge> OutEdges { get { return _outEdges; } }

            /// <summary>
            /// The number of inbound edges
            /// </summary>
            public int InDegree { get { return _inEdges.Count; } }

            /// <summary>
            /// The number of outbound edges
            /// </summary>
            public int OutDegree { get { return _outEdges.Count; } }


            public override string ToString()
            {
                return "Node: " + _next + ", " + InDegree + "/" + OutDegree;
            }
        }

        /// <summary>
        /// Class for representing an edge
        /// </summary>
        public class Edge
        {
            /// <summary>
            /// Userdata
            /// </summary>
            public T2 UserData;
            /// <summary>
            /// Cost of this path
            /// </summary>
            public int Cost;
            /// <summary>
            /// Capacity of this path
            /// </summary>
            public int Capacity;
            /// <summary>
            /// The number of this edge
            /// </summary>
            public int Number;

            
            internal Vertex _source;
            internal Vertex _target;
            /// <summary>
            /// Same encoding as Vertex._next: non-negative means live, negative means a link in the
            /// free list.
            /// </summary>
            internal int _next;

            public Edge()
            {
                
            }

            /// <summary>
            /// Source vertex of this edge
            /// </summary>
            public Vertex Source { get { return _source; } }

            /// <summary>
            /// Target vertex of this edge
            /// </summary>
            public Vertex Target { get { return _target; } }

            public override string ToString()
            {
                return "Edge: " + _next + "(" + Source._next + "->" + Target._next + ")";
            }
        }

        private Vertex[] _vertices;
        private Edge[] _edges;
        private int _endVertex;
        private int _endEdge;
        private int _deadVertex;
        private int _deadEdge;
        private int _edgeCount;
        private int _vertexCount;

        /// <summary>
        /// Construct a custom graph with a given maximum number of vertices and edges
        /// </summary>
        /// <param name="maxNumVertices">Maximum number of vertices</param>
        /// <param name="naxNumEdges">Maximum number of edges</param>
        public GenericDirectedGraph(int naxNumEdges, int maxNumVertices)
        {
            _vertices = new Vertex[maxNumVertices];
            _edges = new Edge[naxNumEdges];
            // -1 means no slot is used yet; _deadVertex and _deadEdge at -1 mean an empty free
            // list.
            _endVertex = -1;
            _endEdge = -1;
            _deadVertex = -1;
            _deadEdge = -1;
            _edgeCount = 0;
            _vertexCount = 0;
        }

        /// <summary>
        /// Add a vertex
        /// </summary>
        /// <returns>The newly created vertex</returns>
        public Vertex AddVertex()
        {
            Vertex newVertex;
            // Reuses the most recently freed slot first, so removed vertices are recycled last-in
            // first-out.
            if (_deadVertex>=0)
            {
                newVertex = _vertices[_deadVertex];
                var index = _deadVertex;
                if (newVertex._next == int.MinValue)
                {
                    _deadVertex = -1;
                }
                else
                {
                    // Decodes the next free slot; for example _next = -3 means slot 2 is the next
                    // one free.
                    _deadVertex = -newVertex._next - 1;
                }
                // Marks the slot as live again by storing its own index.
                newVertex._next = index;
            }
            else
            {
                newVertex = new Vertex();
                newVertex._next = ++_endVertex;
                _vertices[newVertex._next] = newVertex;
            }
            // A reused vertex keeps its edge lists, which RemoveVertex leaves empty, so they are
            // only created when null.
            newVertex.UserData = null;
            if (newVertex._inEdges == null)
                newVertex._inEdges = new List<Edge>();
            if (newVertex._outEdges == null)
                newVertex._outEdges = new List<Edge>();

            _vertexCount++;

            return newVertex;
        }

        /// <summary>
        /// Add an edge
        /// </summary>
        /// <param name="source">Source vertex of the edge</param>
        /// <param name="target">Destination of the edge</param>
        /// <returns>The newly added edge</returns>
        public Edge AddEdge(Vertex source, Vertex target)
        {
            Edge newEdge;
            if (_deadEdge >= 0)
            {
                newEdge = _edges[_deadEdge];
                var index = _deadEdge;
                if (newEdge._next == int.MinValue)
                {
                    _deadEdge = -1;
                }
                else
                {
                    _deadEdge = -newEdge._next - 1;
                }
                newEdge._next = index;
            }
            else
            {
                newEdge = new Edge();
                newEdge._next = ++_endEdge;
                _edges[newEdge._next] = newEdge;
            }
            // Reused edges keep their old field values, so every field is reset here.
            newEdge.Capacity = 0;
            newEdge.Cost = 0;
            newEdge._source = source;
            newEdge._target = target;
            newEdge.Number = 0;
            newEdge.UserData = null;
            newEdge._source._outEdges.Add(newEdge);
            newEdge._target._inEdges.Add(newEdge);

            _edgeCount++;

            return newEdge;
        }

        /// <summary>
        /// Remove a vertex from the graph
        /// </summary>
        /// <param name="vertex">vertex to remove</param>
        public void RemoveVertex(Vertex vertex)
        {
            // Edges are removed from the end of the list, which avoids shifting elements;
            // RemoveEdge also removes each edge from the other vertex's list.
            while(vertex._inEdges.Count > 0)
            {
                RemoveEdge(vertex._inEdges[vertex._inEdges.Count - 1]);
            }

            while(vertex._outEdges.Count > 0)
            {
                RemoveEdge(vertex._outEdges[vertex._outEdges.Count-1]);
            }

            // Saves the live index before _next is overwritten with the free-list link.
            var next = vertex._next;
            if (_deadVertex == -1)
            {
                vertex._next = int.MinValue;
            }
            else
            {
                // Encodes the previous head as a negative value; for example head 2 is stored as
                // -3.
                vertex._next = -_deadVertex - 1;
            }
            // Does not check whether the vertex is already removed; removing it twice corrupts the
            // free list and the counts.
            _deadVertex = next;

            _vertexCount--;
        }

        /// <summary>
        /// Remove an edge from the graph
        /// </summary>
        /// <param name="edge">edge to remove</param>
        public void RemoveEdge(Edge edge)
        {
            // Edge lists are searched linearly, so removal costs time in proportion to the vertex
            // degree.
            bool res1 = edge._source._outEdges.Remove(edge);
            bool res2 = edge._target._inEdges.Remove(edge);
            var next = edge._next;
            
            if (_deadEdge == -1)
            {
                edge._next = int.MinValue;
            }
            else
            {
                edge._next = -_deadEdge - 1;
            }
            _deadEdge = next;

            _edgeCount--;
        }

        /// <summary>
        /// Get a list of edges
        /// </summary>
        public IEnumerable<Edge> Edges
        {
            get
            {
                // Scans up to the highest slot ever used and skips free slots by their negative
                // _next.
                for (int i = 0; i <= _endEdge; i++)
                {
                    if(_edges[i]._next >= 0)
                    {
                        yield return _edges[i];
                    }
                }
            }
        }

        /// <summary>
        /// Return all vertices
        /// </summary>
        public IEnumerable<Vertex> Vertices
        {
            get
            {
                for (int i = 0; i <= _endVertex; i++)
                {
                    if(_vertices[i]._next >= 0)
                        yield return _vertices[i];
                }
            }
        }

        /// <summary>
        /// Get the number of edges in the graph
        /// </summary>
        public int EdgesCount
        {
            get { return _edgeCount; }
        }

        /// <summary>
        /// Get the number of vertices in this graph
        /// </summary>
        public int VerticesCount
        {
            get { return _vertexCount; }
        }
    }
}
