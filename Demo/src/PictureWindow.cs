using System;
using System.Drawing;
using System.IO;
using BribeVan.Presentation;
using BribeVan.Drawing;

namespace Demo
{
    /// <summary>
    /// Shows the same picture in a PictureBox and a PictureBoxEx; the middle toolbar button steps
    /// both through their display modes.
    /// </summary>
    class PictureWindow : DemoWindowBase
    {
        static readonly PaintMode[] paintModes = { PaintMode.Normal, PaintMode.Stretch, PaintMode.Tile };
        static readonly PictureBoxSizeMode[] sizeModes =
        {
            PictureBoxSizeMode.Normal, PictureBoxSizeMode.StretchImage, PictureBoxSizeMode.CenterImage
        };

        PictureBox pictureBox = new PictureBox();
        PictureBoxEx pictureBoxEx = new PictureBoxEx();
        Label modeLabel = new Label();
        int modeIndex;

        public PictureWindow()
            : base()
        {
            // The picture ships beside the exe, in the Images folder.
            string picturePath = Path.Combine(Path.Combine(Application.StartupPath, "Images"), "Picture.png");

            pictureBox.Location = new Point(0, 0);
            pictureBox.Size = new Size(this.Width, 250);
            pictureBox.LoadFromFile(picturePath);
            this.Controls.Add(pictureBox);

            pictureBoxEx.Location = new Point(0, 260);
            pictureBoxEx.Size = new Size(this.Width, 250);
            pictureBoxEx.ImageLocation = picturePath;
            this.Controls.Add(pictureBoxEx);

            modeLabel.Location = new Point(0, 520);
            modeLabel.Size = new Size(this.Width, 60);
            this.Controls.Add(modeLabel);
            ShowMode();

            toolbar.SetTextButton(ToolBarButtonIndex.MiddleTextButton, true, true, "切换模式");
        }

        /// <summary>
        /// Both controls take the mode at the same index, so they change together.
        /// </summary>
        private void ShowMode()
        {
            pictureBox.PaintMode = paintModes[modeIndex];
            pictureBoxEx.SizeMode = sizeModes[modeIndex];
            modeLabel.Text = string.Format("PictureBox: {0}  PictureBoxEx: {1}", pictureBox.PaintMode, pictureBoxEx.SizeMode);
        }

        protected override void toolbar_ButtonClick(object sender, ToolBar.ButtonEventArgs e)
        {
            base.toolbar_ButtonClick(sender, e);
            if (e.Index == ToolBarButtonIndex.MiddleTextButton)
            {
                modeIndex = (modeIndex + 1) % paintModes.Length;
                ShowMode();
            }
        }
    }
}
