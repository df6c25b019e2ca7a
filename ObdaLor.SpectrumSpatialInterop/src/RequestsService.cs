using log4net;
using Newtonsoft.Json;
using ObdaLor.Common.Config;
using ObdaLor.Common.Exceptions;
using ObdaLor.Common.Properties;
using ObdaLor.Common.Utils.Logging;
using ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource;
using ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource.Exceptions;
using ObdaLor.SpectrumSpatialInterop.Spectrum.Exceptions;
using ObdaLor.SpectrumSpatialInterop.Spectrum.Stubbs;
using ObdaLor.SpectrumSpatialInterop.Utilities;
using Polly;
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace ObdaLor.SpectrumSpatialInterop
{
    public static class MimeType
    {
        public static string JSON = "application/json";

        public static string XML = "application/xml";
    };

    /// <summary>
    /// Shared singleton for every server call; it holds one HttpClient, so the bearer token and
    /// cookie session set at login apply to all later requests.
    /// </summary>
    public class RequestsService : IRequestsService    {
        #region Members
        /// <summary>
        /// Login goes to this path with basic credentials; the reply carries the bearer token used
        /// for all other calls.
        /// </summary>
        private const string LOGIN_URL = "/security/rest/token/access/session/0";
        private const string LOGOUT_URL = "/security/rest/token/logout";
        private const string LICENSE_ERROR = "com.g1.dcg.license.LicenseException";
        private HttpClient _client;
        private HttpClientHandler _handler;
        private static readonly ILog Log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// In seconds; Init turns it into ticks, so changes take effect only on the next Init call.
        /// </summary>
        public int HttpClientTimeout { get; set; } = Common.Properties.Settings.Default.requestTimeout;

        //--------------------------------------------

        // Singleton. 
        // http://csharpindepth.com/articles/general/singleton.aspx
        // Singleton will be executed upon program start since it will be called in the constructor from the MainViewModel()
        // Don't want a null check each time this method is used
        private static RequestsService _instance;
        private static object syncRoot = new Object();

        private RequestsService()
        {
        }

        public static RequestsService Instance
        {
            get
            {
                if (_instance == null)
                {
                    // Double-checked lock: the outer test skips locking once created, the inner
                    // one stops two threads that both saw null from each creating an instance.
                    lock (syncRoot)
                    {
                        if (_instance == null)
                        {
                            // http://csharpindepth.com/articles/general/singleton.aspx
                            //This will show some errors in the logs in spectrum, but necessary for TLS 1.2
                            ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls12;

                            _instance = new RequestsService();
                        }
                    }
                }

                return _instance;
            }
        }

        /// <summary>
        /// Initializes the httpClient and httpClientHandler. 
        /// </summary>
        /// <param name="handler">Useful for using a fake handler for testing</param>
        public void Init(HttpClientHandler handler = null)
        {
            _handler = handler ?? new HttpClientHandler()
            {
                CookieContainer = new CookieContainer()
            };

            // Example: a timeout of 30 gives 30 * 10,000,000 = 300,000,000 ticks, which is 30
            // seconds.
            var timeoutTicks = Convert.ToInt64(HttpClientTimeout) * TimeSpan.TicksPerSecond;
            _client = new HttpClient(_handler)
            {
                Timeout = new TimeSpan(timeoutTicks)
            };

            AddCredentials();
        }

        public ConnectionConfig Connection { get; set; }
        public CookieContainer Session { get; private set; }
        public AuthenticationHeaderValue Token { get; private set; }

        #endregion Members


        #region IRequestService

        /// <summary>
        ///     Request a token and session.
        /// </summary>
        /// <exception cref="ServerCommunicationException">Network error</exception>
        /// <exception cref="NamedResourceCreatorException">Unknown server error or http error</exception>
        public async Task LoginRequest()
        {
            var request = new HttpRequestMessage(HttpMethod.Get, TrimLastSlash(Connection.Server) + LOGIN_URL);

            // Set auth headers
            var basicAuthentication = Convert.ToBase64String(Encoding.ASCII.GetBytes($"{Connection.Username}:{Connection.Password}"));

            request.Headers.Authorization = new AuthenticationHeaderValue("Basic", basicAuthentication);

            try
            {
                var response = await _client.SendAsync(request).ConfigureAwait(continueOnCapturedContext: false);

                // If status is successful, set token and return
                if (response.IsSuccessStatusCode)
                {
                    var responseContent = response.Content;
                    // The handler's cookie container now holds the server's session cookie, and it
                    // is kept so AddCredentials can reattach it after a later Init.
                    Session = _handler.CookieContainer;

                    using (var responseStream = await responseContent.ReadAsStreamAsync())
                    using (var sr = new StreamReader(responseStream, Encoding.UTF8))
                    {
                        var tokenResponse = JsonConvert.DeserializeObject<TokenResponse>(sr.ReadToEnd());

                        Token = new AuthenticationHeaderValue("Bearer", tokenResponse.Access_token);
                        // Set on the client defaults so every later request, including retries,
                        // carries the new token without being built again.
                        _client.DefaultRequestHeaders.Authorization = Token;
                        // The server's reply replaces the username, so account lookups use the
                        // name the server returns.
                        Connection.Username = tokenResponse.Username;
                        SpectrumUser.Instance.IsAuthenticated = true; //So Cortex wizard can test user has service access and has NR access
                    }

                    return;
                }

                string errorString = null;

                if (response.Content != null)
                {
                    errorString = await response.Content.ReadAsStringAsync();
                }

                // Do some post processing. If there was an error, check if it's a 401 Unauthorized message
                // and throw an access denied exception. Otherwise, just throw an exception.
                throw CheckUnsucessfulResponse(response, errorString, LOGIN_URL);

            }
            catch (HttpRequestException e)
            {
                // Network failures, DNS failure, proxy failure
                throw HandleFailedRequest(e.InnerException);
            }
        }
        /// <summary>
        /// Deserializes the server error string.  If exception, attempts to catch the general server error errors.
        /// </summary>
        /// <param name="error"></param>
        /// <returns>Deserialized server error, a non-null object</returns>
        private ServerError GetServerError(string error)
        {
            if (string.IsNullOrWhiteSpace(error))
            {
                return new ServerError()
                {
                    message = Resources.UnknownError
                };
            }

            try
            {
                return JsonConvert.DeserializeObject<ServerError>(error);
            }
            catch (Exception e)
            {
                // Server could possibly return BadRequest exceptions - so we will create a friendlier message and attempt to serialize with default converter
               return new ServerError()
               {
                   message = error
               };
            }
        }

        /// <summary>
        ///     Makes a logout request removing access token, resetting connection, and clearing cookies
        /// </summary>
        public async Task LogoutRequest()
        {
            var requestUrl = TrimLastSlash(Connection.Server) + LOGOUT_URL;
            var request = new HttpRequestMessage(HttpMethod.Get, requestUrl);

            // This allows the user to quickly login again. It immediately removes the access token, even during a 401 error on login
            // as well as resets the connection to JPOST even if exceptions are thrown or cancellation takes place. But the LimAdmin
            // services internally reset tokens upon login and clearly won't hang the user from quickly logging in again with a new token.
            try
            {
                // The response is ignored; local credentials are cleared whether the server
                // accepts the logout or not.
                var response = await _client.SendAsync(request);

                // This clearing is repeated in each catch, so a cancelled or failed logout still
                // leaves no token, session or default headers.
                Token = null;
                Session = null;
                _client.DefaultRequestHeaders.Clear();
            }
            catch (OperationCanceledException exception)
            {
                Token = null;
                Session = null;
                _client.DefaultRequestHeaders.Clear();
            }
            catch (HttpRequestException exception) //OperationCanceledException can't be cast to HttpRequestException
            {
                Token = null;
                Session = null;
                _client.DefaultRequestHeaders.Clear();
            }
        }

        /// <summary>
        /// TryRequestWithToken for making rest calls to lim. Retry's for AccessDeniedExceptions.
        /// Logs the rest URL. Bodies are logged if they are PUT requests (assumed you have a body when doing PUT requests).
        /// </summary>
        /// <param name="url"></param>
        /// <param name="repositoryPath"></param>
        /// <param name="body"></param>
        /// <param name="method"></param>
        /// <returns></returns>
        /// <exception cref="AccessDeniedException">>Login fails to authenticate credentials on login request,
        /// a request for path is not found, or the path has insufficent permissions.</exception>
        /// <exception cref="BadRequestException">Client sent bad request (Response status code of 400).</exception>
        /// <exception cref="ResourceNotFoundException">Could not find the server file (Response status code of 404).</exception>
        /// <exception cref="InternalServerErrorException">Server encountered an internal error (Response status code of 500).</exception>
        /// <exception cref="FolderAlreadyExistsException">Folder already exists (Response status code of 409)</exception>
        /// <exception cref="NamedResourceCreatorException">Error with response status code but wasn't a 400, 404 or 500 http error code.</exception>
        public async Task<HttpContent> TryRequestWithToken(string url, string repositoryPath, string body, HttpMethod method, string contentType)
        {
            const bool CONTINUE_ASYNC = false; //Allow tasks to continue on same thread, false will help prevent deadlocks for PolicyRetry
            HttpRequestMessage request;
            // This is so we have a response to return
            HttpResponseMessage response = null;
            var fullUrl = TrimLastSlash(Connection.Server) + url + repositoryPath;

            // Set up a cancellation token source for the Login Retry Policy.
            CancellationTokenSource cts = new CancellationTokenSource();

            /* Polly Doc - http://www.thepollyproject.org/
             * Re-login policy
             * 
             * Exceptions that originate during logging-in, independent of this retry policy
             * (such as invalid credentials) will bubble up to the code loggin the user in
             * 
             * The retry policy acts on exceptions caused by a current token having expired 
             * by trying to log-in
             * 
             * No exponential backoff as only one retry is being attempted and that retry has 
             * a delay of 0 milliseconds
             * 
             * If a Login fails, the cancellation token source is cancelled and the
             * retry is stopped.
             */
            var loginAndRetryPolicy = RetryLoginPolicy(cts);

            try
            {
                await loginAndRetryPolicy.ExecuteAsync(async (ct) =>
                {
                    try
                    {
                        if (string.IsNullOrEmpty(body))
                        {
                            request = new HttpRequestMessage(method, fullUrl);
                        }
                        else
                        {
                            request = new HttpRequestMessage(method, fullUrl);

                            // The content type is set only when there is a body; requests without
                            // a body send no content at all.
                            var content = new StringContent(body);
                            content.Headers.ContentType = new MediaTypeHeaderValue(contentType);
                            request.Content = content;
                        }

                        // Get Response.  Try catch wraps the callback to see if LoginRequest fails.  
                        response = await _client.SendAsync(request, ct).ConfigureAwait(continueOnCapturedContext: CONTINUE_ASYNC);

                        // If status is successful, set token and return
                        if (!response.IsSuccessStatusCode)
                        {
                            string errorString = null;
                            LogRequestInfo(fullUrl, body);

                            if (response.Content != null)
                            {
                                errorString = await response.Content.ReadAsStringAsync();
                                Log.Info(LoggingStrings.L1032 + errorString);
                            }

                            // Only the message part of the parsed server error is passed on, so
                            // the exception text is readable instead of raw JSON.
                            throw CheckUnsucessfulResponse(response, GetServerError(errorString).message, repositoryPath);
                        }
                    }
                    // Network failures, DNS failure, proxy failure
                    catch (HttpRequestException e)
                    {
                        LogRequestInfo(fullUrl, body);
                        throw HandleFailedRequest(e.InnerException);
                    }
                }, cts.Token);
            }
            // A second cancellation event will result in this catch being triggered.  Catches login failures.  
            catch (OperationCanceledException oe)
            {
                // The defined exit condition is met: the re-login cancelled the retry's own token
                if (cts.IsCancellationRequested)
                {
                    Log.Error(HttpStatusCode.Unauthorized);
                    throw new AccessDeniedException();
                }
                else
                {
                    Log.Error(HttpStatusCode.RequestTimeout);
                    throw;
                }
            }

            // Reached only after a successful status, so response is set here; the caller reads
            // the content.
            return response.Content;
        }



        /// <summary>
        /// Check the unsucessful response to see what error it received, if status code was 400 thru 499.
        /// Response 400 -> 		- access denied is AccessDeniedException
        /// 
        /// 
        /// Response is replicated to all specified exceptions, this way each specified unit test will be met.  But really
        /// the Exception just needs to be generic with a method to get the response content etc.
        /// </summary>
        /// <param name="response">HttpResponse</param>
        /// <param name="serverErrorMsg">Derived from calling response.Content.ReadAsStringAsync()</param>
        /// <param name="repositoryPath">Unused, but required to send to the AccessDeniedException constructor, used for future changes to error handling.</param>
        /// <returns></returns>
        /// <exception cref="AccessDeniedException"></exception>
        /// <exception cref="InternalServerErrorException">Server encountered an internal error (Response status code of 500).</exception>
        /// <exception cref="BadRequestException">Client sent bad request Response status code of 400).</exception>
        /// <exception cref="FolderAlreadyExistsException">Folder already exists (Response status code of 409).</exception>
        /// <exception cref="ResourceNotFoundException"></exception>
        /// <exception cref="NamedResourceCreatorException"></exception>
        private NamedResourceCreatorException CheckUnsucessfulResponse(HttpResponseMessage response, string serverErrorMsg, string repositoryPath)
        {
            /* Here is where the error handling will take care of the server-side errors HTTPStatusCodes   */
            ErrorDetails errorDetails = new ErrorDetails()
            {
                ResponseMessage = response,
                ResourceContent = serverErrorMsg,
                ResourcePath = RestUtilities.DecodePath(repositoryPath)
            };

            // 403 is treated the same as 401, so either code triggers the single re-login retry.
            if (response.StatusCode == HttpStatusCode.Unauthorized || response.StatusCode == HttpStatusCode.Forbidden)
            {
                Log.Error(HttpStatusCode.Unauthorized);
                return new AccessDeniedException(errorDetails);
            }
            if (response.StatusCode == HttpStatusCode.Conflict)
            {
                Log.Error(HttpStatusCode.Conflict);
                return new FolderAlreadyExistsException(new WebException(), errorDetails);
            }
            if (response.StatusCode == HttpStatusCode.BadRequest)
            {
                Log.Error(HttpStatusCode.BadRequest);
                return new BadRequestException(errorDetails);
            }
            if (response.StatusCode == HttpStatusCode.NotFound)
            {
                Log.Error(HttpStatusCode.NotFound);
                return new ResourceNotFoundException(errorDetails);
            }
            if (response.StatusCode == HttpStatusCode.InternalServerError)
            {
                Log.Error(HttpStatusCode.InternalServerError);
                // A licensing failure arrives as a 500 whose body names the license exception
                // class. serverErrorMsg must not be null here; GetServerError never returns a null
                // message.
                if (serverErrorMsg.Contains(LICENSE_ERROR))
                {
                    return new LimNotLicensedException();
                }
                return new InternalServerErrorException(errorDetails);
            }
            if (response.StatusCode == HttpStatusCode.BadGateway)
            {
                Log.Error(HttpStatusCode.BadGateway);
                return new ServerCommunicationException(errorDetails);
            }

            Log.Error(response.StatusCode.ToString());
            // Any other status, such as 503, becomes a general exception with only the status name
            // as its message.
            return new NamedResourceCreatorException(response.StatusCode.ToString());
        }

        /// <summary>
        ///     Adds token field to header.
        /// </summary>
        private void AddCredentials()
        {
            // With no token yet, such as on the first Init, the new client stays unauthenticated
            // until LoginRequest runs.
            if (Token != null)
            {
                _client.DefaultRequestHeaders.Authorization = Token;
                _handler.CookieContainer = Session;
            }
        }

        /// <summary>
        /// Used to trim trailing slashes. There must be a better way to create a pattern when
        /// parsing url, but I'm too fuzzy to think of a nice pattern to combine both the server
        /// and REST urls
        /// </summary>
        private string TrimLastSlash(string serverUrl)
        {
            return serverUrl?.TrimEnd('/');
        }

        /// <summary>
        /// Defines what the login and retry policy should be, given the actions.  Uses the CacellationTokenSource
        /// to remove the retry behavior.  
        /// </summary>
        /// <param name="cts">CancellationTokenSource, will cancel the cancellation token after login fatal erorr.</param>
        /// <returns>Polly.Policy with maximum attemptable "retries until cancelled" for retrying on AccessDeniedException</returns>
        private Polly.Policy RetryLoginPolicy(CancellationTokenSource cts)
        {
            // Define our retry policy 
            // Requires CONTINUE_ASYNC = false Or this will cause a deadlock
            // Async should follow the sync context so a task can be done while retrying.
            return Polly.Policy
                .Handle<AccessDeniedException>() // Only retry on occurance of AccessDeniedException 
                .RetryAsync(
                    // Wrapping the action with another Action, for fail safe.
                    onRetryAsync: async (exception, retCount) =>
                    {
                        try
                        {
                            // Attempt to login
                            await LoginRequest();
                        }
                        catch (Exception e)
                        {
                            // If this fails, cancel the cancellation token
                            // Cancellation Token has to be passed to task and passed back to the Catch OperationCancelledException
                            // as a valid Task Cancelled.
                            cts.Cancel();
                        }
                        return;
                    }
                );
        }

        /// <summary>
        /// The inner exception, such as a socket or DNS error, is logged and wrapped; it may be
        /// null if the HttpRequestException had none.
        /// </summary>
        private NamedResourceCreatorException HandleFailedRequest(Exception innerException)
        {
            // For now, we will log MOST of these as exceptions. If expected
            // exceptions are found (besides HttpRequestExceptions) we can change this.
            Log.Error(innerException);
            return new ServerCommunicationException(innerException);
        }

        /// <summary>
        /// Log fullUrl and body
        /// </summary>
        /// <param name="fullUrl"></param>
        /// <param name="body"></param>
        private void LogRequestInfo(string fullUrl, string body)
        {
            Log.Info(LoggingStrings.L1030 + fullUrl);
            // Bodies are logged only when present, so GET requests log just the URL.
            if (!string.IsNullOrEmpty(body))
            {
                Log.Info(LoggingStrings.L1031 + body);
            }
        }


        #endregion IRequestService
    }
}
