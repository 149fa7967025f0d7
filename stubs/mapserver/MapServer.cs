// Stand-in for the static map service (not part of the SDK), which cannot be reached from here.
// It listens on 127.0.0.1 only, as an HTTP proxy would, so that programs reach it through the
// standard http_proxy setting, and draws each requested map itself: an image of the requested
// size and format, with the markers and path points placed for the requested centre and zoom
// (Web Mercator). A request it cannot read gets 400. Each request is logged on standard output.
//
//     mono MapServer.exe [PORT]        (PORT defaults to 8089)
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

static class MapServer
{
    const int TileSize = 256;

    static int Main(string[] args)
    {
        int port = args.Length > 0 ? int.Parse(args[0]) : 8089;
        var listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        Console.WriteLine("map server: listening on 127.0.0.1:" + port);
        while (true)
        {
            TcpClient client = listener.AcceptTcpClient();
            new Thread(() => Serve(client)) { IsBackground = true }.Start();
        }
    }

    static void Serve(TcpClient client)
    {
        using (client)
        using (NetworkStream stream = client.GetStream())
        {
            var reader = new StreamReader(stream, Encoding.ASCII);
            string requestLine = reader.ReadLine();
            while (!string.IsNullOrEmpty(reader.ReadLine()))
            {
            }
            if (requestLine == null)
                return;
            string[] parts = requestLine.Split(' ');
            string target = parts.Length > 1 ? parts[1] : string.Empty;
            Console.WriteLine("map server: GET " + target);
            byte[] body;
            string type;
            int status = 200;
            try
            {
                body = Render(new Uri(target, UriKind.RelativeOrAbsolute).IsAbsoluteUri ? new Uri(target).Query : target, out type);
            }
            catch (Exception e)
            {
                status = 400;
                type = "text/plain";
                body = Encoding.UTF8.GetBytes(e.Message);
                Console.WriteLine("map server: 400 " + e.Message);
            }
            string head = string.Format("HTTP/1.1 {0} {1}\r\nContent-Type: {2}\r\nContent-Length: {3}\r\nConnection: close\r\n\r\n",
                status, status == 200 ? "OK" : "Bad Request", type, body.Length);
            byte[] headBytes = Encoding.ASCII.GetBytes(head);
            stream.Write(headBytes, 0, headBytes.Length);
            stream.Write(body, 0, body.Length);
        }
    }

    /// <summary>
    /// The query's parameters; markers and path may repeat.
    /// </summary>
    static Dictionary<string, List<string>> Parse(string query)
    {
        var result = new Dictionary<string, List<string>>();
        foreach (string pair in query.TrimStart('?').Split('&'))
        {
            if (pair.Length == 0)
                continue;
            int eq = pair.IndexOf('=');
            if (eq <= 0)
                throw new FormatException("bad parameter: " + pair);
            string key = pair.Substring(0, eq);
            if (!result.ContainsKey(key))
                result[key] = new List<string>();
            result[key].Add(Uri.UnescapeDataString(pair.Substring(eq + 1).Replace('+', ' ')));
        }
        return result;
    }

    static string One(Dictionary<string, List<string>> query, string key, string fallback)
    {
        List<string> values;
        return query.TryGetValue(key, out values) ? values[0] : fallback;
    }

    static PointF ParseLatLng(string text)
    {
        string[] ll = text.Split(',');
        double lat, lng;
        // Only a numeric latitude,longitude pair is read, so a place name, which the Google Static
        // Maps service geocodes, gives 400 here.
        if (ll.Length != 2 || !double.TryParse(ll[0], NumberStyles.Float, CultureInfo.InvariantCulture, out lat)
            || !double.TryParse(ll[1], NumberStyles.Float, CultureInfo.InvariantCulture, out lng)
            || lat < -90 || lat > 90 || lng < -180 || lng > 180)
            throw new FormatException("bad location: " + text);
        return new PointF((float)lat, (float)lng);
    }

    /// <summary>
    /// Web Mercator: the world's pixel position of a latitude and longitude at a zoom level.
    /// </summary>
    static PointF World(PointF latLng, int zoom)
    {
        double scale = TileSize * Math.Pow(2, zoom);
        double sin = Math.Sin(latLng.X * Math.PI / 180);
        sin = Math.Min(Math.Max(sin, -0.9999), 0.9999);
        double x = (latLng.Y + 180) / 360 * scale;
        double y = (0.5 - Math.Log((1 + sin) / (1 - sin)) / (4 * Math.PI)) * scale;
        return new PointF((float)x, (float)y);
    }

    static Color ParseColor(string text)
    {
        if (text.StartsWith("0x"))
        {
            int rgb = int.Parse(text.Substring(2, 6), NumberStyles.HexNumber);
            int alpha = text.Length >= 10 ? int.Parse(text.Substring(8, 2), NumberStyles.HexNumber) : 255;
            return Color.FromArgb(alpha, Color.FromArgb(rgb));
        }
        return Color.FromName(text);
    }

