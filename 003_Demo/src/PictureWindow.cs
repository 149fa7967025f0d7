using System;
using BribeVan.Presentation;

namespace Demo
{
    class PictureWindow : DemoWindowBase
    {
    }
}
