using System;
using BribeVan.Presentation;

namespace Demo
{
    class MultiTouchWindow : DemoWindowBase
    {
    }
}
