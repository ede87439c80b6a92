using System;
using System.Collections.Generic;
using System.Linq;
using BitMiracle.LibTiff.Classic;
using EVRALIX;






namespace EVRALIX
{
    public class UndirectedGraph
    {

        /// <summary>
        /// Finds the cycle basis of a set of connected splines
        /// Source: https://arxiv.org/pdf/1411.5990.pdf
        /// </summary>
        public static List<MeshArea> FindCycleBasis(List<Spline> splines, float tol)
        {
            List<MeshArea> areas = new List<MeshArea>();
            int sc = splines.Count;
    

            // Initialize edge list endpoint indexes
            int[][] endpoints = new int[sc][];
            List<List<int>> endpointEdges = new List<List<int>>();
            List<Point3D> endpointList = new List<Point3D>();
            int nend = 0, i, j;
 
            for (i = 0; i < sc; i++)
            {
                endpoints[i] = new int[] { -1, -1 };
                Point3D v0 = splines[i].Begin;
                Point3D v1 = splines[i].End;
                // Matching stops at the first hit. If several nodes lie within tol, the
                // first one wins, and the spline is added to that node's adjacency list once.
                for (j = 0; j < nend; j++)
                {
                    if (endpoints[i][0] < 0 && endpointList[j].IsCloseTo(v0, tol))
                    {
                        endpoints[i][0] = j;
                        endpointEdges[j].Add(i);
                    }
                    if (endpoints[i][1] < 0 && endpointList[j].IsCloseTo(v1, tol))
                    {
                        endpoints[i][1] = j;
                        if (endpoints[i][0] != j)
                            endpointEdges[j].Add(i);
                    }
                }

                // Begin and End are merged in the same pass against earlier nodes. If both
                // ends are new and close to each other, End reuses the node created for Begin.
                if (endpoints[i][0] < 0)
                {
                    endpointList.Add(v0);
                    endpoints[i][0] = nend;
                    endpointEdges.Add(new List<int>() { i });
                    ++nend;
                }
                if (endpoints[i][1] < 0 && endpointList[endpoints[i][0]].IsCloseTo(v1, tol))
                {
                    endpoints[i][1] = endpoints[i][0];
                }
                if (endpoints[i][1] < 0)
                {
                    endpointList.Add(v1);
                    endpoints[i][1] = nend;
                    endpointEdges.Add(new List<int>() { i });
                    ++nend;
                }
            }


            // Find fundamental cycles
            Dictionary<int, Dictionary<int, int>> tree = new Dictionary<int, Dictionary<int, int>>(); // for each parent and another branch: branching edge index
            Dictionary<int, int> spanningTree = new Dictionary<int, int>(); // Spanning tree edges
            Stack<int> toVisit = new Stack<int>();
            int cur, v, e, e0;      
            for (i = 0; i < nend; i++)
            {
                Point3D vtx = endpointList[i];
                if (!spanningTree.ContainsKey(i))
                {
                    // Initialize this tree
                    tree.Clear();
                    spanningTree.Add(i, -1);
                    tree.Add(i, new Dictionary<int, int>());

                    toVisit.Push(i); 

                    while (toVisit.Count > 0)
                    {
                        cur = toVisit.Pop();

                        // Get branches from this node
                        Dictionary<int, int> branches = tree[cur];
                        for (j = 0; j < endpointEdges[cur].Count; j++)
                        {
                            // Get current edge by following current adjacency list
                            e = endpointEdges[cur][j];

                            // Find end point of e that is not c
                            v = cur == endpoints[e][0] ? endpoints[e][1] : endpoints[e][0];

                            // Each node is added once. The edge that first reaches it is stored as
                            // its spanning-tree edge.
                            if (!tree.ContainsKey(v))
                            {
                                // v draws a new branch to explore
                                spanningTree.Add(v, e);

                                // Add vertex to the tree
                                Dictionary<int, int> vtree = new Dictionary<int, int>();

                                // Connect tree
                                vtree.Add(cur, e);
                                tree.Add(v, vtree);

                                // Follow this branch
                                toVisit.Push(v);
                            }
                            else if (v.Equals(cur))
                            {
                                // Loop at current node
                                MeshArea area = new MeshArea();
                                area.Add(splines[e]);
                                areas.Add(area);
                            }
                            else if (!branches.ContainsKey(v))
                            {
                                // Circle
                                Dictionary<int, int> vbranches = tree[v];

                                // Collect back edges
                                MeshArea area = new MeshArea();
                                area.Add(splines[e]);
                                int node = cur;
                                // Climbs from cur along tree edges until it reaches a node that
                                // v's branch map links to, then adds that linking edge to close
                                // the ring.
                                while (!vbranches.ContainsKey(node))
                                {
                                    int e2 = spanningTree[node];
                                    area.Add(splines[e2]);

                                    // Get next node based on current end point of e2
                                    node = node == endpoints[e2][0] ? endpoints[e2][1] : endpoints[e2][0];
                                }

                                e0 = vbranches[node];
                                area.Add(splines[e0]);

                                // Add mutual endpoint
                                vbranches[cur] = e;

                                // Add area
                                areas.Add(area);
                            }

                        }  
                    }
                }
            }

            return areas;
        }


        public UndirectedGraph()
        {
            
        }
    }
}
