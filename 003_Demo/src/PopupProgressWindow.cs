using System;
using BribeVan.Presentation;

namespace Demo
{
    class PopupProgressWindow : DemoWindowBase
    {
    }
}
