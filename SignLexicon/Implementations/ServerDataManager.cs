namespace SignLexicon.Implementations
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Net;
    using System.Net.Http;
    using System.Threading.Tasks;
    using Newtonsoft.Json;
    using SignLexicon.Implementations.Utilities;
    using SignLexicon.Interfaces;
    using SignLexicon.Models;
    using SignLexicon.Models.Wrappers;

    /// <summary>
    /// Represents the concrete implementation of the server data manager that implements the IServerDataManager interface.
    /// </summary>
    /// <seealso cref="SignLexicon.Interfaces.IServerDataManager" />
    public sealed class ServerDataManager : IServerDataManager
    {
        /// <summary>
        /// The environment variable that holds the address of the endpoints document.
        /// </summary>
        private const string EndpointsVariable = "SIGNLEXICON_ENDPOINTS";

        /// <summary>
        /// One client for every call, as HttpClient is meant to be reused.
        /// </summary>
        private static readonly HttpClient Client = new HttpClient();

        /// <summary>
        /// Where downloaded videos are kept and looked up.
        /// </summary>
        private readonly ILocalDataManager _localDataManager;

        /// <summary>
        /// The endpoints, with absolute addresses, once loaded.
        /// </summary>
        private DataEndpoints _endpoints;

        /// <summary>
        /// The data, with absolute video addresses, once loaded.
        /// </summary>
        private Data _data;

        /// <summary>
        /// Initializes a new instance of the <see cref="ServerDataManager"/> class.
        /// </summary>
        /// <param name="localDataManager">The local data manager that stores the videos.</param>
        public ServerDataManager(ILocalDataManager localDataManager)
        {
            _localDataManager = localDataManager;
        }

        /// <inheritdoc />
        public List<Video> CachedVideos => _data?.Videos ?? new List<Video>();

        /// <inheritdoc />
        public Task<ServerResponse<DataEndpoints>> GetDataEndpointsAsync() => RunAsync(async () =>
        {
            // An unset variable makes new Uri throw ArgumentNullException.
            var address = new Uri(Environment.GetEnvironmentVariable(EndpointsVariable));
            DataEndpoints endpoints = await GetJsonAsync<DataEndpoints>(address);

            // Relative endpoints are resolved against the endpoints document's own address.
            _endpoints = new DataEndpoints(
                new Uri(address, endpoints.VideosEndpoint).AbsoluteUri,
                new Uri(address, endpoints.DialoguesEndpoint).AbsoluteUri,
                new Uri(address, endpoints.DidacticUnitsEndpoint).AbsoluteUri);
            return _endpoints;
        });

        /// <inheritdoc />
        public Task<ServerResponse<Data>> GetDataAsync() => RunAsync(async () =>
        {
            // Once loaded, the data is kept and every later call answers from it.
            if (_data != null) return _data;
            if (_endpoints == null) throw new ArgumentNullException(nameof(_endpoints));

            var videosAddress = new Uri(_endpoints.VideosEndpoint);
            List<Video> videos = await GetJsonAsync<List<Video>>(videosAddress);
            List<VideoGroup> didacticUnits = await GetJsonAsync<List<VideoGroup>>(new Uri(_endpoints.DidacticUnitsEndpoint));
            List<VideoGroup> dialogues = await GetJsonAsync<List<VideoGroup>>(new Uri(_endpoints.DialoguesEndpoint));

            // Video paths are stored as absolute addresses, resolved against the videos document.
            foreach (Video video in videos)
            {
                video.LISPath = new Uri(videosAddress, video.LISPath).AbsoluteUri;
                video.ASLPath = new Uri(videosAddress, video.ASLPath).AbsoluteUri;
            }

            _data = new Data(videos, didacticUnits, dialogues);
            return _data;
        });

        /// <inheritdoc />
        public Task<ServerResponse<VideosWrapper>> DownloadVideosAsync(Video video) => RunAsync(async () =>
        {
            if (video == null) throw new ArgumentNullException(nameof(video));

            string lisPath = await GetLocalVideoAsync(video.LISPath);
            string aslPath = await GetLocalVideoAsync(video.ASLPath);
            return new VideosWrapper(new VideoWrapper(lisPath, video.CurrentName, "LIS"), new VideoWrapper(aslPath, video.CurrentName, "ASL"));
        });

        /// <summary>
        /// Runs a call and turns its result, or how it failed, into a server response.
        /// </summary>
        private static async Task<ServerResponse<T>> RunAsync<T>(Func<Task<T>> call)
        {
            try
            {
                return new ServerResponse<T>(await call());
            }
            catch (StatusCodeException e)
            {
                return new ServerResponse<T>(new ServerResponseStatus(e.StatusCode));
            }
            catch (ArgumentNullException)
            {
                return new ServerResponse<T>(new ServerResponseStatus(Exceptions.ARGUMENT_NULL_EXCEPTION));
            }
            catch (Exception)
            {
                return new ServerResponse<T>(new ServerResponseStatus(Exceptions.GENERIC_EXCEPTION));
            }
        }

        /// <summary>
        /// Sends a GET request; a reply with a non-success status throws a <see cref="StatusCodeException"/>.
        /// </summary>
        private static async Task<HttpResponseMessage> GetAsync(Uri address)
        {
            HttpResponseMessage response = await Client.GetAsync(address);
            if (response.IsSuccessStatusCode) return response;

            using (response) throw new StatusCodeException(response.StatusCode);
        }

        /// <summary>
        /// Gets a JSON document and deserializes it.
        /// </summary>
        private static async Task<T> GetJsonAsync<T>(Uri address)
        {
            using (HttpResponseMessage response = await GetAsync(address))
            {
                return JsonConvert.DeserializeObject<T>(await response.Content.ReadAsStringAsync());
            }
        }

        /// <summary>
        /// Gets the local path of a video, downloading and saving it first when there is no local copy.
        /// </summary>
        private async Task<string> GetLocalVideoAsync(string path)
        {
            var address = new Uri(path);
            string fileName = Path.GetFileName(address.LocalPath);

            string localPath = _localDataManager.GetVideo(fileName);
            if (localPath != null) return localPath;

            using (HttpResponseMessage response = await GetAsync(address))
            using (Stream stream = await response.Content.ReadAsStreamAsync())
            {
                // The local data manager answers null when it could not save the file.
                return await _localDataManager.SaveVideoAsync(fileName, stream) ?? throw new IOException(fileName);
            }
        }

        /// <summary>
        /// Carries a non-success status code from a reply to the response mapping.
        /// </summary>
        private sealed class StatusCodeException : Exception
        {
            public HttpStatusCode StatusCode { get; }

            public StatusCodeException(HttpStatusCode statusCode) => StatusCode = statusCode;
        }
    }
}
