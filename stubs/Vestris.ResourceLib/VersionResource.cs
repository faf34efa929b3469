// Stand-in for Vestris.ResourceLib's VersionResource (the library is not served by any registry here):
// only what BrowseUI calls, LoadFrom(file) and FileVersion, read from that file's own version resource.
using System.Diagnostics;

namespace Vestris.ResourceLib
{
    public class VersionResource
    {
        /// <summary>
        /// The file version of the loaded file, in "6.0.2.6" form.
        /// </summary>
        public string FileVersion { get; private set; }

        public void LoadFrom(string filename)
        {
            FileVersionInfo info = FileVersionInfo.GetVersionInfo(filename);
            FileVersion = string.Format("{0}.{1}.{2}.{3}", info.FileMajorPart, info.FileMinorPart, info.FileBuildPart, info.FilePrivatePart);
        }
    }
}
