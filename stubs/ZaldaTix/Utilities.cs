// Replacement for the ZaldaTix utilities the scripts call: the clock and JSON writing (System.Text.Json).
using System;
using System.Text.Json;

namespace ZaldaTix
{
    public static class Utilities
    {
        /// <summary>
        /// Milliseconds since 1970-01-01 UTC.
        /// </summary>
        public static double SystemTimeInMilliseconds => (DateTime.UtcNow - DateTime.UnixEpoch).TotalMilliseconds;

        /// <summary>
        /// Dictionaries, lists, strings and numbers as JSON text that JSON.Parse reads back.
        /// </summary>
        public static string ConvertToJsonString(object data, bool prettyPrint) =>
            JsonSerializer.Serialize(data, new JsonSerializerOptions { WriteIndented = prettyPrint });
    }
}
