using System;
using System.Collections.Generic;

namespace EVRALIX.EFDC
{
    /// <summary>
    /// The units of the bed toxic initial conditions. A class's ITXBDUT gives the unit its bed
    /// values (BedToxicIC, TOXB.INP) are in: 0 mass per bed volume (ug/l), 1 mass per dry
    /// sediment mass (ug/g), 2 mass per bed area (g/m2).
    /// </summary>
    public partial class ToxicModule
    {
        /// <summary>The unit label of a bed unit code, as the master file writes it.</summary>
        public static string BedUnitLabel(int itxbdut)
        {
            if (itxbdut == 0) return "(ug/l)";
            if (itxbdut == 1) return "(ug/g)";
            return "(g/m2)";
        }

        /// <summary>
        /// Converts the bed values of the changed cells from the unit the module's classes hold
        /// (their ITXBDUT) to the unit the edited classes pick (theirs), for class clsId (all
        /// classes when negative) and bed layer layerId (all layers when out of range).
        /// values is [class][cell][bed layer]; the edited classes take the new unit's label. The
        /// module's own classes are left as they are: the caller keeps the edited classes.
        /// </summary>
        public void ConvertSLayTox(List<int> changedCells, int clsId, int layerId, List<ToxicClass> classes, ref float[][][] values)
        {
            if (changedCells == null || classes == null || values == null || Classes == null) return;
            int first = clsId < 0 ? 0 : clsId;
            int last = clsId < 0 ? classes.Count - 1 : clsId;
            for (int c = first; c <= last && c < classes.Count && c < Classes.Count && c < values.Length; c++)
            {
                int from = Classes[c].ITXBDUT;
                int to = classes[c].ITXBDUT;
                classes[c].UnitLabel = BedUnitLabel(to);
                if (from == to || values[c] == null) continue;
                foreach (int i in changedCells)
                {
                    if (i < 0 || i >= values[c].Length || values[c][i] == null) continue;
                    float[] layers = values[c][i];
                    int k0 = layerId >= 0 && layerId < layers.Length ? layerId : 0;
                    int k1 = layerId >= 0 && layerId < layers.Length ? layerId : layers.Length - 1;
                    for (int k = k0; k <= k1; k++)
                        layers[k] = (float)FromBedVolume(ToBedVolume(layers[k], from, i, k), to, i, k);
                }
            }
        }

        /// <summary>A bed value in unit itxbdut as mass per bed volume (ug/l).</summary>
        double ToBedVolume(double value, int itxbdut, int cell, int layer)
        {
            if (itxbdut == 0) return value;
            if (itxbdut == 1) return value * DryBulkDensity(cell, layer);
            double h = BedThickness(cell, layer);
            return h > 0 ? value * 1000.0 / h : value;
        }

        /// <summary>A bed value given as mass per bed volume (ug/l) in unit itxbdut.</summary>
        double FromBedVolume(double value, int itxbdut, int cell, int layer)
        {
            if (itxbdut == 0) return value;
            if (itxbdut == 1)
            {
                double rho = DryBulkDensity(cell, layer);
                return rho > 0 ? value / rho : value;
            }
            double h = BedThickness(cell, layer);
            return h > 0 ? value * h / 1000.0 : value;
        }

        /// <summary>
        /// The dry sediment mass per bed volume of a bed layer, g/l: (1 - porosity, 0.6 where the
        /// bed has none) x the mean specific gravity of the sediment classes (2.65 without one)
        /// x 1000.
        /// </summary>
        double DryBulkDensity(int cell, int layer)
        {
            SedimentModule sed = m_model == null ? null : m_model.SedimentModule;
            double porosity = Value(sed == null ? null : sed.PorosityIC, cell, layer, 0.6);
            double ssg = 0;
            int n = 0;
            if (sed != null && sed.SSG != null)
                foreach (double g in sed.SSG)
                    if (g > 1) { ssg += g; n++; }
            ssg = n > 0 ? ssg / n : 2.65;
            return Math.Max(0.0, 1.0 - porosity) * ssg * 1000.0;
        }

        /// <summary>The thickness of a bed layer, m.</summary>
        double BedThickness(int cell, int layer)
        {
            SedimentModule sed = m_model == null ? null : m_model.SedimentModule;
            return Value(sed == null ? null : sed.ThicknessIC, cell, layer, 0);
        }

        static double Value(float[][] field, int cell, int layer, double fallback)
        {
            if (field == null || cell < 0 || cell >= field.Length || field[cell] == null) return fallback;
            float[] layers = field[cell];
            if (layer < 0 || layer >= layers.Length) return fallback;
            return layers[layer];
        }
    }
}
