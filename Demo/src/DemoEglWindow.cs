namespace Demo
{
    /// <summary>
    /// The OpenGL demo; its launcher button is never added to the panel, so it shows nothing.
    /// </summary>
    class DemoEglWindow : DemoWindowBase
    {
    }
}
