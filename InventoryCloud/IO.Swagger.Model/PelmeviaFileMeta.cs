using System;
using System.Text;
using System.Linq;
using Newtonsoft.Json;



namespace IO.Swagger.Model
{
    public class PelmeviaFileMeta {

        /// <summary>
        /// This is a long, so sizes above int's 2,147,483,647 bytes still fit. Null means the key
        /// was absent.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "FileSize")]
        public long? FileSize { get; set; }
        /// <summary>
        /// The checksum is held as an opaque string. Its format is neither checked nor computed
        /// here.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "FileCheckSum")]
        public string FileCheckSum { get; set; }

        /// <summary>
        /// Get the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()  {
            var sb = new StringBuilder();
            sb.Append("class PelmeviaFileMeta {\n");
            sb.Append("  FileSize: ").Append(FileSize).Append("\n");
            sb.Append("  FileCheckSum: ").Append(FileCheckSum).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }
  
        /// <summary>
        /// Get the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public string ToJson() {
            return JsonConvert.SerializeObject(this, Newtonsoft.Json.Formatting.Indented);
        }
    }
}
