/*
 * Compares version strings and copies directory trees for the updater. Both methods log any
 * exception through cGlobe_Log and return a neutral or failure value instead of throwing.
 */
using System.IO;
using System;
using AutoUpdateInterface;

namespace AutoUpdate
{
    public class Common
    {
        /// <summary>
        /// 比较版本情况
        /// </summary>
        /// <param name="newVer">提供更新版本</param>
        /// <param name="oldVer">本地版本</param>
        public static int CompareVersion(string newVer, string oldVer)
        {
            // Returns 1 if newVer is higher, -1 if lower and 0 if equal. For example, "1.2.10"
            // against "1.2.9" gives 1, because System.Version compares each field as a number.
            // Unparsable input is logged and also yields 0, which cannot be told apart from equal.
            try
            {
                Version newVersion = new Version(newVer);
                Version oldVersion = new Version(oldVer);
                if (newVersion > oldVersion)
                {
                    return 1;
                }
                else if (newVersion < oldVersion)
                {
                    return -1;
                }
                else
                {
                    return 0;
                }
            }
            catch (Exception ex)
            {
                cGlobe_Log.Error(cGlobe_Log.GetMethodInfo() + ex.Message);
            }
            return 0;
        }

        //文件夹copy，失败时记日志并返回 false
        public static bool CopyFile(string sourcePath, string objPath)
        {
            try
            {
                if (!Directory.Exists(objPath))
                {
                    Directory.CreateDirectory(objPath);
                }
                string[] files = Directory.GetFiles(sourcePath);
                for (int i = 0; i < files.Length; i++)
                {
                    // The last segment after splitting on either separator is the file name, which
                    // is appended under objPath; existing files are overwritten.
                    string[] parts = files[i].Split('\\', '/');
                    File.Copy(files[i], objPath + @"\" + parts[parts.Length - 1], true);
                }

                bool copied = true;
                string[] directories = Directory.GetDirectories(sourcePath);
                for (int j = 0; j < directories.Length; j++)
                {
                    string[] parts = directories[j].Split('\\', '/');
                    // Recurses into each subdirectory. The &= keeps false once any nested copy
                    // fails, while the loop still copies the remaining folders.
                    copied &= CopyFile(directories[j], objPath + @"\" + parts[parts.Length - 1]);
                }
                return copied;
            }
            catch (Exception ex)
            {
                cGlobe_Log.Error(cGlobe_Log.GetMethodInfo() + ex.Message);
            }
            // Reached only after an exception, which stops the remaining copies at this level.
            return false;
        }
    }
}
