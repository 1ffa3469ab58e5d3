/*
 * Wraps four purchase-order endpoints under /mobile-api/ic/itempurchaseorder as synchronous
 * methods that share one PelmeviaApiClient held in ApiClient. Each method builds the request the
 * same way: a fixed path, then either an optional id query parameter (the GET call) or a
 * serialized model body (the POST calls), and an empty auth-settings array, all handed to
 * ApiClient.CallApi. The status code is checked before anything is parsed: 400 or above, or 0,
 * becomes an ApiException, and any other code is deserialized into the method's PelmeviaResultOf…
 * return type. A client must be in ApiClient, from a constructor or the setter, before any method
 * or base-path accessor is called.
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
    public class PublicItemPurchaseOrderApi : IPublicItemPurchaseOrderApi
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PublicItemPurchaseOrderApi"/> class
        /// using an existing API client
        /// </summary>
        /// <param name="apiClient">An instance of the API client</param>
        public PublicItemPurchaseOrderApi(IO.Swagger.Client.PelmeviaApiClient apiClient)
        {
            // Both branches store the argument as given, so a null client leaves ApiClient null.
            // SetBasePath, GetBasePath and every endpoint method then throw NullReferenceException
            // at their first ApiClient access until the property is assigned.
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
        /// Initializes a new instance of the <see cref="PublicItemPurchaseOrderApi"/> class
        /// </summary>
        public PublicItemPurchaseOrderApi(String basePath)
        {
            // Builds a client of its own from basePath. This wrapper shares no client with other
            // wrappers unless one is later assigned through ApiClient.
            this.ApiClient = new IO.Swagger.Client.PelmeviaApiClient(basePath);
        }

        /// <summary>
        /// Sets the base path of the API client.
        /// </summary>
        /// <value>The base path</value>
        public void SetBasePath(String basePath)
        {
            // Writes through to the client object, so any other wrapper holding the same
            // PelmeviaApiClient instance also uses the new base path from its next call.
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

        /// <param name="id">id</param>
        /// <returns>PelmeviaResultOfPurchaseOrderModel</returns>
        public PelmeviaResultOfPurchaseOrderModel PublicItemPurchaseOrderGetOrder(int? id)
        {
            var path = "/mobile-api/ic/itempurchaseorder/get-order";
            // The literal has no {format} placeholder, so Replace returns it unchanged and the
            // request goes to exactly this path.
            path = path.Replace("{format}", "json");
            
            var queryParams = new Dictionary<String, String>();
            var headerParams = new Dictionary<String, String>();
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            String postBody = null;

            // A null id adds no entry, so the GET goes out with no id query parameter at all. An
            // id of 42 becomes the pair id=42.
            if (id != null) queryParams.Add("id", Convert.ToString(id)); // query parameter


            // authentication setting, if any
            String[] authSettings = new String[] {  };

            // make the HTTP request
            IRestResponse response = (IRestResponse) ApiClient.CallApi(path, Method.GET, queryParams, postBody, headerParams, formParams, fileParams, authSettings);

            // Failure is decided before any parsing. A 404 throws ApiException with code 404 and
            // the response body as both message text and data. Status 0, which RestSharp reports
            // when no HTTP response was received, throws with the transport ErrorMessage instead.
            // Codes 1 to 399, including redirects and empty 204 replies, fall through to
            // deserialization.
            if (((int)response.StatusCode) >= 400)
                throw new ApiException ((int)response.StatusCode, "Error calling PublicItemPurchaseOrderGetOrder: " + response.Content, response.Content);
            else if (((int)response.StatusCode) == 0)
                throw new ApiException ((int)response.StatusCode, "Error calling PublicItemPurchaseOrderGetOrder: " + response.ErrorMessage, response.ErrorMessage);

            // Deserialize receives the body, the target type and the headers, and its result is
            // cast to the declared return type. A result of any other type would raise
            // InvalidCastException here, not ApiException.
            return (PelmeviaResultOfPurchaseOrderModel) ApiClient.Deserialize(response.Content, typeof(PelmeviaResultOfPurchaseOrderModel), response.Headers);
        }

        /// <param name="data">data</param>
        /// <returns>PelmeviaResultOfListOfPurchaseOrderModel</returns>
        public PelmeviaResultOfListOfPurchaseOrderModel PublicItemPurchaseOrderGetOrders(OrderSearchRequestModel data)
        {
            var path = "/mobile-api/ic/itempurchaseorder/get-orders";
            path = path.Replace("{format}", "json");
            
            var queryParams = new Dictionary<String, String>();
            var headerParams = new Dictionary<String, String>();
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            String postBody = null;

            // The search model is sent as the serialized POST body, which is why queryParams stays
            // empty for this endpoint.
            postBody = ApiClient.Serialize(data); // http body (model) parameter


            // authentication setting, if any
            String[] authSettings = new String[] {  };

            // make the HTTP request
            IRestResponse response = (IRestResponse) ApiClient.CallApi(path, Method.POST, queryParams, postBody, headerParams, formParams, fileParams, authSettings);

            if (((int)response.StatusCode) >= 400)
                throw new ApiException ((int)response.StatusCode, "Error calling PublicItemPurchaseOrderGetOrders: " + response.Content, response.Content);
            else if (((int)response.StatusCode) == 0)
                throw new ApiException ((int)response.StatusCode, "Error calling PublicItemPurchaseOrderGetOrders: " + response.ErrorMessage, response.ErrorMessage);

            return (PelmeviaResultOfListOfPurchaseOrderModel) ApiClient.Deserialize(response.Content, typeof(PelmeviaResultOfListOfPurchaseOrderModel), response.Headers);
        }

        /// <param name="data">data</param>
        /// <returns>PelmeviaResultOfListOfOrderModelSimple</returns>
        public PelmeviaResultOfListOfOrderModelSimple PublicItemPurchaseOrderGetSimpleOrderList(OrderSearchRequestModel data)
        {
            var path = "/mobile-api/ic/itempurchaseorder/get-simple-order-list";
            path = path.Replace("{format}", "json");
            
            var queryParams = new Dictionary<String, String>();
            var headerParams = new Dictionary<String, String>();
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            String postBody = null;

            // Takes the same OrderSearchRequestModel as PublicItemPurchaseOrderGetOrders. Only the
            // path and the type the reply is parsed into differ.
            postBody = ApiClient.Serialize(data); // http body (model) parameter


            // authentication setting, if any
            String[] authSettings = new String[] {  };

            // make the HTTP request
            IRestResponse response = (IRestResponse) ApiClient.CallApi(path, Method.POST, queryParams, postBody, headerParams, formParams, fileParams, authSettings);

            if (((int)response.StatusCode) >= 400)
                throw new ApiException ((int)response.StatusCode, "Error calling PublicItemPurchaseOrderGetSimpleOrderList: " + response.Content, response.Content);
            else if (((int)response.StatusCode) == 0)
                throw new ApiException ((int)response.StatusCode, "Error calling PublicItemPurchaseOrderGetSimpleOrderList: " + response.ErrorMessage, response.ErrorMessage);

            // The reply is parsed as PelmeviaResultOfListOfOrderModelSimple rather than the full
            // purchase-order list type used by PublicItemPurchaseOrderGetOrders.
            return (PelmeviaResultOfListOfOrderModelSimple) ApiClient.Deserialize(response.Content, typeof(PelmeviaResultOfListOfOrderModelSimple), response.Headers);
        }

        /// <param name="model">model</param>
        /// <returns>PelmeviaResultOfPoReceiptResponseModel</returns>
        public PelmeviaResultOfPoReceiptResponseModel PublicItemPurchaseOrderReceivePurchaseOrder(PoReceiptRequestModel model)
        {
            var path = "/mobile-api/ic/itempurchaseorder/receive-purchase-order";
            path = path.Replace("{format}", "json");
            
            var queryParams = new Dictionary<String, String>();
            var headerParams = new Dictionary<String, String>();
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            String postBody = null;

            // The receipt model becomes the POST body. With the query, header, form and file
            // dictionaries all empty, the body and the path are the only data the request carries.
            postBody = ApiClient.Serialize(model); // http body (model) parameter


            // authentication setting, if any
            String[] authSettings = new String[] {  };

            // make the HTTP request
            IRestResponse response = (IRestResponse) ApiClient.CallApi(path, Method.POST, queryParams, postBody, headerParams, formParams, fileParams, authSettings);

            // The check runs only after CallApi returns, so a receipt the server rejects with 4xx
            // or 5xx reaches the caller as an ApiException carrying the server's response body.
            if (((int)response.StatusCode) >= 400)
                throw new ApiException ((int)response.StatusCode, "Error calling PublicItemPurchaseOrderReceivePurchaseOrder: " + response.Content, response.Content);
            else if (((int)response.StatusCode) == 0)
                throw new ApiException ((int)response.StatusCode, "Error calling PublicItemPurchaseOrderReceivePurchaseOrder: " + response.ErrorMessage, response.ErrorMessage);

            return (PelmeviaResultOfPoReceiptResponseModel) ApiClient.Deserialize(response.Content, typeof(PelmeviaResultOfPoReceiptResponseModel), response.Headers);
        }

    }
}
