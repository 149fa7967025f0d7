using System;
using BribeVan.Presentation;

namespace Demo
{
    class IRSensorWindow : DemoWindowBase
    {
    }
}
