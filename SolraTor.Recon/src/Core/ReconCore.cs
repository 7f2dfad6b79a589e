using System;
using System.Collections.Specialized;
using System.Net;
using System.Text;

namespace SolraTor.Recon.Core
{
    /// <summary>
    /// Calls to the recon server. They block, so callers run them in Task.Run; a server that is
    /// down or fails comes back as a failure answer, never as an exception.
    /// </summary>
    public static class ReconCore
    {
        public static string ServerUrl { get; set; } = "http://127.0.0.1:5080/";

        /// <summary>
        /// True when the server has stored the report.
        /// </summary>
        public static bool RegisterStolenVehicle(int country, string plate, string fullName, string personalId, string email)
        {
            var report = new NameValueCollection
            {
                { "country", country.ToString() },
                { "plate", plate },
                { "fullName", fullName },
                { "personalId", personalId },
                { "email", email }
            };
            try
            {
                using (var client = new WebClient())
                {
                    return Encoding.UTF8.GetString(client.UploadValues(ServerUrl + "report", report)) == "true";
                }
            }
            catch (WebException)
            {
                return false;
            }
        }

        /// <summary>
        /// Whether the plate is reported stolen; null when the server gives no answer.
        /// </summary>
        public static bool? IsReportedStolen(string plate)
        {
            try
            {
                using (var client = new WebClient())
                {
                    bool stolen;
                    return bool.TryParse(client.DownloadString(ServerUrl + "plate?plate=" + Uri.EscapeDataString(plate)), out stolen) ? stolen : (bool?)null;
                }
            }
            catch (WebException)
            {
                return null;
            }
        }
    }
}
