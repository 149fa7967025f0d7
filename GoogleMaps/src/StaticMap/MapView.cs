/*
 * Shows a Google Static Maps image built from the control's own settings. Size and zoom setters
 * clamp their values, and every notifying setter goes through OnPropertyChanged, which, once
 * LoadMap has run, also rebuilds the request URL and reloads the picture. RefreshView names a
 * cache file under CacheFolder after an MD5 hash of that URL. It loads the file if it exists, and
 * otherwise asks MapDownloader to save the image there, making up to three attempts. Markers and
 * paths are gathered in lists and appended to the query in the order they were added.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using BribeVan.Presentation;

namespace GoogleMaps.StaticMap
{
    public class MapView : PictureBox
    {
        /// <summary>
        /// Limit used by the Width, Height and Size setters, so setting Width to 800 stores 640 and
        /// a negative value stores 0.
        /// </summary>
        private const int MaxWidth = 640;
        private const int MaxHeight = 640;
        private const byte DefaultZoomLevel = 16;
        private const byte MinZoomLevel = 0;
        private const byte MaxZoomLevel = 21;
        private const string GStaticMapUrlFormat = "http://maps.google.com/maps/api/staticmap?{0}";
        /// <summary>
        /// Used whenever cacheFolder is null or empty; the getter writes it back into the field.
        /// </summary>
        private const string DefaultCacheFolder = "\\Disk\\Temp\\GoogleStaticMapCache";
        public event PropertyChangedEventHandler PropertyChanged;

        public string CacheFolder
        {
            get
            {
                // Assigning null or an empty string to CacheFolder makes the next read return the
                // default. Changing the folder raises no PropertyChanged, so it takes effect only
                // at the next refresh.
                if (string.IsNullOrEmpty(this.cacheFolder))
                {
                    this.cacheFolder = DefaultCacheFolder;
                }
                return this.cacheFolder;
            }
            set
            {
                if (value != this.cacheFolder)
                {
                    this.cacheFolder = value;
                }
            }
        }

        public override int Width
        {
            get
            {
                return base.Width;
            }
            set
            {
                // Unlike most setters here, this one notifies even when the value is unchanged, so
                // after LoadMap every assignment triggers a refresh.
                base.Width = Math.Max(0, Math.Min(MaxWidth, value));
                this.OnPropertyChanged(new PropertyChangedEventArgs("Width"));
            }
        }

        public override int Height
        {
            get
            {
                return base.Height;
            }
            set
            {
                base.Height = Math.Max(0, Math.Min(MaxHeight, value));
                this.OnPropertyChanged(new PropertyChangedEventArgs("Height"));
            }
        }

        public override Size Size
        {
            get
            {
                return base.Size;
            }
            set
            {
                // Each dimension is clamped on its own, so 700x300 becomes 640x300.
                base.Size = new Size(Math.Max(0, Math.Min(MaxWidth, value.Width)), Math.Max(0, Math.Min(MaxHeight, value.Height)));
                this.OnPropertyChanged(new PropertyChangedEventArgs("Size"));
            }
        }

        public MapType MapType
        {
            get
            {
                return this.mapType;
            }
            set
            {
                if (value != this.mapType)
                {
                    this.mapType = value;
                    this.OnPropertyChanged(new PropertyChangedEventArgs("MapType"));
                }
            }
        }

        /// <summary>
        /// Plain auto-property with no notification; a change shows up only in the next generated
        /// URL.
        /// </summary>
        public bool UseSensor { get; set; }

        public GeoPoint Center
        {
            get
            {
                return this.centerPoint;
            }
            set
            {
                if (value != this.centerPoint)
                {
                    this.centerPoint = value;
                    this.OnPropertyChanged(new PropertyChangedEventArgs("Center"));
                }
            }
        }

        public byte ZoomLevel
        {
            get
            {
                return this.zoomLevel;
            }
            set
            {
                if (value != this.zoomLevel)
                {
                    // The comparison runs before clamping. At zoom 21, assigning 30 passes the
                    // check, stores 21 again and still raises the event.
                    this.zoomLevel = Math.Max(MinZoomLevel, Math.Min(MaxZoomLevel, value));
                    this.OnPropertyChanged(new PropertyChangedEventArgs("ZoomLevel"));
                }
            }
        }

        public MapImageFormat ImageFormat
        {
            get
            {
                return this.imgFormat;
            }
            set
            {
                if (value != this.imgFormat)
                {
                    this.imgFormat = value;
                    this.OnPropertyChanged(new PropertyChangedEventArgs("ImageFormat"));
                }
            }
        }

        public bool UseMobileMap
        {
            get
            {
                return this.mobile;
            }
            set
            {
                if (value != this.mobile)
                {
                    this.mobile = value;
                    this.OnPropertyChanged(new PropertyChangedEventArgs("UseMobileMap"));
                }
            }
        }

        #region Fields

        private byte zoomLevel = DefaultZoomLevel;
        private MapType mapType;
        private GeoPoint centerPoint;
        private MapImageFormat imgFormat;
        private bool mobile;
        private List<Marker> markers;
        private List<MapPath> pathList;
        private string cacheFolder;

        /// <summary>
        /// Gates OnPropertyChanged: until LoadMap sets it, property changes only notify subscribers
        /// and download nothing.
        /// </summary>
        private bool isLoadedMap;

        #endregion

        public MapView()
        {
            this.markers = new List<Marker>();
            this.pathList = new List<MapPath>();
        }

        public void ZoomIn()
        {
            // At zoom 21 this asks for 22, which the setter clamps back to 21.
            this.ZoomLevel = (byte)(this.ZoomLevel + 1);
        }

        public void ZoomOut()
        {
            // Without this guard, the byte cast turns 0 - 1 into 255, which the setter clamps to
            // 21, so zooming out at 0 would jump to maximum zoom.
            if (this.ZoomLevel > MinZoomLevel)
            {
                this.ZoomLevel = (byte)(this.ZoomLevel - 1);
            }
        }

        public void AddMarker(Marker marker)
        {
            // A null marker is silently ignored; the same holds for paths below.
            if (marker != null)
            {
                this.markers.Add(marker);
            }
        }

        public void AddPath(MapPath path)
        {
            if (path != null)
            {
                this.pathList.Add(path);
            }
        }

        /// <summary>
        /// Emits center (only when set), zoom and size, then format and maptype only when they
        /// differ from the defaults, then mobile and sensor, followed by each non-empty marker and
        /// path.
        /// </summary>
        private string GenerateMapImageURL()
        {
            StringBuilder sb = new StringBuilder();
            if (this.Center != null)
            {
                sb.Append(string.Format("center={0}&", this.Center.ToString()));
            }
            sb.Append(string.Format("zoom={0}&", this.ZoomLevel));
            sb.Append(string.Format("size={0}x{1}&", this.Width, this.Height));
            // PNG8 and ROADMAP are left out because they are the Static Maps defaults; the format is
            // written as the service names it, e.g. "jpg-baseline".
            if (this.ImageFormat != MapImageFormat.PNG8)
            {
                sb.Append(string.Format("format={0}&", this.ImageFormat.ToString().ToLower().Replace('_', '-')));
            }
            if (this.MapType != MapType.RoadMap)
            {
                sb.Append(string.Format("maptype={0}&", this.MapType.ToString().ToLower()));
            }
            // Booleans are written as lowercase "true" or "false". The sensor parameter has no
            // trailing ampersand, so each marker and path supplies its own leading "&".
            sb.Append(string.Format("mobile={0}&", this.UseMobileMap.ToString().ToLower()));
            sb.Append(string.Format("sensor={0}", this.UseSensor.ToString().ToLower()));

            for (int i = 0; i < this.markers.Count; i++)
            {
                if (!this.markers[i].IsEmpty)
                {
                    sb.Append("&" + this.markers[i].ToString());
                }
            }
            for (int i = 0; i < this.pathList.Count; i++)
            {
                if (!this.pathList[i].IsEmpty)
                {
                    sb.Append("&" + this.pathList[i].ToString());
                }
            }
            return string.Format(GStaticMapUrlFormat, sb.ToString());
        }

        /// <summary>
        /// Identical URLs map to the same file name, so each distinct combination of settings gets
        /// its own cache entry.
        /// </summary>
        private string GetSavedMapImageFileName(string mapImgUrl)
        {
            if (string.IsNullOrEmpty(mapImgUrl))
            {
                return string.Empty;
            }

            MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
            // BitConverter renders the 16 hash bytes as uppercase hex pairs joined by hyphens,
            // giving 47 characters before the extension. The URL is encoded with the system
            // default encoding.
            string savedFilename = BitConverter.ToString(md5.ComputeHash(Encoding.Default.GetBytes(mapImgUrl)));

            // A format not listed here gets no extension.
            switch (this.ImageFormat)
            {
                case MapImageFormat.PNG8:
                case MapImageFormat.PNG32:
                    savedFilename += ".png";
                    break;
                case MapImageFormat.GIF:
                    savedFilename += ".gif";
                    break;
                case MapImageFormat.JPG:
                case MapImageFormat.JPG_Baseline:
                    savedFilename += ".jpg";
                    break;
            }
            return savedFilename;
        }

        protected virtual void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            // The map is refreshed before subscribers hear of the change, so a handler reading the
            // control sees the new image already loaded.
            if (this.isLoadedMap)
            {
                this.RefreshView();
            }

            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, e);
            }
        }

        private void RefreshView()
        {
            string url = this.GenerateMapImageURL();
            string imgFileName = this.GetSavedMapImageFileName(url);

            string savedPath = Path.Combine(this.CacheFolder, imgFileName);
            // An existing cache file is reused as is; its age is never checked.
            if (File.Exists(savedPath))
            {
                base.LoadFromFile(savedPath);
            }
            else
            {
                //fail retry
                int retryTimes = 3;
                // A successful download loads the file and ends the loop. A false result only
                // shows the failure message on the last attempt. An exception shows its message
                // and the loop continues, so up to three error dialogs can appear.
                for (int i = 0; i < retryTimes; i++)
                {
                    try
                    {
                        if (MapDownloader.DownloadFromUrl(savedPath, url))
                        {
                            base.LoadFromFile(savedPath);
                            break;
                        }

                        if (i == retryTimes - 1)
                        {
                            MessageBox.Show(base.OwnerForm, "地图下载失败！", "错误");
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(base.OwnerForm, ex.Message, "错误");
                    }
                }
            }
        }

        /// <summary>
        /// 加载地图，在设置地图属性后执行
        /// </summary>
        public void LoadMap()
        {
            // No member of this class clears the flag, so once LoadMap has run, every later
            // property change refreshes the map.
            if (!this.isLoadedMap)
            {
                this.isLoadedMap = true;
            }

            this.RefreshView();
        }
    }
}
