using System;
using BribeVan.Presentation;

namespace Demo
{
    /// <summary>
    /// Base of every demo window: a toolbar whose left button "返回" closes the window. Subclasses
    /// use the middle and right slots and call the base handler first.
    /// </summary>
    class DemoWindowBase : Form
    {
        protected ToolBar toolbar = new ToolBar();

        public DemoWindowBase()
        {
            toolbar.SetTextButton(ToolBarButtonIndex.LeftTextButton, true, true, "返回");
            toolbar.ButtonClick += new EventHandler<ToolBar.ButtonEventArgs>(toolbar_ButtonClick);
            this.Controls.Add(toolbar);
        }

        protected virtual void toolbar_ButtonClick(object sender, ToolBar.ButtonEventArgs e)
        {
            if (e.Index == ToolBarButtonIndex.LeftTextButton)
            {
                this.Close();
            }
        }
    }
}
