// Stand-in for the tenant's InventoryCloud server: the HTTP side. HttpListener on http://127.0.0.1:<port>/, one
// handler per path under /mobile-api/ic/ (a method of this partial class marked [ServerPath]), bearer tokens, and
// the reply rules PelmeviaApiClient imposes (business errors as 422 PelmeviaResults, never 4xx on log-on).
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using IO.Swagger.Model;
using Newtonsoft.Json;

namespace InventoryCloudServer
{
    /// <summary>
    /// Marks a method of <see cref="Server"/> as the handler of a path under /mobile-api/ic/, e.g. "account/login".
    /// The method takes a <see cref="Call"/> and returns the reply: a model (sent as JSON) or a byte[] (sent raw).
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public class ServerPathAttribute : Attribute
    {
        /// <summary>Marks the handler of sPath (relative to /mobile-api/ic/).</summary>
        public ServerPathAttribute(string sPath)
        {
            Path = sPath;
        }

        /// <summary>The path relative to /mobile-api/ic/.</summary>
        public string Path { get; private set; }

        /// <summary>True when the call needs no bearer token (log-on and token refresh).</summary>
        public bool Anonymous { get; set; }
    }

    /// <summary>
    /// A business error: the call's changes are rolled back and the reply is HTTP 422 with a PelmeviaResult whose
    /// Messages hold the error(s).
    /// </summary>
    public class BusinessException : Exception
    {
        /// <summary>One error: its message, result code and, where the client reads one, the field name.</summary>
        public BusinessException(string sMessage, WtResultCode resultCode, string sFieldName = null) : base(sMessage)
        {
            Messages = new List<WtResult>
            {
                new WtResult { Message = sMessage, HttpStatusCode = Server.BusinessErrorStatus, ResultCode = resultCode, FieldName = sFieldName }
            };
        }

        /// <summary>Several errors at once (e.g. one per rejected row).</summary>
        public BusinessException(List<WtResult> messages) : base(messages.Count > 0 ? messages[0].Message : "")
        {
            Messages = messages;
        }

        /// <summary>The messages of the reply.</summary>
        public List<WtResult> Messages { get; private set; }
    }

    /// <summary>
    /// One HTTP call as a handler sees it.
    /// </summary>
    public class Call
    {
        readonly NameValueCollection m_query;

        /// <summary>Builds the call from its path, query string, body and bearer token.</summary>
        public Call(string sPath, NameValueCollection query, string sBody, string sToken)
        {
            Path = sPath;
            m_query = query;
            Body = sBody;
            Token = sToken;
        }

        /// <summary>The path relative to /mobile-api/ic/.</summary>
        public string Path { get; private set; }

        /// <summary>The request body (JSON for POST calls).</summary>
        public string Body { get; private set; }

        /// <summary>The bearer token sent (null when none).</summary>
        public string Token { get; private set; }

        /// <summary>The user id the token belongs to (null for anonymous calls).</summary>
        public string UserId { get; set; }

        /// <summary>The body as a model; an empty body gives a new, empty model.</summary>
        public T Read<T>() where T : new()
        {
            if (string.IsNullOrEmpty(Body))
            {
                return new T();
            }
            T value = JsonConvert.DeserializeObject<T>(Body);
            return value == null ? new T() : value;
        }

        /// <summary>A query parameter (null when absent).</summary>
        public string Query(string sName)
        {
            return m_query[sName];
        }

        /// <summary>A query parameter as an int (0 when absent or not a number).</summary>
        public int QueryInt(string sName)
        {
            int nValue;
            return int.TryParse(Query(sName), out nValue) ? nValue : 0;
        }
    }

    /// <summary>
    /// The stand-in InventoryCloud server: serves the paths the program's API classes call on
    /// http://127.0.0.1:&lt;port&gt;/, doing the work on a SQLite store in its data folder.
    /// </summary>
    public partial class Server
    {
        /// <summary>The path every call starts with.</summary>
        public const string ApiRoot = "/mobile-api/ic/";

        /// <summary>The HTTP status of business errors (the client turns it into a normal reply).</summary>
        public const int BusinessErrorStatus = 422;

        delegate object Handler(Call call);

        class Route
        {
            public Handler Handler;
            public bool Anonymous;
        }

        readonly Dictionary<string, Route> m_routes = new Dictionary<string, Route>(StringComparer.OrdinalIgnoreCase);
        readonly Store m_store;
        HttpListener m_listener;
        Thread m_thread;

