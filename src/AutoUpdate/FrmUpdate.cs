/*
 * Decides once, while the form is built, whether the update folder offers a newer version than the
 * running program. It reads version.txt and compares the two version strings. Any failure is
 * logged and leaves IsUpdate at its default of false.
 */
using System;
using System.Configuration;
using System.IO;
using System.Windows.Forms;
using AutoUpdateInterface;

namespace AutoUpdate
{
    public class FrmUpdate : Form
    {
        /// <summary>
        /// 更新目录中的 version.txt 比本程序版本新
        /// </summary>
        public bool IsUpdate { get; private set; }

        public FrmUpdate()
        {
            try
            {
                // 更新目录，相对路径从程序目录算起
                string updatePath = ConfigurationManager.AppSettings["UpdatePath"];
                if (updatePath == null)
                {
                    throw new ConfigurationErrorsException("appSettings UpdatePath is not set");
                }
                // Trim drops a trailing line break, so "99.0.0\r\n" compares as "99.0.0". A rooted
                // UpdatePath replaces the program folder, because Path.Combine discards the parts
                // before a rooted one.
                string offered = File.ReadAllText(Path.Combine(Application.StartupPath, updatePath, "version.txt")).Trim();
                IsUpdate = Common.CompareVersion(offered, Application.ProductVersion) > 0;
            }
            catch (Exception ex)
            {
                cGlobe_Log.Error(cGlobe_Log.GetMethodInfo() + ex.Message);
            }
        }
    }
}
