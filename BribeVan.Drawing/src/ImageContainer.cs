/*
 * Caches images loaded from files in a managed dictionary keyed by lower-cased path, and loads
 * resource images through a native container object created in the constructor and freed in
 * Dispose. File loads and resource loads use separate stores: the dictionary only ever holds file
 * images, while RemoveAll, RemoveImage and Dispose act only on the native container. Each resource
 * load wraps the returned native pointer in a new ImagingHelper.
 */
using System;
using System.Runtime.InteropServices;
using System.IO;
using System.Collections.Generic;

namespace BribeVan.Drawing
{
    ///<summary>
    /// 图像容器，用来缓存图像，防止多次加载同一图像		
    ///</summary>
    public class ImageContainer : IDisposable
    {
        /// <summary>
        /// Native container handle from ImageContainerCtor; it is passed to every native call that
        /// takes pObj until Dispose frees it.
        /// </summary>
        IntPtr pObj;
        Dictionary<string, ImagingHelper> images;

        public ImageContainer()
        {
            this.pObj = ImageContainerCtor();
            this.images = new Dictionary<string, ImagingHelper>();
        }

        ///<summary>
        /// 装载图像，因为如果路径相同则使用以前缓存的数据，所以调用程序应该检测
        /// 图像是否变化，并将reload参数置为合适的值		
        ///</summary>		
        ///<param name="fileName">图像路径</param>
        ///<param name="reload">是否重新加载</param>
        public ImagingHelper LoadImage(string fileName)
        {
            return this.LoadImage(fileName, false);
        }
        public ImagingHelper LoadImage(string fileName, bool reload)
        {
            // Lower-casing makes paths that differ only in letter case share one cache entry; a
            // null fileName throws here.
            fileName = fileName.ToLower();
            if (!System.IO.File.Exists(fileName))
            {
                // A missing file gives null and leaves the cache unchanged.
                return null;
            }

            // The lock makes check-then-add atomic, so two threads loading the same new path
            // cannot both call Add, which would throw on the duplicate key.
            lock (this.images)
            {
                if (this.images.ContainsKey(fileName))
                {
                    if (reload)
                    {
                        ImagingHelper image = new ImagingHelper();
                        image.LoadImage(fileName);

                        // Reload replaces the cached entry, so later calls without reload get this
                        // new instance.
                        this.images[fileName] = image;
                        return image;
                    }

                    return this.images[fileName];
                }
                else
                {
                    ImagingHelper image = new ImagingHelper();
                    image.LoadImage(fileName);
                    this.images.Add(fileName, image);

                    return image;
                }
            }
        }

        public ImagingHelper LoadImageFromMzResV2(MzResV2 resId, bool useAlpha)
        {
            return LoadImageFromMzResV2((int)resId, useAlpha);
        }
        public ImagingHelper LoadImageFromMzResV2(int resId, bool useAlpha)
        {
            IntPtr instance = MzGraphicsAPI.GetMzResV2ModuleHandle();

            return LoadImage(instance, resId, useAlpha);
        }

        public ImagingHelper LoadImage(IntPtr hInstance, int resId, bool useAlpha)
        {
            IntPtr ipImaging = ImageContainerLoadImage(this.pObj, hInstance, resId, useAlpha);
            return new ImagingHelper(ipImaging);
        }

        public void RemoveAll()
        {
            ImageContainerRemoveAll(this.pObj);
        }

        public void RemoveImage(IntPtr hInstance, int resId, bool useAlpha)
        {
            ImageContainerRemoveImage(this.pObj, hInstance, resId, useAlpha);
        }

        public void Dispose()
        {
            this.RemoveAll();
            ImageContainerDispose(this.pObj);
        }


        [DllImport("MZFCWrapper.dll")]
        static extern IntPtr ImageContainerCtor();

        [DllImport("MZFCWrapper.dll")]
        static extern void ImageContainerDispose(IntPtr pObj);

        [DllImport("MZFCWrapper.dll")]
        static extern IntPtr ImageContainerLoadImage(IntPtr pObj, IntPtr hInstance, int nResID, bool bUseAlpha);

        [DllImport("MZFCWrapper.dll")]
        static extern void ImageContainerRemoveAll(IntPtr pObj);

        [DllImport("MZFCWrapper.dll")]
        static extern void ImageContainerRemoveImage(IntPtr pObj, IntPtr hInst, int nResID, bool bUseAlpha);
    }
}
