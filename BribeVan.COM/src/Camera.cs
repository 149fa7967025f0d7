/*
 * Wraps a COM camera device for managed callers. The constructor creates the device object and
 * casts it to ICameraDeviceInterface, and members forward their calls to that interface.
 * InitDevice with a window handle comes before other calls, but only the PreviewAreaAlphaValue
 * setter enforces this, by throwing. Mode, brightness, alpha and frame drawing are cached locally
 * because the interface only has setters for them. After Dispose nulls the interface, getters that
 * check it return fixed defaults, methods return false and setters do nothing.
 */
using System;
using System.Runtime.InteropServices; 


namespace BribeVan.COM
{  
    public sealed class Camera : IDisposable
    {     
        private CameraDeviceInterface device;
        /// <summary>
        /// Same COM object as device, cast to the interface; Dispose releases the object once.
        /// </summary>
        private ICameraDeviceInterface camera;
        /// <summary>
        /// Set after InitDevice runs, whatever it returns, and cleared by UnInitDevice; it gates
        /// the alpha setter and decides whether Dispose calls UnInitDevice.
        /// </summary>
        private bool isInitialized;        
        private bool isDisposed;        

        public bool IsAFCompleted
        {
            get
            {
                if (camera == null)
                    return false; 
                return camera.IsAFEnd(); 
            }
        }
           
        public string PhotoFilePath
        {
            get
            {
                if (camera != null)
                    return camera.GetPhotoName();
                return string.Empty; 
            }
            set
            {
                if (camera != null)
                    camera.SetPhotoName(value);
            }
        }

        /// <summary>
        /// The device reports the size as an int, which is cast by position, so 3 maps to VGA; a
        /// value outside 0 to 3 yields an unnamed PhotoSize.
        /// </summary>
        public PhotoSize PhotoSize
        {
            get
            {
                if (camera == null)
                    return PhotoSize.VGA;
                return (PhotoSize)camera.GetPhotoSize();
            }
            set
            {
                if (camera != null)
                {
                    camera.SetPhotoSize((int)value);
                }
            }
        }

        /// <summary>
        /// Holds the last mode sent, since the interface has no mode getter; it starts at Auto, the
        /// enum's zero value, and is updated even if SetMode reports failure.
        /// </summary>
        private CameraMode mode;
        public CameraMode Mode
        {
            get
            {
                if (camera == null)
                    return CameraMode.Auto;
                return mode;
            }
            set
            {
                if (camera != null)
                {
                    mode = value;
                    camera.SetMode((int)value);

                }
            }
        }


        /// <summary>
        /// Cached the same way as mode: it starts at Level_1 and reaches the device as its
        /// position, 0 to 5.
        /// </summary>
        private BrightnessLevel brightnessLevel; 
        public BrightnessLevel BrightnessLevel
        {
            get
            {
                if (camera == null)
                    return BrightnessLevel.Level_1;
                return brightnessLevel;
            }
            set
            {
                if (camera != null)
                {
                    brightnessLevel = value;
                    camera.SetBrightness((int)value);
                }
            }
        }

        private int alphaValue;
        public int PreviewAreaAlphaValue
        {
            get
            {
                return alphaValue;
            }
            set
            {
                // This check runs before clamping, so an uninitialized camera throws even for
                // in-range values; the value is then clamped to 0..15, so 20 becomes 15 and -3
                // becomes 0.
                if (!this.isInitialized)
                {
                    throw new CameraNotInitlizedException();
                }
                if (value < 0)
                    value = 0;
                if (value > 15)
                    value = 15;
                if (camera != null)
                {
                    alphaValue = value;
                    camera.SetPreviewAreaAlphaValue(value);
                }
            }
        }

        private bool drawPreviewFrame;
        public bool IsDrawPreviewFrame
        {
            get
            {
                return drawPreviewFrame;
            }
            set
            {
                if (camera != null)
                {
                    drawPreviewFrame = value;
                    camera.IsDrawPreviewFrame(value);

                }
            }
        }

        public Camera()
        {
            device = new CameraDeviceInterface();
            camera = (ICameraDeviceInterface)device;            
        }

        public bool InitDevice(IntPtr hWnd)
        {
            if (camera == null)
                return false;
            bool result = camera.InitDevice(hWnd);
            // Marked initialized even when the device reports failure, so a later UnInitDevice or
            // Dispose still calls the device's UnInitDevice.
            isInitialized = true;
            return result;
        }

        public bool UnInitDevice()
        {
            if (camera == null || !isInitialized)
                return false;
            bool result = camera.UnInitDevice();
            isInitialized = false;
            return result;
        }
      
        public bool StartPreview()
        {
            if (camera == null)
                return false;
            return camera.StartPreview();
        }

        public bool TakePhoto()
        {
            if (camera == null)
                return false;
            return camera.TakePhoto();
        }
                
        public bool StartAF()
        {
            if (camera == null)
                return false;
            return camera.StartAF(); 
        }


        public bool StopAF()
        {
            if (camera == null)
                return false;
            return camera.StopAF(); 
        }

        public void Dispose()
        {
            // Repeat calls do nothing. The device is uninitialized before its COM reference is
            // released, and both fields are nulled so later calls hit the null checks.
            if (!isDisposed)
            {
                if (camera != null && isInitialized)
                {
                    camera.UnInitDevice();
                }
                // Both references point at the same COM object, so it is released once; a device
                // that is not a COM object has nothing to release.
                if (Marshal.IsComObject(device))
                    Marshal.ReleaseComObject(device);
                device = null; 
                camera = null; 
            }
            isDisposed = true;    
        }
    }

    public class CameraNotInitlizedException : Exception
    {
        public CameraNotInitlizedException()
            : base("照相机未初始化。")
        {
           
        }

    }
}
