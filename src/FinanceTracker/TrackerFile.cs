/*
 * One activity record, with every field held as text just as in the JSON array; only the serial
 * number uses a different JSON key, "Sl.No.".
 */
using Newtonsoft.Json;

namespace FinanceTracker
{
    public class TrackerFile
    {
        [JsonProperty("Sl.No.")]
        public string SerialNumber { get; set; }
        public string Date { get; set; }
        public string Activity { get; set; }
        public string Amount { get; set; }
        public string Category { get; set; }
        public string SubCategory { get; set; }
        public string Owner { get; set; }
        public string Source { get; set; }
    }
}
