/*
 * Contract for server access that fetches data endpoints and data, and downloads a VideosWrapper
 * for a Video, each wrapped in a ServerResponse. It also exposes a cached video list.
 */
using SignLexicon.Enums;
using SignLexicon.Implementations.Utilities;
using SignLexicon.Models;
using SignLexicon.Models.Wrappers;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace SignLexicon.Interfaces
{
	public interface IServerDataManager
	{
		Task<ServerResponse<DataEndpoints>> GetDataEndpointsAsync();
		Task<ServerResponse<Data>> GetDataAsync();

		Task<ServerResponse<VideosWrapper>> DownloadVideosAsync(Video video);

		List<Video> CachedVideos { get; }

	}
}
