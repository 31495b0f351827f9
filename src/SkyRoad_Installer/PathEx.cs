/*
 * Counts a path as a folder only when a directory exists there.
 */
using System.IO;

public static class PathEx
{
    public static bool IsFolder(string path)
    {
        return Directory.Exists(path);
    }
}
