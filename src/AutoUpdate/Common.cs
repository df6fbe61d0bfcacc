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
            try
            {
                Version a1 = new Version(newVer);
                Version a2 = new Version(oldVer);
                if (a1 > a2)
                {
                    return 1;
                }
                else if (a1 < a2)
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
                    string[] temps = files[i].Split('\\', '/');
                    File.Copy(files[i], objPath + @"\" + temps[temps.Length - 1], true);
                }

                bool copied = true;
                string[] pp = Directory.GetDirectories(sourcePath);
                for (int j = 0; j < pp.Length; j++)
                {
                    string[] temps = pp[j].Split('\\', '/');
                    copied &= CopyFile(pp[j], objPath + @"\" + temps[temps.Length - 1]);
                }
                return copied;
            }
            catch (Exception ex)
            {
                cGlobe_Log.Error(cGlobe_Log.GetMethodInfo() + ex.Message);
            }
            return false;
        }
    }
}
