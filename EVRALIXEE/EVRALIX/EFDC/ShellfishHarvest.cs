/*
 * Holds the shellfish farm layout exchanged with the model's shellfish module. This covers
 * per-cell addresses, zones, initial individuals and weights, and harvest rates; harvest mid-days
 * and minimum sizes; and farms with their death rates. ShellfishFarmJSON gathers these from the
 * module and renumbers its zones. The Resize methods size arrays by the counts NC and NH and do
 * nothing for counts that are not positive.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace EVRALIX.EFDC
{
	public class GridCell
	{
		public int L;
		public int I;
		public int J;

		public GridCell()
		{

		}
	}

	public class ShellfishIC
	{
		public float[] individuals;
		
		public float[] weights;

        public ShellfishIC()
        {

        }

        public ShellfishIC(int NC) : this()
        {
            this.Resize(NC);
        }

        /// <summary>
        /// A non-positive NC leaves both arrays untouched, so a ShellfishIC made by the
        /// parameterless constructor keeps null arrays until a positive count arrives.
        /// </summary>
        public void Resize(int NC)
        {
            if (NC > 0)
            {
                ArrayResize.Resize1D(ref this.individuals, NC);
                ArrayResize.Resize1D(ref this.weights, NC);
            }
        }
    }

	public class ShellfishCell
	{
		public GridCell address;

        public int zone;

		public ShellfishIC initial_conditions;

		public float[][] harvest_rates;

        public ShellfishCell()
        {
            this.address = new GridCell();
            this.initial_conditions = new ShellfishIC();
        }

        public ShellfishCell(int NC, int NH) : this()
        {
            this.address = new GridCell();
            this.Resize(NC, NH);
        }

        /// <summary>
        /// harvest_rates is resized only when both counts are positive; a positive NC with an NH of
        /// 0 still resizes the initial conditions.
        /// </summary>
        public void Resize(int NC, int NH)
        {
			if (NC > 0)
			{
				this.initial_conditions.Resize(NC);
				if (NH > 0)
				{
					ArrayResize.Resize2D(ref this.harvest_rates, NC, NH);
				}
			}
		}
	}

	public class ShellfishHarvest
	{
		public float[] mid_days;

		public float[][] min_sizes;

        public int Count
        {
            // The harvest count comes from mid_days, so it reads 0 until Resize has run with a
            // positive NC and NH.
            get { return this.mid_days == null ? 0 : this.mid_days.Length; }
        }

        public ShellfishHarvest()
        {

        }

        public ShellfishHarvest(int NC, int NH) : this()
        {
            this.Resize(NC, NH);
        }

        public void Resize(int NC, int NH)
        {
			if (NC > 0 && NH > 0)
			{
				ArrayResize.Resize1D(ref this.mid_days, NH);
				ArrayResize.Resize2D(ref this.min_sizes, NC, NH);
			}
		}
	}

    public class ShellfishFarmJSON
    {
        public int number_of_zones;
        public int number_of_harvests;
        public int number_of_cells;
        public ShellfishHarvest shellfish_harvest;
        public List<ShellfishFarm> zones;
        public List<ShellfishCell> cells;

        public ShellfishFarmJSON()
        {
            this.zones = new List<ShellfishFarm>();
            this.cells = new List<ShellfishCell>();
        }

        public ShellfishFarmJSON(Model model) : this()
        {
            ShellfishModule shellfish = model.SFLModule;

            if (shellfish.Zones != null)
            {
                // AddRange copies references, so the ID renumbering below also changes the
                // module's own ShellfishFarm objects.
                this.zones.AddRange(shellfish.Zones);
            }

            // Instances in SFLModule will index from 1
            for (int z = 0; z < this.zones.Count; z++)
            {
                this.zones[z].ID = z + 1;
            }

            this.shellfish_harvest = shellfish.Harvest;
            // The counts are read from NHR and NSFCELLS rather than derived from the cells list or
            // the mid_days length.
            this.cells = shellfish.Cells;
            this.number_of_zones = this.zones.Count;
            this.number_of_harvests = shellfish.NHR;
            this.number_of_cells = shellfish.NSFCELLS;
			
        }
    }

	public class ShellfishFarm
	{
		public int ID;
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        string name;

		public int Type
        {
            get { return type; }
            set { type = value; }
        }
        int type;

        public float installed_depth
        {
            get { return depth; }
			set { depth = value; }
        }
        float depth;

        public float[] death_rate
        {
            get { return rates; }
			set { rates = value; }
        }
        float[] rates;


        public ShellfishFarm(int nsf)
        {
            this.installed_depth = 1;
            this.Resize(nsf);
        }

		/// <summary>
		/// Keeps death_rate at nsf entries. A fresh array is filled with 0.0034; when an existing
		/// array grows, only the added slots get 0.0034. For example, length 2 resized to 4 sets
		/// indexes 2 and 3. Shrinking writes no defaults.
		/// </summary>
		public void Resize(int nsf)
		{
            int i;
			if (this.death_rate == null)
			{
				this.death_rate = new float[nsf];
                for(i = 0; i < nsf; i++)
                {
                    this.death_rate[i] = 0.0034f;
                }
			}
			else
			{
				int n2 = this.death_rate.GetLength(0);
				// Resize1D takes a ref, so it works on a local reference, and the property setter
				// stores the result afterward.
				var temp = this.death_rate;
				ArrayResize.Resize1D(ref temp, nsf);
				if (n2 < nsf)
				{
                    for (i = n2; i < nsf; i++)
                    {
                        temp[i] = 0.0034f;
                    }
				}
				this.death_rate = temp;
			}
		}

        public override string ToString()
        {
            return this.Name;
        }

    }
}
