/*
 * Hashes every file under the current directory with MD5 and writes manifest.json, mapping each
 * relative path, prefixed with "Cooking_Data/Managed/", to its hex digest.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Launcher_Dumper
{
    class Program
    {
        static void Main(string[] args)
        {
            // The +1 skips the separator, so "C:\app\a.dll" under "C:\app" (6 chars) becomes
            // "a.dll".
            int pathBeginsAt = Environment.CurrentDirectory.Length + 1;
            string manifest = "{\n";
            foreach (var item in Directory.GetFiles(Environment.CurrentDirectory, "*", SearchOption.AllDirectories))
            {
                string pathToItem = item.Remove(0, pathBeginsAt);
                // Doubling backslashes keeps each key a valid JSON string.
                manifest += "\n\t\"Cooking_Data/Managed/" + pathToItem.Replace("\\", "\\\\") + "\":\"" + MD5(File.ReadAllBytes(pathToItem)) + "\",";
            }
            // Drops the last entry's trailing comma; with no files the result is "{\n\n}".
            manifest = manifest.TrimEnd(',') + "\n}";
            File.WriteAllText("manifest.json", manifest);
        }

        public static string MD5(byte[] s)
        {
            using (MD5 md5 = MD5CryptoServiceProvider.Create())
            {
                StringBuilder sb = new StringBuilder();

                var bytes = md5.ComputeHash(s);
                for (int i = 0; i < bytes.Length; i++)
                {
                    // "x2" gives two hex digits per byte, e.g. 10 becomes "0a".
                    sb.Append(bytes[i].ToString("x2").ToLower());
                }
                return sb.ToString();
            }
        }
    }
}
