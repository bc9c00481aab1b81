/*
 * Maps a status reply, binding the JSON key "status code", which contains a space, to statuscode.
 */
using Newtonsoft.Json;

namespace VELVOVEX.Desktop.FBRModels
{
    public class FBRStatus
    {
        [JsonProperty("status code")]
        public string statuscode { get; set; }
        public string status { get; set; }
    }
}
