using System;
using BribeVan.Presentation;

namespace Demo
{
    class StaticMapWindow : DemoWindowBase
    {
    }
}
