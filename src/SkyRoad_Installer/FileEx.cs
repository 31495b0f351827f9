/*
 * Copies an embedded resource of the running assembly to a file, creating or overwriting it and
 * throwing FileNotFoundException when the resource is absent, and reads the local target path out
 * of a shell link's raw bytes.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text;

public static class FileEx
{
    public static void ExtractResourceToFile(string resourceName, string filePath)
    {
        using (Stream resStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName))
        {
            if (resStream == null)
                throw new FileNotFoundException("Resource \"" + resourceName + "\" not found.");

            using (FileStream fs = new FileStream(filePath, FileMode.Create, FileAccess.Write))
                resStream.CopyTo(fs);
        }
    }

    public static string GetShortcutTargetFile(string path) //reads the local base path of a shell link (.lnk)
    {
        byte[] lnk = File.ReadAllBytes(path);
        uint linkFlags = BitConverter.ToUInt32(lnk, 0x14);
        int linkInfoPos = 0x4C; //header size
        if ((linkFlags & 0x1) != 0) //HasLinkTargetIDList
            linkInfoPos += 2 + BitConverter.ToUInt16(lnk, linkInfoPos);
        if ((linkFlags & 0x2) == 0) //no HasLinkInfo: no local path
            return null;

        // Example: flags 0x3 and ID list size 2 give linkInfoPos 0x4C + 2 + 2 = 0x50, and an
        // offset of 0x1C puts the path at 0x6C.
        int pathPos = linkInfoPos + (int)BitConverter.ToUInt32(lnk, linkInfoPos + 16); //LocalBasePathOffset
        int pathEnd = Array.IndexOf(lnk, (byte)0, pathPos);
        return Encoding.Default.GetString(lnk, pathPos, pathEnd - pathPos);
    }
}
