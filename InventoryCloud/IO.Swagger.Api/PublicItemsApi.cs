/*
 * Wraps twelve item and inventory endpoints under /mobile-api/ic/items as synchronous methods that
 * share one PelmeviaApiClient held in ApiClient. Three methods issue GETs with a single optional
 * query parameter; the other nine serialize one model as a POST body. Every method passes an empty
 * auth-settings array to ApiClient.CallApi and then applies the same status gate: 400 or above, or
 * 0, throws ApiException, and any other code is deserialized into the method's PelmeviaResultOf…
 * type. Several endpoints share request or result types, so callers can feed one model to sibling
 * endpoints and handle their replies alike. A client must be present in ApiClient before any
 * method runs.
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
    public class PublicItemsApi : IPublicItemsApi
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PublicItemsApi"/> class
        /// using an existing API client
        /// </summary>
        /// <param name="apiClient">An instance of the API client</param>
        public PublicItemsApi(IO.Swagger.Client.PelmeviaApiClient apiClient)
        {
            // A null argument is stored as null. Every later ApiClient access, including
            // SetBasePath and GetBasePath, then throws NullReferenceException until a client is
            // assigned through the property.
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
        /// Initializes a new instance of the <see cref="PublicItemsApi"/> class
        /// </summary>
        public PublicItemsApi(String basePath)
        {
            // Creates a client of its own from basePath. Settings changed on it do not reach other
            // wrappers unless this same instance is assigned to them.
            this.ApiClient = new IO.Swagger.Client.PelmeviaApiClient(basePath);
        }

        /// <summary>
        /// Sets the base path of the API client.
        /// </summary>
        /// <value>The base path</value>
        public void SetBasePath(String basePath)
        {
            // Sets BasePath on the client object itself, so every wrapper sharing this
            // PelmeviaApiClient instance sends its next request under the new base.
            this.ApiClient.BasePath = basePath;
        }

        /// <summary>
        /// Gets the base path of the API client.
        /// </summary>
        /// <value>The base path</value>
        public String GetBasePath(String basePath)
        {
            // Reads the value straight from the client, so it reflects a SetBasePath made through
            // any wrapper sharing this client.
            return this.ApiClient.BasePath;
        }

        /// <summary>
        /// Gets or sets the API client.
        /// </summary>
        /// <value>The API client</value>
        public IO.Swagger.Client.PelmeviaApiClient ApiClient {get; set;}

        /// <param name="data">data</param>
        /// <returns>PelmeviaResultOfItemModel</returns>
        public PelmeviaResultOfItemModel PublicItemsCreateItem(ItemModel data)
        {
            var path = "/mobile-api/ic/items/create-item";
            // The path contains no {format} token, so Replace leaves it as written. The same holds
            // for every endpoint in this class.
            path = path.Replace("{format}", "json");
            
            var queryParams = new Dictionary<String, String>();
            var headerParams = new Dictionary<String, String>();
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            String postBody = null;

            // The whole ItemModel is serialized into the POST body. PublicItemsUpdateItemMobile
            // sends the same type to a different path, so one model instance can feed either call.
            postBody = ApiClient.Serialize(data); // http body (model) parameter


            // authentication setting, if any
            String[] authSettings = new String[] {  };

            // make the HTTP request
            IRestResponse response = (IRestResponse) ApiClient.CallApi(path, Method.POST, queryParams, postBody, headerParams, formParams, fileParams, authSettings);

            // A reply of 500 throws ApiException with code 500 and the body text. A reply of 0,
            // meaning RestSharp got no HTTP response, throws with ErrorMessage instead. Any code
            // from 1 to 399 continues to deserialization.
            if (((int)response.StatusCode) >= 400)
                throw new ApiException ((int)response.StatusCode, "Error calling PublicItemsCreateItem: " + response.Content, response.Content);
            else if (((int)response.StatusCode) == 0)
                throw new ApiException ((int)response.StatusCode, "Error calling PublicItemsCreateItem: " + response.ErrorMessage, response.ErrorMessage);

            // The cast assumes Deserialize returns a PelmeviaResultOfItemModel. Any other result
            // raises InvalidCastException here rather than ApiException.
            return (PelmeviaResultOfItemModel) ApiClient.Deserialize(response.Content, typeof(PelmeviaResultOfItemModel), response.Headers);
        }

        /// <param name="request">request</param>
        /// <returns>PelmeviaResultOfListOfItemTrackbyValue</returns>
        public PelmeviaResultOfListOfItemTrackbyValue PublicItemsGetAllItemTrackbyValuesImproved(ItemTrackbyRequestIMPROVED request)
        {
            var path = "/mobile-api/ic/items/get-all-item-trackby-values-improved";
            path = path.Replace("{format}", "json");
            
            var queryParams = new Dictionary<String, String>();
            var headerParams = new Dictionary<String, String>();
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            String postBody = null;

            // ItemTrackbyRequestIMPROVED is posted unchanged. The same request type drives the
            // available and checked-out variants below, which differ from this method only in
            // path.
            postBody = ApiClient.Serialize(request); // http body (model) parameter


            // authentication setting, if any
            String[] authSettings = new String[] {  };

            // make the HTTP request
            IRestResponse response = (IRestResponse) ApiClient.CallApi(path, Method.POST, queryParams, postBody, headerParams, formParams, fileParams, authSettings);

            if (((int)response.StatusCode) >= 400)
                throw new ApiException ((int)response.StatusCode, "Error calling PublicItemsGetAllItemTrackbyValuesImproved: " + response.Content, response.Content);
            else if (((int)response.StatusCode) == 0)
                throw new ApiException ((int)response.StatusCode, "Error calling PublicItemsGetAllItemTrackbyValuesImproved: " + response.ErrorMessage, response.ErrorMessage);

            // All three track-by endpoints deserialize into
            // PelmeviaResultOfListOfItemTrackbyValue, so a caller can process their replies with
            // one code path.
            return (PelmeviaResultOfListOfItemTrackbyValue) ApiClient.Deserialize(response.Content, typeof(PelmeviaResultOfListOfItemTrackbyValue), response.Headers);
        }

        /// <param name="search">search</param>
        /// <returns>PelmeviaResultOfListOfItemInventoryModel</returns>
        public PelmeviaResultOfListOfItemInventoryModel PublicItemsGetAvailableLocations(InventorySearch search)
        {
            var path = "/mobile-api/ic/items/get-available-locations";
            path = path.Replace("{format}", "json");
            
            var queryParams = new Dictionary<String, String>();
            var headerParams = new Dictionary<String, String>();
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            String postBody = null;

            // Takes the same InventorySearch body as PublicItemsSearchInventories; only the path
            // differs between the two.
            postBody = ApiClient.Serialize(search); // http body (model) parameter


            // authentication setting, if any
            String[] authSettings = new String[] {  };

            // make the HTTP request
            IRestResponse response = (IRestResponse) ApiClient.CallApi(path, Method.POST, queryParams, postBody, headerParams, formParams, fileParams, authSettings);

            // Status 0 is tested only after the 400 check fails, so a real HTTP error never
            // reaches the ErrorMessage branch. The 0 case covers requests that got no response at
            // all.
            if (((int)response.StatusCode) >= 400)
                throw new ApiException ((int)response.StatusCode, "Error calling PublicItemsGetAvailableLocations: " + response.Content, response.Content);
            else if (((int)response.StatusCode) == 0)
                throw new ApiException ((int)response.StatusCode, "Error calling PublicItemsGetAvailableLocations: " + response.ErrorMessage, response.ErrorMessage);

            // Parsed into the same list type that PublicItemsGetItemInventories and
            // PublicItemsSearchInventories return.
            return (PelmeviaResultOfListOfItemInventoryModel) ApiClient.Deserialize(response.Content, typeof(PelmeviaResultOfListOfItemInventoryModel), response.Headers);
        }

        /// <param name="id">id</param>
        /// <returns>PelmeviaResultOfItemModel</returns>
        public PelmeviaResultOfItemModel PublicItemsGetItem(int? id)
        {
            var path = "/mobile-api/ic/items/get-item";
            path = path.Replace("{format}", "json");
            
            var queryParams = new Dictionary<String, String>();
            var headerParams = new Dictionary<String, String>();
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            String postBody = null;

            // A null id adds no query entry, so the GET is sent bare. An id of 7 is sent as id=7
            // through Convert.ToString.
            if (id != null) queryParams.Add("id", Convert.ToString(id)); // query parameter


            // authentication setting, if any
            String[] authSettings = new String[] {  };

            // make the HTTP request
            IRestResponse response = (IRestResponse) ApiClient.CallApi(path, Method.GET, queryParams, postBody, headerParams, formParams, fileParams, authSettings);

            if (((int)response.StatusCode) >= 400)
                throw new ApiException ((int)response.StatusCode, "Error calling PublicItemsGetItem: " + response.Content, response.Content);
            else if (((int)response.StatusCode) == 0)
                throw new ApiException ((int)response.StatusCode, "Error calling PublicItemsGetItem: " + response.ErrorMessage, response.ErrorMessage);

            // Shares PelmeviaResultOfItemModel with create and update, so a fetched item's result
            // has the same shape as the one those calls return.
            return (PelmeviaResultOfItemModel) ApiClient.Deserialize(response.Content, typeof(PelmeviaResultOfItemModel), response.Headers);
        }

        /// <param name="id">id</param>
        /// <returns>PelmeviaResultOfListOfItemInventoryModel</returns>
        public PelmeviaResultOfListOfItemInventoryModel PublicItemsGetItemInventories(int? id)
        {
            var path = "/mobile-api/ic/items/get-item-inventories";
            path = path.Replace("{format}", "json");
            
            var queryParams = new Dictionary<String, String>();
            var headerParams = new Dictionary<String, String>();
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            String postBody = null;

            // Same optional id rule as PublicItemsGetItem: a null id is left out of the query
            // string entirely.
            if (id != null) queryParams.Add("id", Convert.ToString(id)); // query parameter


            // authentication setting, if any
            String[] authSettings = new String[] {  };

            // make the HTTP request
            IRestResponse response = (IRestResponse) ApiClient.CallApi(path, Method.GET, queryParams, postBody, headerParams, formParams, fileParams, authSettings);

            if (((int)response.StatusCode) >= 400)
                throw new ApiException ((int)response.StatusCode, "Error calling PublicItemsGetItemInventories: " + response.Content, response.Content);
            else if (((int)response.StatusCode) == 0)
                throw new ApiException ((int)response.StatusCode, "Error calling PublicItemsGetItemInventories: " + response.ErrorMessage, response.ErrorMessage);

            // The item's inventory rows are parsed into the same list type the two InventorySearch
            // endpoints return.
            return (PelmeviaResultOfListOfItemInventoryModel) ApiClient.Deserialize(response.Content, typeof(PelmeviaResultOfListOfItemInventoryModel), response.Headers);
        }

        /// <param name="request">request</param>
        /// <returns>PelmeviaResultOfListOfItemTrackbyValue</returns>
        public PelmeviaResultOfListOfItemTrackbyValue PublicItemsGetItemTrackbyValuesAvailableImproved(ItemTrackbyRequestIMPROVED request)
        {
            var path = "/mobile-api/ic/items/get-item-trackby-values-available-improved";
            path = path.Replace("{format}", "json");
            
            var queryParams = new Dictionary<String, String>();
            var headerParams = new Dictionary<String, String>();
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            String postBody = null;

            // Posts the same ItemTrackbyRequestIMPROVED shape as the all-values endpoint. Only the
            // path decides which track-by values come back.
            postBody = ApiClient.Serialize(request); // http body (model) parameter


            // authentication setting, if any
            String[] authSettings = new String[] {  };

            // make the HTTP request
            IRestResponse response = (IRestResponse) ApiClient.CallApi(path, Method.POST, queryParams, postBody, headerParams, formParams, fileParams, authSettings);

            if (((int)response.StatusCode) >= 400)
                throw new ApiException ((int)response.StatusCode, "Error calling PublicItemsGetItemTrackbyValuesAvailableImproved: " + response.Content, response.Content);
            else if (((int)response.StatusCode) == 0)
                throw new ApiException ((int)response.StatusCode, "Error calling PublicItemsGetItemTrackbyValuesAvailableImproved: " + response.ErrorMessage, response.ErrorMessage);

            // The result list type matches the other two track-by methods.
            return (PelmeviaResultOfListOfItemTrackbyValue) ApiClient.Deserialize(response.Content, typeof(PelmeviaResultOfListOfItemTrackbyValue), response.Headers);
        }

        /// <param name="request">request</param>
        /// <returns>PelmeviaResultOfListOfItemTrackbyValue</returns>
        public PelmeviaResultOfListOfItemTrackbyValue PublicItemsGetItemTrackbyValuesCheckedOutImproved(ItemTrackbyRequestIMPROVED request)
        {
            var path = "/mobile-api/ic/items/get-item-trackby-values-checked-out-improved";
            path = path.Replace("{format}", "json");
            
            var queryParams = new Dictionary<String, String>();
            var headerParams = new Dictionary<String, String>();
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            String postBody = null;

            // Third endpoint taking ItemTrackbyRequestIMPROVED. A request built once can be sent
            // to all three by calling each method in turn, since nothing in these wrappers alters
            // it.
            postBody = ApiClient.Serialize(request); // http body (model) parameter


            // authentication setting, if any
            String[] authSettings = new String[] {  };

            // make the HTTP request
            IRestResponse response = (IRestResponse) ApiClient.CallApi(path, Method.POST, queryParams, postBody, headerParams, formParams, fileParams, authSettings);

            // A failure here throws before Deserialize runs, so no partial list is ever returned
            // on a 4xx, 5xx or transport error.
            if (((int)response.StatusCode) >= 400)
                throw new ApiException ((int)response.StatusCode, "Error calling PublicItemsGetItemTrackbyValuesCheckedOutImproved: " + response.Content, response.Content);
            else if (((int)response.StatusCode) == 0)
                throw new ApiException ((int)response.StatusCode, "Error calling PublicItemsGetItemTrackbyValuesCheckedOutImproved: " + response.ErrorMessage, response.ErrorMessage);

            return (PelmeviaResultOfListOfItemTrackbyValue) ApiClient.Deserialize(response.Content, typeof(PelmeviaResultOfListOfItemTrackbyValue), response.Headers);
        }

        /// <param name="val">val</param>
        /// <returns>PelmeviaResultOfListOfItemSearchModel</returns>
        public PelmeviaResultOfListOfItemSearchModel PublicItemsSearchForItemsExtended(ItemSearchExtendedRequest val)
        {
            var path = "/mobile-api/ic/items/search-for-items-extended";
            path = path.Replace("{format}", "json");
            
            var queryParams = new Dictionary<String, String>();
            var headerParams = new Dictionary<String, String>();
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            String postBody = null;

            // The ItemSearchExtendedRequest is serialized as the POST body.
            // PublicItemsSearchForItemsExtended2 reaches a sibling path with just a query string.
            postBody = ApiClient.Serialize(val); // http body (model) parameter


            // authentication setting, if any
            String[] authSettings = new String[] {  };

            // make the HTTP request
            IRestResponse response = (IRestResponse) ApiClient.CallApi(path, Method.POST, queryParams, postBody, headerParams, formParams, fileParams, authSettings);

            if (((int)response.StatusCode) >= 400)
                throw new ApiException ((int)response.StatusCode, "Error calling PublicItemsSearchForItemsExtended: " + response.Content, response.Content);
            else if (((int)response.StatusCode) == 0)
                throw new ApiException ((int)response.StatusCode, "Error calling PublicItemsSearchForItemsExtended: " + response.ErrorMessage, response.ErrorMessage);

            // Returns the same list type as PublicItemsSearchForItemsExtended2, so the POST and
            // GET search forms give interchangeable results.
            return (PelmeviaResultOfListOfItemSearchModel) ApiClient.Deserialize(response.Content, typeof(PelmeviaResultOfListOfItemSearchModel), response.Headers);
        }

        /// <param name="val">val</param>
        /// <returns>PelmeviaResultOfListOfItemSearchModel</returns>
        public PelmeviaResultOfListOfItemSearchModel PublicItemsSearchForItemsExtended2(string val)
        {
            var path = "/mobile-api/ic/items/search-for-items-extended2";
            path = path.Replace("{format}", "json");
            
            var queryParams = new Dictionary<String, String>();
            var headerParams = new Dictionary<String, String>();
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            String postBody = null;

            // Convert.ToString returns a string argument unchanged, so any non-null val, even an
            // empty one, is added as the val parameter. Only null is left out.
            if (val != null) queryParams.Add("val", Convert.ToString(val)); // query parameter


            // authentication setting, if any
            String[] authSettings = new String[] {  };

            // make the HTTP request
            IRestResponse response = (IRestResponse) ApiClient.CallApi(path, Method.GET, queryParams, postBody, headerParams, formParams, fileParams, authSettings);

            if (((int)response.StatusCode) >= 400)
                throw new ApiException ((int)response.StatusCode, "Error calling PublicItemsSearchForItemsExtended2: " + response.Content, response.Content);
            else if (((int)response.StatusCode) == 0)
                throw new ApiException ((int)response.StatusCode, "Error calling PublicItemsSearchForItemsExtended2: " + response.ErrorMessage, response.ErrorMessage);

            // Same result type as the POST form of the extended search above.
            return (PelmeviaResultOfListOfItemSearchModel) ApiClient.Deserialize(response.Content, typeof(PelmeviaResultOfListOfItemSearchModel), response.Headers);
        }

        /// <param name="val">val</param>
        /// <returns>PelmeviaResultOfListOfItemMobileSearchModel</returns>
        public PelmeviaResultOfListOfItemMobileSearchModel PublicItemsSearchForItemsFromMobile(ItemSearchRequest val)
        {
            var path = "/mobile-api/ic/items/search-for-items-from-mobile";
            path = path.Replace("{format}", "json");
            
            var queryParams = new Dictionary<String, String>();
            var headerParams = new Dictionary<String, String>();
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            String postBody = null;

            // ItemSearchRequest is posted as the body. This is a different request type from the
            // extended search's ItemSearchExtendedRequest.
            postBody = ApiClient.Serialize(val); // http body (model) parameter


            // authentication setting, if any
            String[] authSettings = new String[] {  };

            // make the HTTP request
            IRestResponse response = (IRestResponse) ApiClient.CallApi(path, Method.POST, queryParams, postBody, headerParams, formParams, fileParams, authSettings);

            if (((int)response.StatusCode) >= 400)
                throw new ApiException ((int)response.StatusCode, "Error calling PublicItemsSearchForItemsFromMobile: " + response.Content, response.Content);
            else if (((int)response.StatusCode) == 0)
                throw new ApiException ((int)response.StatusCode, "Error calling PublicItemsSearchForItemsFromMobile: " + response.ErrorMessage, response.ErrorMessage);

            // Parsed into PelmeviaResultOfListOfItemMobileSearchModel, a different list type from
            // the two extended searches, so their results cannot be handled as one type.
            return (PelmeviaResultOfListOfItemMobileSearchModel) ApiClient.Deserialize(response.Content, typeof(PelmeviaResultOfListOfItemMobileSearchModel), response.Headers);
        }

        /// <param name="search">search</param>
        /// <returns>PelmeviaResultOfListOfItemInventoryModel</returns>
        public PelmeviaResultOfListOfItemInventoryModel PublicItemsSearchInventories(InventorySearch search)
        {
            var path = "/mobile-api/ic/items/search-inventories";
            path = path.Replace("{format}", "json");
            
            var queryParams = new Dictionary<String, String>();
            var headerParams = new Dictionary<String, String>();
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            String postBody = null;

            // InventorySearch is serialized as the body, just as in
            // PublicItemsGetAvailableLocations.
            postBody = ApiClient.Serialize(search); // http body (model) parameter


            // authentication setting, if any
            String[] authSettings = new String[] {  };

            // make the HTTP request
            IRestResponse response = (IRestResponse) ApiClient.CallApi(path, Method.POST, queryParams, postBody, headerParams, formParams, fileParams, authSettings);

            if (((int)response.StatusCode) >= 400)
                throw new ApiException ((int)response.StatusCode, "Error calling PublicItemsSearchInventories: " + response.Content, response.Content);
            else if (((int)response.StatusCode) == 0)
                throw new ApiException ((int)response.StatusCode, "Error calling PublicItemsSearchInventories: " + response.ErrorMessage, response.ErrorMessage);

            // The result type matches PublicItemsGetAvailableLocations and
            // PublicItemsGetItemInventories.
            return (PelmeviaResultOfListOfItemInventoryModel) ApiClient.Deserialize(response.Content, typeof(PelmeviaResultOfListOfItemInventoryModel), response.Headers);
        }

        /// <param name="data">data</param>
        /// <returns>PelmeviaResultOfItemModel</returns>
        public PelmeviaResultOfItemModel PublicItemsUpdateItemMobile(ItemModel data)
        {
            var path = "/mobile-api/ic/items/update-item-mobile";
            path = path.Replace("{format}", "json");
            
            var queryParams = new Dictionary<String, String>();
            var headerParams = new Dictionary<String, String>();
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            String postBody = null;

            // Sends the same ItemModel type as PublicItemsCreateItem; only the target path
            // differs.
            postBody = ApiClient.Serialize(data); // http body (model) parameter


            // authentication setting, if any
            String[] authSettings = new String[] {  };

            // make the HTTP request
            IRestResponse response = (IRestResponse) ApiClient.CallApi(path, Method.POST, queryParams, postBody, headerParams, formParams, fileParams, authSettings);

            // A server rejection comes back as ApiException with the server's response body, the
            // same as every other endpoint here.
            if (((int)response.StatusCode) >= 400)
                throw new ApiException ((int)response.StatusCode, "Error calling PublicItemsUpdateItemMobile: " + response.Content, response.Content);
            else if (((int)response.StatusCode) == 0)
                throw new ApiException ((int)response.StatusCode, "Error calling PublicItemsUpdateItemMobile: " + response.ErrorMessage, response.ErrorMessage);

            // The parsed PelmeviaResultOfItemModel has the same type the create and get methods
            // return.
            return (PelmeviaResultOfItemModel) ApiClient.Deserialize(response.Content, typeof(PelmeviaResultOfItemModel), response.Headers);
        }

    }
}
