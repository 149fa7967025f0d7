using System;
using System.IO;
using System.Net;
using BribeVan.Core;

namespace GoogleMaps.StaticMap
{
    internal class MapDownloader
    {
        /// <summary>
        /// Returns true only when the response is not a "text/" content type and is written to
        /// fileName, so a text error page gives false.
        /// </summary>
        public static bool DownloadFromUrl(string fileName, string url)
        {
            try
            {
                // Create a request to get a file 建立一个请求
                HttpWebRequest webRequest = (HttpWebRequest)HttpWebRequest.Create(url);

                // This must run before GetResponse, because the proxy has to be set before the
                // request is sent.
                InitializeNetwork(webRequest);

                // Return a response from an Internet resource, in other words "Get the response"
                WebResponse webResponse = webRequest.GetResponse();

                using (Stream stream = webResponse.GetResponseStream())
                {
                    if (!webResponse.ContentType.ToLower().StartsWith("text/"))
                    {
                        return SaveBinaryFile(stream, fileName);
                    }
                }

                return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private static bool SaveBinaryFile(Stream inStream, string fileName)
        {
            if (inStream == null)
            {
                return false;
            }

            bool bResult = true;
            Byte[] buffer = new Byte[1024];

            try
            {
                // If the normal delete fails, the attributes are reset to Normal and the delete is
                // tried again, for files such as read-only ones.
                if (File.Exists(fileName))
                {
                    try
                    {
                        File.Delete(fileName);
                    }
                    catch
                    {
                        FileInfo fi = new FileInfo(fileName);
                        fi.Attributes = FileAttributes.Normal;
                        fi.Delete();
                    }
                }

                string dir = Path.GetDirectoryName(fileName);
                // When the directory cannot be created the method returns false and does not
                // throw.
                if (!Directory.Exists(dir))
                {
                    try
                    {
                        Directory.CreateDirectory(dir);
                    }
                    catch
                    {
                        return false;
                    }
                }

                // Create the stream to save the file. It is written under a temporary name and
                // takes its own name only once it is whole, so an interrupted copy never passes
                // for a cached map.
                string partName = fileName + ".part";
                Stream outStream = File.Create(partName);

                int bytesRead;
                try
                {
                    // Copies in 1024-byte chunks until Read returns 0, which marks the end of the
                    // stream.
                    do
                    {
                        bytesRead = inStream.Read(buffer, 0, buffer.Length);
                        if (bytesRead > 0) outStream.Write(buffer, 0, bytesRead);
                    } while (bytesRead > 0);

                    // Close the streams
                    inStream.Close();
                    outStream.Close();
                }
                finally
                {
                    // The stream is disposed in the finally block, so a failed copy still releases
                    // the partial file, which keeps its temporary name.
                    if (outStream != null)
                    {
                        outStream.Dispose();
                    }
                }
                File.Move(partName, fileName);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return bResult;
        }

        private static void InitializeNetwork(WebRequest request)
        {
            // On a mobile connection it tries to bring up GPRS up to 3 times and throws after the
            // third failure.
            if (NetworkingStatus.Edge == Networking.Status)
            {
                int maxRetries = 3;

                for (int i = 0; i < maxRetries; i++)
                {
                    if (Networking.GprsConnect(GprsAppType.Default))
                    {
                        break;
                    }
                    else
                    {
                        if (i == maxRetries - 1)
                        {
                            throw new Exception("初始化GPRS网络失败！");
                        }
                        continue;
                    }
                }
            }

            if (NetworkingStatus.EdgeProxy == Networking.Status)
            {
                request.Proxy = new WebProxy("10.0.0.172", 80);
            }
        }
    }
}
