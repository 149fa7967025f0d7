/*
 * Abstract base for elements that hold a native handle and a lazily created child-control
 * collection, while subclasses supply layout, repainting and adding or removing children. Dispose
 * runs the virtual Dispose(bool), which empties the child collection, then marks the element
 * disposed so repeat calls return early.
 */
using System;
using System.Drawing;

namespace BribeVan.Presentation
{
    public abstract class UIElement : IUIElement, IDisposable
    {
        private bool isDisposed;
        private ControlCollection controls;
        private IntPtr pObj = IntPtr.Zero;

        public abstract Rectangle ClientRectangle { get; }
        internal abstract void AddChild(Control control);
        internal abstract void RemoveChild(Control control);
        public abstract void Update();
        public abstract void Invalidate();
        public abstract void Invalidate(Rectangle rectUpdate);


        internal bool IsDisposed
        {
            get { return isDisposed; }
        }

        public IntPtr Handle
        {
            get { return pObj; }
            protected set { pObj = value; }
        }

        /// <summary>
        /// True once a subclass has stored a nonzero value through the protected Handle setter.
        /// </summary>
        public virtual bool IsHandleCreated
        {
            get { return (Handle != IntPtr.Zero); }
        }

        public ControlCollection Controls
        {
            get
            {
                // The collection is built on first access with this element as its owner, so
                // reading Controls or HasChildren always allocates it.
                if (controls == null)
                    controls = new ControlCollection(this);

                return controls;
            }
        }

        public bool HasChildren
        {
            get { return Controls.Count > 0; }
        }

        public virtual Color ForeColor { get; set; }

        public virtual Size Size { get; set; }

        public virtual int Height { get; set; }

        public virtual int Width { get; set; }

        public virtual Size ClientSize
        {
            get { return Size; }
        }

        public virtual string Text { get; set; }

        internal virtual void RemoveAllChildren()
        {

        }

        protected virtual void WndProc(uint message, uint wParam, uint lParam)
        {

        }

        public void Dispose()
        {
            if(isDisposed)
                return;

            Dispose(true);
            // Set only after Dispose(true) returns, so if that call throws, the element stays
            // undisposed and a later call runs it again.
            isDisposed = true;
        }

        protected virtual void Dispose(bool disposing)
        {
            if (Controls.Count > 0)
                Controls.Clear();
        }
    }
}
