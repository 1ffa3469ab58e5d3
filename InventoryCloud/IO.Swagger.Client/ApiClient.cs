using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using RestSharp;

namespace IO.Swagger.Client
{
    /// <summary>
    /// API client is mainly responsible for making the HTTP call to the API backend.
    /// </summary>
    public class ApiClient
    {
        /// <summary>
        /// The default headers sent with every call (DefaultHeader is this same dictionary)
        /// </summary>
        protected Dictionary<String, String> _defaultHeaderMap = new Dictionary<String, String>();

        /// <summary>
        /// Initializes a new instance of the <see cref="ApiClient"/> class.
        /// </summary>
        /// <param name="basePath">The base path.</param>
        public ApiClient(String basePath)
        {
            // The RestClient is created from the path given here.
            BasePath = basePath;
            RestClient = new RestClient(BasePath);
        }

        /// <summary>
        /// Gets or sets the base path.
        /// </summary>
        /// <value>The base path</value>
        public String BasePath { get; set; }

        /// <summary>
        /// Gets or sets the RestClient.
        /// </summary>
        /// <value>An instance of the RestClient</value>
        public RestClient RestClient { get; set; }

        /// <summary>
        /// Gets the default header.
        /// </summary>
        public Dictionary<String, String> DefaultHeader
        {
            // This returns the live dictionary, not a copy. Entries written through it, such as
            // the Authorization header set after login, go out on every later request.
            get { return _defaultHeaderMap; }
        }

        /// <summary>
        /// Makes the HTTP request (Sync).
        /// </summary>
        /// <param name="path">URL path.</param>
        /// <param name="method">HTTP method.</param>
        /// <param name="queryParams">Query parameters.</param>
        /// <param name="postBody">HTTP body (POST request).</param>
        /// <param name="headerParams">Header parameters.</param>
        /// <param name="formParams">Form parameters.</param>
        /// <param name="fileParams">File parameters.</param>
        /// <param name="authSettings">Authentication settings.</param>
        /// <returns>Object (the IRestResponse)</returns>
        public Object _CallApi(String path, RestSharp.Method method, Dictionary<String, String> queryParams, String postBody,
                                   Dictionary<String, String> headerParams, Dictionary<String, String> formParams,
                                   Dictionary<String, FileParameter> fileParams, String[] authSettings)
        {
            // Default headers are added before the per-call header parameters.
            var request = new RestRequest(path, method);

            UpdateParamsForAuth(queryParams, headerParams, authSettings);

            // add default header, if any
            foreach (var defaultHeader in _defaultHeaderMap)
            {
                request.AddHeader(defaultHeader.Key, defaultHeader.Value);
            }

            // add header parameter, if any
            foreach (var param in headerParams)
            {
                request.AddHeader(param.Key, param.Value);
            }

            // add query parameter, if any
            foreach (var param in queryParams)
            {
                // These are always placed in the URL, even for POST.
                request.AddParameter(param.Key, param.Value, ParameterType.QueryString);
            }

            // add form parameter, if any
            foreach (var param in formParams)
            {
                // RestSharp puts GetOrPost values in the query string for GET and in the form body
                // for other methods.
                request.AddParameter(param.Key, param.Value, ParameterType.GetOrPost);
            }

            // add file parameter, if any
            foreach (var param in fileParams)
            {
                request.AddFile(param.Value.Name, param.Value.Writer, param.Value.FileName, param.Value.ContentLength, param.Value.ContentType);
            }

            // A null body, as Serialize returns for a null object, means no body parameter is
            // added.
            if (postBody != null) // http body (model) parameter
            {
                request.AddParameter("application/json", postBody, ParameterType.RequestBody);
            }

            // Execute does not throw on HTTP errors or connection failures. Callers read
            // StatusCode, which is 0 when no response arrived.
            return (Object)RestClient.Execute(request);
        }

        /// <summary>
        /// Update parameters based on authentication.
        /// </summary>
        /// <param name="queryParams">Query parameters.</param>
        /// <param name="headerParams">Header parameters.</param>
        /// <param name="authSettings">Authentication settings.</param>
        public void UpdateParamsForAuth(Dictionary<String, String> queryParams, Dictionary<String, String> headerParams, String[] authSettings)
        {
            // No security definitions: the bearer token travels in DefaultHeader.
        }

        /// <summary>
        /// Serialize an object into JSON string.
        /// </summary>
        /// <param name="obj">Object.</param>
        /// <returns>JSON string.</returns>
        public String Serialize(object obj)
        {
            // Null maps to null so that _CallApi omits the body rather than sending the JSON
            // literal null.
            return obj != null ? JsonConvert.SerializeObject(obj) : null;
        }

        /// <summary>
        /// Deserialize the JSON string into a proper object.
        /// </summary>
        /// <param name="content">HTTP body (e.g. string, JSON).</param>
        /// <param name="type">Object type.</param>
        /// <param name="headers">HTTP headers.</param>
        /// <returns>Object representation of the JSON string.</returns>
        public object Deserialize(string content, Type type, IList<Parameter> headers)
        {
            return JsonConvert.DeserializeObject(content, type);
        }
    }
}
