using IO.Swagger.Api;
using IO.Swagger.Model;
using RestSharp;
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Net;

namespace IO.Swagger.Client
{
    /// <summary>
    /// This client adds bearer-token login, one retry after auth-like failures, and the mapping of
    /// Pelmevia error bodies on 422/500 to 200.
    /// </summary>
    public class PelmeviaApiClient : ApiClient
    {
        /// <summary>
        /// The credentials are kept so that a full login can be repeated whenever a token refresh
        /// fails.
        /// </summary>
        string m_sUserName;
        string m_sPassword;
        /// <summary>
        /// This is true only while Login runs. The login request goes through a MobileAccountApi
        /// built on this client, and LoginIfNeeded checks the flag so that request does not start
        /// another login.
        /// </summary>
        bool m_bCurrentlyLoggingIn;

        /// <summary>
        /// This is set only by a successful Login; RefreshToken leaves it unchanged. It stays empty
        /// until the first login.
        /// </summary>
        public string LoggedInUserId { get; set; }

        // this won't work
        public PelmeviaApiClient(String sBaseApiPath) : base(sBaseApiPath)
        {
            // Every client needs credentials for LoginIfNeeded, so this overload always throws.
            // The Api classes' basePath constructors reach it.
            throw new System.Exception("Invalid api client creation.");
        }

        public PelmeviaApiClient(String sBaseApiPath, string sUserName, string sPassword) : base(sBaseApiPath)
        {
            // Allow api to be called with https - there is a certificate error, so return true to bypass
            if (sBaseApiPath.StartsWith("https"))
            {
                System.Net.ServicePointManager.CertificatePolicy = new TrustAllCertificatePolicy();
            }

            m_sUserName = sUserName;
            m_sPassword = sPassword;
            m_bCurrentlyLoggingIn = false;

            LoggedInUserId = "";
        }

        public Object CallApi(String path, RestSharp.Method method, Dictionary<String, String> queryParams, String postBody,
                                   Dictionary<String, String> headerParams, Dictionary<String, String> formParams,
                                   Dictionary<String, FileParameter> fileParams, String[] authSettings)
        {
            Pelmevia.Utility.PelmeviaLogger.Log(Pelmevia.Utility.WtLogLevel.Debug, "PelmeviaApi.CallApi: " + path);
            // The first call on a client without an Authorization header logs in before sending.
            LoginIfNeeded();
           
            var response = (IRestResponse)_CallApi(path, method, queryParams, postBody, headerParams, formParams, fileParams, authSettings);
            
            // I believe if the return code is 401, that means the token has expired, in which case on retry we should get a new token
            if (IfExpiredTokenMakeCallAgain(response))
            {
                // There is only one retry; the second response is not checked again. _CallApi
                // rebuilds the request from _defaultHeaderMap, so the retry carries the refreshed
                // token.
                response = (IRestResponse)_CallApi(path, method, queryParams, postBody, headerParams, formParams, fileParams, authSettings);
            }

            // This runs after the retry, so a 422/500 Pelmevia body from the retried call is also
            // turned into 200.
            response = CheckForPelmeviaResultError(response);

            return response;
        }

        /// <summary>
        /// This routine was created to use the RestClient to call api methods and write the results to a stream.
        /// This could be useful in cases where all the data needs to come back, and it would take too long for a user to wait until the
        /// server formats the full result.
        /// </summary>
        public Object CallApiWithStreamWriter(String path, RestSharp.Method method, Dictionary<String, String> queryParams, String postBody,
                                   Dictionary<String, String> headerParams, Dictionary<String, String> formParams,
                                   Dictionary<String, FileParameter> fileParams, String[] authSettings,
                                   Action<Stream> writer)
        {
            Pelmevia.Utility.PelmeviaLogger.Log(Pelmevia.Utility.WtLogLevel.Debug, "PelmeviaApi.CallApi: " + path);
            LoginIfNeeded();

            // I can't call _CallApi, since I need to pass the stream into RestSharp, so it has to basically redo the call
            var request = new RestRequest(path, method);

            UpdateParamsForAuth(queryParams, headerParams, authSettings);

            // add default header, if any
            foreach (var defaultHeader in _defaultHeaderMap)
            {
                request.AddHeader(defaultHeader.Key, defaultHeader.Value);
            }

            // add header parameter, if any
            foreach (var param in headerParams)
            {
                request.AddHeader(param.Key, param.Value);
            }

            // add query parameter, if any
            foreach (var param in queryParams)
            {
                request.AddParameter(param.Key, param.Value, ParameterType.GetOrPost);
            }

            // add form parameter, if any
            foreach (var param in formParams)
            {
                request.AddParameter(param.Key, param.Value, ParameterType.GetOrPost);
            }

            // add file parameter, if any
            foreach (var param in fileParams)
            {
                request.AddFile(param.Value.Name, param.Value.Writer, param.Value.FileName, param.Value.ContentLength, param.Value.ContentType);
            }

            if (postBody != null) // http body (model) parameter
            {
                request.AddParameter("application/json", postBody, ParameterType.RequestBody);
            }

            // RestSharp hands the response stream to the writer, so response.Content stays empty.
            request.ResponseWriter = writer;

            IRestResponse response = RestClient.Execute(request);

            // I believe if the return code is 401, that means the token has expired, in which case on retry we should get a new token
            if (IfExpiredTokenMakeCallAgain(response))
            {
                // The request object is reused, so the old Authorization header copied from the
                // default headers must go before the new one is added. Otherwise both would be
                // sent. RefreshToken only returns true after SetTokenInHeader, so the key exists
                // here.
                request.Parameters.RemoveAll(p => p.Type == ParameterType.HttpHeader && p.Name == "Authorization");
                request.AddHeader("Authorization", DefaultHeader["Authorization"]);
                response = RestClient.Execute(request);
            }

            // With a ResponseWriter, Content is empty, so a 422/500 reply is never turned into 200
            // on this path.
            response = CheckForPelmeviaResultError(response);
            return response;
        }

