/*
 * Displays an image in a native control by pre-rendering it into a control-sized bitmap, then
 * copying parts of that bitmap on each paint. Setting Image or SizeMode, or resizing the control,
 * rebuilds the buffer through the BufferImage setter. That setter disposes the previous buffer,
 * draws the source according to SizeMode and forces a repaint. ImageLocation loads a bitmap from
 * disk through LoadImage, and Dispose releases both the buffer and the current Image.
 */
using System;
using System.Drawing;
using BribeVan.Core;
using System.IO;
using System.Runtime.InteropServices;

namespace BribeVan.Presentation
{
    public class PictureBoxEx : Control
    {
        /// <summary>
        /// Creates the native control with the inherited paint callback, so the handle exists
        /// before any image is set.
        /// </summary>
        public PictureBoxEx()
        {
            Handle = UiStaticWrapperCtor(PaintWinDelegate);
            SetID();
        }

        private Image bgImage;
        /// <summary>
        /// Assigning a different image rebuilds the buffer. Reassigning the same instance does
        /// nothing, so anything drawn into that image is not shown until the size or mode changes.
        /// </summary>
        public Image Image
        {
            get
            {
                return bgImage;
            }
            set
            {
                if (value != this.bgImage)
                {
                    this.bgImage = value;
                    BufferImage = value;
                }
            }
        }

        private string imageLocation;
        /// <summary>
        /// Only a changed path reaches LoadImage.
        /// </summary>
        public string ImageLocation
        {
            get { return imageLocation; }
            set
            {
                if (value != imageLocation)
                {
                    this.LoadImage(value);
                }
            }
        }

        /// <summary>
        /// Native constructor that takes the paint callback; the pointer it returns becomes Handle.
        /// </summary>
        [DllImport("MZFCWrapper.dll")]
        extern static IntPtr UiStaticWrapperCtor(PaintWinFunc pPaintWin);

        private Image bufferImage;
        /// <summary>
        /// The rendering target is Width by Height pixels. Beyond checking for null, the setter
        /// ignores value and always draws the Image property. Assigning any non-null value
        /// therefore re-renders the current Image.
        /// </summary>
        protected Image BufferImage
        {
            get { return bufferImage; }
            set
            {
                if (value != bufferImage)
                {
                    // The old buffer is this control's own bitmap, so it is disposed before a new
                    // one is made.
                    if (bufferImage != null)
                    {
                        bufferImage.Dispose();
                    }
                    if (value != null)
                    {
                        // The bitmap's size is fixed here, which is why every resize must rebuild
                        // it.
                        bufferImage = new Bitmap(Width, Height);
                        Rectangle srcRect = Rectangle.Empty;
                        Rectangle destRect = Rectangle.Empty;
                        int newWidth =0;
                        int newHeight = 0;
                        using (Graphics g = Graphics.FromImage(bufferImage))
                        {
                            switch (SizeMode)
                            {
                                // Scales the whole image onto the whole box, distorting it if the
                                // aspect ratios differ.
                                case PictureBoxSizeMode.StretchImage:
                                    destRect = new Rectangle(0, 0, Width, Height);
                                    srcRect = new Rectangle(0, 0, Image.Width, Image.Height);
                                    break;
                                // Draws unscaled: the top-left Width by Height part of the image
                                // goes to the origin. destRect stays empty, so the shared
                                // DrawImage after the switch adds nothing.
                                case PictureBoxSizeMode.Normal:
                                    srcRect = new Rectangle(0, 0, Width, Height);
                                    g.DrawImage(Image, new Rectangle(0, 0, Width, Height), srcRect, GraphicsUnit.Pixel);
                                    break;
                                // Centres the image at its natural size; for example, a 100x50
                                // image in a 200x100 box lands at (50,25). A larger image gets
                                // negative offsets and is cropped equally on each side.
                                case PictureBoxSizeMode.CenterImage:
                                    destRect = new Rectangle((Width - Image.Width) / 2, (Height - Image.Height) / 2, Image.Width, Image.Height);
                                    srcRect = new Rectangle(0, 0, Image.Width, Image.Height);
                                    break;
                                case PictureBoxSizeMode.Zoom:
                                    srcRect = new Rectangle(0, 0, Image.Width, Image.Height);
                                    if (Image.Width > Image.Height)
                                    {
                                        newWidth = Width;
                                        // Width is taken as fixed. With a 400x200 image in a
                                        // 200-wide box the scale is 0.5, giving height 100,
                                        // centred vertically; a narrower image is scaled up.
                                        newHeight = (int)(Image.Height * ((float)Width / (float)Image.Width));
                                        // If the scaled height exceeds Height, the top offset goes
                                        // negative and the image is cropped at top and bottom.
                                        destRect = new Rectangle(0, ((Height - newHeight) / 2), newWidth, newHeight);
                                    }
                                    else if (Image.Width < Image.Height)
                                    {
                                        // For a tall image the height is fixed instead. For
                                        // example, a 100x300 image in a 200x150 box gets width 50,
                                        // placed at x=75.
                                        newHeight = Height;
                                        newWidth = (int)(Image.Width * ((float)Height / (float)Image.Height));
                                        destRect = new Rectangle((Width - newWidth) / 2, 0, newWidth, newHeight);
                                    }
                                    else 
                                    {
                                        // A square image fills the whole box, so a non-square box
                                        // stretches it.
                                        destRect = new Rectangle(0, 0, Width, Height); 
                                    }
                                    break;
                            }
                            // An undefined SizeMode value leaves both rectangles empty, so nothing
                            // is drawn.
                            g.DrawImage(Image, destRect, srcRect, GraphicsUnit.Pixel);
                        }
                        // Invalidate marks the control dirty and Update repaints it at once, so
                        // the new buffer shows without waiting.
                        base.Invalidate();
                        base.Update();
                    }
                    else
                    {
                        // With no image the buffer is cleared, and OnPaintWin then draws nothing.
                        bufferImage = null;
                    }

                }
            }
        }

