namespace EVRALIX.EFDC
{
    //     III - VALUE OF INTERNAL ASSIGNMENT INT250, THE INDEX OF STRUCTURE TYPE
    //
    //         TYPE       III     INT250   INT500  STRUCTURE TYPE (SEE BUG200)
    //      TableUS     -1       000       67      Flow as fn Upstream Depth
    //      TableDH      0       001       60      Flow as fn Head Difference
    //      TableDHA     1       010       13      Flow as fn Head Difference with Acceleration
    //      TableUSDS    2       011       71      Flow as fn Upstream/Downstream Elevations
    //      LoChordUS    3       100       65      Lower Chord, fn Upstream Depth
    //      LoChordUSDS  4       101       66      Lower Chord, fn elev difference
    //      Culvert      5       110       20      Culvert 
    //      Sluice       6       111       10      Sluice Gate
    //      Weir         7       200       29      Weir
    //      Orifice      8       201       31      Orifice
    //      Floating     9       202       49      Floating Skimmer Wall
    //      Sill        10       203       48      Submerged Weir

    /// <summary>
    /// 闸门类型
    /// </summary>
    public enum StructureType
    {
        /// <summary>
        /// 基于上游水深的流量
        /// Flow as Function of Upstream Depth
        /// </summary>
        [System.ComponentModel.Description("Flow as Function of Upstream Depth")]
        TableUS = -1, // Flow as function of upstream depth

        /// <summary>
        /// 基于水头差的流量
        /// Flow as Function of Head Differcence
        /// </summary>
        [System.ComponentModel.Description("Flow as Function of Head Differcence")]
        TableDH = 0, // Flow as function of upstream and downstream depth. 

        /// <summary>
        /// 基于水头差的流加速度
        /// </summary>
        [System.ComponentModel.Description("Flow as Function of Head Differcence with Acceleration")]
        TableDHA = 1, // Flow as a function of head difference plus acceleration 

        /// <summary>
        /// 基于上下游水位的流量
        /// </summary>
        [System.ComponentModel.Description("Flow as Function of Upstream and Downstream Elevations")]
        TableUSDS = 2, // Flow as function of upstream and downstream elevation

        /// <summary>
        /// 下盖层上游深度
        /// Lower Chord using Upstream Depth
        /// </summary>
        [System.ComponentModel.Description("Lower Chord using Upstream Depth")]
        LoChordUS = 3, // Lower chord as function of upstream depth

        /// <summary>
        /// 下盖层高程差
        /// Lower Chord using Elevation Difference
        /// </summary>
        [System.ComponentModel.Description("Lower Chord using Elevation Difference")]
        LoChordUSDS = 4, // Lower chord as function of U/S and D/S elevations

        /// <summary>
        /// 涵洞
        /// Culvert
        /// </summary>
        [System.ComponentModel.Description("Culvert")]
        Culvert = 5, // Culvert

        /// <summary>
        /// 闸门
        /// Sluice Gate
        /// </summary>
        [System.ComponentModel.Description("Sluice Gate")]
        Sluice = 6, // Sluice or orifice gate

        /// <summary>
        /// 堰
        /// Weir
        /// </summary>
        [System.ComponentModel.Description("Weir")]
        Weir = 7, // Rectangular weir

        /// <summary>
        /// 孔口
        /// Orifice
        /// </summary>
        [System.ComponentModel.Description("Orifice")]
        Orifice = 8, // Orifice flow under submerged weir

        /// <summary>
        /// 漂浮撇渣壁
        /// Floating Skimmer Wall
        /// </summary>
        [System.ComponentModel.Description("Floating Skimmer Wall")]
        Floating = 9, // Floating skimmer wall flow regime

        /// <summary>
        /// 潜堰
        /// Submerged Weir
        /// </summary>
        [System.ComponentModel.Description("Submerged Weir")]
        Sill = 10 // Submerged rectangular sill
    }
}
