/*
 * Wraps four batch endpoints of the mobile API as blocking calls made through the
 * PelmeviaApiClient held in ApiClient. Each request method builds a fixed path and passes empty
 * parameter dictionaries, except for the one query value or body it needs. It sends the request
 * with no authentication settings and turns a failed status into ApiException before reading the
 * response. A result comes back as JSON deserialized into a model, as the raw body wrapped in a
 * stream, or not at all. ApiClient must hold a client before any request, whichever constructor
 * was used.
 */
using System;
using System.Collections.Generic;
using System.IO;
using RestSharp;
using IO.Swagger.Client;
using IO.Swagger.Model;

namespace IO.Swagger.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public class BatchApi
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BatchApi"/> class
        /// using an existing API client
        /// </summary>
        /// <param name="apiClient">An instance of the API client</param>
        public BatchApi(IO.Swagger.Client.PelmeviaApiClient apiClient)
        {
            // Both branches store the argument unchanged, so a null client stays null and must be
            // set through ApiClient before the first request, or that request throws
            // NullReferenceException.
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
        /// Initializes a new instance of the <see cref="BatchApi"/> class
        /// </summary>
        public BatchApi(String basePath)
        {
            // An instance built from a base path gets a client of its own, shared with no other
            // API wrapper.
            this.ApiClient = new IO.Swagger.Client.PelmeviaApiClient(basePath);
        }

        /// <summary>
        /// Sets the base path of the API client.
        /// </summary>
        /// <value>The base path</value>
        public void SetBasePath(String basePath)
        {
            // The path is set on the client object itself, so every wrapper holding this same
            // client sends to the new base path from then on.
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

        /// <param name="appType">appType</param>
        /// <returns>PelmeviaResultOfString</returns>
        public PelmeviaResultOfString BatchGetSupportedAppVersion(string appType)
        {
            var path = "/mobile-api/ic/batch/get-supported-app-version";
            path = path.Replace("{format}", "json");
            
            // CallApi takes every kind of parameter, so the kinds this endpoint does not use go in
            // as empty dictionaries and a null body.
            var queryParams = new Dictionary<String, String>();
            var headerParams = new Dictionary<String, String>();
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            String postBody = null;

            // A null appType adds no query parameter, and the request goes out without it instead
            // of failing here.
            if (appType != null) queryParams.Add("appType", Convert.ToString(appType)); // query parameter


            // authentication setting, if any
            String[] authSettings = new String[] {  };

            // make the HTTP request
            IRestResponse response = (IRestResponse) ApiClient.CallApi(path, Method.GET, queryParams, postBody, headerParams, formParams, fileParams, authSettings);

            // Status 400 and above reports the response body. Status 0 means RestSharp received no
            // HTTP response at all, for example on a refused connection or a timeout, so its
            // ErrorMessage is reported instead. Anything from 1 to 399, redirects included, counts
            // as success. Example: a 404 throws ApiException with code 404 and the message "Error
            // calling BatchGetSupportedAppVersion: " followed by the body.
            if (((int)response.StatusCode) >= 400)
                throw new ApiException ((int)response.StatusCode, "Error calling BatchGetSupportedAppVersion: " + response.Content, response.Content);
            else if (((int)response.StatusCode) == 0)
                throw new ApiException ((int)response.StatusCode, "Error calling BatchGetSupportedAppVersion: " + response.ErrorMessage, response.ErrorMessage);

            // The deserializer is told the target type; the cast only restores the static type.
            return (PelmeviaResultOfString) ApiClient.Deserialize(response.Content, typeof(PelmeviaResultOfString), response.Headers);
        }

        /// <returns>Stream</returns>
        public Stream BatchGetWindowsMobileAppCabFile()
        {
            var path = "/mobile-api/ic/batch/get-windows-mobile-app-cab-file";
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

            if (((int)response.StatusCode) >= 400)
                throw new ApiException ((int)response.StatusCode, "Error calling BatchGetWindowsMobileAppCabFile: " + response.Content, response.Content);
            else if (((int)response.StatusCode) == 0)
                throw new ApiException ((int)response.StatusCode, "Error calling BatchGetWindowsMobileAppCabFile: " + response.ErrorMessage, response.ErrorMessage);

            // The body is not parsed: the downloaded bytes are handed back whole in a memory
            // stream positioned at 0, so a large file is held fully in memory.
            return new MemoryStream(response.RawBytes);
        }

        /// <returns>PelmeviaFileMeta</returns>
        public PelmeviaFileMeta BatchGetWindowsMobileAppCabFileMetaInfo()
        {
            var path = "/mobile-api/ic/batch/get-windows-mobile-app-cab-file-meta-info";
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

            if (((int)response.StatusCode) >= 400)
                throw new ApiException ((int)response.StatusCode, "Error calling BatchGetWindowsMobileAppCabFileMetaInfo: " + response.Content, response.Content);
            else if (((int)response.StatusCode) == 0)
                throw new ApiException ((int)response.StatusCode, "Error calling BatchGetWindowsMobileAppCabFileMetaInfo: " + response.ErrorMessage, response.ErrorMessage);

            // Unlike the cab file call, the body here is JSON and is deserialized into
            // PelmeviaFileMeta.
            return (PelmeviaFileMeta) ApiClient.Deserialize(response.Content, typeof(PelmeviaFileMeta), response.Headers);
        }

        /// <param name="signature">signature</param>
        /// <returns>void</returns>
        public void BatchUploadSignature(byte[] signature)
        {
            var path = "/mobile-api/ic/batch/upload-signature";
            path = path.Replace("{format}", "json");
            
            var queryParams = new Dictionary<String, String>();
            var headerParams = new Dictionary<String, String>();
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            String postBody = null;

            // The byte array is turned into text by the client's serializer and sent as the POST
            // body; fileParams stays empty, so this is not a multipart file upload.
            postBody = ApiClient.Serialize(signature); // http body (model) parameter


            // authentication setting, if any
            String[] authSettings = new String[] {  };

            // make the HTTP request
            IRestResponse response = (IRestResponse) ApiClient.CallApi(path, Method.POST, queryParams, postBody, headerParams, formParams, fileParams, authSettings);

            // Success is signalled only by the absence of an exception; the body of a successful
            // upload is never read.
            if (((int)response.StatusCode) >= 400)
                throw new ApiException ((int)response.StatusCode, "Error calling BatchUploadSignature: " + response.Content, response.Content);
            else if (((int)response.StatusCode) == 0)
                throw new ApiException ((int)response.StatusCode, "Error calling BatchUploadSignature: " + response.ErrorMessage, response.ErrorMessage);

            return;
        }

    }
}
