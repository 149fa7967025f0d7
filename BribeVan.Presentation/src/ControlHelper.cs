namespace BribeVan.Presentation
{
    internal static class ControlHelper
    {
        /// <summary>
        /// The native UI layer that every control wraps.
        /// </summary>
        internal const string WRAPPER_DLL_NAME = "MZFCWrapper.dll";
    }
}
