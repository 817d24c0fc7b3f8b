// Stand-in for the CommunityToolkit file saver (CommunityToolkit.Maui.Storage) that the pages call.
// There is no dialog here: the stream is written into the folder given (if it is a file's path,
// into that file's folder) and the path is returned.
namespace CommunityToolkit.Maui.Storage
{
    public record FileSaverResult(string FilePath, Exception Exception)
    {
        public bool IsSuccessful => Exception == null;
    }

    public interface IFileSaver
    {
        Task<FileSaverResult> SaveAsync(string initialPath, string fileName, Stream stream, CancellationToken cancellationToken = default);
    }

    public class FileSaver : IFileSaver
    {
        public static IFileSaver Default { get; } = new FileSaver();

        public async Task<FileSaverResult> SaveAsync(string initialPath, string fileName, Stream stream, CancellationToken cancellationToken = default)
        {
            try
            {
                var folder = File.Exists(initialPath) ? Path.GetDirectoryName(initialPath) : initialPath;
                var path = Path.Combine(folder, fileName);
                using (var file = File.Create(path))
                    await stream.CopyToAsync(file, cancellationToken);
                return new FileSaverResult(path, null);
            }
            catch (Exception ex)
            {
                return new FileSaverResult(null, ex);
            }
        }
    }
}
