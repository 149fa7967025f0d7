using System;
using System.Drawing;
using BribeVan.Presentation;

namespace Demo
{
    /// <summary>
    /// A three-tab ButtonBar at the top of the window; each tab shows its own page below it.
    /// </summary>
    class ButtonBarWindowWindow : DemoWindowBase
    {
        static readonly string[] tabs = { "第一页", "第二页", "第三页" };
        ButtonBar buttonBar = new ButtonBar();

        public ButtonBarWindowWindow()
            : base()
        {
            // The bar goes to the form and gets its buttons before any page is added, since adding
            // a page shows the first one on the form.
            buttonBar.Location = new Point(0, 0);
            this.Controls.Add(buttonBar);
            buttonBar.Count = tabs.Length;
            for (int i = 0; i < tabs.Length; i++)
            {
                buttonBar.SetButton(i, true, true, tabs[i]);
            }
            for (int i = 0; i < tabs.Length; i++)
            {
                Label page = new Label();
                page.Location = new Point(0, ButtonBar.HEIGHT + 20);
                page.Size = new Size(this.Width, 100);
                page.Text = "这是" + tabs[i];
                buttonBar.Add(i, page);
            }
            // The title names the tab chosen.
            buttonBar.Click += (sender, e) => this.Text = e.Text;
        }
    }
}