    static byte[] Render(string queryText, out string type)
    {
        var query = Parse(queryText);
        string[] size = One(query, "size", string.Empty).Split('x');
        int width, height, zoom;
        if (size.Length != 2 || !int.TryParse(size[0], out width) || !int.TryParse(size[1], out height)
            || width < 1 || height < 1 || width > 640 || height > 640)
            throw new FormatException("bad size: " + One(query, "size", string.Empty));
        // Without zoom the map is drawn at zoom 0 and without center around 0,0, whereas Google
        // fits an omitted center and zoom to the markers and paths given.
        if (!int.TryParse(One(query, "zoom", "0"), out zoom) || zoom < 0 || zoom > 21)
            throw new FormatException("bad zoom: " + One(query, "zoom", string.Empty));

        PointF center = ParseLatLng(One(query, "center", "0,0"));
        PointF origin = World(center, zoom);
        origin = new PointF(origin.X - width / 2f, origin.Y - height / 2f);
        Func<string, PointF> place = text =>
        {
            PointF w = World(ParseLatLng(text), zoom);
            return new PointF(w.X - origin.X, w.Y - origin.Y);
        };

        ImageFormat format;
        switch (One(query, "format", "png8"))
        {
            case "png8": case "png32": case "png": format = ImageFormat.Png; type = "image/png"; break;
            case "gif": format = ImageFormat.Gif; type = "image/gif"; break;
            case "jpg": case "jpg-baseline": format = ImageFormat.Jpeg; type = "image/jpeg"; break;
            default: throw new FormatException("bad format: " + One(query, "format", string.Empty));
        }
        Color ground;
        switch (One(query, "maptype", "roadmap"))
        {
            // Each map type gives only a flat ground colour with tile grid lines, where Google
            // returns drawn map imagery.
            case "roadmap": ground = Color.FromArgb(236, 232, 224); break;
            case "satellite": ground = Color.FromArgb(52, 74, 46); break;
            case "terrain": ground = Color.FromArgb(214, 206, 180); break;
            case "hybrid": ground = Color.FromArgb(70, 84, 60); break;
            default: throw new FormatException("bad maptype: " + One(query, "maptype", string.Empty));
        }

        using (var map = new Bitmap(width, height))
        using (Graphics g = Graphics.FromImage(map))
        {
            g.Clear(ground);
            // tile edges, as a map's grid
            using (var grid = new Pen(Color.FromArgb(200, 200, 190)))
            {
                for (float x = -(origin.X % TileSize); x < width; x += TileSize)
                    g.DrawLine(grid, x, 0, x, height);
                for (float y = -(origin.Y % TileSize); y < height; y += TileSize)
                    g.DrawLine(grid, 0, y, width, y);
            }
            foreach (string path in query.ContainsKey("path") ? query["path"] : new List<string>())
                DrawPath(g, path, place);
            foreach (string markers in query.ContainsKey("markers") ? query["markers"] : new List<string>())
                DrawMarkers(g, markers, place);
            using (var output = new MemoryStream())
            {
                map.Save(output, format);
                return output.ToArray();
            }
        }
    }

    static void DrawPath(Graphics g, string spec, Func<string, PointF> place)
    {
        Color color = Color.Blue, fill = Color.Empty;
        float weight = 5;
        var points = new List<PointF>();
        foreach (string item in spec.Split('|'))
        {
            if (item.StartsWith("color:")) color = ParseColor(item.Substring(6));
            else if (item.StartsWith("fillcolor:")) fill = ParseColor(item.Substring(10));
            else if (item.StartsWith("weight:")) weight = float.Parse(item.Substring(7), CultureInfo.InvariantCulture);
            else points.Add(place(item));
        }
        if (points.Count < 2)
            throw new FormatException("a path needs two points");
        if (!fill.IsEmpty)
            using (var brush = new SolidBrush(fill))
                g.FillPolygon(brush, points.ToArray());
        using (var pen = new Pen(color, weight))
            g.DrawLines(pen, points.ToArray());
    }

    static void DrawMarkers(Graphics g, string spec, Func<string, PointF> place)
    {
        Color color = Color.Red;
        string label = string.Empty;
        int radius = 8;
        foreach (string item in spec.Split('|'))
        {
            if (item.StartsWith("color:")) color = ParseColor(item.Substring(6));
            else if (item.StartsWith("label:")) label = item.Substring(6);
            else if (item.StartsWith("size:")) radius = item == "size:tiny" ? 4 : item == "size:small" ? 6 : 8;
            else
            {
                // Each marker is a filled circle over a short stem with the whole label text
                // written on it, where Google draws a pin that shows only a single label
                // character.
                PointF p = place(item);
                using (var brush = new SolidBrush(color))
                    g.FillEllipse(brush, p.X - radius, p.Y - radius * 2.5f, radius * 2, radius * 2);
                using (var pen = new Pen(color, 2))
                    g.DrawLine(pen, p.X, p.Y - radius * 0.5f, p.X, p.Y);
                if (label.Length > 0)
                    using (var font = new Font(FontFamily.GenericSansSerif, radius))
                        g.DrawString(label, font, Brushes.White, p.X - radius / 2f, p.Y - radius * 2.5f);
            }
        }
    }
}
