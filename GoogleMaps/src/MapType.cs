namespace GoogleMaps
{
    /// <summary>
    /// The base map style, from plain roads to satellite imagery with roads laid over it.
    /// </summary>
    public enum MapType
    {
        /// <summary>
        /// 路线图
        /// </summary>
        RoadMap,

        /// <summary>
        /// 卫星
        /// </summary>
        Satellite,

        /// <summary>
        /// 地形
        /// </summary>
        Terrain,

        /// <summary>
        /// 混合
        /// </summary>
        Hybrid
    }
}
