/*
 * Sends seven POST requests to mobilesync endpoints, each serializing a request model as the body
 * and returning a typed result. Every method builds its route, serializes the argument, calls
 * CallApi on the shared PelmeviaApiClient with empty query, header, form and file maps and no auth
 * settings, then checks the status code. A status of 400 or more, or 0, raises ApiException; any
 * other status is deserialized from the content and headers. The six download methods differ only
 * in route, while the data-change call has its own request and result types. ApiClient is the only
 * state and must be set before any call.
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
    public class PublicMobileSyncApi : IPublicMobileSyncApi
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PublicMobileSyncApi"/> class
        /// using an existing API client
        /// </summary>
        /// <param name="apiClient">An instance of the API client</param>
        public PublicMobileSyncApi(IO.Swagger.Client.PelmeviaApiClient apiClient)
        {
            // The given client is stored by reference, so a base path change made through
            // SetBasePath here also shows up for every other object holding the same client. A
            // null argument leaves ApiClient null, and each call method dereferences it, so a
            // client must be assigned before any request is made.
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
        /// Initializes a new instance of the <see cref="PublicMobileSyncApi"/> class
        /// </summary>
        public PublicMobileSyncApi(String basePath)
        {
            // Builds a fresh client from the base path, so, unlike the other constructor, nothing
            // is shared with other API objects unless this client is later handed to them through
            // the ApiClient property.
            this.ApiClient = new IO.Swagger.Client.PelmeviaApiClient(basePath);
        }

        /// <summary>
        /// Sets the base path of the API client.
        /// </summary>
        /// <value>The base path</value>
        public void SetBasePath(String basePath)
        {
            // Writes through to the client object itself, so on a shared client the change reaches
            // all API objects holding it and every later request they make.
            this.ApiClient.BasePath = basePath;
        }

        /// <summary>
        /// Gets the base path of the API client.
        /// </summary>
        /// <value>The base path</value>
        public String GetBasePath(String basePath)
        {
            // Reads the client's current value, which reflects any SetBasePath call made through
            // any holder of the same client.
            return this.ApiClient.BasePath;
        }

        /// <summary>
        /// Gets or sets the API client.
        /// </summary>
        /// <value>The API client</value>
        public IO.Swagger.Client.PelmeviaApiClient ApiClient {get; set;}

        /// <param name="model">model</param>
        /// <returns>PelmeviaResultOfFileDownloadResultModel</returns>
        public PelmeviaResultOfFileDownloadResultModel PublicMobileSyncDownloadAcSdf(ClientDBRequestModel model)
        {
            // Fixed relative route; each operation in this class starts from a literal like this
            // and hands it to CallApi, with only the replace below applied to it.
            var path = "/mobile-api/ic/mobilesync/download-ac-sdf";
            // None of the route literals in this class contain a {format} token, so this replace
            // leaves them as they are; it takes effect only if such a token is written into a
            // route.
            path = path.Replace("{format}", "json");
            
            // The four maps go to CallApi empty, so the request carries no query string, extra
            // headers, form fields or files, and the serialized model is its only payload.
            var queryParams = new Dictionary<String, String>();
            var headerParams = new Dictionary<String, String>();
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            String postBody = null;

            // postBody starts as null and is replaced only here, so whatever Serialize returns for
            // the given model is exactly the body text that is sent.
            postBody = ApiClient.Serialize(model); // http body (model) parameter


            // authentication setting, if any
            String[] authSettings = new String[] {  };

            // make the HTTP request
            IRestResponse response = (IRestResponse) ApiClient.CallApi(path, Method.POST, queryParams, postBody, headerParams, formParams, fileParams, authSettings);

            // Status codes are checked in order: 400 or higher throws with the response body as
            // both message suffix and error content, and 0 throws with the transport error message
            // instead, because no HTTP status came back. For example, a 500 reply with body "oops"
            // yields an ApiException with code 500 and message "Error calling
            // PublicMobileSyncDownloadAcSdf: oops".
            if (((int)response.StatusCode) >= 400)
                throw new ApiException ((int)response.StatusCode, "Error calling PublicMobileSyncDownloadAcSdf: " + response.Content, response.Content);
            else if (((int)response.StatusCode) == 0)
                throw new ApiException ((int)response.StatusCode, "Error calling PublicMobileSyncDownloadAcSdf: " + response.ErrorMessage, response.ErrorMessage);

            // Reached for any status from 1 to 399, including redirects such as 302, so the body
            // is deserialized even when the reply is not a 2xx success; the headers are passed to
            // the deserializer along with the content.
            return (PelmeviaResultOfFileDownloadResultModel) ApiClient.Deserialize(response.Content, typeof(PelmeviaResultOfFileDownloadResultModel), response.Headers);
        }

        /// <param name="model">model</param>
        /// <returns>PelmeviaResultOfFileDownloadResultModel</returns>
        public PelmeviaResultOfFileDownloadResultModel PublicMobileSyncDownloadAcSql(ClientDBRequestModel model)
        {
            // Same request shape as the SDF download above, differing only in the route, so both
            // accept a ClientDBRequestModel and return the same file download result type.
            var path = "/mobile-api/ic/mobilesync/download-ac-sql";
            path = path.Replace("{format}", "json");
            
            var queryParams = new Dictionary<String, String>();
            var headerParams = new Dictionary<String, String>();
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            String postBody = null;

            postBody = ApiClient.Serialize(model); // http body (model) parameter


            // authentication setting, if any
            String[] authSettings = new String[] {  };

            // make the HTTP request
            IRestResponse response = (IRestResponse) ApiClient.CallApi(path, Method.POST, queryParams, postBody, headerParams, formParams, fileParams, authSettings);

            // The error message names the calling method, so a caught ApiException shows which
            // endpoint failed; its first argument is the numeric status, where 0 means no response
            // was received.
            if (((int)response.StatusCode) >= 400)
                throw new ApiException ((int)response.StatusCode, "Error calling PublicMobileSyncDownloadAcSql: " + response.Content, response.Content);
            else if (((int)response.StatusCode) == 0)
                throw new ApiException ((int)response.StatusCode, "Error calling PublicMobileSyncDownloadAcSql: " + response.ErrorMessage, response.ErrorMessage);

            // The same Type is both requested from Deserialize and used in the cast, so the caller
            // receives the typed result wrapper directly.
            return (PelmeviaResultOfFileDownloadResultModel) ApiClient.Deserialize(response.Content, typeof(PelmeviaResultOfFileDownloadResultModel), response.Headers);
        }

        /// <param name="model">model</param>
        /// <returns>PelmeviaResultOfFileDownloadResultModel</returns>
        public PelmeviaResultOfFileDownloadResultModel PublicMobileSyncDownloadICSDFDatabase(ClientDBRequestModel model)
        {
            // Route for the ICSDF database download; its WIFI twin below sends the same body to a
            // route with a -wifi suffix and handles the reply identically.
            var path = "/mobile-api/ic/mobilesync/download-icsdf-database";
            path = path.Replace("{format}", "json");
            
            var queryParams = new Dictionary<String, String>();
            var headerParams = new Dictionary<String, String>();
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            String postBody = null;

            postBody = ApiClient.Serialize(model); // http body (model) parameter


            // authentication setting, if any
            String[] authSettings = new String[] {  };

            // make the HTTP request
            IRestResponse response = (IRestResponse) ApiClient.CallApi(path, Method.POST, queryParams, postBody, headerParams, formParams, fileParams, authSettings);

            if (((int)response.StatusCode) >= 400)
                throw new ApiException ((int)response.StatusCode, "Error calling PublicMobileSyncDownloadICSDFDatabase: " + response.Content, response.Content);
            else if (((int)response.StatusCode) == 0)
                throw new ApiException ((int)response.StatusCode, "Error calling PublicMobileSyncDownloadICSDFDatabase: " + response.ErrorMessage, response.ErrorMessage);

            return (PelmeviaResultOfFileDownloadResultModel) ApiClient.Deserialize(response.Content, typeof(PelmeviaResultOfFileDownloadResultModel), response.Headers);
        }

        /// <param name="model">model</param>
        /// <returns>PelmeviaResultOfFileDownloadResultModel</returns>
        public PelmeviaResultOfFileDownloadResultModel PublicMobileSyncDownloadICSDFDatabaseWIFI(ClientDBRequestModel model)
        {
            // Identical to the non-WIFI ICSDF call except for the route suffix, so choosing
            // between them is up to the caller; this class applies no network check of its own.
            var path = "/mobile-api/ic/mobilesync/download-icsdf-database-wifi";
            path = path.Replace("{format}", "json");
            
            var queryParams = new Dictionary<String, String>();
            var headerParams = new Dictionary<String, String>();
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            String postBody = null;

            postBody = ApiClient.Serialize(model); // http body (model) parameter


            // authentication setting, if any
            String[] authSettings = new String[] {  };

            // make the HTTP request
            IRestResponse response = (IRestResponse) ApiClient.CallApi(path, Method.POST, queryParams, postBody, headerParams, formParams, fileParams, authSettings);

            if (((int)response.StatusCode) >= 400)
                throw new ApiException ((int)response.StatusCode, "Error calling PublicMobileSyncDownloadICSDFDatabaseWIFI: " + response.Content, response.Content);
            else if (((int)response.StatusCode) == 0)
                throw new ApiException ((int)response.StatusCode, "Error calling PublicMobileSyncDownloadICSDFDatabaseWIFI: " + response.ErrorMessage, response.ErrorMessage);

            return (PelmeviaResultOfFileDownloadResultModel) ApiClient.Deserialize(response.Content, typeof(PelmeviaResultOfFileDownloadResultModel), response.Headers);
        }

        /// <param name="model">model</param>
        /// <returns>PelmeviaResultOfFileDownloadResultModel</returns>
        public PelmeviaResultOfFileDownloadResultModel PublicMobileSyncDownloadICSQLiteDatabase(ClientDBRequestModel model)
        {
            // The route is spelled icsq-lite; the request and reply handling match the other
            // downloads, so only this literal ties the method to its endpoint.
            var path = "/mobile-api/ic/mobilesync/download-icsq-lite-database";
            path = path.Replace("{format}", "json");
            
            var queryParams = new Dictionary<String, String>();
            var headerParams = new Dictionary<String, String>();
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            String postBody = null;

            postBody = ApiClient.Serialize(model); // http body (model) parameter


            // authentication setting, if any
            String[] authSettings = new String[] {  };

            // make the HTTP request
            IRestResponse response = (IRestResponse) ApiClient.CallApi(path, Method.POST, queryParams, postBody, headerParams, formParams, fileParams, authSettings);

            if (((int)response.StatusCode) >= 400)
                throw new ApiException ((int)response.StatusCode, "Error calling PublicMobileSyncDownloadICSQLiteDatabase: " + response.Content, response.Content);
            else if (((int)response.StatusCode) == 0)
                throw new ApiException ((int)response.StatusCode, "Error calling PublicMobileSyncDownloadICSQLiteDatabase: " + response.ErrorMessage, response.ErrorMessage);

            return (PelmeviaResultOfFileDownloadResultModel) ApiClient.Deserialize(response.Content, typeof(PelmeviaResultOfFileDownloadResultModel), response.Headers);
        }

        /// <param name="model">model</param>
        /// <returns>PelmeviaResultOfFileDownloadResultModel</returns>
        public PelmeviaResultOfFileDownloadResultModel PublicMobileSyncDownloadICSQLiteDatabaseWIFI(ClientDBRequestModel model)
        {
            // WIFI variant of the SQLite download, again differing from its twin only by the route
            // suffix.
            var path = "/mobile-api/ic/mobilesync/download-icsq-lite-database-wifi";
            path = path.Replace("{format}", "json");
            
            var queryParams = new Dictionary<String, String>();
            var headerParams = new Dictionary<String, String>();
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            String postBody = null;

            postBody = ApiClient.Serialize(model); // http body (model) parameter


            // authentication setting, if any
            String[] authSettings = new String[] {  };

            // make the HTTP request
            IRestResponse response = (IRestResponse) ApiClient.CallApi(path, Method.POST, queryParams, postBody, headerParams, formParams, fileParams, authSettings);

            if (((int)response.StatusCode) >= 400)
                throw new ApiException ((int)response.StatusCode, "Error calling PublicMobileSyncDownloadICSQLiteDatabaseWIFI: " + response.Content, response.Content);
            else if (((int)response.StatusCode) == 0)
                throw new ApiException ((int)response.StatusCode, "Error calling PublicMobileSyncDownloadICSQLiteDatabaseWIFI: " + response.ErrorMessage, response.ErrorMessage);

            return (PelmeviaResultOfFileDownloadResultModel) ApiClient.Deserialize(response.Content, typeof(PelmeviaResultOfFileDownloadResultModel), response.Headers);
        }

        /// <param name="request">request</param>
        /// <returns>PelmeviaResultOfMobileICDataChanges</returns>
        public PelmeviaResultOfMobileICDataChanges PublicMobileSyncGetICDataChange(MobileDataChangeRequest request)
        {
            // The only operation here that is not a file download: it posts a
            // MobileDataChangeRequest and reads back a PelmeviaResultOfMobileICDataChanges, with
            // the same status handling as the downloads.
            var path = "/mobile-api/ic/mobilesync/get-ic-data-change";
            path = path.Replace("{format}", "json");
            
            var queryParams = new Dictionary<String, String>();
            var headerParams = new Dictionary<String, String>();
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            String postBody = null;

            // The request object is the whole body; nothing from it is copied into the query or
            // header maps, so every value the server needs must be set on the model before the
            // call.
            postBody = ApiClient.Serialize(request); // http body (model) parameter


            // authentication setting, if any
            String[] authSettings = new String[] {  };

            // make the HTTP request
            IRestResponse response = (IRestResponse) ApiClient.CallApi(path, Method.POST, queryParams, postBody, headerParams, formParams, fileParams, authSettings);

            // Either error condition leaves the method before deserialization, so for error
            // statuses or missing replies callers get an exception rather than a result object.
            if (((int)response.StatusCode) >= 400)
                throw new ApiException ((int)response.StatusCode, "Error calling PublicMobileSyncGetICDataChange: " + response.Content, response.Content);
            else if (((int)response.StatusCode) == 0)
                throw new ApiException ((int)response.StatusCode, "Error calling PublicMobileSyncGetICDataChange: " + response.ErrorMessage, response.ErrorMessage);

            return (PelmeviaResultOfMobileICDataChanges) ApiClient.Deserialize(response.Content, typeof(PelmeviaResultOfMobileICDataChanges), response.Headers);
        }

    }
}
