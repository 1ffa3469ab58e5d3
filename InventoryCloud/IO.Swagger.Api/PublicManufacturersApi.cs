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
    public class PublicManufacturersApi : IPublicManufacturersApi
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PublicManufacturersApi"/> class
        /// using an existing API client
        /// </summary>
        /// <param name="apiClient">An instance of the API client</param>
        public PublicManufacturersApi(IO.Swagger.Client.PelmeviaApiClient apiClient)
        {
            // A null client is kept as null; ApiClient has to be set before any request or base
            // path call.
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
        /// Initializes a new instance of the <see cref="PublicManufacturersApi"/> class
        /// </summary>
        public PublicManufacturersApi(String basePath)
        {
            // Builds a separate client for this instance, so base path changes here affect no
            // other API object.
            this.ApiClient = new IO.Swagger.Client.PelmeviaApiClient(basePath);
        }

        /// <summary>
        /// Sets the base path of the API client.
        /// </summary>
        /// <value>The base path</value>
        public void SetBasePath(String basePath)
        {
            // The client object may be shared through the other constructor, and every API
            // instance holding it sees the new base path.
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

        /// <param name="val">val</param>
        /// <returns>PelmeviaResultOfListOfManufacturerSearchModel</returns>
        public PelmeviaResultOfListOfManufacturerSearchModel PublicManufacturersGetManufacturersExact(string val)
        {
            var path = "/mobile-api/ic/manufacturers/get-manufacturers-exact";
            // No {format} token appears in the path, so it is unchanged.
            path = path.Replace("{format}", "json");
            
            var queryParams = new Dictionary<String, String>();
            var headerParams = new Dictionary<String, String>();
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            String postBody = null;

            // A null val is left out of the query string entirely, while an empty string is still
            // sent as an empty value. Convert.ToString hands a string argument back unchanged.
            if (val != null) queryParams.Add("val", Convert.ToString(val)); // query parameter


            // authentication setting, if any
            String[] authSettings = new String[] {  };

            // make the HTTP request
            IRestResponse response = (IRestResponse) ApiClient.CallApi(path, Method.GET, queryParams, postBody, headerParams, formParams, fileParams, authSettings);

            // For example, a 404 throws with the response body as both message text and error
            // content. Status 0 covers failures with no HTTP response, using the client's error
            // message.
            if (((int)response.StatusCode) >= 400)
                throw new ApiException ((int)response.StatusCode, "Error calling PublicManufacturersGetManufacturersExact: " + response.Content, response.Content);
            else if (((int)response.StatusCode) == 0)
                throw new ApiException ((int)response.StatusCode, "Error calling PublicManufacturersGetManufacturersExact: " + response.ErrorMessage, response.ErrorMessage);

            return (PelmeviaResultOfListOfManufacturerSearchModel) ApiClient.Deserialize(response.Content, typeof(PelmeviaResultOfListOfManufacturerSearchModel), response.Headers);
        }

        /// <param name="val">val</param>
        /// <returns>PelmeviaResultOfListOfManufacturerSearchModel</returns>
        public PelmeviaResultOfListOfManufacturerSearchModel PublicManufacturersGetManufacturersExactMobile(SearchStringBaseModel val)
        {
            // This variant sends the search model in a POST body, whereas the exact lookup above
            // passes val in the query string with GET.
            var path = "/mobile-api/ic/manufacturers/get-manufacturers-exact-mobile";
            path = path.Replace("{format}", "json");
            
            var queryParams = new Dictionary<String, String>();
            var headerParams = new Dictionary<String, String>();
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            String postBody = null;

            postBody = ApiClient.Serialize(val); // http body (model) parameter


            // authentication setting, if any
            String[] authSettings = new String[] {  };

            // make the HTTP request
            IRestResponse response = (IRestResponse) ApiClient.CallApi(path, Method.POST, queryParams, postBody, headerParams, formParams, fileParams, authSettings);

            // Same split as above: 400 and over reports the body, 0 reports the transport error.
            if (((int)response.StatusCode) >= 400)
                throw new ApiException ((int)response.StatusCode, "Error calling PublicManufacturersGetManufacturersExactMobile: " + response.Content, response.Content);
            else if (((int)response.StatusCode) == 0)
                throw new ApiException ((int)response.StatusCode, "Error calling PublicManufacturersGetManufacturersExactMobile: " + response.ErrorMessage, response.ErrorMessage);

            // Both manufacturer searches return the same list result type, so callers can treat
            // them alike.
            return (PelmeviaResultOfListOfManufacturerSearchModel) ApiClient.Deserialize(response.Content, typeof(PelmeviaResultOfListOfManufacturerSearchModel), response.Headers);
        }

        /// <param name="manufacturer">manufacturer</param>
        /// <returns>PelmeviaResultOfManufacturerModel</returns>
        public PelmeviaResultOfManufacturerModel PublicManufacturersPost(ManufacturerModel manufacturer)
        {
            // The manufacturer model is posted whole in the body; no query parameters are used.
            var path = "/mobile-api/ic/manufacturers/post";
            path = path.Replace("{format}", "json");
            
            var queryParams = new Dictionary<String, String>();
            var headerParams = new Dictionary<String, String>();
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            String postBody = null;

            postBody = ApiClient.Serialize(manufacturer); // http body (model) parameter


            // authentication setting, if any
            String[] authSettings = new String[] {  };

            // make the HTTP request
            IRestResponse response = (IRestResponse) ApiClient.CallApi(path, Method.POST, queryParams, postBody, headerParams, formParams, fileParams, authSettings);

            if (((int)response.StatusCode) >= 400)
                throw new ApiException ((int)response.StatusCode, "Error calling PublicManufacturersPost: " + response.Content, response.Content);
            else if (((int)response.StatusCode) == 0)
                throw new ApiException ((int)response.StatusCode, "Error calling PublicManufacturersPost: " + response.ErrorMessage, response.ErrorMessage);

            // The cast must name the same type given to Deserialize.
            return (PelmeviaResultOfManufacturerModel) ApiClient.Deserialize(response.Content, typeof(PelmeviaResultOfManufacturerModel), response.Headers);
        }

    }
}
