/*
 * Exposes seven inventory transaction endpoints under /mobile-api/ic/transactions as methods on a
 * PelmeviaApiClient. The client is either handed in and shared, or created here from a base path.
 * Every endpoint method follows one path: it serializes its single argument as the request body
 * and sends a POST with no query, header, form or file parameters and an empty auth list. It then
 * checks the status code and deserializes the body into that endpoint's result type. The ApiClient
 * property is the only state, so it must be set before any request or base path call.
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
    public class PublicTransactionsApi : IPublicTransactionsApi
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PublicTransactionsApi"/> class
        /// using an existing API client
        /// </summary>
        /// <param name="apiClient">An instance of the API client</param>
        public PublicTransactionsApi(IO.Swagger.Client.PelmeviaApiClient apiClient)
        {
            // A null client is stored as is rather than rejected; every later request and both
            // base path methods then throw NullReferenceException until ApiClient is assigned.
            if (apiClient == null)
            {
                this.ApiClient = null;
            }
            else
            {
                // The given client is kept by reference, so any other API object built on the same
                // instance shares its BasePath and everything else that client holds.
                this.ApiClient = apiClient;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PublicTransactionsApi"/> class
        /// </summary>
        public PublicTransactionsApi(String basePath)
        {
            // Builds a client that no other API object shares unless it is read out through the
            // public ApiClient property.
            this.ApiClient = new IO.Swagger.Client.PelmeviaApiClient(basePath);
        }

        /// <summary>
        /// Sets the base path of the API client.
        /// </summary>
        /// <value>The base path</value>
        public void SetBasePath(String basePath)
        {
            // Writes through to the client's BasePath; when the client is shared, every API object
            // holding it sees the new value too.
            this.ApiClient.BasePath = basePath;
        }

        /// <summary>
        /// Gets the base path of the API client.
        /// </summary>
        /// <value>The base path</value>
        public String GetBasePath(String basePath)
        {
            // Returns whatever BasePath the client holds now, including a value set through
            // another API object that shares the same client.
            return this.ApiClient.BasePath;
        }

        /// <summary>
        /// Gets or sets the API client.
        /// </summary>
        /// <value>The API client</value>
        public IO.Swagger.Client.PelmeviaApiClient ApiClient {get; set;}

        /// <param name="models">models</param>
        /// <returns>PelmeviaResultOfListOfAdjustmentResponseModel</returns>
        public PelmeviaResultOfListOfAdjustmentResponseModel PublicTransactionsAdjustQuantities(List<AdjustmentRequestModel> models)
        {
            // Endpoint path relative to the client's base path; the method adds nothing to it at
            // run time.
            var path = "/mobile-api/ic/transactions/adjust-quantities";
            path = path.Replace("{format}", "json");
            
            // These four collections stay empty for this endpoint; they are still passed because
            // CallApi takes every parameter kind in one fixed signature.
            var queryParams = new Dictionary<String, String>();
            var headerParams = new Dictionary<String, String>();
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            String postBody = null;

            // The whole list becomes one request body, so all adjustments travel in a single POST
            // and come back under one outer result that wraps a list.
            postBody = ApiClient.Serialize(models); // http body (model) parameter


            // authentication setting, if any
            String[] authSettings = new String[] {  };

            // make the HTTP request
            IRestResponse response = (IRestResponse) ApiClient.CallApi(path, Method.POST, queryParams, postBody, headerParams, formParams, fileParams, authSettings);

            // Codes from 400 up throw with the response body as message tail and error content,
            // e.g. a 500 yields "Error calling PublicTransactionsAdjustQuantities: " followed by
            // the body. Code 0 is RestSharp's value when no HTTP response arrived, so ErrorMessage
            // is used instead; codes 1 to 399 fall through.
            if (((int)response.StatusCode) >= 400)
                throw new ApiException ((int)response.StatusCode, "Error calling PublicTransactionsAdjustQuantities: " + response.Content, response.Content);
            else if (((int)response.StatusCode) == 0)
                throw new ApiException ((int)response.StatusCode, "Error calling PublicTransactionsAdjustQuantities: " + response.ErrorMessage, response.ErrorMessage);

            // The cast turns the client's object result into the typed wrapper; a null from
            // Deserialize passes through as null, while an object of another type would throw
            // InvalidCastException.
            return (PelmeviaResultOfListOfAdjustmentResponseModel) ApiClient.Deserialize(response.Content, typeof(PelmeviaResultOfListOfAdjustmentResponseModel), response.Headers);
        }

        /// <param name="transactions">transactions</param>
        /// <returns>PelmeviaResultOfListOfPelmeviaResultOfCheckInTransactionResponseModel</returns>
        public PelmeviaResultOfListOfPelmeviaResultOfCheckInTransactionResponseModel PublicTransactionsCheckInAddTransaction(List<CheckInTransactionRequestModel> transactions)
        {
            // Same request shape as the adjustment call, differing only in path, body type and
            // result type.
            var path = "/mobile-api/ic/transactions/check-in-add-transaction";
            path = path.Replace("{format}", "json");
            
            var queryParams = new Dictionary<String, String>();
            var headerParams = new Dictionary<String, String>();
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            String postBody = null;

            // All check-in requests go out together in one body; the declared result type nests a
            // result per list entry inside an outer result.
            postBody = ApiClient.Serialize(transactions); // http body (model) parameter


            // authentication setting, if any
            String[] authSettings = new String[] {  };

            // make the HTTP request
            IRestResponse response = (IRestResponse) ApiClient.CallApi(path, Method.POST, queryParams, postBody, headerParams, formParams, fileParams, authSettings);

            // Error handling matches every method here: status 400 and above reports the response
            // body, status 0 reports the client-side error text.
            if (((int)response.StatusCode) >= 400)
                throw new ApiException ((int)response.StatusCode, "Error calling PublicTransactionsCheckInAddTransaction: " + response.Content, response.Content);
            else if (((int)response.StatusCode) == 0)
                throw new ApiException ((int)response.StatusCode, "Error calling PublicTransactionsCheckInAddTransaction: " + response.ErrorMessage, response.ErrorMessage);

            // The outer wrapper is returned as deserialized; this method does not inspect the
            // nested per-entry results.
            return (PelmeviaResultOfListOfPelmeviaResultOfCheckInTransactionResponseModel) ApiClient.Deserialize(response.Content, typeof(PelmeviaResultOfListOfPelmeviaResultOfCheckInTransactionResponseModel), response.Headers);
        }

        /// <param name="search">search</param>
        /// <returns>PelmeviaResultOfListOfItemTransactionModel</returns>
        public PelmeviaResultOfListOfItemTransactionModel PublicTransactionsGetItemTransactions(InventorySearch search)
        {
            // A retrieval endpoint that still uses POST, because the InventorySearch filter
            // travels as the serialized request body rather than as query parameters.
            var path = "/mobile-api/ic/transactions/get-item-transactions";
            path = path.Replace("{format}", "json");
            
            var queryParams = new Dictionary<String, String>();
            var headerParams = new Dictionary<String, String>();
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            String postBody = null;

            // The search object is handed to Serialize unchanged; this method adds no defaults or
            // paging of its own.
            postBody = ApiClient.Serialize(search); // http body (model) parameter


            // authentication setting, if any
            String[] authSettings = new String[] {  };

            // make the HTTP request
            IRestResponse response = (IRestResponse) ApiClient.CallApi(path, Method.POST, queryParams, postBody, headerParams, formParams, fileParams, authSettings);

            // A status below 400 other than 0 is treated as success, so a 204 or similar reaches
            // deserialization with whatever body came back.
            if (((int)response.StatusCode) >= 400)
                throw new ApiException ((int)response.StatusCode, "Error calling PublicTransactionsGetItemTransactions: " + response.Content, response.Content);
            else if (((int)response.StatusCode) == 0)
                throw new ApiException ((int)response.StatusCode, "Error calling PublicTransactionsGetItemTransactions: " + response.ErrorMessage, response.ErrorMessage);

            // Same result type as PublicTransactionsSearchTransactions, so callers can process
            // both responses with the same code.
            return (PelmeviaResultOfListOfItemTransactionModel) ApiClient.Deserialize(response.Content, typeof(PelmeviaResultOfListOfItemTransactionModel), response.Headers);
        }

        /// <param name="transactions">transactions</param>
        /// <returns>PelmeviaResultOfListOfAddTransactionResponseModel</returns>
        public PelmeviaResultOfListOfAddTransactionResponseModel PublicTransactionsPerformTransactionAddMultiple(List<AddTransactionRequestModel> transactions)
        {
            // Bulk add endpoint; one call covers every request in the list.
            var path = "/mobile-api/ic/transactions/perform-transaction-add-multiple";
            path = path.Replace("{format}", "json");
            
            var queryParams = new Dictionary<String, String>();
            var headerParams = new Dictionary<String, String>();
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            String postBody = null;

            // The method makes exactly one HTTP call whatever the list length, including an empty
            // list.
            postBody = ApiClient.Serialize(transactions); // http body (model) parameter


            // authentication setting, if any
            String[] authSettings = new String[] {  };

            // make the HTTP request
            IRestResponse response = (IRestResponse) ApiClient.CallApi(path, Method.POST, queryParams, postBody, headerParams, formParams, fileParams, authSettings);

            if (((int)response.StatusCode) >= 400)
                throw new ApiException ((int)response.StatusCode, "Error calling PublicTransactionsPerformTransactionAddMultiple: " + response.Content, response.Content);
            else if (((int)response.StatusCode) == 0)
                throw new ApiException ((int)response.StatusCode, "Error calling PublicTransactionsPerformTransactionAddMultiple: " + response.ErrorMessage, response.ErrorMessage);

            // The result wraps a list of add responses for the caller to match against the
            // requests sent.
            return (PelmeviaResultOfListOfAddTransactionResponseModel) ApiClient.Deserialize(response.Content, typeof(PelmeviaResultOfListOfAddTransactionResponseModel), response.Headers);
        }

        /// <param name="models">models</param>
        /// <returns>PelmeviaResultOfListOfInt32</returns>
        public PelmeviaResultOfListOfInt32 PublicTransactionsPerformTransactionInventoryMoveRule(List<MoveTransactionRequestModel> models)
        {
            // Move endpoint; unlike the other batch calls its result is a list of integers rather
            // than response models.
            var path = "/mobile-api/ic/transactions/perform-transaction-inventory-move-rule";
            path = path.Replace("{format}", "json");
            
            var queryParams = new Dictionary<String, String>();
            var headerParams = new Dictionary<String, String>();
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            String postBody = null;

            // Every move request in the list is serialized into the same POST body.
            postBody = ApiClient.Serialize(models); // http body (model) parameter


            // authentication setting, if any
            String[] authSettings = new String[] {  };

            // make the HTTP request
            IRestResponse response = (IRestResponse) ApiClient.CallApi(path, Method.POST, queryParams, postBody, headerParams, formParams, fileParams, authSettings);

            if (((int)response.StatusCode) >= 400)
                throw new ApiException ((int)response.StatusCode, "Error calling PublicTransactionsPerformTransactionInventoryMoveRule: " + response.Content, response.Content);
            else if (((int)response.StatusCode) == 0)
                throw new ApiException ((int)response.StatusCode, "Error calling PublicTransactionsPerformTransactionInventoryMoveRule: " + response.ErrorMessage, response.ErrorMessage);

            // The integers are returned as the server sent them; this method gives them no meaning
            // of its own.
            return (PelmeviaResultOfListOfInt32) ApiClient.Deserialize(response.Content, typeof(PelmeviaResultOfListOfInt32), response.Headers);
        }

        /// <param name="requestModels">requestModels</param>
        /// <returns>PelmeviaResultOfListOfRemoveTransactionResponseModel</returns>
        public PelmeviaResultOfListOfRemoveTransactionResponseModel PublicTransactionsPerformTransactionRemoveMultiple(List<RemoveTransactionRequestModel> requestModels)
        {
            // Bulk removal endpoint, built the same way as the bulk add call.
            var path = "/mobile-api/ic/transactions/perform-transaction-remove-multiple";
            path = path.Replace("{format}", "json");
            
            var queryParams = new Dictionary<String, String>();
            var headerParams = new Dictionary<String, String>();
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            String postBody = null;

            // All removal requests travel together in one body.
            postBody = ApiClient.Serialize(requestModels); // http body (model) parameter


            // authentication setting, if any
            String[] authSettings = new String[] {  };

            // make the HTTP request
            IRestResponse response = (IRestResponse) ApiClient.CallApi(path, Method.POST, queryParams, postBody, headerParams, formParams, fileParams, authSettings);

            if (((int)response.StatusCode) >= 400)
                throw new ApiException ((int)response.StatusCode, "Error calling PublicTransactionsPerformTransactionRemoveMultiple: " + response.Content, response.Content);
            else if (((int)response.StatusCode) == 0)
                throw new ApiException ((int)response.StatusCode, "Error calling PublicTransactionsPerformTransactionRemoveMultiple: " + response.ErrorMessage, response.ErrorMessage);

            // Returns the wrapped list of removal responses as deserialized.
            return (PelmeviaResultOfListOfRemoveTransactionResponseModel) ApiClient.Deserialize(response.Content, typeof(PelmeviaResultOfListOfRemoveTransactionResponseModel), response.Headers);
        }

        /// <param name="search">search</param>
        /// <returns>PelmeviaResultOfListOfItemTransactionModel</returns>
        public PelmeviaResultOfListOfItemTransactionModel PublicTransactionsSearchTransactions(InventorySearch search)
        {
            // Search endpoint taking the same InventorySearch input as
            // PublicTransactionsGetItemTransactions but posting to a different path.
            var path = "/mobile-api/ic/transactions/search-transactions";
            path = path.Replace("{format}", "json");
            
            var queryParams = new Dictionary<String, String>();
            var headerParams = new Dictionary<String, String>();
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            String postBody = null;

            // The filter object is the only input; query, header, form and file collections stay
            // empty.
            postBody = ApiClient.Serialize(search); // http body (model) parameter


            // authentication setting, if any
            String[] authSettings = new String[] {  };

            // make the HTTP request
            IRestResponse response = (IRestResponse) ApiClient.CallApi(path, Method.POST, queryParams, postBody, headerParams, formParams, fileParams, authSettings);

            if (((int)response.StatusCode) >= 400)
                throw new ApiException ((int)response.StatusCode, "Error calling PublicTransactionsSearchTransactions: " + response.Content, response.Content);
            else if (((int)response.StatusCode) == 0)
                throw new ApiException ((int)response.StatusCode, "Error calling PublicTransactionsSearchTransactions: " + response.ErrorMessage, response.ErrorMessage);

            // A null response body or unexpected JSON shape surfaces from Deserialize or from this
            // cast, not from the status check above.
            return (PelmeviaResultOfListOfItemTransactionModel) ApiClient.Deserialize(response.Content, typeof(PelmeviaResultOfListOfItemTransactionModel), response.Headers);
        }

    }
}
