/*
 * Error logging: callers put the prefix from GetMethodInfo before the message they pass to Error,
 * which appends it to Log.txt in the program folder.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace AutoUpdateInterface
{
    public class cGlobe_Log
    {
        /// <summary>
        /// 写入程序目录下的日志文件
        /// </summary>
        public static void Error(string message)
        {
            // AppendAllText creates the file when it is missing, and each entry is one line
            // starting with a 24-hour timestamp.
            File.AppendAllText(Path.Combine(Application.StartupPath, "Log.txt"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + message + Environment.NewLine);
        }

        /// <summary>
        /// 调用方法的名称，如 "Namespace.Class.Method: "
        /// </summary>
        public static string GetMethodInfo()
        {
            MethodBase method = new StackFrame(1).GetMethod();
            // From a constructor the method name is ".ctor", which gives
            // "AutoUpdate.FrmUpdate..ctor: " with a doubled dot.
            return method.DeclaringType.FullName + "." + method.Name + ": ";
        }
    }
}
