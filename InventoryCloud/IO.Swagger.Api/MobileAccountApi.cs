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
    public class MobileAccountApi
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MobileAccountApi"/> class
        /// using an existing API client
        /// </summary>
        /// <param name="apiClient">An instance of the API client</param>
        public MobileAccountApi(IO.Swagger.Client.PelmeviaApiClient apiClient)
        {
            // A null client is stored as given, and every call then throws NullReferenceException
            // until ApiClient is assigned.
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
        /// Initializes a new instance of the <see cref="MobileAccountApi"/> class
        /// </summary>
        public MobileAccountApi(String basePath)
        {
            this.ApiClient = new IO.Swagger.Client.PelmeviaApiClient(basePath);
        }

        /// <summary>
        /// Sets the base path of the API client.
        /// </summary>
        /// <value>The base path</value>
        public void SetBasePath(String basePath)
        {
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

        /// <param name="body">body</param>
        /// <returns>MobileLoginResultModel</returns>
        public MobileLoginResultModel MobileAccountLogin(MobileLoginModel body)
        {
            var path = "/mobile-api/ic/account/login";
            path = path.Replace("{format}", "json");
            
            var queryParams = new Dictionary<String, String>();
            var headerParams = new Dictionary<String, String>();
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            String postBody = null;

            // The login model travels as the serialized request body, so nothing from it appears
            // in the query string.
            postBody = ApiClient.Serialize(body); // http body (model) parameter


            // authentication setting, if any
            String[] authSettings = new String[] {  };

            // make the HTTP request
            IRestResponse response = (IRestResponse) ApiClient.CallApi(path, Method.POST, queryParams, postBody, headerParams, formParams, fileParams, authSettings);

            // Codes of 400 and up throw with the response body. A status of 0 means no HTTP
            // response arrived and throws with RestSharp's error message.
            if (((int)response.StatusCode) >= 400)
                throw new ApiException ((int)response.StatusCode, "Error calling MobileAccountLogin: " + response.Content, response.Content);
            else if (((int)response.StatusCode) == 0)
                throw new ApiException ((int)response.StatusCode, "Error calling MobileAccountLogin: " + response.ErrorMessage, response.ErrorMessage);

            return (MobileLoginResultModel) ApiClient.Deserialize(response.Content, typeof(MobileLoginResultModel), response.Headers);
        }

        /// <returns>MobileLoginResultModel</returns>
        public MobileLoginResultModel MobileAccountRefreshToken()
        {
            // This call sends no parameters and names no auth setting. Anything identifying the
            // session has to come from the shared ApiClient.
            var path = "/mobile-api/ic/account/refresh-token";
            path = path.Replace("{format}", "json");
            
            var queryParams = new Dictionary<String, String>();
            var headerParams = new Dictionary<String, String>();
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            String postBody = null;


            // authentication setting, if any
            String[] authSettings = new String[] {  };

            // make the HTTP request
            IRestResponse response = (IRestResponse) ApiClient.CallApi(path, Method.GET, queryParams, postBody, headerParams, formParams, fileParams, authSettings);

            // The error rule is the same as for login: 400 and up, or 0 when no response arrived,
            // throws ApiException.
            if (((int)response.StatusCode) >= 400)
                throw new ApiException ((int)response.StatusCode, "Error calling MobileAccountRefreshToken: " + response.Content, response.Content);
            else if (((int)response.StatusCode) == 0)
                throw new ApiException ((int)response.StatusCode, "Error calling MobileAccountRefreshToken: " + response.ErrorMessage, response.ErrorMessage);

            return (MobileLoginResultModel) ApiClient.Deserialize(response.Content, typeof(MobileLoginResultModel), response.Headers);
        }

    }
}
