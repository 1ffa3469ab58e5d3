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
    public class PublicAuditApi
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PublicAuditApi"/> class
        /// using an existing API client
        /// </summary>
        /// <param name="apiClient">An instance of the API client</param>
        public PublicAuditApi(IO.Swagger.Client.PelmeviaApiClient apiClient)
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
        /// Initializes a new instance of the <see cref="PublicAuditApi"/> class
        /// </summary>
        public PublicAuditApi(String basePath)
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

        /// <param name="request">request</param>
        /// <returns>PelmeviaResultOfListOfAuditDeclarationResponseModel</returns>
        public PelmeviaResultOfListOfAuditDeclarationResponseModel PublicAuditPerformTransactionAuditCountRule(List<AuditCountRequestModel> request)
        {
            var path = "/mobile-api/ic/audit/perform-transaction-audit-count-rule";
            path = path.Replace("{format}", "json");
            
            var queryParams = new Dictionary<String, String>();
            var headerParams = new Dictionary<String, String>();
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            String postBody = null;

            // The whole list is serialized into one body and posted in a single request, even when
            // it is empty.
            postBody = ApiClient.Serialize(request); // http body (model) parameter


            // authentication setting, if any
            String[] authSettings = new String[] {  };

            // make the HTTP request
            IRestResponse response = (IRestResponse) ApiClient.CallApi(path, Method.POST, queryParams, postBody, headerParams, formParams, fileParams, authSettings);

            // Codes of 400 and up throw with the response body. A status of 0 means no HTTP
            // response arrived and throws with the transport error message.
            if (((int)response.StatusCode) >= 400)
                throw new ApiException ((int)response.StatusCode, "Error calling PublicAuditPerformTransactionAuditCountRule: " + response.Content, response.Content);
            else if (((int)response.StatusCode) == 0)
                throw new ApiException ((int)response.StatusCode, "Error calling PublicAuditPerformTransactionAuditCountRule: " + response.ErrorMessage, response.ErrorMessage);

            // The cast holds only because Deserialize is asked for this exact type.
            return (PelmeviaResultOfListOfAuditDeclarationResponseModel) ApiClient.Deserialize(response.Content, typeof(PelmeviaResultOfListOfAuditDeclarationResponseModel), response.Headers);
        }

    }
}