        /// <summary>
        /// Opens (or creates and seeds) the store in sDataFolder and builds the table of handlers; call Start to serve.
        /// </summary>
        public Server(int nPort, string sDataFolder)
        {
            Port = nPort;
            DataFolder = sDataFolder;
            TokenMinutes = 60;
            Directory.CreateDirectory(sDataFolder);
            string sProgramFolder = Path.GetDirectoryName(new Uri(typeof(Server).Assembly.CodeBase).LocalPath);
            m_store = new Store(Path.Combine(sDataFolder, "InventoryCloudServer.db"), sProgramFolder, CreateChangeTriggers);

            foreach (MethodInfo method in typeof(Server).GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public))
            {
                foreach (ServerPathAttribute attribute in method.GetCustomAttributes(typeof(ServerPathAttribute), false))
                {
                    m_routes.Add(attribute.Path, new Route
                    {
                        Handler = (Handler)Delegate.CreateDelegate(typeof(Handler), this, method),
                        Anonymous = attribute.Anonymous
                    });
                }
            }
        }

        /// <summary>The port listened on.</summary>
        public int Port { get; private set; }

        /// <summary>The data folder: the store (InventoryCloudServer.db) and the app update (InventoryCloud.cab).</summary>
        public string DataFolder { get; private set; }

        /// <summary>The address to give the client (what the user types as Tenant Name).</summary>
        public string Url
        {
            get { return "http://127.0.0.1:" + Port; }
        }

        /// <summary>How long a token handed out by log-on or refresh stays valid, in minutes (default 60).</summary>
        public int TokenMinutes { get; set; }

        /// <summary>Where one line per call is written (null: nowhere).</summary>
        public TextWriter Log { get; set; }

        /// <summary>The app version the log-on gate accepts (setting supported_app_version).</summary>
        public string SupportedAppVersion
        {
            get { lock (m_store) { return m_store.GetSetting("supported_app_version"); } }
            set { lock (m_store) { m_store.SetSetting("supported_app_version", value); } }
        }

        /// <summary>The newest app version offered as an update (setting newest_app_version).</summary>
        public string NewestAppVersion
        {
            get { lock (m_store) { return m_store.GetSetting("newest_app_version"); } }
            set { lock (m_store) { m_store.SetSetting("newest_app_version", value); } }
        }

        /// <summary>Starts listening.</summary>
        public void Start()
        {
            m_listener = new HttpListener();
            m_listener.Prefixes.Add("http://127.0.0.1:" + Port + "/");
            m_listener.Start();
            m_thread = new Thread(Serve);
            m_thread.IsBackground = true;
            m_thread.Start();
        }

        /// <summary>Stops listening and closes the store.</summary>
        public void Stop()
        {
            if (m_listener != null)
            {
                m_listener.Close();
                m_thread.Join(5000);
                m_listener = null;
            }
            lock (m_store)
            {
                m_store.Dispose();
            }
        }

        /// <summary>Makes every token handed out so far expired (the next call with one gets 401).</summary>
        public void ExpireTokens()
        {
            lock (m_store)
            {
                m_store.Execute("UPDATE tokens SET expires_ticks = @p0", DateTime.UtcNow.Ticks);
            }
        }

        /// <summary>Runs a query on the server's store (tests read quantities and transaction rows with it).</summary>
        public List<Row> Query(string sSql, params object[] args)
        {
            lock (m_store)
            {
                return m_store.Query(sSql, args);
            }
        }

        /// <summary>The number of tokens handed out so far (log-ons and refreshes).</summary>
        public int TokensIssued
        {
            get { lock (m_store) { return m_store.ScalarInt("SELECT COUNT(*) FROM tokens"); } }
        }

