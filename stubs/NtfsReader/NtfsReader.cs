// Stand-in for the NtfsReader library, which no package registry here serves. The real library
// reads a volume's raw NTFS file table, which needs Windows and administrator rights; this one
// walks the folder tree under the root path instead. It holds only the members that mft calls.
using System.Collections.Generic;

namespace System.IO.Filesystem.Ntfs
{
    [Flags]
    public enum RetrieveMode
    {
        StandardInformations = 1,
        FileNames = 2,
        StreamNames = 4,
    }

    public interface INode
    {
        FileAttributes Attributes { get; }
        string Name { get; }
        string FullName { get; }
        long Size { get; }
    }

    public class NtfsReader
    {
        public NtfsReader(DriveInfo driveInfo, RetrieveMode retrieveMode)
        {
        }

        /// <summary>
        /// One node for each folder and each file under rootPath, skipping folders that may not be
        /// read. The list is built at once, so it can be counted and walked again.
        /// </summary>
        public IEnumerable<INode> GetNodes(string rootPath)
        {
            var nodes = new List<INode>();
            var folders = new Stack<DirectoryInfo>();
            folders.Push(new DirectoryInfo(rootPath));
            while (folders.Count > 0)
            {
                FileSystemInfo[] entries;
                try
                {
                    entries = folders.Pop().GetFileSystemInfos();
                }
                catch (Exception e) when (e is UnauthorizedAccessException || e is IOException)
                {
                    continue;
                }
                foreach (FileSystemInfo entry in entries)
                {
                    nodes.Add(new Node(entry));
                    // Links are listed but not followed, so a link to a parent makes no loop.
                    if (entry is DirectoryInfo folder && (entry.Attributes & FileAttributes.ReparsePoint) == 0)
                    {
                        folders.Push(folder);
                    }
                }
            }
            return nodes;
        }

        private class Node : INode
        {
            public Node(FileSystemInfo entry)
            {
                Attributes = entry.Attributes;
                Name = entry.Name;
                FullName = entry.FullName;
                Size = entry is FileInfo file ? file.Length : 0;
            }

            public FileAttributes Attributes { get; }
            public string Name { get; }
            public string FullName { get; }
            public long Size { get; }
        }
    }
}
