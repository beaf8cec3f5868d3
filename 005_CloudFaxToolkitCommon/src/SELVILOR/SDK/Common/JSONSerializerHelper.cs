using Newtonsoft.Json;

namespace SELVILOR.SDK.Common
{
    /// <summary>
    /// Objects to and from JSON text (Newtonsoft.Json), as the API calls and the metadata files write them.
    /// </summary>
    public static class JSONSerializerHelper
    {
        #region C# Method

        public static string SerializeToString<TG>(TG obj)
        {
            return JsonConvert.SerializeObject(obj);
        }

        /// <summary>
        /// Empty text gives default(TG); text that is not JSON of TG throws. The management API
        /// writes its times in UTC, so with isMgtApi they are read back as UTC times.
        /// </summary>
        public static TG Deserialize<TG>(string json, bool isMgtApi = false)
        {
            var settings = new JsonSerializerSettings();
            if (isMgtApi)
            {
                settings.DateTimeZoneHandling = DateTimeZoneHandling.Utc;
            }

            return JsonConvert.DeserializeObject<TG>(json, settings);
        }

        #endregion
    }
}
