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
    public class PublicItemContainerApi : IPublicItemContainerApi
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PublicItemContainerApi"/> class
        /// using an existing API client
        /// </summary>
        /// <param name="apiClient">An instance of the API client</param>
        public PublicItemContainerApi(IO.Swagger.Client.PelmeviaApiClient apiClient)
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
        /// Initializes a new instance of the <see cref="PublicItemContainerApi"/> class
        /// </summary>
        public PublicItemContainerApi(String basePath)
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

        /// <param name="searchString">searchString</param>
        /// <returns>PelmeviaResultOfListOfLicensedContainerModel</returns>
        public PelmeviaResultOfListOfLicensedContainerModel PublicItemContainerGetExactMatchLocationAndLPN(string searchString)
        {
            var path = "/mobile-api/ic/itemcontainer/get-exact-match-location-and-lpn";
            path = path.Replace("{format}", "json");
            
            var queryParams = new Dictionary<String, String>();
            var headerParams = new Dictionary<String, String>();
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            String postBody = null;

            // A null searchString omits the parameter. Any other value, including an empty string,
            // is sent in the query string.
            if (searchString != null) queryParams.Add("searchString", Convert.ToString(searchString)); // query parameter


            // authentication setting, if any
            String[] authSettings = new String[] {  };

            // make the HTTP request
            IRestResponse response = (IRestResponse) ApiClient.CallApi(path, Method.GET, queryParams, postBody, headerParams, formParams, fileParams, authSettings);

            // Codes of 400 and up throw with the response body. A status of 0 means no HTTP
            // response arrived and throws with the transport error message.
            if (((int)response.StatusCode) >= 400)
                throw new ApiException ((int)response.StatusCode, "Error calling PublicItemContainerGetExactMatchLocationAndLPN: " + response.Content, response.Content);
            else if (((int)response.StatusCode) == 0)
                throw new ApiException ((int)response.StatusCode, "Error calling PublicItemContainerGetExactMatchLocationAndLPN: " + response.ErrorMessage, response.ErrorMessage);

            return (PelmeviaResultOfListOfLicensedContainerModel) ApiClient.Deserialize(response.Content, typeof(PelmeviaResultOfListOfLicensedContainerModel), response.Headers);
        }

        /// <param name="searchString">searchString</param>
        /// <returns>PelmeviaResultOfListOfLicensedContainerModel</returns>
        public PelmeviaResultOfListOfLicensedContainerModel PublicItemContainerGetExactMatchLocationAndLPNMobile(SearchStringBaseModel searchString)
        {
            // This mobile variant posts the search as a body model to its own endpoint instead of
            // passing a query string, but returns the same result type.
            var path = "/mobile-api/ic/itemcontainer/get-exact-match-location-and-lpn-mobile";
            path = path.Replace("{format}", "json");
            
            var queryParams = new Dictionary<String, String>();
            var headerParams = new Dictionary<String, String>();
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            String postBody = null;

            postBody = ApiClient.Serialize(searchString); // http body (model) parameter


            // authentication setting, if any
            String[] authSettings = new String[] {  };

            // make the HTTP request
            IRestResponse response = (IRestResponse) ApiClient.CallApi(path, Method.POST, queryParams, postBody, headerParams, formParams, fileParams, authSettings);

            // The error rule matches the query-string variant: 400 and up, or 0 when no response
            // arrived, throws ApiException.
            if (((int)response.StatusCode) >= 400)
                throw new ApiException ((int)response.StatusCode, "Error calling PublicItemContainerGetExactMatchLocationAndLPNMobile: " + response.Content, response.Content);
            else if (((int)response.StatusCode) == 0)
                throw new ApiException ((int)response.StatusCode, "Error calling PublicItemContainerGetExactMatchLocationAndLPNMobile: " + response.ErrorMessage, response.ErrorMessage);

            // The cast holds only because Deserialize is asked for this exact type.
            return (PelmeviaResultOfListOfLicensedContainerModel) ApiClient.Deserialize(response.Content, typeof(PelmeviaResultOfListOfLicensedContainerModel), response.Headers);
        }

    }
}
