using System;
using System.Net;
using System.Text;
using System.Web.Script.Serialization;

namespace RansomGuard.Helpers
{
    /// <summary>
    /// JSON over HTTP to the geolocation service and the cloud service (Settings.CloudServerUrl).
    /// </summary>
    public static class ApiHelper
    {
        static string downloadString(string url)
        {
            using (WebClient client = new WebClient())
            {
                client.Encoding = Encoding.UTF8;
                return client.DownloadString(url);
            }
        }

        /// <summary>
        /// Null when the service can't be reached.
        /// </summary>
        public static GeoLocation getGeoLocation(string url)
        {
            try
            {
                return new JavaScriptSerializer().Deserialize<GeoLocation>(downloadString(url));
            }
            catch (WebException)
            {
                return null;
            }
        }

        public static bool sendFileInfo(CloudSendInfo info)
        {
            try
            {
                using (WebClient client = new WebClient())
                {
                    client.Encoding = Encoding.UTF8;
                    client.Headers[HttpRequestHeader.ContentType] = "application/json";
                    client.UploadString(Properties.Settings.Default.CloudServerUrl + "report", new JavaScriptSerializer().Serialize(info));
                }
                return true;
            }
            catch (WebException)
            {
                return false;
            }
        }

        /// <summary>
        /// The cloud's latest record for a file signature; null when it has none or can't be reached.
        /// </summary>
        public static CloudInfo getCloudInfo(string signature)
        {
            try
            {
                return new JavaScriptSerializer().Deserialize<CloudInfo>(
                    downloadString(Properties.Settings.Default.CloudServerUrl + "info/" + Uri.EscapeDataString(signature)));
            }
            catch (WebException)
            {
                return null;
            }
        }
    }
}
