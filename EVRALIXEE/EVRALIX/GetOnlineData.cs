namespace EVRALIX
{
    using System;
    using System.Windows.Forms;
    using EVRALIX.EFDC;

    public class GetOnlineData
    {
        /// <summary>
        /// Converts each cell centre from the model's UTM zone to geographic coordinates, then
        /// shows frmOnlineData modally over parent with those coordinates, the results array and a
        /// cell-selection function. Returns true only when the dialog closes with OK.
        /// </summary>
        public static bool DownloadData(Form parent, Model model, ref float[][] results, string fileName, TimeOption timeOpt, DateTime timeBegin, DateTime timeEnd, OverlayLayer layer = null)
        {
            Grid grid = model.Grid;
            int totalActiveLayers = grid.LC;
            Projection projection = new Projection();
            projection.Zone = model.UTMZ;
            double x = 0.0;
            double y = 0.0;
            float[] lat = new float[totalActiveLayers];
            float[] lon = new float[totalActiveLayers];
            // Only the first grid.LC cells are converted, so lat and lon line up index for index
            // with grid.Cells.
            for (int i = 0; i < totalActiveLayers; i++)
            {
                Cell cell = grid.Cells[i];
                projection.Unproject(cell.Xc, cell.Yc, out x, out y);
                lat[i] = (float) x;
                lon[i] = (float) y;
            }

            // The function is handed to the dialog rather than run here. With a null overlay it
            // selects every cell. Otherwise a cell is selected when its centre falls inside any
            // Polyline3D of the overlay, and other object types are skipped.
            Func<OverlayLayer, bool[]> func = delegate (OverlayLayer overlay) {
                bool[] flagArray = new bool[totalActiveLayers];
                Array.Clear(flagArray, 0, totalActiveLayers);
                if (overlay != null)
                {
                    bool flag = false;
                    foreach (object obj2 in overlay.Objects)
                    {
                        if (obj2 is Polyline3D)
                        {
                            Polyline3D line = obj2 as Polyline3D;
                            for (int k = 0; k < totalActiveLayers; k++)
                            {
                                // Cells already matched by an earlier polyline are not tested
                                // again, so one enclosing polygon is enough.
                                if (!flagArray[k] && PointInPolygon.CrossingsTest(new Point3D(grid.Cells[k].Xc, grid.Cells[k].Yc, 0.0), line.Points, flag))
                                {
                                    flagArray[k] = true;
                                }
                            }
                        }
                    }
                }
                else
                {
                    for (int j = 0; j < totalActiveLayers; j++)
                    {
                        flagArray[j] = true;
                    }
                }

                return flagArray;
            };
            frmOnlineData data1 = new frmOnlineData(fileName, lat, lon, ref results, timeOpt, timeBegin, timeEnd, func);
            // Centres the dialog on parent before showing it.
            Utilities.SetControlCenter(parent, data1);
            return (data1.ShowDialog(parent) == DialogResult.OK);
        }
    }
}
