/*
 * Keeps the manager's layer list grouped by layer type. A new layer is inserted in front of the
 * first existing layer whose type ranks at or below its own. This puts later-ranked kinds nearer
 * the start of m_layers, and the newest layer of a kind comes first within its group. From the end
 * of the list forward, the ranking runs GeoImageLayer, RasterLayer, DemLayer, EE_Surface, then
 * EE_Volume, EE_Vector2D, EE_Vector3D, LPTLayer, OverlayLayer, CVL_Grid, GridLayer, MaskLayer,
 * ConnectionLayer and BoundaryLayer, with types not named ahead of them. Construction only
 * forwards the viewer to the base LayerManager.
 */
using OpenTK;


namespace EVRALIX.EFDC
{
    /// <summary>
    /// 数据层管理器
    /// </summary>
    public class EFDCLayerManager : LayerManager
    {
        #region 构造函数

        /// <summary>
        /// The viewer defaults to null and is passed unchanged to the base class.
        /// </summary>
        public EFDCLayerManager(Viewer viewer = null) : base(viewer)
        {
        }

        #endregion

        #region 查询类

        /// <summary>
        /// Picks an index with one forward scan whose match set depends on the new layer's type,
        /// then inserts there or appends when nothing matches. The if/else chain tests the new
        /// layer's type in a fixed order, so an object that is several of these types takes the
        /// first branch it reaches.
        /// </summary>
        public override void AddLayer(object layer, bool isOrder = true, bool boundCheck = true)
        {
            // With ordering off, the layer is appended regardless of its type.
            if (!isOrder)
            {
                Add(layer, true);
                return;
            }

            int num = m_layers.Count;
            // An empty list has nothing to rank against, so the layer is simply appended.
            if (num == 0)
            {
                Add(layer, true);
                return;
            }

            // index stays equal to num when the scan finds no match, which later selects Add
            // instead of Insert.
            int index = num;
            // A GeoImageLayer matches only its own type. For example, with [MaskLayer, DemLayer,
            // GeoImageLayer] the scan stops at 2, and the new layer takes index 2.
            if (layer is GeoImageLayer)
            {
                for (int i = 0; i < num; ++i)
                {
                    if (m_layers[i] is GeoImageLayer)
                    {
                        index = i;
                        break;
                    }
                }
            }
            else if (layer is RasterLayer)
            {
                // Example: adding a RasterLayer to [MaskLayer, DemLayer, GeoImageLayer] skips
                // DemLayer, which is not in this match set, and stops at index 2. The result is
                // [MaskLayer, DemLayer, RasterLayer, GeoImageLayer].
                for (int i = 0; i < num; ++i)
                {
                    if (m_layers[i] is RasterLayer || m_layers[i] is GeoImageLayer)
                    {
                        index = i;
                        break;
                    }
                }
            }
            else if (layer is DemLayer)
            {
                for (int i = 0; i < num; ++i)
                {
                    if (m_layers[i] is DemLayer || m_layers[i] is RasterLayer || m_layers[i] is GeoImageLayer)
                    {
                        index = i;
                        break;
                    }
                }
            }
            else if (layer is EE_Surface)
            {
                // Adding an EE_Surface to that same list instead stops at the DemLayer at index 1,
                // so it lands between MaskLayer and DemLayer.
                for (int i = 0; i < num; ++i)
                {
                    if (m_layers[i] is EE_Surface || m_layers[i] is DemLayer || m_layers[i] is RasterLayer || m_layers[i] is GeoImageLayer)
                    {
                        index = i;
                        break;
                    }
                }
            }
            else if (layer is EE_Volume)
            {
                for (int i = 0; i < num; ++i)
                {
                    // Unlike the surface case, this set also includes LPTLayer, so a volume goes
                    // in front of an existing LPTLayer.
                    if (m_layers[i] is EE_Volume || m_layers[i] is EE_Surface || m_layers[i] is LPTLayer || m_layers[i] is DemLayer || m_layers[i] is RasterLayer || m_layers[i] is GeoImageLayer)
                    {
                        index = i;
                        break;
                    }
                }
            }
            else if (layer is EE_Vector2D)
            {
                for (int i = 0; i < num; ++i)
                {
                    if (m_layers[i] is EE_Vector2D || m_layers[i] is LPTLayer || m_layers[i] is EE_Volume || m_layers[i] is EE_Surface || m_layers[i] is DemLayer || m_layers[i] is RasterLayer || m_layers[i] is GeoImageLayer)
                    {
                        index = i;
                        break;
                    }
                }
            }
            else if (layer is EE_Vector3D)
            {
                for (int i = 0; i < num; ++i)
                {
                    if (m_layers[i] is EE_Vector3D || m_layers[i] is EE_Vector2D || m_layers[i] is LPTLayer || m_layers[i] is EE_Volume || m_layers[i] is EE_Surface || m_layers[i] is DemLayer || m_layers[i] is RasterLayer || m_layers[i] is GeoImageLayer)
                    {
                        index = i;
                        break;
                    }
                }
            }
            else if (layer is LPTLayer)
            {
                for (int i = 0; i < num; ++i)
                {
                    // An LPTLayer uses the same match set as EE_Vector3D. A new LPTLayer or a new
                    // EE_Vector3D therefore goes before the first layer of either kind, and the
                    // two kinds are not kept in separate groups.
                    if (m_layers[i] is EE_Vector3D || m_layers[i] is EE_Vector2D || m_layers[i] is LPTLayer || m_layers[i] is EE_Volume || m_layers[i] is EE_Surface || m_layers[i] is DemLayer || m_layers[i] is RasterLayer || m_layers[i] is GeoImageLayer)
                    {
                        index = i;
                        break;
                    }
                }
            }
            else if (layer is OverlayLayer)
            {
                for (int i = 0; i < num; ++i)
                {
                    if (m_layers[i] is OverlayLayer || m_layers[i] is EE_Vector3D || m_layers[i] is EE_Vector2D || m_layers[i] is EE_Volume || m_layers[i] is EE_Surface || m_layers[i] is LPTLayer || m_layers[i] is DemLayer || m_layers[i] is RasterLayer || m_layers[i] is GeoImageLayer)
                    {
                        index = i;
                        break;
                    }
                }
            }
            else if (layer is CVL_Grid)
            {
                for (int i = 0; i < num; ++i)
                {
                    if (m_layers[i] is CVL_Grid || m_layers[i] is OverlayLayer || m_layers[i] is EE_Vector3D || m_layers[i] is EE_Vector2D || m_layers[i] is EE_Volume || m_layers[i] is EE_Surface || m_layers[i] is LPTLayer || m_layers[i] is DemLayer || m_layers[i] is RasterLayer || m_layers[i] is GeoImageLayer)
                    {
                        index = i;
                        break;
                    }
                }
            }
            else if (layer is GridLayer)
            {
                for (int i = 0; i < num; ++i)
                {
                    if (m_layers[i] is GridLayer || m_layers[i] is CVL_Grid || m_layers[i] is OverlayLayer || m_layers[i] is EE_Vector3D || m_layers[i] is EE_Vector2D || m_layers[i] is LPTLayer || m_layers[i] is EE_Volume || m_layers[i] is EE_Surface || m_layers[i] is DemLayer || m_layers[i] is RasterLayer || m_layers[i] is GeoImageLayer)
                    {
                        index = i;
                        break;
                    }
                }
            }
            else if (layer is MaskLayer)
            {
                for (int i = 0; i < num; ++i)
                {
                    if (m_layers[i] is MaskLayer || m_layers[i] is GridLayer || m_layers[i] is CVL_Grid || m_layers[i] is OverlayLayer || m_layers[i] is EE_Vector3D || m_layers[i] is EE_Vector2D || m_layers[i] is LPTLayer || m_layers[i] is EE_Volume || m_layers[i] is EE_Surface || m_layers[i] is DemLayer || m_layers[i] is RasterLayer || m_layers[i] is GeoImageLayer)
                    {
                        index = i;
                        break;
                    }
                }
            }
            else if (layer is ConnectionLayer)
            {
                for (int i = 0; i < num; ++i)
                {
                    if (m_layers[i] is ConnectionLayer || m_layers[i] is MaskLayer || m_layers[i] is GridLayer || m_layers[i] is CVL_Grid || m_layers[i] is OverlayLayer || m_layers[i] is EE_Vector3D || m_layers[i] is EE_Vector2D || m_layers[i] is LPTLayer || m_layers[i] is EE_Volume || m_layers[i] is EE_Surface || m_layers[i] is DemLayer || m_layers[i] is RasterLayer || m_layers[i] is GeoImageLayer)
                    {
                        index = i;
                        break;
                    }
                }
            }
            else if (layer is BoundaryLayer)
            {
                for (int i = 0; i < num; ++i)
                {
                    // A BoundaryLayer matches every ranked type, so it lands just before the first
                    // ranked layer and after any layers of unnamed types that precede it.
                    if (m_layers[i] is BoundaryLayer || m_layers[i] is LPTLayer || m_layers[i] is ConnectionLayer || m_layers[i] is MaskLayer || m_layers[i] is GridLayer || m_layers[i] is CVL_Grid || m_layers[i] is OverlayLayer || m_layers[i] is EE_Vector3D || m_layers[i] is EE_Vector2D || m_layers[i] is EE_Volume || m_layers[i] is EE_Surface || m_layers[i] is DemLayer || m_layers[i] is RasterLayer || m_layers[i] is GeoImageLayer)
                    {
                        index = i;
                        break;
                    }
                }
            }
            else
            {

                // Types not named in the chain use the same match set as BoundaryLayer. The scan
                // skips earlier layers of unnamed types, so each new one is placed after them and
                // just before the first ranked layer.
                for (int i = 0; i < num; ++i)
                {
                    if (m_layers[i] is BoundaryLayer || m_layers[i] is LPTLayer || m_layers[i] is ConnectionLayer || m_layers[i] is MaskLayer || m_layers[i] is GridLayer || m_layers[i] is CVL_Grid || m_layers[i] is OverlayLayer || m_layers[i] is EE_Vector3D || m_layers[i] is EE_Vector2D || m_layers[i] is EE_Volume || m_layers[i] is EE_Surface || m_layers[i] is DemLayer || m_layers[i] is RasterLayer || m_layers[i] is GeoImageLayer)
                    {
                        index = i;
                        break;
                    }
                }
            }

            // Insert pushes the matched layer and everything after it back by one position. When
            // nothing matched, Add puts the layer at the end.
            if (index < num)
            {
                Insert(index, layer);
            }
            else
            {
                Add(layer, true);
            }


        }
        #endregion
    }

}
