/*
 * Removes files from disk: DeleteAllFileOnDir clears the top-level files of an existing directory
 * and lets errors propagate, while Delete swallows any exception.
 */
using System;
using System.IO;

public class FileProvider
{
    public static void DeleteAllFileOnDir(string dirPath)
    {
        // A missing directory is skipped without error.
        if (Directory.Exists(dirPath))
        {
            FileInfo[] files = new DirectoryInfo(dirPath).GetFiles();
            foreach (FileInfo file in files)
            {
                file.Delete();
            }
        }
    }

    public static void Delete(string filePath)
    {
        try
        {
            File.Delete(filePath);
        }
        catch (Exception)
        {
        }
    }
}
