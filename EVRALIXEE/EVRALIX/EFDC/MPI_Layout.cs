/*
 * Describes one candidate split of a domain into partitions by horizontal and vertical cut
 * entries, along with per-partition costs, the largest cost and partition counts. Instances order
 * by lower MaxCost first, and on a tie the one with more partitions comes first; equality compares
 * ID only. Assign and the copy constructor copy the arrays into new storage.
 */
using System;

namespace EVRALIX.EFDC
{
    public class MPI_Layout : IComparable<MPI_Layout>, IEquatable<MPI_Layout>
    {
        /// <summary>
        /// Identity used only by Equals and ToString.
        /// </summary>
        protected string m_ID;
        protected double m_maxCost;
        protected double[] m_costs;
        protected int[] m_HCuts;
        protected int[] m_VCuts;
        protected int m_NHCuts;
        protected int m_NVCuts;
        /// <summary>
        /// Set to nh × nv by init, and used as the length of Costs.
        /// </summary>
        protected int m_NPartitions;
        protected int m_NActivePartitions;

        public string ID { get => m_ID; set => m_ID = value; }
        public double MaxCost { get => m_maxCost; set => m_maxCost = value; }

        public double[] Costs { get => m_costs; set => m_costs = value; }

        public int[] HCuts { get => m_HCuts; set => m_HCuts = value; }

        public int[] VCuts { get => m_VCuts; set => m_VCuts = value; }

        public int NHCuts { get => m_NHCuts; set => m_NHCuts = value; }

        public int NVCuts { get => m_NVCuts; set => m_NVCuts = value; }

        public int NPartitions { get => m_NPartitions; set => m_NPartitions = value; }

        public int NActivePartitions { get => m_NActivePartitions; set => m_NActivePartitions = value; }


        public MPI_Layout() {}

        public MPI_Layout(MPI_Layout other)
        {
            Assign(other);
        }

        /// <summary>
        /// Copies counts first, then allocates arrays of those lengths, so other's arrays must be
        /// at least that long. ID is not copied, so a copy only equals other once its ID is set.
        /// </summary>
        public void Assign(MPI_Layout other)
        {
            this.m_maxCost = other.MaxCost;
            this.m_NPartitions = other.NPartitions;
            this.m_NActivePartitions = other.NActivePartitions;
            this.m_NHCuts = other.NHCuts;
            this.m_NVCuts = other.NVCuts;
            m_costs = new double [m_NPartitions];
            Array.Copy(other.Costs, m_costs, m_NPartitions);
            m_HCuts  = new int [m_NHCuts];
            Array.Copy(other.HCuts, m_HCuts, m_NHCuts);
            m_VCuts = new int [m_NVCuts];
            Array.Copy(other.VCuts, m_VCuts, m_NVCuts);
        }

        /// <summary>
        /// Resets the cost and cut arrays to zero and leaves NActivePartitions unchanged.
        /// </summary>
        public void init(int nh, int nv)
        {
            this.m_maxCost = 0.0;
            this.m_NHCuts = nh;
            this.m_NVCuts = nv;
            this.m_NPartitions = nh * nv;
            m_costs = new double[m_NPartitions];
            m_HCuts = new int[m_NHCuts];
            m_VCuts = new int[m_NVCuts];
        }

        /// <summary>
        /// Moves d from entry i+1 to entry i, so the sum stays constant: [10, 12] with moveHCut(0,
        /// 2) becomes [12, 10]. i+1 must be below NHCuts, and moveVCut works the same way.
        /// </summary>
        public void moveHCut(int i, int d)
        {
            m_HCuts[i] += d;
            m_HCuts[i + 1] -= d;
        }

        public void moveVCut(int i, int d)
        {
            m_VCuts[i] += d;
            m_VCuts[i + 1] -= d;
        }

        /// <summary>
        /// Copies the first nh and nv entries of hc and vc into the fresh arrays.
        /// </summary>
        public void init(int nh, int nv, int[] hc, int[] vc, double cost, int nactive)
        {
            init(nh, nv);
            Array.Copy(hc, m_HCuts, nh);
            Array.Copy(vc, m_VCuts, nv);
            this.m_maxCost = cost;
            this.m_NActivePartitions = nactive;
        }

        /// <summary>
        /// Only resets MaxCost to zero.
        /// </summary>
        public void initVals(int target, int mint)
        {
            this.m_maxCost = 0.0;
        }

        /// <summary>
        /// Example: costs of 5.0 on both sides with 4 and 6 partitions means the 6-partition layout
        /// sorts first.
        /// </summary>
        public int CompareTo(MPI_Layout rhs)
        {
            if (this.m_maxCost > rhs.MaxCost) {
                return 1;
            } else if (this.m_maxCost < rhs.MaxCost) {
                return -1;
            } else if (this.m_NPartitions > rhs.NPartitions) {
                return -1;
            } else if (this.m_NPartitions < rhs.NPartitions) {
                return 1;
            } else return 0;
        }

        /// <summary>
        /// Two layouts with different cuts but the same ID count as equal.
        /// </summary>
        public bool Equals(MPI_Layout other)
        {
            return this.ID == other.ID;
        }

        public override string ToString() => m_ID;
    }
}
