/*
 * Implements IPublicItemPickPackShipOrderApi over five endpoints of the mobile API's
 * pick-pack-ship order path, all sent through the shared ApiClient. A single order is fetched by
 * GET with its id in the query string. The two search calls, the full order list and the simple
 * order list, both POST an OrderSearchRequestModel. Picking and unpicking both POST a
 * PickPackShipRequestModel and return the same response model type. Every method follows one
 * sequence: build dictionaries, serialize any body, call CallApi, map failure statuses to
 * ApiException, then deserialize and cast. ApiClient must be non-null before any call.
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
    public class PublicItemPickPackShipOrderApi : IPublicItemPickPackShipOrderApi
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PublicItemPickPackShipOrderApi"/> class
        /// using an existing API client
        /// </summary>
        /// <param name="apiClient">An instance of the API client</param>
        public PublicItemPickPackShipOrderApi(IO.Swagger.Client.PelmeviaApiClient apiClient)
        {
            // A null client is kept as is, so construction succeeds but every later endpoint or
            // base-path call throws a NullReferenceException on ApiClient.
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
        /// Initializes a new instance of the <see cref="PublicItemPickPackShipOrderApi"/> class
        /// </summary>
        public PublicItemPickPackShipOrderApi(String basePath)
        {
            // This creates a client owned only by this instance; passing an existing client to the
            // other constructor lets several API classes share one base path.
            this.ApiClient = new IO.Swagger.Client.PelmeviaApiClient(basePath);
        }

        /// <summary>
        /// Sets the base path of the API client.
        /// </summary>
        /// <value>The base path</value>
        public void SetBasePath(String basePath)
        {
            // The change lands on the client object itself, so every API class holding the same
            // client sees the new base path.
            this.ApiClient.BasePath = basePath;
        }

        /// <summary>
        /// Gets the base path of the API client.
        /// </summary>
        /// <value>The base path</value>
        public String GetBasePath(String basePath)
        {
            // The result comes from the client's BasePath; the argument is not consulted.
            return this.ApiClient.BasePath;
        }

        /// <summary>
        /// Gets or sets the API client.
        /// </summary>
        /// <value>The API client</value>
        public IO.Swagger.Client.PelmeviaApiClient ApiClient {get; set;}

        /// <param name="id">id</param>
        /// <returns>PelmeviaResultOfPickPackShipOrderModel</returns>
        public PelmeviaResultOfPickPackShipOrderModel PublicItemPickPackShipOrderGetOrder(int? id)
        {
            // The order id is sent as a query parameter on a GET rather than as part of the path.
            var path = "/mobile-api/ic/itempickpackshiporder/get-order";
            path = path.Replace("{format}", "json");
            
            var queryParams = new Dictionary<String, String>();
            var headerParams = new Dictionary<String, String>();
            var formParams = new Dictionary<String, String>();
            // The form and file dictionaries stay empty for every endpoint in this class; they are
            // built only because CallApi takes them as arguments.
            var fileParams = new Dictionary<String, FileParameter>();
            String postBody = null;

            // A null id omits the parameter entirely, while a value such as 42 is converted and
            // sent as id=42.
            if (id != null) queryParams.Add("id", Convert.ToString(id)); // query parameter


            // authentication setting, if any
            String[] authSettings = new String[] {  };

            // make the HTTP request
            IRestResponse response = (IRestResponse) ApiClient.CallApi(path, Method.GET, queryParams, postBody, headerParams, formParams, fileParams, authSettings);

            // A status of 400 or above throws with the response body as the error content, for
            // example code 500 with the server's message. A status of 0 means RestSharp received
            // no HTTP response, so its ErrorMessage is used instead.
            if (((int)response.StatusCode) >= 400)
                throw new ApiException ((int)response.StatusCode, "Error calling PublicItemPickPackShipOrderGetOrder: " + response.Content, response.Content);
            else if (((int)response.StatusCode) == 0)
                throw new ApiException ((int)response.StatusCode, "Error calling PublicItemPickPackShipOrderGetOrder: " + response.ErrorMessage, response.ErrorMessage);

            // Only a status from 1 to 399 reaches this step; the body is deserialized with the
            // response headers and cast to the single-order result type.
            return (PelmeviaResultOfPickPackShipOrderModel) ApiClient.Deserialize(response.Content, typeof(PelmeviaResultOfPickPackShipOrderModel), response.Headers);
        }

        /// <param name="data">data</param>
        /// <returns>PelmeviaResultOfListOfPickPackShipOrderModel</returns>
        public PelmeviaResultOfListOfPickPackShipOrderModel PublicItemPickPackShipOrderGetOrders(OrderSearchRequestModel data)
        {
            // Search criteria travel as a serialized POST body rather than in the query string, so
            // the whole OrderSearchRequestModel is sent in one request.
            var path = "/mobile-api/ic/itempickpackshiporder/get-orders";
            path = path.Replace("{format}", "json");
            
            var queryParams = new Dictionary<String, String>();
            var headerParams = new Dictionary<String, String>();
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            String postBody = null;

            // The client serializes the model, and that string becomes the request body, replacing
            // the null set above.
            postBody = ApiClient.Serialize(data); // http body (model) parameter


            // authentication setting, if any
            String[] authSettings = new String[] {  };

            // make the HTTP request
            IRestResponse response = (IRestResponse) ApiClient.CallApi(path, Method.POST, queryParams, postBody, headerParams, formParams, fileParams, authSettings);

            if (((int)response.StatusCode) >= 400)
                throw new ApiException ((int)response.StatusCode, "Error calling PublicItemPickPackShipOrderGetOrders: " + response.Content, response.Content);
            else if (((int)response.StatusCode) == 0)
                throw new ApiException ((int)response.StatusCode, "Error calling PublicItemPickPackShipOrderGetOrders: " + response.ErrorMessage, response.ErrorMessage);

            // The whole list arrives in one response and is deserialized in a single step into the
            // list result model.
            return (PelmeviaResultOfListOfPickPackShipOrderModel) ApiClient.Deserialize(response.Content, typeof(PelmeviaResultOfListOfPickPackShipOrderModel), response.Headers);
        }

        /// <param name="data">data</param>
        /// <returns>PelmeviaResultOfListOfOrderModelSimple</returns>
        public PelmeviaResultOfListOfOrderModelSimple PublicItemPickPackShipOrderGetSimpleOrderList(OrderSearchRequestModel data)
        {
            // This takes the same search model as PublicItemPickPackShipOrderGetOrders but targets
            // a separate endpoint. It returns a list of OrderModelSimple items instead of full
            // PickPackShipOrderModel entries.
            var path = "/mobile-api/ic/itempickpackshiporder/get-simple-order-list";
            path = path.Replace("{format}", "json");
            
            var queryParams = new Dictionary<String, String>();
            var headerParams = new Dictionary<String, String>();
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            String postBody = null;

            postBody = ApiClient.Serialize(data); // http body (model) parameter


            // authentication setting, if any
            String[] authSettings = new String[] {  };

            // make the HTTP request
            IRestResponse response = (IRestResponse) ApiClient.CallApi(path, Method.POST, queryParams, postBody, headerParams, formParams, fileParams, authSettings);

            // The error handling is identical to the full-order search, so callers can catch
            // ApiException in the same way for both list calls.
            if (((int)response.StatusCode) >= 400)
                throw new ApiException ((int)response.StatusCode, "Error calling PublicItemPickPackShipOrderGetSimpleOrderList: " + response.Content, response.Content);
            else if (((int)response.StatusCode) == 0)
                throw new ApiException ((int)response.StatusCode, "Error calling PublicItemPickPackShipOrderGetSimpleOrderList: " + response.ErrorMessage, response.ErrorMessage);

            return (PelmeviaResultOfListOfOrderModelSimple) ApiClient.Deserialize(response.Content, typeof(PelmeviaResultOfListOfOrderModelSimple), response.Headers);
        }

        /// <param name="request">request</param>
        /// <returns>PelmeviaResultOfPickPackShipResponseModel</returns>
        public PelmeviaResultOfPickPackShipResponseModel PublicItemPickPackShipOrderPickOrder(PickPackShipRequestModel request)
        {
            // The pick request is posted as a serialized body; the response type is the same one
            // PublicItemPickPackShipOrderUnpickOrder returns, so both outcomes can be handled by
            // the same caller code.
            var path = "/mobile-api/ic/itempickpackshiporder/pick-order";
            path = path.Replace("{format}", "json");
            
            var queryParams = new Dictionary<String, String>();
            var headerParams = new Dictionary<String, String>();
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            String postBody = null;

            postBody = ApiClient.Serialize(request); // http body (model) parameter


            // authentication setting, if any
            String[] authSettings = new String[] {  };

            // make the HTTP request
            IRestResponse response = (IRestResponse) ApiClient.CallApi(path, Method.POST, queryParams, postBody, headerParams, formParams, fileParams, authSettings);

            // A failed pick throws before any body is deserialized, so the caller never receives a
            // partial response model.
            if (((int)response.StatusCode) >= 400)
                throw new ApiException ((int)response.StatusCode, "Error calling PublicItemPickPackShipOrderPickOrder: " + response.Content, response.Content);
            else if (((int)response.StatusCode) == 0)
                throw new ApiException ((int)response.StatusCode, "Error calling PublicItemPickPackShipOrderPickOrder: " + response.ErrorMessage, response.ErrorMessage);

            return (PelmeviaResultOfPickPackShipResponseModel) ApiClient.Deserialize(response.Content, typeof(PelmeviaResultOfPickPackShipResponseModel), response.Headers);
        }

        /// <param name="request">request</param>
        /// <returns>PelmeviaResultOfPickPackShipResponseModel</returns>
        public PelmeviaResultOfPickPackShipResponseModel PublicItemPickPackShipOrderUnpickOrder(PickPackShipRequestModel request)
        {
            // This mirrors the pick call exactly, with the same request model, status handling and
            // result type; only the endpoint path differs.
            var path = "/mobile-api/ic/itempickpackshiporder/unpick-order";
            path = path.Replace("{format}", "json");
            
            var queryParams = new Dictionary<String, String>();
            var headerParams = new Dictionary<String, String>();
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            String postBody = null;

            postBody = ApiClient.Serialize(request); // http body (model) parameter


            // authentication setting, if any
            String[] authSettings = new String[] {  };

            // make the HTTP request
            IRestResponse response = (IRestResponse) ApiClient.CallApi(path, Method.POST, queryParams, postBody, headerParams, formParams, fileParams, authSettings);

            // As with picking, any status of 400 or above, or 0, ends the call here with an
            // ApiException carrying the code.
            if (((int)response.StatusCode) >= 400)
                throw new ApiException ((int)response.StatusCode, "Error calling PublicItemPickPackShipOrderUnpickOrder: " + response.Content, response.Content);
            else if (((int)response.StatusCode) == 0)
                throw new ApiException ((int)response.StatusCode, "Error calling PublicItemPickPackShipOrderUnpickOrder: " + response.ErrorMessage, response.ErrorMessage);

            // The successful unpick response is deserialized through the shared client and cast to
            // the common pick-pack-ship response type.
            return (PelmeviaResultOfPickPackShipResponseModel) ApiClient.Deserialize(response.Content, typeof(PelmeviaResultOfPickPackShipResponseModel), response.Headers);
        }

    }
}
