/*
 * Every map option, such as size, cache folder, zoom, centre, marker and path, is set on the view
 * in the constructor, before the view joins the window. The first load starts only in OnLoad, and
 * later zooms are handled by the view itself.
 */
using System;
using System.Drawing;
using System.IO;
using BribeVan.Presentation;
using GoogleMaps;
using GoogleMaps.StaticMap;

namespace Demo
{
    /// <summary>
    /// A static map of Beijing with a marker and a path, loaded when the window shows; the toolbar
    /// zooms it in and out, and each change downloads a new map.
    /// </summary>
    class StaticMapWindow : DemoWindowBase
    {
        MapView mapView = new MapView();

        public StaticMapWindow()
            : base()
        {
            mapView.Location = new Point(0, 0);
            mapView.Size = new Size(this.Width, this.Height - 70);
            mapView.CacheFolder = Path.Combine(Application.StartupPath, "MapCache");
            mapView.ZoomLevel = 14;

            // The first argument is the longitude and the second the latitude, as the values 116.4
            // east and 39.9 north show.
            GeoPoint tiananmen = new GeoPoint(116.397484, 39.908722);
            mapView.Center = tiananmen;

            // The marker and the path both start at the centre point, so the marker sits at the
            // map's middle.
            Marker marker = new Marker(Color.Red, "A");
            marker.AddPoint(tiananmen);
            mapView.AddMarker(marker);

            MapPath path = new MapPath(Color.Blue);
            path.AddPoint(tiananmen);
            path.AddPoint(new GeoPoint(116.407395, 39.904211));
            path.AddPoint(new GeoPoint(116.410886, 39.915526));
            mapView.AddPath(path);
            this.Controls.Add(mapView);

            toolbar.SetTextButton(ToolBarButtonIndex.MiddleTextButton, true, true, "放大");
            toolbar.SetTextButton(ToolBarButtonIndex.RightTextButton, true, true, "缩小");
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            mapView.LoadMap();
        }

        protected override void toolbar_ButtonClick(object sender, ToolBar.ButtonEventArgs e)
        {
            // Calling the base handler first lets the left button close the window, and only the
            // middle and right buttons zoom.
            base.toolbar_ButtonClick(sender, e);
            if (e.Index == ToolBarButtonIndex.MiddleTextButton)
            {
                mapView.ZoomIn();
            }
            else if (e.Index == ToolBarButtonIndex.RightTextButton)
            {
                mapView.ZoomOut();
            }
        }
    }
}