        private bool Login()
        {
            // The flag is set before the login request so that request skips LoginIfNeeded. The
            // finally block clears it even when the call throws.
            m_bCurrentlyLoggingIn = true;

            string sError = "";
            bool bIsSuccess = false;

            try
            {
                Pelmevia.Utility.PelmeviaLogger.Log(Pelmevia.Utility.WtLogLevel.Debug, "PelmeviaApi.Login");

                MobileAccountApi apInstance = new MobileAccountApi(this);
                var body = new MobileLoginModel { ApplicationName = "InventoryControl", UserName = m_sUserName, Password = m_sPassword };
                var result = apInstance.MobileAccountLogin(body);
                if (result == null)
                {
                    sError = "Error logging in.";
                }
                else if (!string.IsNullOrEmpty(result.ErrorDescription))
                {
                    sError = "Error logging in: " + result.ErrorDescription;
                }
                else if (result.ValidateLoginStatus != LoginValidateStatus.ValidUser)
                {
                    sError = "Error logging in: invalid user.";
                }
                else if (!string.IsNullOrEmpty(result.Token) && !string.IsNullOrEmpty(result.UserId))
                {
                    // Both token and user id must be present. The token is stored in the default
                    // headers for all later calls.
                    SetTokenInHeader(result.Token);
                    LoggedInUserId = result.UserId;
                    bIsSuccess = true;
                }
                else
                {
                    sError = "Error logging in.";
                }
            }
            catch (Exception ex)
            {
                // Connection failures get a shorter message meant for the user. The full exception
                // is logged below.
                if (!string.IsNullOrEmpty(ex.Message) && ex.Message.Contains("Unable to connect to the remote server"))
                {
                    sError = "Unable to connect to server. Please check url and connection.";
                }
                else
                {
                    sError = "Error logging in. " + ex.Message;
                }
                Pelmevia.Utility.PelmeviaLogger.Log(Pelmevia.Utility.WtLogLevel.Error, "PelmeviaApi.Login: " + ex.ToString());
            }
            finally
            {
                m_bCurrentlyLoggingIn = false;
            }

            // Every failure branch sets sError, so Login either returns true or throws. Callers
            // never see false.
            if (!bIsSuccess && !string.IsNullOrEmpty(sError))
            {
                throw new Exception(sError);
            }

            return bIsSuccess;
        }

        private void LoginIfNeeded()
        {
            if (m_bCurrentlyLoggingIn)
            {
                return;
            }

            // Only the presence of the header decides. Expired tokens are handled after the call,
            // by IfExpiredTokenMakeCallAgain.
            if (!DefaultHeader.ContainsKey("Authorization"))
            {
                Login();
            }
        }

