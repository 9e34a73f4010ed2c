namespace RansomGuard
{
    /// <summary>
    /// The geolocation service's JSON answer for one address; status is "success" or "fail".
    /// </summary>
    public class GeoLocation
    {
        public string status { get; set; }
        public string query { get; set; }
        public string org { get; set; }
        public string country { get; set; }
        public string regionName { get; set; }
        public string city { get; set; }
        public double lat { get; set; }
        public double lon { get; set; }
        public string timezone { get; set; }
    }
}
