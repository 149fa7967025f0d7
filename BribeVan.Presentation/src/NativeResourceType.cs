namespace BribeVan.Presentation
{
    /// <summary>
    /// Native resource types, as a C++ program names them when it loads a resource.
    /// </summary>
    public enum NativeResourceType
    {
        RT_BITMAP = 2,
        RT_ICON = 3,
        RT_RCDATA = 10,
    }
}
