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
    public class PublicCustomerApi
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PublicCustomerApi"/> class
        /// using an existing API client
        /// </summary>
        /// <param name="apiClient">An instance of the API client</param>
        public PublicCustomerApi(IO.Swagger.Client.PelmeviaApiClient apiClient)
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
        /// Initializes a new instance of the <see cref="PublicCustomerApi"/> class
        /// </summary>
        public PublicCustomerApi(String basePath)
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

        /// <param name="val">val</param>
        /// <returns>PelmeviaResultOfListOfCustomerSearchModel</returns>
        public PelmeviaResultOfListOfCustomerSearchModel PublicCustomerGetCustomerExact(string val)
        {
            var path = "/mobile-api/ic/customer/get-customer-exact";
            path = path.Replace("{format}", "json");
            
            var queryParams = new Dictionary<String, String>();
            var headerParams = new Dictionary<String, String>();
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            String postBody = null;

            // A null val omits the parameter entirely. An empty string is still sent, as "val=".
            if (val != null) queryParams.Add("val", Convert.ToString(val)); // query parameter


            // authentication setting, if any
            String[] authSettings = new String[] {  };

            // make the HTTP request
            IRestResponse response = (IRestResponse) ApiClient.CallApi(path, Method.GET, queryParams, postBody, headerParams, formParams, fileParams, authSettings);

            // Codes of 400 and up throw with the response body. A status of 0 means no HTTP
            // response arrived and throws with the transport error message.
            if (((int)response.StatusCode) >= 400)
                throw new ApiException ((int)response.StatusCode, "Error calling PublicCustomerGetCustomerExact: " + response.Content, response.Content);
            else if (((int)response.StatusCode) == 0)
                throw new ApiException ((int)response.StatusCode, "Error calling PublicCustomerGetCustomerExact: " + response.ErrorMessage, response.ErrorMessage);

            return (PelmeviaResultOfListOfCustomerSearchModel) ApiClient.Deserialize(response.Content, typeof(PelmeviaResultOfListOfCustomerSearchModel), response.Headers);
        }

        /// <param name="customer">customer</param>
        /// <returns>PelmeviaResultOfCustomerModel</returns>
        public PelmeviaResultOfCustomerModel PublicCustomerPost(CustomerModel customer)
        {
            var path = "/mobile-api/ic/customer/post";
            path = path.Replace("{format}", "json");
            
            var queryParams = new Dictionary<String, String>();
            var headerParams = new Dictionary<String, String>();
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            String postBody = null;

            // The customer model is posted as the serialized body, with no query parameters.
            postBody = ApiClient.Serialize(customer); // http body (model) parameter


            // authentication setting, if any
            String[] authSettings = new String[] {  };

            // make the HTTP request
            IRestResponse response = (IRestResponse) ApiClient.CallApi(path, Method.POST, queryParams, postBody, headerParams, formParams, fileParams, authSettings);

            // The error rule is the same as for the lookup: 400 and up, or 0 when no response
            // arrived, throws ApiException.
            if (((int)response.StatusCode) >= 400)
                throw new ApiException ((int)response.StatusCode, "Error calling PublicCustomerPost: " + response.Content, response.Content);
            else if (((int)response.StatusCode) == 0)
                throw new ApiException ((int)response.StatusCode, "Error calling PublicCustomerPost: " + response.ErrorMessage, response.ErrorMessage);

            return (PelmeviaResultOfCustomerModel) ApiClient.Deserialize(response.Content, typeof(PelmeviaResultOfCustomerModel), response.Headers);
        }

    }
}