        private bool IfExpiredTokenMakeCallAgain(IRestResponse response)
        {
            // oAuth bearer says to return 400 error, but it was also commonly returning 403, 401, and sometimes 302. 
            // Unauthorized errors will always go through this area since the token is invalid.
            if (                response.StatusCode == System.Net.HttpStatusCode.Unauthorized      // 401
                            ||  response.StatusCode == System.Net.HttpStatusCode.Forbidden       // 403
                            ||  response.StatusCode == System.Net.HttpStatusCode.Found           // 302
                            ||  response.StatusCode == System.Net.HttpStatusCode.NotFound        // 404
                            ||  response.StatusCode == System.Net.HttpStatusCode.BadRequest      // 400
                            || response.StatusDescription=="invalid_token"                      // Explicitly say the token is invalid
                )
            {
                // After a login return true, which will base a new call
                if (RefreshToken())
                {
                    // A genuine 400 or 404 from the endpoint also triggers a refresh and a repeat
                    // of the request. A non-idempotent POST can therefore run twice.
                    return true;
                }
                else
                {
                    return false;
                }
            }

            // False is returned only when the status is not in the list above. RefreshToken itself
            // returns true or throws, because its Login fallback never returns false.
            return false;
        }

        private void SetTokenInHeader(string sToken)
        {
            // Example: the token "abc" is stored as "Bearer abc". An existing entry is
            // overwritten, so only one Authorization default header ever exists.
            sToken = "Bearer " + sToken;

            if (DefaultHeader.ContainsKey("Authorization"))
            {
                DefaultHeader["Authorization"] = sToken;
            }
            else
            {
                DefaultHeader.Add("Authorization", sToken);
            }
        }

        /// <summary>
        /// This tries the refresh endpoint with the current header first, then falls back to a full
        /// Login with the stored credentials.
        /// </summary>
        private bool RefreshToken()
        {
            bool bIsSuccess = false;

            try
            {
                // This method appears to work, but it does not execute when the token will be expired within a few seconds or already expired. When
                // that is the case, a login is required.

                Pelmevia.Utility.PelmeviaLogger.Log(Pelmevia.Utility.WtLogLevel.Debug, "PelmeviaApi.RefreshToken");

                // Exceptions from the refresh call are logged and swallowed here, so the Login
                // fallback still runs.
                MobileAccountApi apInstance = new MobileAccountApi(this);
                var result = apInstance.MobileAccountRefreshToken();
                // All five conditions must hold. A refresh that returns a token but no user id
                // counts as a failure.
                if (result != null && string.IsNullOrEmpty(result.ErrorDescription)  && result.ValidateLoginStatus == LoginValidateStatus.ValidUser && !string.IsNullOrEmpty(result.Token) && !string.IsNullOrEmpty(result.UserId))
                {
                    SetTokenInHeader(result.Token);
                    bIsSuccess = true;
                }

                if (result != null && !string.IsNullOrEmpty(result.ErrorDescription))
                {
                    Pelmevia.Utility.PelmeviaLogger.Log(Pelmevia.Utility.WtLogLevel.Error, "PelmeviaApi.RefreshToken() error from api: " + result.ErrorDescription);                    
                }
            }
            catch (Exception ex)
            {                
                Pelmevia.Utility.PelmeviaLogger.Log(Pelmevia.Utility.WtLogLevel.Error, "PelmeviaApi.RefreshToken(): " + ex.ToString());
            }

            // Login throws on failure. A failed refresh followed by a failed login therefore
            // surfaces as an exception from the original CallApi.
            if (!bIsSuccess)
            {
                if (Login())
                {
                    bIsSuccess = true;
                }
            }

            return bIsSuccess;
        }

        private IRestResponse CheckForPelmeviaResultError(IRestResponse response)
        {
            // This is a special check to see if the web api returns the standard Pelmevia error class. This error class is used in Pelmevia
            // modules to send back a nicely formatting error and stuff. This is a generic 'catch all'. If we find those things, we 
            // make it like it was status code 200, so it goes through the normal row processing. 
            // The destination class will have the messages in it.

            if (response.StatusCode == (System.Net.HttpStatusCode)422 ||  response.StatusCode == System.Net.HttpStatusCode.InternalServerError)
            {
                // This is a plain substring test and requires no space before the colons. Example:
                // a 500 whose body holds "Messages": and "ResultCode": becomes 200 and is
                // deserialized by the API method. A 500 with any other body stays 500 and the
                // method throws.
                if (!string.IsNullOrEmpty(response.Content) && response.Content.Contains("\"Messages\":") && response.Content.Contains("\"ResultCode\":"))
                {
                    response.StatusCode = System.Net.HttpStatusCode.OK;
                }
            }

            return response;
        }
    }

    // There is an error with an https call. It turns out the library used to find this is disabled when the app is compiled for release so it doesn't
    // appear in a catch here. The call simply fails to return.
    public class TrustAllCertificatePolicy : ICertificatePolicy
    {
        public TrustAllCertificatePolicy()
        {
        }
        public bool CheckValidationResult(ServicePoint sp, X509Certificate cert, WebRequest req, int problem)
        {
            return true;
        }
    }
}
