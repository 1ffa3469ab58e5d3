using System;
using System.Text;
using Newtonsoft.Json;

namespace IO.Swagger.Model
{
    /// <summary>
    /// A downloaded file: FileName, FileSize (bytes) and FileContent (the file's bytes, base64 in JSON)
    /// </summary>
    public class FileDownloadResultModel
    {
        /// <summary>
        /// Gets or Sets FileName
        /// </summary>
        [JsonProperty(PropertyName = "FileName")]
        public string FileName { get; set; }

        /// <summary>
        /// Gets or Sets FileSize
        /// </summary>
        [JsonProperty(PropertyName = "FileSize")]
        public long? FileSize { get; set; }

        /// <summary>
        /// Gets or Sets FileContent
        /// </summary>
        [JsonProperty(PropertyName = "FileContent")]
        public byte[] FileContent { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("class FileDownloadResultModel {\n");
            sb.Append("  FileName: ").Append(FileName).Append("\n");
            sb.Append("  FileSize: ").Append(FileSize).Append("\n");
            // A byte array has no content-aware ToString, so this prints "System.Byte[]" rather
            // than the bytes, whatever the file's size.
            sb.Append("  FileContent: ").Append(FileContent).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }

        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public string ToJson()
        {
            // The base64 text is about four thirds of the file size, so a 3,000-byte file gives
            // 4,000 characters. FileSize is written as it is held and is not compared with the
            // array length.
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

    }
}
