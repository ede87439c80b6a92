namespace EVRALIX.EFDC.Parameter
{
    /// <summary>
    /// 指定在3d图上绘制的数据类型
    /// </summary>
    public enum View3DType
    {
        /// <summary>
        /// 无
        /// </summary>
        None,
        /// <summary>
        /// None is zero, so a default View3DType draws nothing on the 3D view.
        /// </summary>
        SurfaceGradient,
        SurfaceShade,
        BottomGradient,
        BottomShade,
        VolumeWC,
        VolumeBed,
        VolumeZLJ,
        VectorSurface,
        VectorWC,
        VectorBed,
        SurfaceTrack,
        BottomTrack,
        // Heights on the water surface or on the bed, the value only colouring them (EE_Layer3D).
        Surface3D,
        Bottom3D
    }
}
