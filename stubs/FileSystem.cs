// Stand-in for DNN's folder and file services. A portal's folders and files are those under the
// site's Portals/<portalId>/ that the portal has synchronized; each keeps the id it was given, its
// line in App_Data/FileSystem.txt, where DNN keeps them in its database.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;

namespace DotNetNuke.Services.FileSystem
{
    public interface IFolderInfo
    {
        int FolderID { get; }
        string PhysicalPath { get; }
    }

    public interface IFileInfo { }

    public class FolderInfo : IFolderInfo
    {
        public int FolderID { get; set; }
        public string PhysicalPath { get; set; }
    }

    public class FileInfo : IFileInfo
    {
        public int FileId { get; set; }
        public string FileName { get; set; }
        /// <summary>The folder below the portal's home, ending in "/"; empty for the home itself.</summary>
        public string Folder { get; set; }
        /// <summary>Without the dot.</summary>
        public string Extension { get; set; }
    }

    public interface IFolderManager
    {
        IEnumerable<IFolderInfo> GetFolders(int portalId);
        IFolderInfo GetFolder(int folderId);
        IEnumerable<IFileInfo> GetFiles(IFolderInfo folder);
        void Synchronize(int portalId, string relativePath, bool isRecursive, bool syncFileSystem);
    }

    public class FolderManager : IFolderManager
    {
        private static readonly object registryLock = new object();

        private static string Root { get { return HttpRuntime.AppDomainAppPath.TrimEnd('/') + "/"; } }
        private static string Registry { get { return Root + "App_Data/FileSystem.txt"; } }

        /// <summary>Paths below the site, folders ending in "/"; an entry's id is its line number.</summary>
        private static List<string> Entries()
        {
            return File.Exists(Registry) ? File.ReadAllLines(Registry).ToList() : new List<string>();
        }

        /// <summary>Gives an id to each of these paths that has none yet, reading the registry once.</summary>
        private static void Register(IEnumerable<string> physicalPaths)
        {
            lock (registryLock)
            {
                List<string> entries = Entries();
                string[] added = physicalPaths.Select(p => p.Substring(Root.Length)).Where(p => !entries.Contains(p)).ToArray();
                Directory.CreateDirectory(Path.GetDirectoryName(Registry));
                File.AppendAllLines(Registry, added);
            }
        }

        private static string Home(int portalId)
        {
            return Root + "Portals/" + portalId + "/";
        }

        public IEnumerable<IFolderInfo> GetFolders(int portalId)
        {
            Register(new[] { Home(portalId) });
            return Entries().Select((path, i) => new FolderInfo { FolderID = i + 1, PhysicalPath = Root + path })
                .Where(f => f.PhysicalPath.StartsWith(Home(portalId)) && f.PhysicalPath.EndsWith("/")).ToList<IFolderInfo>();
        }

        public IFolderInfo GetFolder(int folderId)
        {
            return new FolderInfo { FolderID = folderId, PhysicalPath = Root + Entries()[folderId - 1] };
        }

        public IEnumerable<IFileInfo> GetFiles(IFolderInfo folder)
        {
            string folderPath = folder.PhysicalPath.Substring(Root.Length);
            List<string> entries = Entries();
            return Enumerable.Range(1, entries.Count)
                .Where(id => entries[id - 1].StartsWith(folderPath) && entries[id - 1].IndexOf('/', folderPath.Length) < 0 && !entries[id - 1].EndsWith("/"))
                .Select(id => (IFileInfo)FileFromEntry(id, entries[id - 1])).ToList();
        }

        /// <summary>Gives ids to the folders and files on disk under the portal's relativePath.</summary>
        public void Synchronize(int portalId, string relativePath, bool isRecursive, bool syncFileSystem)
        {
            string folder = Home(portalId) + relativePath;
            SearchOption option = isRecursive ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly;
            Register(new[] { folder }
                .Concat(Directory.GetDirectories(folder, "*", option).OrderBy(d => d).Select(d => d + "/"))
                .Concat(Directory.GetFiles(folder, "*", option).OrderBy(f => f)));
        }

        /// <summary>Null for a file no longer on disk, as DNN has no record of a file deleted from the portal.</summary>
        internal static FileInfo GetFile(int fileId)
        {
            string path = Entries()[fileId - 1];
            return File.Exists(Root + path) ? FileFromEntry(fileId, path) : null;
        }

        private static FileInfo FileFromEntry(int fileId, string path)
        {
            int home = path.IndexOf('/', "Portals/".Length) + 1;
            return new FileInfo
            {
                FileId = fileId,
                FileName = Path.GetFileName(path),
                Folder = path.Substring(home, path.LastIndexOf('/') + 1 - home),
                Extension = Path.GetExtension(path).TrimStart('.')
            };
        }
    }

    public class FileController
    {
        public FileInfo GetFileById(int fileId, int portalId)
        {
            return FolderManager.GetFile(fileId);
        }
    }
}
