// Stand-in for the MAUI Essentials file picker (Microsoft.Maui.Storage) that the pages call.
// There is no dialog here: PickAsync returns the newest file in the folder named by the
// environment variable BRIRENEX_PICK (default: the current directory) whose extension is in the
// WinUI list of the file types; null when there is none, as for a cancelled dialog.
using Microsoft.Maui.Devices;

namespace Microsoft.Maui.Storage
{
    public class FilePickerFileType
    {
        public FilePickerFileType(IDictionary<DevicePlatform, IEnumerable<string>> fileTypes) => Value = fileTypes;

        public IDictionary<DevicePlatform, IEnumerable<string>> Value { get; }
    }

    public class PickOptions
    {
        public string PickerTitle { get; set; }
        public FilePickerFileType FileTypes { get; set; }
    }

    public class FileResult
    {
        public FileResult(string fullPath) => FullPath = fullPath;

        public string FullPath { get; }
        public string FileName => Path.GetFileName(FullPath);
    }

    public interface IFilePicker
    {
        Task<FileResult> PickAsync(PickOptions options = null);
    }

    public class FilePicker : IFilePicker
    {
        public static IFilePicker Default { get; } = new FilePicker();

        public static Task<FileResult> PickAsync(PickOptions options) => Default.PickAsync(options);

        Task<FileResult> IFilePicker.PickAsync(PickOptions options)
        {
            var folder = Environment.GetEnvironmentVariable("BRIRENEX_PICK") ?? Environment.CurrentDirectory;
            IEnumerable<string> extensions = null;
            options?.FileTypes?.Value.TryGetValue(DevicePlatform.WinUI, out extensions);
            var newest = Directory.Exists(folder)
                ? new DirectoryInfo(folder).GetFiles()
                    .Where(f => extensions == null || extensions.Contains(f.Extension, StringComparer.OrdinalIgnoreCase))
                    .OrderByDescending(f => f.LastWriteTimeUtc).FirstOrDefault()
                : null;
            return Task.FromResult(newest == null ? null : new FileResult(newest.FullName));
        }
    }
}

namespace Microsoft.Maui.Devices
{
    public readonly record struct DevicePlatform(string Name)
    {
        public static DevicePlatform WinUI { get; } = new("WinUI");
        public static DevicePlatform Android { get; } = new("Android");
    }
}
