// Stand-in for the maker's PST backup programs (pstbackupx86_64.exe, pstbackupx86_32.exe, pstbackupoffline.exe),
// which can't be had: it copies each data file that it is given to the Backup folder beside it and prints where.
using System;
using System.IO;

static class Program
{
    static int Main(string[] args)
    {
        string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Backup");
        Directory.CreateDirectory(folder);
        int failed = 0;
        foreach (string file in args)
        {
            string copy = Path.Combine(folder, Path.GetFileName(file));
            try
            {
                File.Copy(file, copy, true);
                Console.WriteLine(file + " backed up to " + copy);
            }
            catch (Exception ex)
            {
                Console.WriteLine(file + " not backed up: " + ex.Message);
                failed++;
            }
        }
        return failed;
    }
}
