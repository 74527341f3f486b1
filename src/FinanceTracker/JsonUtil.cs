/*
 * Keeps tracker records as one JSON array in a file. Each write reads the whole array, appends one
 * record and rewrites the file, so the file must already exist before the first write.
 */
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace FinanceTracker
{
    public static class JsonUtil
    {
        public static void WriteDatatoJson(string fileName, int rowcount, string datetime, string activity, decimal transactionamount, string category, string subcategory, string owner, string source)
        {
            // The ?? covers content that deserializes to null, such as empty text or "null". The
            // new serial number is rowcount + 1, so 5 gives "6".
            List<TrackerFile> data = ReadDataFromJson(fileName) ?? new List<TrackerFile>();
            data.Add(new TrackerFile
            {
                SerialNumber = (rowcount + 1).ToString(),
                Date = datetime,
                Activity = activity,
                Amount = transactionamount.ToString(),
                Category = category,
                SubCategory = subcategory,
                Owner = owner,
                Source = source
            });

            string json = JsonConvert.SerializeObject(data.ToArray());
            File.WriteAllText(fileName, json);
        }
        public static List<TrackerFile> ReadDataFromJson(string fileName)
        {
            string json = File.ReadAllText(fileName);
            return JsonConvert.DeserializeObject<List<TrackerFile>>(json);
        }
    }

}
