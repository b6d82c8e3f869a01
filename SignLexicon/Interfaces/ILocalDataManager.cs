/*
 * Contract for saving a video stream under a name and getting it back by name.
 */
using System.IO;
using System.Threading.Tasks;

namespace SignLexicon.Interfaces
{
	public interface ILocalDataManager
	{
		Task<string> SaveVideoAsync(string videoName, Stream videoStream);
		string GetVideo(string videoName);
	}
}
