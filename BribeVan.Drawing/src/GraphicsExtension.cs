/*
 * Extends Graphics with gradient fills, color-keyed image drawing, constant-alpha blending and
 * rounded rectangles, mostly by drawing into a temporary Bitmap and copying it to the target.
 * Rounded shapes use a mask from ImposeRoundedRectangle: white outside, Green inside, drawn over
 * the fill with Green keyed out, so the fill shows inside the outline and white covers the
 * corners. DrawImageTransparent then keys out the bottom-right pixel, which is white whenever it
 * lies outside the corner arc, so the corners keep the target's pixels. Alpha variants first blend
 * onto a 240×320 snapshot of the target and copy the blended area back before masking.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices.ComTypes;

namespace BribeVan.Drawing
{
    public static class GraphicsExtension
    {
        /// <summary>
        /// Blends the whole bitmap onto gx at (x, y) with one constant opacity: transparency 0
        /// leaves gx unchanged, and 255 covers it fully.
        /// </summary>
        public static void DrawAlpha(this Graphics gx, Bitmap image, byte transparency, int x, int y)
        {
            using (Graphics srcGx = Graphics.FromImage(image))
            {
                IntPtr hDestDC = gx.GetHdc();
                IntPtr hSrcDC = srcGx.GetHdc();

                BlendFunction bf = new BlendFunction();
                bf.BlendOp = (byte)BlendOperation.AC_SRC_OVER;
                bf.BlendFlags = (byte)BlendFlags.Zero;
                bf.SourceConstantAlpha = transparency;
                // AlphaFormat 0 ignores per-pixel alpha, so only SourceConstantAlpha sets the
                // opacity.
                bf.AlphaFormat = 0;

                GDIHelper.AlphaBlend(hDestDC, x, y, image.Width, image.Height, hSrcDC,
                    0, 0, image.Width, image.Height, bf);

                // Both HDCs are released before the using block disposes srcGx.
                gx.ReleaseHdc(hDestDC);
                srcGx.ReleaseHdc(hSrcDC);
            }
        }

        public static void DrawImageAlphaChannel(this Graphics gx, IImage image, int x, int y)
        {
            ImageInfo imageInfo = new ImageInfo();
            image.GetImageInfo(out imageInfo);

            // Width and Height hold the right and bottom edges, e.g. x=10 and an image 50 wide
            // give Width=60, and this Rectangle is what gets converted to RECT.
            RECT r = (RECT)new Rectangle(x, y, (int)imageInfo.Width + x, (int)imageInfo.Height + y);

            IntPtr hDC = gx.GetHdc();
            image.Draw(hDC, ref r, IntPtr.Zero);
            gx.ReleaseHdc(hDC);
        }
        /// <summary>
        /// Like the (x, y) overload but targets dest; Width and Height again carry dest's right and
        /// bottom edges.
        /// </summary>
        public static void DrawImageAlphaChannel(this Graphics gx, IImage image, Rectangle dest)
        {
            RECT r = (RECT)new Rectangle(dest.X, dest.Y, dest.Width + dest.X, dest.Height + dest.Y);

            IntPtr hDC = gx.GetHdc();
            image.Draw(hDC, ref r, IntPtr.Zero);
            gx.ReleaseHdc(hDC);
        }

        /// <summary>
        /// Blends a top-to-bottom gradient over the existing pixels at rc with the given opacity,
        /// then applies the rounded mask, whose border and corners are not blended.
        /// </summary>
        public static void DrawGradientRoundedRectangleAlpha(this Graphics gx, Rectangle rc, 
            Color startColorValue, Color endColorValue, Color borderColor, Size size, byte transparency)
        {
            Bitmap image = new Bitmap(rc.Width, rc.Height);
            Graphics g = Graphics.FromImage(image);

            Rectangle r = new Rectangle(0, 0, rc.Width, rc.Height);
            GradientFill.Fill(g, r, startColorValue, endColorValue, FillDirection.TopToBottom);

            Bitmap bmpSrc = new Bitmap(240, 320);
            Graphics gxSrc = Graphics.FromImage(bmpSrc);

            // This copies from gx into bmpSrc; only the top-left 240×320 pixels of gx are captured
            // as background.
            CopyGraphics(gx, gxSrc, 240, 320);
            DrawAlpha(gxSrc, image, transparency, rc.X, rc.Y);

            // Copying rc from the snapshot back replaces the plain gradient in image with the
            // blended result.
            g.DrawImage(bmpSrc, new Rectangle(0, 0, rc.Width, rc.Height), rc, GraphicsUnit.Pixel);

            // With r one pixel smaller, the mask (one pixel larger than r) matches rc's size, and
            // its outline's right and bottom edges fall on its last column and row.
            r.Width = r.Width - 1;
            r.Height = r.Height - 1;

            Bitmap imgBottom = ImposeRoundedRectangle(r, borderColor, size);

            ImageAttributes attr = new ImageAttributes();
            attr.SetColorKey(Color.Green, Color.Green);
            g.DrawImage(imgBottom, new Rectangle(0, 0, rc.Width, rc.Height), 0, 0, imgBottom.Width, imgBottom.Height,
                GraphicsUnit.Pixel, attr);

            // Here the mask's white corners are keyed out, so gx keeps its own pixels there.
            DrawImageTransparent(gx, image, rc);

            attr.Dispose();
            imgBottom.Dispose();
            gxSrc.Dispose();
            bmpSrc.Dispose();
            image.Dispose();
            g.Dispose();
        }
        /// <summary>
        /// Copies from the top-left of gxSrc into gxDest.
        /// </summary>
        static void CopyGraphics(Graphics gxSrc, Graphics gxDest, int width, int height)
        {
            // Both HDCs are held together because BitBlt reads one while writing the other.
            IntPtr hDestDC = gxDest.GetHdc();
            IntPtr hSrcDC = gxSrc.GetHdc();

            GDIHelper.BitBlt(hDestDC, 0, 0, width, height, hSrcDC, 0, 0, TernaryRasterOperations.SRCCOPY);

            gxSrc.ReleaseHdc(hSrcDC);
            gxDest.ReleaseHdc(hDestDC);
        }

        /// <summary>
        /// Draws srcRect of image scaled into destRect; every pixel equal to the image's
        /// bottom-right pixel becomes transparent.
        /// </summary>
        public static void DrawImageTransparent(this Graphics gx, Image image, Rectangle destRect, Rectangle srcRect)
        {
            if (image == null) throw new ArgumentNullException("image");

            ImageAttributes attr = new ImageAttributes();
            // GetTransparentColor casts to Bitmap, so any other Image type throws
            // InvalidCastException.
            Color transparentColor = GetTransparentColor(image);
            attr.SetColorKey(transparentColor, transparentColor);

            gx.DrawImage(image, destRect, srcRect.X, srcRect.Y, srcRect.Width, srcRect.Height,
                GraphicsUnit.Pixel, attr);

            attr.Dispose();
        }
        public static void DrawImageTransparent(this Graphics gx, Image image, Rectangle destRect)
        {
            if (image == null) throw new ArgumentNullException("image");
            DrawImageTransparent(gx, image, destRect, new Rectangle(0, 0, image.Width, image.Height));
        }
        /// <summary>
        /// Returns a caller-owned bitmap; rc is both its size and the fill area in its own
        /// coordinates, so a non-zero rc.X or rc.Y shifts the gradient.
        /// </summary>
        public static Bitmap GetGradientRectangle(Rectangle rc, Color startColorValue, Color endColorValue, FillDirection fillDirection)
        {
            Bitmap image = new Bitmap(rc.Width, rc.Height);
            Graphics g = Graphics.FromImage(image);

            GradientFill.Fill(g, rc, startColorValue, endColorValue, fillDirection);
            g.Dispose();

            return image;
        }
        public static void FillGradientRectangle(this Graphics gx, Rectangle rc, Color startColorValue, Color endColorValue, FillDirection fillDirection)
        {
            GradientFill.Fill(gx, rc, startColorValue, endColorValue, fillDirection);
        }
        public static Color GetTransparentColor(Image image)
        {
            Bitmap bitmap = (Bitmap)image;

            // For a 100×40 bitmap this reads pixel (99, 39).
            return bitmap.GetPixel(image.Width - 1, image.Height - 1);
        }

        /// <summary>
        /// Builds the shape at the origin, draws it at rc with the white corners keyed out, then
        /// disposes it.
        /// </summary>
        public static void DrawGradientRoundedRectangle(this Graphics gx, Rectangle rc, Color startColorValue, Color endColorValue, 
            Color borderColor, Size size)
        {
            Bitmap image = GetGradiendRoundedRectangle(new Rectangle(0, 0, rc.Width, rc.Height), 
                startColorValue, endColorValue, borderColor, size);
            DrawImageTransparent(gx, image, rc);
            image.Dispose();
        }

        public static Bitmap GetGradiendRoundedRectangle(Rectangle rc, Color startColorValue, Color endColorValue, 
            Color borderColor, Size size)
        {
            Bitmap image = new Bitmap(rc.Width, rc.Height);
            Graphics g = Graphics.FromImage(image);

            GradientFill.Fill(g, rc, startColorValue, endColorValue, FillDirection.TopToBottom);

            // E.g. rc 100×40 gives r 99×39, whose Right and Bottom are the last column and row of
            // the 100×40 mask.
            Rectangle r = rc;
            r.Width = r.Width - 1;
            r.Height = r.Height - 1;

            Bitmap imgBottom = ImposeRoundedRectangle(r, borderColor, size);

            ImageAttributes attr = new ImageAttributes();
            // Only the mask's Green interior is see-through; its border and white corners
            // overwrite the gradient.
            attr.SetColorKey(Color.Green, Color.Green);
            g.DrawImage(imgBottom, rc, 0, 0, imgBottom.Width, imgBottom.Height,
                GraphicsUnit.Pixel, attr);

            attr.Dispose();
            imgBottom.Dispose();
            g.Dispose();

            return image;

        }
        /// <summary>
        /// The top half runs from endColor to startColor and the bottom half back again, so
        /// startColor sits in the middle.
        /// </summary>
        public static Bitmap GradiendRoundedRectangle2(Rectangle rc, Color startColorValue, Color endColorValue, Color borderColor, Size size)
        {
            Bitmap image = new Bitmap(rc.Width, rc.Height);
            Graphics g = Graphics.FromImage(image);

            Rectangle top = new Rectangle(0, 0, rc.Width, rc.Height / 2);
            // Integer halves leave an odd height's last row unfilled, e.g. a height of 41 fills
            // only rows 0 to 39.
            Rectangle bottom = new Rectangle(0, rc.Height / 2, rc.Width, rc.Height / 2);

            GradientFill.Fill(g, top, endColorValue, startColorValue, FillDirection.TopToBottom);
            GradientFill.Fill(g, bottom, startColorValue, endColorValue, FillDirection.TopToBottom);

            Rectangle r = rc;
            r.Width = r.Width - 1;
            r.Height = r.Height - 1;

            // The outline is Green, the key color, so no border shows; only the white corners
            // remain.
            Bitmap imgBottom = ImposeRoundedRectangle(r, Color.Green, size);

            ImageAttributes attr = new ImageAttributes();
            attr.SetColorKey(Color.Green, Color.Green);
            g.DrawImage(imgBottom, rc, 0, 0, imgBottom.Width, imgBottom.Height,
                GraphicsUnit.Pixel, attr);

            attr.Dispose();
            imgBottom.Dispose();
            g.Dispose();

            return image;

        }

        /// <summary>
        /// Returns a caller-owned mask one pixel larger than rc each way: white outside, Green
        /// inside, with the outline in borderColor.
        /// </summary>
        static Bitmap ImposeRoundedRectangle(Rectangle rc, Color borderColor, Size size)
        {
            Bitmap image = new Bitmap(rc.Width + 1, rc.Height + 1);
            Graphics g = Graphics.FromImage(image);

            g.Clear(Color.White);
            DrawRoundedRectangle(g, borderColor, Color.Green, rc, size);

            g.Dispose();

            return image;
        }

        public static void DrawRoundedRectangle(this Graphics gx, Color borderColor, Color backColor, Rectangle rc, Size size)
        {
            Pen borderPen = new Pen(borderColor);
            DrawRoundedRect(gx, borderPen, backColor, rc, size);
            borderPen.Dispose();
        }
        /// <summary>
        /// The border rectangle is one pixel smaller than the bitmap, so its right and bottom edges
        /// fall on the bitmap's last column and row.
        /// </summary>
        public static void DrawRectangleAlpha(this Graphics gx, Color borderColor, Color backColor, Rectangle rc, byte transparency)
        {
            // A plain rectangle needs no corner mask, so it blends straight onto gx with no
            // snapshot.
            Bitmap image = new Bitmap(rc.Width, rc.Height);
            Graphics g = Graphics.FromImage(image);
            using (Brush b = new SolidBrush(backColor))
            {
                g.FillRectangle(b, new Rectangle(0, 0, rc.Width, rc.Height));
            }
            using (Pen p = new Pen(borderColor))
            {
                g.DrawRectangle(p, new Rectangle(0, 0, rc.Width - 1, rc.Height - 1));
            }
            DrawAlpha(gx, image, transparency, rc.X, rc.Y);
            image.Dispose();
            g.Dispose();
        }
        /// <summary>
        /// 画透明的RoundedRectangle
        /// </summary>
        /// <param name="gx"></param>
        /// <param name="borderColor"></param>
        /// <param name="backColor"></param>
        /// <param name="rc"></param>
        /// <param name="size"></param>
        /// <param name="transparency"></param>
        public static void DrawRoundedRectangleAlpha(this Graphics gx, Color borderColor, Color backColor, Rectangle rc,
            Size size, byte transparency)
        {
            // Follows the same snapshot, blend, copy-back and mask steps as
            // DrawGradientRoundedRectangleAlpha, with a solid backColor fill in place of the
            // gradient.
            Pen borderPen = new Pen(borderColor);
            Bitmap image = new Bitmap(rc.Width, rc.Height);
            Graphics g = Graphics.FromImage(image);

            Rectangle r = new Rectangle(0, 0, rc.Width, rc.Height);
            DrawRoundedRect(g, borderPen, backColor, new Rectangle(0, 0, rc.Width, rc.Height), size);

            Bitmap bmpSrc = new Bitmap(240, 320);
            Graphics gxSrc = Graphics.FromImage(bmpSrc);

            CopyGraphics(gx, gxSrc, 240, 320);
            DrawAlpha(gxSrc, image, transparency, rc.X, rc.Y);

            g.DrawImage(bmpSrc, new Rectangle(0, 0, rc.Width, rc.Height), rc, GraphicsUnit.Pixel);



            r.Width = r.Width - 1;
            r.Height = r.Height - 1;

            Bitmap imgBottom = ImposeRoundedRectangle(r, borderColor, size);

            ImageAttributes attr = new ImageAttributes();
            attr.SetColorKey(Color.Green, Color.Green);
            // The border blended above is translucent; the mask's outline redraws it opaque on
            // top.
            g.DrawImage(imgBottom, new Rectangle(0, 0, rc.Width, rc.Height), 0, 0, imgBottom.Width, imgBottom.Height,
                GraphicsUnit.Pixel, attr);

            DrawImageTransparent(gx, image, rc);

            attr.Dispose();
            imgBottom.Dispose();
            borderPen.Dispose();
            gxSrc.Dispose();
            bmpSrc.Dispose();
            image.Dispose();
            g.Dispose();
        }
        /// <summary>
        /// Draws four full corner ellipses joined by straight edges, then fills the interior with
        /// an octagon.
        /// </summary>
        public static void DrawRoundedRect(Graphics g, Pen p, Color backColor, Rectangle rc, Size size)
        {
            // E.g. rc (0, 0, 99, 39) and size 10×10 give a top edge from (5, 1) to (94, 1); the
            // top and left points are inset by one so the fill leaves the lines at rc.Top and
            // rc.Left visible.
            Point[] fillPoints = new Point[] {
				new Point (rc.Left+size.Width/2, rc.Top+1),
				new Point (rc.Right-size.Width/2, rc.Top+1),
				new Point (rc.Right, rc.Top +size.Height/2),
				new Point (rc.Right, rc.Bottom -size.Height/2),
				new Point (rc.Right-size.Width/2, rc.Bottom),
				new Point (rc.Left+size.Width/2, rc.Bottom),
				new Point (rc.Left+1, rc.Bottom-size.Height/2),
				new Point(rc.Left+1, rc.Top+size.Height/2)
			};
            Brush b = new SolidBrush(backColor);

            g.DrawLine(p, rc.Left + size.Width / 2, rc.Top, rc.Right - size.Width / 2, rc.Top);
            g.FillEllipse(b, rc.Right - size.Width, rc.Top, size.Width, size.Height);
            g.DrawEllipse(p, rc.Right - size.Width, rc.Top, size.Width, size.Height);

            g.DrawLine(p, rc.Right, rc.Top + size.Height / 2, rc.Right, rc.Bottom - size.Height / 2);
            g.FillEllipse(b, rc.Right - size.Width, rc.Bottom - size.Height, size.Width, size.Height);
            g.DrawEllipse(p, rc.Right - size.Width, rc.Bottom - size.Height, size.Width, size.Height);

            g.DrawLine(p, rc.Right - size.Width / 2, rc.Bottom, rc.Left + size.Width / 2, rc.Bottom);
            g.FillEllipse(b, rc.Left, rc.Bottom - size.Height, size.Width, size.Height);
            g.DrawEllipse(p, rc.Left, rc.Bottom - size.Height, size.Width, size.Height);

            g.DrawLine(p, rc.Left, rc.Bottom - size.Height / 2, rc.Left, rc.Top + size.Height / 2);
            g.FillEllipse(b, rc.Left, rc.Top, size.Width, size.Height);
            g.DrawEllipse(p, rc.Left, rc.Top, size.Width, size.Height);

            // Filling last covers the inner parts of the ellipse outlines, leaving only the outer
            // arcs at the corners.
            g.FillPolygon(b, fillPoints);
            b.Dispose();
        }
    }
}
