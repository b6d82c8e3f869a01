/*
 * Keeps video files in the app data directory under their given names. SaveVideoAsync copies a
 * stream into such a file and returns its full path, and GetVideo rebuilds that same path and
 * returns it only if the file exists. On any exception, both write the message to the console and
 * return null, so callers get null for a missing file and for a failure alike.
 */
namespace SignLexicon.Implementations
{
    using System;
    using System.IO;
    using System.Threading.Tasks;
    using SignLexicon.Interfaces;
    using Xamarin.Essentials;

    /// <summary>
    /// Represents the concrete implementation of the local data storage manager that implements the ILocalDataManager interface.
    /// </summary>
    /// <seealso cref="SignLexicon.Interfaces.ILocalDataManager" />
    public sealed class LocalDataManager : ILocalDataManager
    {
        /// <inheritdoc />
        public async Task<string> SaveVideoAsync(string videoName, Stream videoStream)
        {
            try
            {
                string fileName = Path.Combine(FileSystem.AppDataDirectory, videoName);

                // File.Create overwrites any file of the same name, and the using block closes the
                // file before the path reaches the caller.
                using (Stream stream = File.Create(fileName))
                {
                    await videoStream.CopyToAsync(stream);
                    return fileName;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                return null;
            }
        }

        /// <inheritdoc />
        public string GetVideo(string videoName)
        {
            try
            {
                string path = Path.Combine(FileSystem.AppDataDirectory, videoName);
                // The path is built the same way as in SaveVideoAsync, so a name saved there
                // resolves here.
                return File.Exists(path) ? path : null;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                return null;
            }
        }
    }
}
