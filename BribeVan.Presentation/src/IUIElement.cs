/*
 * Common surface of disposable UI elements: native handle access, a child control collection,
 * outer and client sizes, text, and repaint requests. Invalidate marks all of the element, or one
 * rectangle, for repainting. Update is the matching call that asks for painting.
 */
using System;
using System.Drawing;
using BribeVan.Core;
namespace BribeVan.Presentation
{
    public interface IUIElement : IDisposable
    {
        IntPtr Handle { get; }
        bool IsHandleCreated { get; }
        ControlCollection Controls { get; }

        Size Size { get; set;}
        int Height{get; set;}
        int Width{get; set;}

        Rectangle ClientRectangle{get;}
        Size ClientSize { get; }

        string Text { get; set; }

        void Update();
        void Invalidate();
        void Invalidate(Rectangle rectUpdate);
    }
}
