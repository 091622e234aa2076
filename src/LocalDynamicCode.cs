/*
 * Makes sure a DynamicCode folder exists under the process's current directory and records its
 * subfolders when constructed; GetFilesByDirectory lists the files directly inside one given
 * folder.
 */
using System.IO;
using HyLis.Common;

namespace DevelopHelper
{
    public class LocalDynamicCode
    {
        public string LocalDynamicCodeDirectoryPath = System.Environment.CurrentDirectory + "\\DynamicCode";
        public DirectoryInfo LocalDynamicCodeDirectory;
        public DirectoryInfo[] LocalDynamicCodeDirectories;
        public LocalDynamicCode()
        {
            FileHelper.CreateDirectory(LocalDynamicCodeDirectoryPath);
            LocalDynamicCodeDirectory = new DirectoryInfo(LocalDynamicCodeDirectoryPath);
            // A one-time snapshot, so folders added later are not seen.
            LocalDynamicCodeDirectories = LocalDynamicCodeDirectory.GetDirectories();
        }
        public FileInfo[] GetFilesByDirectory(DirectoryInfo dir)
        {
            return dir.GetFiles();
        }
    }
}
