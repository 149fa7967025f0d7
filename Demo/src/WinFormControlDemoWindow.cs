/*
 * Embeds ordinary Windows Forms controls in the BribeVan UI through a ControlHost. The host's
 * child is a yellow Panel holding two top-docked buttons and a multiline text box. One button
 * shows a BribeVan message box and the other opens a file dialog. Everything is built in OnLoad,
 * before the base load runs.
 */
using System;
using System.Windows.Forms;
using BribeVan.Presentation.Integration;
using BribeVan.Presentation;

namespace Demo
{
    class WinFormControlDemoWindow:DemoWindowBase
    {
        ControlHost controlHost;
        public WinFormControlDemoWindow()
            : base()
        {

        }

        protected override void OnLoad(EventArgs e)
        {
            controlHost = new ControlHost();
            // The host is 400x600 and its panel child is 400x500, so the host is 100 pixels taller
            // than its content.
            controlHost.Size = new System.Drawing.Size(400, 600);
            controlHost.Location = new System.Drawing.Point(50, 50);

            System.Windows.Forms.Panel content = new System.Windows.Forms.Panel();
            content.Size = new System.Drawing.Size(400, 500);
            content.BackColor = System.Drawing.Color.Yellow;

            System.Windows.Forms.Button button = new System.Windows.Forms.Button();
            // Both buttons are docked to the top, so the panel stacks them along its upper edge
            // instead of using a location.
            button.Dock = DockStyle.Top;
            button.Size = new System.Drawing.Size(200,80);
            button.Text = "俺是WinForm按钮";
            button.Click += new EventHandler(button_Click);
            content.Controls.Add(button);

            System.Windows.Forms.Button button2 = new System.Windows.Forms.Button();
            button2.Dock = DockStyle.Top;
            button2.Size = new System.Drawing.Size(200, 80);
            button2.Text = "文件选择框";
            button2.Click += new EventHandler(button2_Click);
            content.Controls.Add(button2);

            System.Windows.Forms.TextBox textbox = new System.Windows.Forms.TextBox();
            textbox.Multiline = true;
            textbox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            textbox.Text = "我是WinForm文本框";
            textbox.Size = new System.Drawing.Size(300, 200);
            // The text box is not docked; it is placed at a fixed point inside the panel.
            textbox.Location = new System.Drawing.Point(50, 200);
            content.Controls.Add(textbox);

            // The child is attached before the host is added to the window, and base.OnLoad runs
            // only after the whole tree is in place.
            controlHost.Child = content;
            this.Controls.Add(controlHost);
            base.OnLoad(e);
        }

        void button2_Click(object sender, EventArgs e)
        {
            // The using block disposes the dialog once it closes; the dialog result is not read.
            using (OpenFileDialog dialog = new OpenFileDialog())
                dialog.ShowDialog();
        }

        void button_Click(object sender, EventArgs e)
        {
            BribeVan.Presentation.MessageBox.Show("俺是Winform按钮", "Winform控件");
        }
    }
}
