using System;
using BribeVan.Presentation;

namespace Demo
{
    class ButtonBarWindowWindow : DemoWindowBase
    {
    }
}
