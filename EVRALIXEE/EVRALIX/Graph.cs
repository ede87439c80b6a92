/*
 * Graph nodes with a 2D position, an integer ID and a neighbour list, plus edges that join two
 * nodes. CheckAdjacents rebuilds a node's neighbours from an edge list, so it must run again after
 * edges change. The == operator and GetHashCode both use ID alone.
 */
using System.Collections.Generic;


namespace EVRALIX
{

    /// <summary>
    /// Graph node with a 2D position and its adjacent nodes
    /// </summary>
    public class Node
    {
        System.Drawing.PointF _position;


        public float X { get => _position.X; set => _position.X = value; }
        public float Y { get => _position.Y; set => _position.Y = value; }


        public List<Node> Adj;


        public int ID;


        public Node()
        {
            _position = System.Drawing.PointF.Empty;
            Adj = new List<Node>();
        }


        public void CheckAdjacents(List<Edge> edges)
        {
            Adj.Clear();
            for (int i = 0; i < edges.Count; i++)
            {
                // Edges that don't touch this node give null and are skipped. Contains uses the
                // unoverridden Equals, so duplicates are found by reference, not by ID.
                Node n = edges[i].GetAdjacentNode(this);
                if (n != null && !Adj.Contains(n))
                    Adj.Add(n);
            }
        }


        /// <summary>
        /// Returns the first neighbour that isn't `ignored` (compared by ID), or null if every
        /// neighbour matches it or Adj is empty.
        /// </summary>
        public Node GetAdjacent(Node ignored)
        {
            for (int i = 0; i < Adj.Count; i++)
            {
                if (Adj[i] != ignored)
                    return Adj[i];
            }

            return null;
        }


        public static bool operator ==(Node obj1, Node obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;

            if (ReferenceEquals(obj1, null))
                return false;

            if (ReferenceEquals(obj2, null))
                return false;

            // Two different Node objects with the same ID count as equal.
            return obj1.ID == obj2.ID;
        }


        public static bool operator !=(Node obj1, Node obj2)
        {
            return !(obj1 == obj2);
        }


        public override int GetHashCode()
        {
            return ID.GetHashCode();
        }


        public override string ToString()
        {
            return string.Format("{0}", ID);
        }
    }


    [System.Serializable()]
    public class Edge
    {
        public Spline Spline;
        public Node N1, N2;
        public bool IsPartOfCycle;


        public Edge()
        {

        }


        public Edge(Node node1, Node node2)
        {
            N1 = node1;
            N2 = node2;
        }


        /// <summary>
        /// If N1 and N2 share an ID, the first test matches and N2 is returned.
        /// </summary>
        public Node GetAdjacentNode(Node node)
        {
            if (node == N1)
                return N2;
            else if (node == N2)
                return N1;

            return null;
        }
    }
}
