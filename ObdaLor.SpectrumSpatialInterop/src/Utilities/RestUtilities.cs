using Newtonsoft.Json;
using ObdaLor.Common.Exceptions;
using ObdaLor.Common.Properties;
using System;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using System.Web;

namespace ObdaLor.SpectrumSpatialInterop.Utilities
{
    public sealed class RestUtilities
    {
        private IRequestsService _requestsService;
        public RestUtilities(IRequestsService requestsService)
        {
            _requestsService = requestsService;
        }

        /// <summary>
        /// Get the rest JSON content.
        /// </summary>
        /// <exception cref="ServerCommunicationException">
        ///     Network or timeout errors.
        ///     See IRequestsService.TryRequestWithToken
        /// </exception>
        /// <exception cref="ResourceNotFoundException">
        ///     Could not find the server file.
        ///     See IRequestsService.TryRequestWithToken
        /// </exception>
        public async Task<HttpContent> ExecuteServerRequest(string restUrl, string repositoryPath)
        {
            return await _requestsService.TryRequestWithToken(
                restUrl, 
                repositoryPath, 
                string.Empty, 
                HttpMethod.Get, 
                MimeType.JSON);
        }

        /// <summary>
        /// Modify the rest using a POST, PUT, or DELETE request based on the content.
        /// </summary>
        /// <exception cref="ServerCommunicationException">
        ///     Network or timeout errors.
        ///     See IRequestsService.TryRequestWithToken
        /// </exception>
        /// <exception cref="ResourceNotFoundException">
        ///     Could not find the server file.
        ///     See IRequestsService.TryRequestWithToken
        /// </exception>
        public async Task<HttpContent> ExecuteServerRequest(string restUrl, string repositoryPath, string body, HttpMethod httpMethod)
        {
            return await _requestsService.TryRequestWithToken(
                restUrl, 
                repositoryPath, 
                body, 
                httpMethod,
                MimeType.JSON);
        }

        /// <summary>
        /// Serializes the HttpContent from a response
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="res"></param>
        /// <returns></returns>
        public async Task<T> SerializeResponse<T>(Task<HttpContent> res)
        {
            try
            {
                // Awaiting the task inside the try lets request exceptions pass through unchanged,
                // like any deserialization error.
                using (var responseStream = await (await res).ReadAsStreamAsync())
                using (var sr = new StreamReader(responseStream, Encoding.UTF8))
                {
                    T parsedResponse = JsonConvert.DeserializeObject<T>(sr.ReadToEnd());
                    if (parsedResponse != null)
                    {
                        return parsedResponse;
                    }
                }
            }
            catch (NamedResourceCreatorException e)
            {
                throw;
            }
            catch (Exception errorMsg)
            {
                throw;
            }
            // Reached only when the JSON became null, for example a body of "null" or an empty
            // body.
            throw new NamedResourceCreatorException(Resources.SerializationError);
        }

        /// <summary>
        /// Escape path characters for a URL.
        /// </summary>
        /// <exception cref="NamedResourceCreatorException">The string was unable to be encoded to UTF-8 during the escape</exception>
        public static string EncodePath(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return "";
            }

            // Only outer whitespace is trimmed; leading or trailing slashes stay and give empty
            // segments.
            path = path.Trim();
            string[] splitPath = path.Split('/');
            for (int i = 0; i < splitPath.Length; i++)
            {
                try
                {
                    splitPath[i] = HttpUtility.UrlEncode(splitPath[i], Encoding.UTF8);

                    // HTTPUtility's encoding replaces spaces with "+".  Spaces are invalid characters
                    // for URLs so to make sure this is easier to handle, we must replace "+" with
                    // "%20" (what a space encodes to.)
                    splitPath[i] = splitPath[i].Replace("+", "%20");
                }
                catch (Exception e)
                {
                    throw new NamedResourceCreatorException(String.Format("Unable to escape path {0} to UTF-8", path), e);
                }
            }
            return String.Join("/", splitPath, 0, splitPath.Length);
        }

        /// <summary>
        /// Just like EncodePath, but reverses the encoding.
        /// </summary>
        /// <exception cref="NamedResourceCreatorException">The UTF-8 encoding could not be unescaped</exception>
        public static string DecodePath(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return "";
            }

            path = path.Trim();
            string[] splitPath = path.Split('/');
            for (int i = 0; i < splitPath.Length; i++)
            {
                try
                {
                    // UrlDecode turns '+' into a space, which reverses EncodePath's output, since
                    // that writes spaces as "%20".
                    splitPath[i] = HttpUtility.UrlDecode(splitPath[i]);
                }
                catch (Exception e)
                {
                    throw new NamedResourceCreatorException(String.Format("Unable to unescape path {0} from UTF-8", path), e);
                }
            }
            return String.Join("/", splitPath, 0, splitPath.Length);
        }
    }
}
