/*
 * Wraps the supplier endpoints of the mobile inventory API as blocking methods that all send their
 * requests through one PelmeviaApiClient held in ApiClient. Each method builds a fixed relative
 * path and empty parameter dictionaries, then fills in either one query value or one serialized
 * model body. It calls CallApi, raises ApiException for status 0 or any status of 400 and above,
 * and otherwise deserializes the content into the typed result. ApiClient must be set before any
 * request, because every method reads it without checking. Searches by plain string use GET, while
 * create, update and the mobile exact search use POST.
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
    public class PublicSupplierApi : IPublicSupplierApi
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PublicSupplierApi"/> class
        /// using an existing API client
        /// </summary>
        /// <param name="apiClient">An instance of the API client</param>
        public PublicSupplierApi(IO.Swagger.Client.PelmeviaApiClient apiClient)
        {
            // Both branches store the argument unchanged, so passing null leaves ApiClient null
            // until a client is assigned through the property.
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
        /// Initializes a new instance of the <see cref="PublicSupplierApi"/> class
        /// </summary>
        public PublicSupplierApi(String basePath)
        {
            // Creates a new client for this wrapper alone, so a base path set here does not affect
            // wrappers built around other clients.
            this.ApiClient = new IO.Swagger.Client.PelmeviaApiClient(basePath);
        }

        /// <summary>
        /// Sets the base path of the API client.
        /// </summary>
        /// <value>The base path</value>
        public void SetBasePath(String basePath)
        {
            // Writes to the client object itself, so any other wrapper holding the same client
            // instance also sends to the new base path.
            this.ApiClient.BasePath = basePath;
        }

        /// <summary>
        /// Gets the base path of the API client.
        /// </summary>
        /// <value>The base path</value>
        public String GetBasePath(String basePath)
        {
            // Reads the value from the client, so it reflects the latest SetBasePath call,
            // including one made through another wrapper that shares this client.
            return this.ApiClient.BasePath;
        }

        /// <summary>
        /// Gets or sets the API client.
        /// </summary>
        /// <value>The API client</value>
        public IO.Swagger.Client.PelmeviaApiClient ApiClient {get; set;}

        /// <returns>PelmeviaResultOfListOfSupplierSearchModel</returns>
        public PelmeviaResultOfListOfSupplierSearchModel PublicSupplierGetSupplier()
        {
            // Relative endpoint path only; the base path is held by ApiClient.
            var path = "/mobile-api/ic/supplier/get-supplier";
            // The path has no {format} token, so Replace returns it unchanged.
            path = path.Replace("{format}", "json");
            
            // All four dictionaries stay empty here, because this call sends no query, header,
            // form or file values, but CallApi still takes them as arguments.
            var queryParams = new Dictionary<String, String>();
            var headerParams = new Dictionary<String, String>();
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            // Stays null because this GET sends no request body.
            String postBody = null;


            // authentication setting, if any
            String[] authSettings = new String[] {  };

            // make the HTTP request
            IRestResponse response = (IRestResponse) ApiClient.CallApi(path, Method.GET, queryParams, postBody, headerParams, formParams, fileParams, authSettings);

            // A status of 400 or more puts the server's response content into the exception. A
            // status of 0 is what RestSharp reports when no HTTP response came back, so the
            // transport ErrorMessage is used instead. Statuses from 1 to 399 fall through to
            // deserialization.
            if (((int)response.StatusCode) >= 400)
                throw new ApiException ((int)response.StatusCode, "Error calling PublicSupplierGetSupplier: " + response.Content, response.Content);
            else if (((int)response.StatusCode) == 0)
                throw new ApiException ((int)response.StatusCode, "Error calling PublicSupplierGetSupplier: " + response.ErrorMessage, response.ErrorMessage);

            // Headers are passed along with the content, and the cast relies on Deserialize
            // returning an object of the requested type.
            return (PelmeviaResultOfListOfSupplierSearchModel) ApiClient.Deserialize(response.Content, typeof(PelmeviaResultOfListOfSupplierSearchModel), response.Headers);
        }

        /// <param name="val">val</param>
        /// <returns>PelmeviaResultOfListOfSupplierSearchModel</returns>
        public PelmeviaResultOfListOfSupplierSearchModel PublicSupplierGetSupplier2(string val)
        {
            // Same GET shape as PublicSupplierGetSupplier, plus one query value.
            var path = "/mobile-api/ic/supplier/get-supplier2";
            path = path.Replace("{format}", "json");
            
            // Only queryParams gets an entry in this method; the other dictionaries stay empty.
            var queryParams = new Dictionary<String, String>();
            var headerParams = new Dictionary<String, String>();
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            String postBody = null;

            // A null val adds no entry, so the request goes out without a val key at all rather
            // than with an empty value. For val "ACME", queryParams holds the single pair
            // val=ACME.
            if (val != null) queryParams.Add("val", Convert.ToString(val)); // query parameter


            // authentication setting, if any
            String[] authSettings = new String[] {  };

            // make the HTTP request
            IRestResponse response = (IRestResponse) ApiClient.CallApi(path, Method.GET, queryParams, postBody, headerParams, formParams, fileParams, authSettings);

            // Same error mapping as the other methods; the message prefix names this method so a
            // logged failure shows which call raised it.
            if (((int)response.StatusCode) >= 400)
                throw new ApiException ((int)response.StatusCode, "Error calling PublicSupplierGetSupplier2: " + response.Content, response.Content);
            else if (((int)response.StatusCode) == 0)
                throw new ApiException ((int)response.StatusCode, "Error calling PublicSupplierGetSupplier2: " + response.ErrorMessage, response.ErrorMessage);

            // The result type matches PublicSupplierGetSupplier, so callers can handle both
            // searches the same way.
            return (PelmeviaResultOfListOfSupplierSearchModel) ApiClient.Deserialize(response.Content, typeof(PelmeviaResultOfListOfSupplierSearchModel), response.Headers);
        }

        /// <param name="val">val</param>
        /// <returns>PelmeviaResultOfListOfSupplierSearchModel</returns>
        public PelmeviaResultOfListOfSupplierSearchModel PublicSupplierGetSupplierExact(string val)
        {
            // Sends the value as a query parameter, unlike the mobile variant, which sends a model
            // body.
            var path = "/mobile-api/ic/supplier/get-supplier-exact";
            path = path.Replace("{format}", "json");
            
            var queryParams = new Dictionary<String, String>();
            var headerParams = new Dictionary<String, String>();
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            String postBody = null;

            // Same null rule as in PublicSupplierGetSupplier2: a null val sends no val key.
            if (val != null) queryParams.Add("val", Convert.ToString(val)); // query parameter


            // authentication setting, if any
            String[] authSettings = new String[] {  };

            // make the HTTP request
            IRestResponse response = (IRestResponse) ApiClient.CallApi(path, Method.GET, queryParams, postBody, headerParams, formParams, fileParams, authSettings);

            // Status 0 reports a transport failure through ErrorMessage; 400 and above reports the
            // server content.
            if (((int)response.StatusCode) >= 400)
                throw new ApiException ((int)response.StatusCode, "Error calling PublicSupplierGetSupplierExact: " + response.Content, response.Content);
            else if (((int)response.StatusCode) == 0)
                throw new ApiException ((int)response.StatusCode, "Error calling PublicSupplierGetSupplierExact: " + response.ErrorMessage, response.ErrorMessage);

            // Shares its result type with the other search methods in this class.
            return (PelmeviaResultOfListOfSupplierSearchModel) ApiClient.Deserialize(response.Content, typeof(PelmeviaResultOfListOfSupplierSearchModel), response.Headers);
        }

        /// <param name="val">val</param>
        /// <returns>PelmeviaResultOfListOfSupplierSearchModel</returns>
        public PelmeviaResultOfListOfSupplierSearchModel PublicSupplierGetSupplierExactMobile(SearchStringBaseModel val)
        {
            // Same search as PublicSupplierGetSupplierExact, but the search value travels in a
            // POST body as a SearchStringBaseModel instead of a query string.
            var path = "/mobile-api/ic/supplier/get-supplier-exact-mobile";
            path = path.Replace("{format}", "json");
            
            var queryParams = new Dictionary<String, String>();
            var headerParams = new Dictionary<String, String>();
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            // Replaced just below by the serialized model, so the body is never null for a
            // non-null model.
            String postBody = null;

            // The whole model becomes the request body, so every field the model carries is sent,
            // not just one string.
            postBody = ApiClient.Serialize(val); // http body (model) parameter


            // authentication setting, if any
            String[] authSettings = new String[] {  };

            // make the HTTP request
            IRestResponse response = (IRestResponse) ApiClient.CallApi(path, Method.POST, queryParams, postBody, headerParams, formParams, fileParams, authSettings);

            // Same two failure cases as the GET methods: server error content, or no response at
            // all.
            if (((int)response.StatusCode) >= 400)
                throw new ApiException ((int)response.StatusCode, "Error calling PublicSupplierGetSupplierExactMobile: " + response.Content, response.Content);
            else if (((int)response.StatusCode) == 0)
                throw new ApiException ((int)response.StatusCode, "Error calling PublicSupplierGetSupplierExactMobile: " + response.ErrorMessage, response.ErrorMessage);

            return (PelmeviaResultOfListOfSupplierSearchModel) ApiClient.Deserialize(response.Content, typeof(PelmeviaResultOfListOfSupplierSearchModel), response.Headers);
        }

        /// <param name="supplier">supplier</param>
        /// <returns>PelmeviaResultOfSupplierModel</returns>
        public PelmeviaResultOfSupplierModel PublicSupplierPost(SupplierModel supplier)
        {
            // Create endpoint; the new supplier goes in the request body.
            var path = "/mobile-api/ic/supplier/post";
            path = path.Replace("{format}", "json");
            
            var queryParams = new Dictionary<String, String>();
            var headerParams = new Dictionary<String, String>();
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            String postBody = null;

            // The supplier model is serialized by ApiClient before the request; query and form
            // dictionaries stay empty.
            postBody = ApiClient.Serialize(supplier); // http body (model) parameter


            // authentication setting, if any
            String[] authSettings = new String[] {  };

            // make the HTTP request
            IRestResponse response = (IRestResponse) ApiClient.CallApi(path, Method.POST, queryParams, postBody, headerParams, formParams, fileParams, authSettings);

            // A rejected create reaches the caller as ApiException carrying the server's response
            // content.
            if (((int)response.StatusCode) >= 400)
                throw new ApiException ((int)response.StatusCode, "Error calling PublicSupplierPost: " + response.Content, response.Content);
            else if (((int)response.StatusCode) == 0)
                throw new ApiException ((int)response.StatusCode, "Error calling PublicSupplierPost: " + response.ErrorMessage, response.ErrorMessage);

            // Returns the server's result wrapper for a single supplier model rather than a list.
            return (PelmeviaResultOfSupplierModel) ApiClient.Deserialize(response.Content, typeof(PelmeviaResultOfSupplierModel), response.Headers);
        }

        /// <param name="supplier">supplier</param>
        /// <returns>PelmeviaResultOfSupplierModel</returns>
        public PelmeviaResultOfSupplierModel PublicSupplierPut(SupplierModel supplier)
        {
            // Update endpoint; the request below still uses POST, so the update is selected by
            // this path, not by the HTTP verb.
            var path = "/mobile-api/ic/supplier/put";
            path = path.Replace("{format}", "json");
            
            var queryParams = new Dictionary<String, String>();
            var headerParams = new Dictionary<String, String>();
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            String postBody = null;

            // The full supplier model is sent as the body, the same as for create.
            postBody = ApiClient.Serialize(supplier); // http body (model) parameter


            // authentication setting, if any
            String[] authSettings = new String[] {  };

            // make the HTTP request
            IRestResponse response = (IRestResponse) ApiClient.CallApi(path, Method.POST, queryParams, postBody, headerParams, formParams, fileParams, authSettings);

            // The failure handling matches the create call, so callers can treat both the same
            // way.
            if (((int)response.StatusCode) >= 400)
                throw new ApiException ((int)response.StatusCode, "Error calling PublicSupplierPut: " + response.Content, response.Content);
            else if (((int)response.StatusCode) == 0)
                throw new ApiException ((int)response.StatusCode, "Error calling PublicSupplierPut: " + response.ErrorMessage, response.ErrorMessage);

            // Deserialized into the same single-supplier result type as PublicSupplierPost.
            return (PelmeviaResultOfSupplierModel) ApiClient.Deserialize(response.Content, typeof(PelmeviaResultOfSupplierModel), response.Headers);
        }

    }
}
