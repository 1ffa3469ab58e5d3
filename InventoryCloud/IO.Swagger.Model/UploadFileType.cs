/*
 * Values run 0–3, with Unknown as the default.
 */
using Newtonsoft.Json;

namespace IO.Swagger.Model
{
    public enum UploadFileType 
    {
       Unknown = 0,
       TextFile = 1,
       ImageFile = 2,
       SignatureFile = 3,                            
    }
}
