using System;
using BribeVan.Presentation;

namespace Demo
{
    class BasicControlWindow : DemoWindowBase
    {
    }
}
