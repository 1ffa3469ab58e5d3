/*
 * Exposes three endpoints under /mobile-api/ic/wifi on a PelmeviaApiClient that is either shared
 * from the caller or created from a base path. The check-in and check-out methods each serialize a
 * single request object as a POST body. The picture upload method sends a GET with no body or
 * parameters. Every method then calls the client's CallApi, throws ApiException on status 0 or 400
 * and above, and deserializes the response body into its declared result type.
 */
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
    public class WifiApi : IWifiApi
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="WifiApi"/> class
        /// using an existing API client
        /// </summary>
        /// <param name="apiClient">An instance of the API client</param>
        public WifiApi(IO.Swagger.Client.PelmeviaApiClient apiClient)
        {
            // A null client is kept as null; any later request or base path call then throws
            // NullReferenceException until ApiClient is set.
            if (apiClient == null)
            {
                this.ApiClient = null;
            }
            else
            {
                // Stored by reference, so base path changes made through another API object
                // sharing this client apply here too.
                this.ApiClient = apiClient;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WifiApi"/> class
        /// </summary>
        public WifiApi(String basePath)
        {
            // Creates a client of its own from the given base path.
            this.ApiClient = new IO.Swagger.Client.PelmeviaApiClient(basePath);
        }

        /// <summary>
        /// Sets the base path of the API client.
        /// </summary>
        /// <value>The base path</value>
        public void SetBasePath(String basePath)
        {
            // Changes the base path on the client itself, which is shared when the first
            // constructor was used.
            this.ApiClient.BasePath = basePath;
        }

        /// <summary>
        /// Gets the base path of the API client.
        /// </summary>
        /// <value>The base path</value>
        public String GetBasePath(String basePath)
        {
            // Reads the base path back from the client.
            return this.ApiClient.BasePath;
        }

        /// <summary>
        /// Gets or sets the API client.
        /// </summary>
        /// <value>The API client</value>
        public IO.Swagger.Client.PelmeviaApiClient ApiClient {get; set;}

        /// <param name="checkInRequest">checkInRequest</param>
        /// <returns>PelmeviaResultOfListOfPelmeviaResultOfCheckInTransactionResponseModel</returns>
        public PelmeviaResultOfListOfPelmeviaResultOfCheckInTransactionResponseModel WifiCheckInAddTransaction(CheckInWithSignatureRequestModel checkInRequest)
        {
            // Check-in path under the wifi prefix; unlike the transactions check-in call, it takes
            // a single request object rather than a list.
            var path = "/mobile-api/ic/wifi/check-in-add-transaction";
            path = path.Replace("{format}", "json");
            
            var queryParams = new Dictionary<String, String>();
            var headerParams = new Dictionary<String, String>();
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            String postBody = null;

            // The single check-in object, with its signature data, becomes the whole request body.
            postBody = ApiClient.Serialize(checkInRequest); // http body (model) parameter


            // authentication setting, if any
            String[] authSettings = new String[] {  };

            // make the HTTP request
            IRestResponse response = (IRestResponse) ApiClient.CallApi(path, Method.POST, queryParams, postBody, headerParams, formParams, fileParams, authSettings);

            // Status 400 and above reports the response body; status 0 reports the transport error
            // text.
            if (((int)response.StatusCode) >= 400)
                throw new ApiException ((int)response.StatusCode, "Error calling WifiCheckInAddTransaction: " + response.Content, response.Content);
            else if (((int)response.StatusCode) == 0)
                throw new ApiException ((int)response.StatusCode, "Error calling WifiCheckInAddTransaction: " + response.ErrorMessage, response.ErrorMessage);

            // The result type is the same nested wrapper returned by the transactions check-in
            // call.
            return (PelmeviaResultOfListOfPelmeviaResultOfCheckInTransactionResponseModel) ApiClient.Deserialize(response.Content, typeof(PelmeviaResultOfListOfPelmeviaResultOfCheckInTransactionResponseModel), response.Headers);
        }

        /// <param name="checkOutRequest">checkOutRequest</param>
        /// <returns>PelmeviaResultOfListOfPelmeviaResultOfCheckOutTransactionResponseModel</returns>
        public PelmeviaResultOfListOfPelmeviaResultOfCheckOutTransactionResponseModel WifiCheckOutAddTransaction(CheckOutWithSignatureRequestModel checkOutRequest)
        {
            // Check-out counterpart of the call above, with the same request shape.
            var path = "/mobile-api/ic/wifi/check-out-add-transaction";
            path = path.Replace("{format}", "json");
            
            var queryParams = new Dictionary<String, String>();
            var headerParams = new Dictionary<String, String>();
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            String postBody = null;

            // One check-out object is serialized as the entire POST body.
            postBody = ApiClient.Serialize(checkOutRequest); // http body (model) parameter


            // authentication setting, if any
            String[] authSettings = new String[] {  };

            // make the HTTP request
            IRestResponse response = (IRestResponse) ApiClient.CallApi(path, Method.POST, queryParams, postBody, headerParams, formParams, fileParams, authSettings);

            // Same error rule as the check-in call.
            if (((int)response.StatusCode) >= 400)
                throw new ApiException ((int)response.StatusCode, "Error calling WifiCheckOutAddTransaction: " + response.Content, response.Content);
            else if (((int)response.StatusCode) == 0)
                throw new ApiException ((int)response.StatusCode, "Error calling WifiCheckOutAddTransaction: " + response.ErrorMessage, response.ErrorMessage);

            // A null from Deserialize is returned as null by this cast.
            return (PelmeviaResultOfListOfPelmeviaResultOfCheckOutTransactionResponseModel) ApiClient.Deserialize(response.Content, typeof(PelmeviaResultOfListOfPelmeviaResultOfCheckOutTransactionResponseModel), response.Headers);
        }

        /// <returns>PelmeviaResultOfInt32</returns>
        public PelmeviaResultOfInt32 WifiUploadPicture()
        {
            // This sends a GET; postBody stays null and fileParams stays empty, so the method
            // supplies only the path.
            var path = "/mobile-api/ic/wifi/upload-picture";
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

            // Status 0 means no HTTP response arrived, so ErrorMessage carries the cause.
            if (((int)response.StatusCode) >= 400)
                throw new ApiException ((int)response.StatusCode, "Error calling WifiUploadPicture: " + response.Content, response.Content);
            else if (((int)response.StatusCode) == 0)
                throw new ApiException ((int)response.StatusCode, "Error calling WifiUploadPicture: " + response.ErrorMessage, response.ErrorMessage);

            // The result wraps a single integer.
            return (PelmeviaResultOfInt32) ApiClient.Deserialize(response.Content, typeof(PelmeviaResultOfInt32), response.Headers);
        }

    }
}
