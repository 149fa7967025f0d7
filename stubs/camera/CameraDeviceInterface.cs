// Stand-in for the phone's camera device (a COM class of the phone that does not exist here).
// It keeps what it is told, finishes autofocus at once, and TakePhoto writes a picture of the
// chosen PhotoSize to the photo name. Compiled into BribeVan.COM so that Camera creates it as
// written.
using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace BribeVan.COM
{
    internal class CameraDeviceInterface : ICameraDeviceInterface
    {
        private static readonly Size[] PhotoSizes =
        {
            new Size(2048, 1536), new Size(1600, 1200), new Size(1024, 768), new Size(640, 480)
        };

        private IntPtr window;
        private bool previewing;
        private bool autoFocusEnded;
        private bool drawPreviewFrame;
        private string photoName = string.Empty;
        private int photoSize = (int)PhotoSize.VGA;
        private int alphaValue;
        private int brightness;
        private int mode;

        public bool InitDevice(IntPtr hWnd)
        {
            window = hWnd;
            return hWnd != IntPtr.Zero;
        }

        public bool UnInitDevice()
        {
            previewing = false;
            window = IntPtr.Zero;
            return true;
        }

        public bool StartPreview()
        {
            previewing = window != IntPtr.Zero;
            return previewing;
        }

        public bool PausePreview()
        {
            previewing = false;
            return true;
        }

        public void IsDrawPreviewFrame(bool isDraw)
        {
            drawPreviewFrame = isDraw;
        }

        /// <summary>
        /// Writes a JPEG of the chosen size, its brightness following the brightness level.
        /// </summary>
        public bool TakePhoto()
        {
            if (!previewing || string.IsNullOrEmpty(photoName))
                return false;
            Size size = PhotoSizes[photoSize];
            using (Bitmap photo = new Bitmap(size.Width, size.Height))
            using (Graphics g = Graphics.FromImage(photo))
            {
                int level = 40 + brightness * 40;
                g.Clear(Color.FromArgb(level, level, level));
                photo.Save(photoName, ImageFormat.Jpeg);
            }
            return true;
        }

        public bool StartAF()
        {
            autoFocusEnded = previewing;
            return previewing;
        }

        public bool IsAFEnd()
        {
            return autoFocusEnded;
        }

        public bool StopAF()
        {
            autoFocusEnded = true;
            return true;
        }

        public void SetPhotoName(string photoName)
        {
            this.photoName = photoName;
        }

        public string GetPhotoName()
        {
            return photoName;
        }

        public bool SetPhotoSize(int sizeType)
        {
            if (sizeType < 0 || sizeType >= PhotoSizes.Length)
                return false;
            photoSize = sizeType;
            return true;
        }

        public int GetPhotoSize()
        {
            return photoSize;
        }

        public void SetPreviewAreaAlphaValue(int alphaValue)
        {
            this.alphaValue = alphaValue;
        }

        public bool SetBrightness(int level)
        {
            brightness = level;
            return true;
        }

        public bool SetMode(int mode)
        {
            this.mode = mode;
            return true;
        }

        public PSTREAM_HEADER GetPreviewData()
        {
            return new PSTREAM_HEADER();
        }
    }
}
