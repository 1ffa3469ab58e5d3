using System;
using System.Collections.Generic;
using RestSharp;
using IO.Swagger.Client;
using IO.Swagger.Model;

namespace IO.Swagger.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public class PublicMobileDataApi : IPublicMobileDataApi
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PublicMobileDataApi"/> class
        /// using an existing API client
        /// </summary>
        /// <param name="apiClient">An instance of the API client</param>
        public PublicMobileDataApi(IO.Swagger.Client.PelmeviaApiClient apiClient)
        {
            // Null is accepted and stored; ApiClient must be assigned before calling any endpoint.
            if (apiClient == null)
            {
                this.ApiClient = null;
            }
            else
            {
                this.ApiClient = apiClient;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PublicMobileDataApi"/> class
        /// </summary>
        public PublicMobileDataApi(String basePath)
        {
            // This instance creates and holds its own client.
            this.ApiClient = new IO.Swagger.Client.PelmeviaApiClient(basePath);
        }

        /// <summary>
        /// Sets the base path of the API client.
        /// </summary>
        /// <value>The base path</value>
        public void SetBasePath(String basePath)
        {
            // Applies to the client object itself, so any other API instance sharing it is
            // redirected as well.
            this.ApiClient.BasePath = basePath;
        }

        /// <summary>
        /// Gets the base path of the API client.
        /// </summary>
        /// <value>The base path</value>
        public String GetBasePath(String basePath)
        {
            return this.ApiClient.BasePath;
        }

        /// <summary>
        /// Gets or sets the API client.
        /// </summary>
        /// <value>The API client</value>
        public IO.Swagger.Client.PelmeviaApiClient ApiClient {get; set;}

        /// <param name="deviceType">deviceType</param>
        /// <returns>PelmeviaResultOfString</returns>
        public PelmeviaResultOfString PublicMobileDataGetSupportedAppVersion(string deviceType)
        {
            var path = "/mobile-api/ic/mobiledata/get-supported-app-version";
            // The path contains no {format} token, so it stays as written.
            path = path.Replace("{format}", "json");
            
            var queryParams = new Dictionary<String, String>();
            var headerParams = new Dictionary<String, String>();
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            String postBody = null;

            // When deviceType is null the request carries no deviceType parameter at all; an empty
            // string is still sent.
            if (deviceType != null) queryParams.Add("deviceType", Convert.ToString(deviceType)); // query parameter


            // authentication setting, if any
            String[] authSettings = new String[] {  };

            // make the HTTP request
            IRestResponse response = (IRestResponse) ApiClient.CallApi(path, Method.GET, queryParams, postBody, headerParams, formParams, fileParams, authSettings);

            // Codes of 400 and above throw with the body; 0 means no response and throws with the
            // error message. Everything else is treated as success.
            if (((int)response.StatusCode) >= 400)
                throw new ApiException ((int)response.StatusCode, "Error calling PublicMobileDataGetSupportedAppVersion: " + response.Content, response.Content);
            else if (((int)response.StatusCode) == 0)
                throw new ApiException ((int)response.StatusCode, "Error calling PublicMobileDataGetSupportedAppVersion: " + response.ErrorMessage, response.ErrorMessage);

            return (PelmeviaResultOfString) ApiClient.Deserialize(response.Content, typeof(PelmeviaResultOfString), response.Headers);
        }

        /// <param name="deviceInfo">deviceInfo</param>
        /// <returns>PelmeviaResultOfDeviceQueryResultModel</returns>
        public PelmeviaResultOfDeviceQueryResultModel PublicMobileDataIsDeviceNameUnique(DeviceQueryModel deviceInfo)
        {
            // Sends the whole deviceInfo model in a POST body rather than as query parameters.
            var path = "/mobile-api/ic/mobiledata/is-device-name-unique";
            path = path.Replace("{format}", "json");
            
            var queryParams = new Dictionary<String, String>();
            var headerParams = new Dictionary<String, String>();
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            String postBody = null;

            postBody = ApiClient.Serialize(deviceInfo); // http body (model) parameter


            // authentication setting, if any
            String[] authSettings = new String[] {  };

            // make the HTTP request
            IRestResponse response = (IRestResponse) ApiClient.CallApi(path, Method.POST, queryParams, postBody, headerParams, formParams, fileParams, authSettings);

            if (((int)response.StatusCode) >= 400)
                throw new ApiException ((int)response.StatusCode, "Error calling PublicMobileDataIsDeviceNameUnique: " + response.Content, response.Content);
            else if (((int)response.StatusCode) == 0)
                throw new ApiException ((int)response.StatusCode, "Error calling PublicMobileDataIsDeviceNameUnique: " + response.ErrorMessage, response.ErrorMessage);

            // The uniqueness answer comes back as a result model, not a plain string.
            return (PelmeviaResultOfDeviceQueryResultModel) ApiClient.Deserialize(response.Content, typeof(PelmeviaResultOfDeviceQueryResultModel), response.Headers);
        }

        /// <param name="deviceInfo">deviceInfo</param>
        /// <returns>PelmeviaResultOfString</returns>
        public PelmeviaResultOfString PublicMobileDataIsDeviceValid(DeviceQueryModel deviceInfo)
        {
            // Posts the same DeviceQueryModel as the uniqueness check, but its result is read as
            // PelmeviaResultOfString.
            var path = "/mobile-api/ic/mobiledata/is-device-valid";
            path = path.Replace("{format}", "json");
            
            var queryParams = new Dictionary<String, String>();
            var headerParams = new Dictionary<String, String>();
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            String postBody = null;

            postBody = ApiClient.Serialize(deviceInfo); // http body (model) parameter


            // authentication setting, if any
            String[] authSettings = new String[] {  };

            // make the HTTP request
            IRestResponse response = (IRestResponse) ApiClient.CallApi(path, Method.POST, queryParams, postBody, headerParams, formParams, fileParams, authSettings);

            // A 3xx status is not an error here and reaches deserialization.
            if (((int)response.StatusCode) >= 400)
                throw new ApiException ((int)response.StatusCode, "Error calling PublicMobileDataIsDeviceValid: " + response.Content, response.Content);
            else if (((int)response.StatusCode) == 0)
                throw new ApiException ((int)response.StatusCode, "Error calling PublicMobileDataIsDeviceValid: " + response.ErrorMessage, response.ErrorMessage);

            // The result type must match the cast or it throws.
            return (PelmeviaResultOfString) ApiClient.Deserialize(response.Content, typeof(PelmeviaResultOfString), response.Headers);
        }

    }
}