        /// <summary>
        /// Changing the mode re-renders the current Image.
        /// </summary>
        public PictureBoxSizeMode SizeMode
        {
            get { return sizeMode; }
            set
            {
                if (value != sizeMode)
                {
                    sizeMode = value;
                    BufferImage = Image;
                }
            }
        }

        private PictureBoxSizeMode sizeMode;

        /// <summary>
        /// The buffer bitmap has a fixed size, so it is rebuilt at the new dimensions before the
        /// base handling runs.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            BufferImage = Image;
            base.OnSizeChanged(e);
        }

        private void LoadImage(string imgPath)
        {
            // File.Exists returns false for null or empty paths, so those go to the else branch.
            if (File.Exists(imgPath))
            {
                // A bitmap loaded from the previous location is this control's own and is
                // released once the new one replaces it.
                Image loaded = string.IsNullOrEmpty(imageLocation) ? null : Image;
                // Recording the path does not affect the Image assignment that follows, which
                // rebuilds the buffer from the new bitmap.
                imageLocation = imgPath;
                Image = new Bitmap(imgPath);
                if (loaded != null)
                {
                    // Disposal happens only after the swap, so the buffer rebuild never reads a
                    // disposed bitmap. Whatever Image held is disposed here, including an image
                    // assigned directly after an earlier load.
                    loaded.Dispose();
                }
            }
            else
            {
                // Image is left unchanged. Clearing the path means the next successful load will
                // not dispose the current image.
                imageLocation = string.Empty;
            }
        }

        protected override void OnPaintWin(PaintEventArgs e)
        {
            // There is nothing to draw until a buffer exists.
            if (bufferImage == null)
            {
                return;
            }

            // The buffer shares the control's client coordinates, so the update rectangle serves
            // as both source and destination and only the damaged area is copied.
            e.Graphics.DrawImage(BufferImage, e.UpdateRectangle, e.UpdateRectangle, GraphicsUnit.Pixel);
            base.OnPaintWin(e);
        }

        protected override void Dispose(bool disposing)
        {
            // Only on explicit disposal are both the buffer and the current Image disposed. An
            // image supplied by a caller must therefore not be used after this control is
            // disposed.
            if (disposing)
            {
                if (bufferImage != null)
                {
                    bufferImage.Dispose();
                }
                if (bgImage != null)
                {
                    bgImage.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}
