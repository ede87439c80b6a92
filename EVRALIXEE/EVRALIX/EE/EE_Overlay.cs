/*
 * Builds overlay layers for a map view from an EFDC model. Each static method creates a new
 * OverlayLayer with the caller's id and fills its Objects with Polyline3D shapes. Boundary groups
 * supply their shapes through BoundaryGroup.Location, given the model grid. Calibration stations
 * supply one point each through Station.Location. No state is shared between calls, so every call
 * returns a fresh layer.
 */
using System.Collections.Generic;
using System.Drawing;

namespace EVRALIX.EE
{
    public class EE_Overlay
    {
        public static OverlayLayer GridOverlay(int id, EVRALIX.EFDC.Model model)
        {
            // Without a grid the boundary cells have nothing to be placed on, so the caller gets
            // null instead of a layer and must check for it.
            if (model.Grid == null) return null;
            OverlayLayer lyr = new OverlayLayer(id, false);
            
            // Only BcGroupLevel is walked here; BoundaryLocations also gathers the flow, WR,
            // structure and jet groups.
            foreach (EFDC.BoundaryGroup gp in model.BcGroupLevel)
            {
                List<Polyline3D> BC = gp.Location(model.Grid);
                // A group's Location list may be empty, and then neither branch adds anything; one
                // or several shapes are appended in list order.
                if (BC.Count == 1) lyr.Objects.Add(BC[0]);
                if (BC.Count > 1) lyr.Objects.AddRange(BC);
            }
            return lyr;
        }
        public static OverlayLayer BoundaryLocations(int id, EVRALIX.EFDC.Model model)
        {
            OverlayLayer lyr = new OverlayLayer(id, false);
            // Groups are gathered in a fixed order (level, flow, WR, structure, then jet), so the
            // layer's objects keep that order, and every group's shapes share this one layer.
            foreach (EFDC.BoundaryGroup gp in model.BcGroupLevel)
            {
                List<Polyline3D> BC = gp.Location(model.Grid);
                if (BC.Count == 1) lyr.Objects.Add(BC[0]);
                if (BC.Count > 1) lyr.Objects.AddRange(BC);
            }

            foreach (EFDC.BoundaryGroup gp in model.BcGroupFlow)
            {
                List<Polyline3D> BC = gp.Location(model.Grid);
                if (BC.Count == 1) lyr.Objects.Add(BC[0]);
                if (BC.Count > 1) lyr.Objects.AddRange(BC);
            }

            foreach (EFDC.BoundaryGroup gp in model.BcGroupWR)
            {
                List<Polyline3D> BC = gp.Location(model.Grid);
                if (BC.Count == 1) lyr.Objects.Add(BC[0]);
                if (BC.Count > 1) lyr.Objects.AddRange(BC);
            }

            foreach (EFDC.BoundaryGroup gp in model.BcGroupStruct)
            {
                List<Polyline3D> BC = gp.Location(model.Grid);
                if (BC.Count == 1) lyr.Objects.Add(BC[0]);
                if (BC.Count > 1) lyr.Objects.AddRange(BC);
            }

            foreach (EFDC.BoundaryGroup gp in model.BcGroupJet)
            {
                List<Polyline3D> BC = gp.Location(model.Grid);
                if (BC.Count == 1) lyr.Objects.Add(BC[0]);
                if (BC.Count > 1) lyr.Objects.AddRange(BC);
            }
            // Unlike the other builders, this layer is made visible, with markers and labels on,
            // before it is returned.
            lyr.IsVisible = true;
            lyr.IsShowMarkers = true;
            lyr.IsLabeled = true;
            return lyr;
        }
        public static OverlayLayer StationLocations(int id, EVRALIX.EFDC.Model model)
        {
            // With no calibration time series stations the method returns null rather than an
            // empty layer.
            if (model.CalTS == null) return null;
            OverlayLayer lyr = new OverlayLayer(id, false);
            // All stations go into one Polyline3D, and its shared marker marks each station point:
            // a red-filled circle of size 30 with a black outline.
            Polyline3D ply = new Polyline3D();
            ply.Marker = new SymbolObject();
            ply.Marker.Style = SymbolStyle.Circle;
            ply.Marker.Size = 30;
            ply.Marker.FillColor = Color.Red;
            ply.Marker.Outline = new Pen(Color.Black);
            foreach (EFDC.Station sta in model.CalTS)
            {
                // Points are added in the order of model.CalTS, one per station.
                ply.Add(sta.Location());
            }
            lyr.Objects.Add(ply);
            return lyr;
        }
    }
}
