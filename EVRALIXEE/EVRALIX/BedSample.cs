/*
 * Stores a bed sediment sample as a list of diameter and fraction-passing points, plus layer
 * properties, and converts between diameter and passing by interpolating on the logarithm of
 * diameter. GrainSize maps a passing value to a diameter, and GrainSizeFraction maps a diameter to
 * a passing value. Both walk Data in its stored order, so SortSize should run after points are
 * added out of order. Samples compare equal by ID alone.
 */
using System;
using System.Collections.Generic;

namespace EVRALIX
{
    ///<summary>Grain size and fraction passing pair, ordered by diameter</summary>
    [Serializable]
    public class SamplePoint : IComparable<SamplePoint>, IComparer<SamplePoint>
    {
        private float z_diameter;
        public float Diameter
        {
            get
            {
                return z_diameter;
            }
            set
            {
                z_diameter = value;
            }
        }

        private float z_pass;
        public float Passing
        {
            get
            {
                return z_pass;
            }
            set
            {
                z_pass = value;
            }
        }

        public SamplePoint()
        {
        }

        public SamplePoint(float size, float pct)
        {
            Diameter = size;
            Passing = pct;
        }

        /// <summary>
        /// Orders by Diameter only, so two points with equal diameter but different Passing compare
        /// as 0.
        /// </summary>
        public int Compare(SamplePoint a, SamplePoint b) 
        {
            if ( a.Diameter < b.Diameter )
                return -1;
            else if ( a.Diameter > b.Diameter )
                return 1;
            else
                return 0;
        }

        /// <summary>
        /// List.Sort in SortSize uses this ordering, which delegates to float.CompareTo on
        /// Diameter.
        /// </summary>
        public int CompareTo(SamplePoint other)
        {
            return Diameter.CompareTo(other.Diameter);
        }
    }//end class

    ///<summary>Sample class holding an ordered list of size-fraction pairs</summary>
    [Serializable]
    public class BedSample
    {
        public int ID;

        public float Level;

        public float Thickness;

        public float Porosity;

        public float SpecGrav;

        public float BulkDen;

        public float D50;

        public List<SamplePoint> Data;

        /// <summary>
        /// Porosity and SpecGrav get defaults of 0.4 and 2.65; the other numeric fields start at
        /// zero and Data starts empty.
        /// </summary>
        public BedSample(int id)
        {
            Porosity = 0.4f;
            SpecGrav = 2.65f;
            Data = new List<SamplePoint>();
            ID = id;
        }

        public int Count => Data.Count;

        /// <summary>Sort sizes in ascending order</summary>
        public void SortSize()
        {
            Data.Sort();
        }//end procedure

        /// <summary>
        /// Equality and the hash both use ID alone, so two samples with the same ID but different
        /// points are the same key in sets and dictionaries.
        /// </summary>
        public override bool Equals(object obj)
        {
            if ( obj == null || !(obj is BedSample) )
                return false;

            return this.ID.Equals((obj as BedSample).ID);
        }

        public override int GetHashCode()
        {
            return this.ID.GetHashCode();
        }

        public override string ToString()
        {
            return $"Bed {ID}";
        }

        public float GrainSize(float pctFiner)
        {
            return GrainSize(Data, pctFiner);
        }

        public float GrainSizeFraction(float size)
        {
            return GrainSizeFraction(Data, size);
        }


        /// <summary>Compute grain size for which 'pctFiner' is passing</summary>
        public static float GrainSize(List<SamplePoint> data, float pctFiner)
        {
            // x1 and p1 track the last point whose Passing is at or below pctFiner. The scan stops
            // at the first point whose Passing exceeds pctFiner and interpolates between the two.
            // Example: points (1, 0.2) and (4, 0.6) with pctFiner 0.4 give a weight of 0.5, so the
            // result is exp(ln 1 + 0.5 ln 4) = 2.
            float x1 = 0;
            float p1 = 0;
            float x2, p2;
            float return_val = -999f;
            for (int i = 0; i < data.Count; i++)
                if (data[i].Passing > pctFiner)
                {
                    x2 = data[i].Diameter;
                    p2 = data[i].Passing;
                    // When the first point already exceeds pctFiner, x1 equals x2, so the log
                    // difference is zero and the first diameter is returned.
                    if (i == 0)
                    {
                        x1 = x2;
                        p1 = 0f;
                    }
                    //interpolate on log of size
                    return_val = (float)Math.Exp(Math.Log(x1) + ((Math.Log(x2) - Math.Log(x1)) * ((pctFiner - p1) / (p2 - p1))));
                    break;
                }//end if
                else
                {
                    x1 = data[i].Diameter;
                    p1 = data[i].Passing;
                }
            //default, none found, use last
            if (return_val == -999f && data.Count > 0)
                return_val = data[data.Count - 1].Diameter;

            // An empty list returns the -999 marker; a list in which no point exceeds pctFiner
            // returns the last diameter.
            return return_val;
        }//end procedure

        ///<summary>Compute fraction passing for grain size 'size'</summary>
        public static float GrainSizeFraction(List<SamplePoint> data, float size)
        {
            double return_val = 0;

            // Null or empty data yields 0.
            if (data == null || data.Count == 0)
                return 0f;

            // Sizes below the first diameter return 0, and sizes at or above the last diameter
            // reach the final iteration and return 1.
            if (size >= data[0].Diameter)
            {
                float x1, x2, p1, p2;
                for (int i = 0; i < data.Count; i++)
                {
                    // Interpolates Passing linearly against log diameter between the previous
                    // point and the first larger one. Example: points (1, 0.2) and (4, 0.6) with
                    // size 2 give 0.2 + (0.4 / ln 4) * ln 2 = 0.4.
                    if (size < data[i].Diameter)
                    {
                        p1 = (i == 0) ? 0f : data[i - 1].Passing;
                        x1 = (i == 0) ? data[0].Diameter : data[i - 1].Diameter;
                        p2 = data[i].Passing;
                        x2 = data[i].Diameter;

                        // Equal neighbouring diameters would divide by zero, and a zero size would
                        // take the log of zero, so in those cases the loop exits and 0 is
                        // returned.
                        if (Math.Log(x2) - Math.Log(x1) == 0 || size == 0f)
                            break;
                        //interpolate
                        return_val = p1 + ((p2 - p1) / (Math.Log(x2) - Math.Log(x1))) * (Math.Log(size) - Math.Log(x1));
                        break;
                    }//end if
                    else if (i == data.Count - 1)
                        return_val = 1d;

                }//next
            }//end if
            else
            {//finer than smallest grain
                return_val = 0d;
            }//end if
            return (float)return_val;
        }//end procedure
    }//end class
}
