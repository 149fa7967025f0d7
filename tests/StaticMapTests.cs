/*
 * Runs the demo program and MapView against a local map server reached through a proxy, or against
 * a port with no server, then checks the program's output lines and the server's request log. The
 * first two tests clear the MapCache folder so each map has to be downloaded. The later tests
 * drive MapView directly and compare the single request URL it sends. Each MapServerProcess is
 * disposed at the end of its using block, after its Log has been read.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using GoogleMaps;
using GoogleMaps.StaticMap;
using Xunit;

namespace BribeVan.Tests
{
    public class StaticMapTests
    {
        /// <summary>
        /// Demo commands that tap fixed screen coordinates. The second request carries zoom=15
        /// after zoom=14, so ZoomIn raises the zoom by one step.
        /// </summary>
        const string MapButton = "tap 120 860", ZoomIn = "tap 240 650";

        [Fact]
        public void MapShowsZoomsAndReportsAFailedDownload()
        {
            string cache = Path.Combine(Demo.Folder, "MapCache");
            // Clearing the cache forces both showings to download, so the server logs exactly two
            // GETs.
            if (Directory.Exists(cache))
                Directory.Delete(cache, true);
            using (var server = new MapServerProcess())
            {
                var output = Demo.RunWithProxy(server.Proxy, MapButton, "wait 1500", "screen", ZoomIn, "wait 1500", "screen");
                var requests = server.Log.Where(l => l.StartsWith("map server: GET ")).ToArray();
                Assert.Equal(2, requests.Length);
                Assert.Contains("center=39.908722,116.397484&zoom=14&size=480x618&", requests[0]);
                Assert.Contains("&zoom=15&", requests[1]);
                // Each screen command prints the picture control. The second entry must end with a
                // 480x618 PNG that the test then opens.
                var shown = output.Where(l => l.Contains("UiPicture2")).ToArray();
                Assert.Equal(2, shown.Length);
                Assert.EndsWith(".png 480x618 mode=0", shown[1]);
                // For "...image=X.png 480x618 mode=0" this takes the text after image= up to the
                // first space, so the path must hold no spaces.
                string file = shown[1].Split(new[] { "image=" }, StringSplitOptions.None)[1].Split(' ')[0];
                using (var map = new Bitmap(file))
                    Assert.Equal(new Size(480, 618), map.Size);
            }
            // Removed again so the failing run cannot show a stored map instead of trying the
            // network.
            Directory.Delete(cache, true);

            // the service is gone: MapView reports each of its three tries
            var failed = Demo.RunWithProxy("http://127.0.0.1:9", MapButton, "wait 1500", "ok", "ok", "ok");
            // Each of the three ok commands dismisses one error box.
            Assert.Equal(3, failed.Count(l => l.StartsWith("message box: [错误] ")));
        }

        [Fact]
        public void AMapWhoseDownloadWasCutOffIsDownloadedAgain()
        {
            string cache = Path.Combine(Demo.Folder, "MapCache");
            if (Directory.Exists(cache))
                Directory.Delete(cache, true);
            // a service that sends the start of the picture and then stalls, until the program is
            // ended in the middle of the copy
            var stalling = new TcpListener(IPAddress.Loopback, 0);
            // Port 0 lets the system choose a free port, which is read back from LocalEndpoint
            // below.
            stalling.Start();
            Task.Run(() =>
            {
                using (var client = stalling.AcceptTcpClient())
                {
                    var stream = client.GetStream();
                    stream.Read(new byte[8192], 0, 8192);
                    // The header promises 100000 bytes but only 5000 follow. The 10000 ms stall
                    // outlasts the program, which is killed after 2000 ms.
                    byte[] head = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Type: image/png\r\nContent-Length: 100000\r\n\r\n");
                    stream.Write(head, 0, head.Length);
                    stream.Write(new byte[5000], 0, 5000);
                    Thread.Sleep(10000);
                }
            });
            Demo.RunWithProxy("http://127.0.0.1:" + ((IPEndPoint)stalling.LocalEndpoint).Port, MapButton, "wait 2000", "kill");
            stalling.Stop();

            using (var server = new MapServerProcess())
            {
                var output = Demo.RunWithProxy(server.Proxy, MapButton, "wait 1500", "screen");
                // A single GET shows that the partial file left by the killed run was not used as
                // a cached map.
                Assert.Single(server.Log, l => l.StartsWith("map server: GET "));
                Assert.Contains(output, l => l.Contains("UiPicture2") && l.EndsWith(".png 480x618 mode=0"));
            }
            Directory.Delete(cache, true);
        }

        /// <summary>
        /// The request MapView sends for its settings, as the map service receives it, on a phone
        /// set to a language that writes a decimal comma.
        /// </summary>
        static string RequestFor(Action<MapView> settings)
        {
            // The culture is restored in finally so later code on this thread does not keep de-DE.
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                using (var server = new MapServerProcess())
                {
                    // MapView's request goes through the default proxy, so the server logs it.
                    WebRequest.DefaultWebProxy = new WebProxy(server.Proxy);
                    var view = new MapView();
                    // A fresh GUID-named folder holds no cached map, so LoadMap has to send a
                    // request.
                    view.CacheFolder = Path.Combine(Path.GetTempPath(), "maps-" + Guid.NewGuid().ToString("N"));
                    settings(view);
                    view.LoadMap();
                    Directory.Delete(view.CacheFolder, true);
                    // Unescaping lets the expected strings use plain | and : characters.
                    return Uri.UnescapeDataString(server.Log.Single(l => l.StartsWith("map server: GET ")));
                }
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void UrlCarriesTheViewsSettings()
        {
            // The expected URL traces the limits. Zoom 30 becomes 21 and width 800 becomes 640.
            // Red with alpha 128 becomes 0xff000080, and the Marker with no points adds nothing.
            // GeoPoint takes longitude first but prints latitude first, with decimal dots despite
            // de-DE.
            string url = RequestFor(view =>
            {
                view.Size = new Size(800, 300);
                view.Center = new GeoPoint(116.397484, 39.908722);
                view.ZoomLevel = 30;
                view.ImageFormat = MapImageFormat.JPG_Baseline;
                view.MapType = MapType.Satellite;
                var marker = new Marker(MarkerSize.Small, Color.Blue, "B");
                marker.AddPoint(new GeoPoint(116.4, 39.9));
                view.AddMarker(marker);
                var path = new MapPath(3, Color.Red, Color.Empty, 128);
                path.AddPoint(new GeoPoint(116.4, 39.9));
                path.AddPoint(new GeoPoint(116.5, -39.95));
                view.AddPath(path);
                view.AddMarker(new Marker());
            });
            Assert.Equal("map server: GET http://maps.google.com/maps/api/staticmap?center=39.908722,116.397484&zoom=21&size=640x300"
                + "&format=jpg-baseline&maptype=satellite&mobile=false&sensor=false&markers=size:small|color:0x0000ff|label:B|39.9,116.4"
                + "&path=color:0xff000080|weight:3|39.9,116.4|-39.95,116.5", url);
        }

        [Fact]
        public void UrlLeavesOutTheServiceDefaults()
        {
            // With only a size set, center, format and maptype are left out, while zoom=16 and the
            // mobile and sensor flags are still sent.
            string url = RequestFor(view => view.Size = new Size(200, 100));
            Assert.Equal("map server: GET http://maps.google.com/maps/api/staticmap?zoom=16&size=200x100&mobile=false&sensor=false", url);
        }

        [Fact]
        public void LatitudeIsLimitedToNinetyDegrees()
        {
            // 90.5 throws while -90 is accepted, and ToString writes latitude before longitude.
            Assert.Throws<LatitudeOutOfRangeException>(() => new GeoPoint(0, 90.5));
            Assert.Equal("-90,180", new GeoPoint(180, -90).ToString());
        }
    }
}
