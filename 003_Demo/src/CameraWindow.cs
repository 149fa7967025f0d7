using System;
using BribeVan.Presentation;

namespace Demo
{
    class CameraWindow : DemoWindowBase
    {
    }
}