        void Serve()
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = m_listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                try
                {
                    Handle(context);
                }
                catch (Exception ex)
                {
                    WriteLog("error answering " + context.Request.Url + ": " + ex.Message);
                }
            }
        }

        void Handle(HttpListenerContext context)
        {
            HttpListenerRequest request = context.Request;
            string sPath = request.Url.AbsolutePath;
            string sBody;
            using (StreamReader reader = new StreamReader(request.InputStream, Encoding.UTF8))
            {
                sBody = reader.ReadToEnd();
            }
            string sToken = null;
            string sAuthorization = request.Headers["Authorization"];
            if (sAuthorization != null && sAuthorization.StartsWith("Bearer ", StringComparison.OrdinalIgnoreCase))
            {
                sToken = sAuthorization.Substring(7).Trim();
            }

            int nStatus;
            object reply;
            Route route = null;
            string sRelative = sPath.StartsWith(ApiRoot, StringComparison.OrdinalIgnoreCase) ? sPath.Substring(ApiRoot.Length).TrimEnd('/') : null;
            if (sRelative == null || !m_routes.TryGetValue(sRelative, out route))
            {
                nStatus = 501;
                reply = ErrorReply(new List<WtResult> { new WtResult { Message = "The stand-in server does not serve " + sPath + ".", HttpStatusCode = 501, ResultCode = WtResultCode.RESOURCE_NOT_FOUND } });
            }
            else
            {
                Call call = new Call(sRelative, request.QueryString, sBody, sToken);
                lock (m_store)
                {
                    nStatus = 200;
                    try
                    {
                        m_store.Begin();
                        call.UserId = route.Anonymous ? null : UserOfToken(sToken);
                        if (!route.Anonymous && call.UserId == null)
                        {
                            nStatus = 401;
                            reply = ErrorReply(new List<WtResult> { new WtResult { Message = "Authorization has been denied for this request.", HttpStatusCode = 401, ResultCode = WtResultCode.TOKEN_INVALID } });
                        }
                        else
                        {
                            reply = route.Handler(call);
                        }
                        m_store.Commit();
                    }
                    catch (BusinessException ex)
                    {
                        m_store.Rollback();
                        nStatus = BusinessErrorStatus;
                        reply = ErrorReply(ex.Messages);
                    }
                    catch (Exception ex)
                    {
                        m_store.Rollback();
                        WriteLog(ex.ToString());
                        nStatus = 500;
                        reply = ErrorReply(new List<WtResult> { new WtResult { Message = ex.Message, HttpStatusCode = 500, ResultCode = WtResultCode.EXCEPTION_ERROR } });
                    }
                }
            }
            WriteLog(request.HttpMethod + " " + sPath + " -> " + nStatus);

            byte[] content;
            HttpListenerResponse response = context.Response;
            if (reply is byte[])
            {
                content = (byte[])reply;
                response.ContentType = "application/octet-stream";
            }
            else
            {
                content = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(reply));
                response.ContentType = "application/json; charset=utf-8";
            }
            response.StatusCode = nStatus;
            response.ContentLength64 = content.Length;
            response.OutputStream.Write(content, 0, content.Length);
            response.OutputStream.Close();
        }

        void WriteLog(string sLine)
        {
            TextWriter log = Log;
            if (log != null)
            {
                log.WriteLine(DateTime.Now.ToString("HH:mm:ss") + " " + sLine);
                log.Flush();
            }
        }

        /// <summary>The user id of a live token (null when unknown or expired).</summary>
        string UserOfToken(string sToken)
        {
            if (string.IsNullOrEmpty(sToken))
            {
                return null;
            }
            object userId = m_store.Scalar("SELECT user_id FROM tokens WHERE token = @p0 AND expires_ticks > @p1", sToken, DateTime.UtcNow.Ticks);
            return userId == null ? null : userId.ToString();
        }

        /// <summary>Hands out a new random token for a user, valid for TokenMinutes.</summary>
        string IssueToken(string sUserId)
        {
            string sToken = Guid.NewGuid().ToString("N") + Guid.NewGuid().ToString("N");
            m_store.Execute("INSERT INTO tokens (token, user_id, expires_ticks) VALUES (@p0, @p1, @p2)", sToken, sUserId, DateTime.UtcNow.AddMinutes(TokenMinutes).Ticks);
            return sToken;
        }

        /// <summary>
        /// A successful reply: a new T (a PelmeviaResultOf... wrapper) with Data set, Messages empty and HasError false.
        /// </summary>
        static T Reply<T>(object data) where T : new()
        {
            T result = new T();
            typeof(T).GetProperty("Data").SetValue(result, data, null);
            typeof(T).GetProperty("Messages").SetValue(result, new List<WtResult>(), null);
            typeof(T).GetProperty("HasError").SetValue(result, false, null);
            return result;
        }

        /// <summary>The body of an error reply: no Data, the messages, HasError true (the same shape as every wrapper).</summary>
        static PelmeviaResultOfString ErrorReply(List<WtResult> messages)
        {
            return new PelmeviaResultOfString { Data = null, Messages = messages, HasError = true, HasMessage = true };
        }
    }
}
