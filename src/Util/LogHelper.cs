/*
 * Writes plain-text log entries to daily files under a Log folder beside the application, with one
 * subfolder per level: debug, info or error. Each public method builds a header with the time,
 * module, namespace, class and method of whoever called it, read from the call stack two frames
 * up. It then adds its own body text and passes the whole entry to Write. Write appends the UTF-8
 * bytes under one lock shared by all levels, so entries written by threads of this process do not
 * interleave.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;

namespace PushPlatform.Common.Util
{
    /// <summary>
    /// 日志帮助类
    /// </summary>
    public class LogHelper
    {
        /// <summary>
        /// 获取当前程序执行的方法堆栈信息
        /// </summary>
        /// <returns></returns>
        protected static string GetStackTrace()
        {
            // Frame 0 is this method, frame 1 is the public logging method (Debug, Info or Error),
            // and frame 2 is the code that called it; passing true asks for file and line
            // information.
            System.Diagnostics.StackTrace st = new System.Diagnostics.StackTrace(true);
            var sf = st.GetFrame(2);
            System.Reflection.MethodBase m = sf.GetMethod();
            // The builder starts with a line break so each entry is set off from the previous one
            // in the file; the Format call below fills placeholders {0} to {4}.
            StringBuilder sb = new StringBuilder(Environment.NewLine);
            sb.AppendLine("记录时间:{0}");
            sb.AppendLine("模块名:{1}");
            sb.AppendLine("命名空间:{2}");
            sb.AppendLine("类名:{3}");
            sb.AppendLine("方法名:{4}");
           // Module and declaring type are checked for null, so a method without a declaring type
           // yields empty names instead of throwing.
           string sta = string.Format(sb.ToString(), DateTime.Now, m.Module == null ? "" : m.Module.Name, m.DeclaringType == null ? "" : m.DeclaringType.Namespace, m.DeclaringType == null ? "" : m.DeclaringType.Name, m.Name);
            return sta;
        }

        /// <summary>
        /// 获取当前程序执行的方法堆栈信息
        /// </summary>
        /// <returns></returns>
        protected static string GetStackTrace(Exception ex, out string className, out string functionName, out string lineNumber)
        {

            System.Diagnostics.StackTrace st = new System.Diagnostics.StackTrace(true);
            var sf = st.GetFrame(2);
            System.Reflection.MethodBase m = sf.GetMethod();
            StringBuilder sb = new StringBuilder(Environment.NewLine);
            sb.AppendLine("记录时间:{0}");
            sb.AppendLine("模块名:{1}");
            sb.AppendLine("命名空间:{2}");
            sb.AppendLine("类名:{3}");
            sb.AppendLine("方法名:{4}");
            className = m.DeclaringType.Name;
            functionName = m.Name;
            // This is the line of the call to Error in the calling code, not where the exception
            // was thrown; StackFrame reports 0 when no line information is available.
            lineNumber = sf.GetFileLineNumber().ToString();
            string sta = string.Format(sb.ToString(), DateTime.Now, m.Module.Name, m.DeclaringType.Namespace, m.DeclaringType.Name, m.Name );
            return sta;
        }

        private static void Write(string folder, string content)
        {
            // For example, folder "error" gives the base directory plus Log\error\. The file name
            // is the current date, so each level gets one file per day.
            string dir = AppDomain.CurrentDomain.BaseDirectory + "\\Log\\" + folder + "\\";
            string file = DateTime.Now.ToString("yyyy-MM-dd") + ".log";
            // CreateDirectory also succeeds when the folder already exists, so two threads that
            // pass the Exists check together both continue.
            if (!Directory.Exists(dir)) Directory.CreateDirectory(dir);
            lock (_Lock)
            {
                // Append mode creates the file if it is missing and writes at its end; the file is
                // opened and closed for every entry, so nothing stays buffered between calls.
                using (FileStream fs = new FileStream(dir + file, FileMode.Append, FileAccess.Write, FileShare.Write, 1024, FileOptions.Asynchronous))
                {
                    // GetBytes adds no byte-order mark, so entries appended one after another form
                    // plain UTF-8 text.
                    byte[] data = Encoding.UTF8.GetBytes(content);
                    fs.Write(data, 0, data.Length);
                    fs.Close();
                }
            }

        }
        /// <summary>
        /// Debug
        /// </summary>
        /// <param name="debugContent"></param>
        public static void Debug(string debugContent)
        {
            string stackTrace = GetStackTrace();
            StringBuilder msg = new StringBuilder(stackTrace);
            // The added newline plus AppendLine's own newline leaves a blank line after the
            // content.
            msg.AppendLine("调试内容:" + debugContent + Environment.NewLine);
            Write("debug", msg.ToString());
        }
        /// <summary>
        /// Info
        /// </summary>
        /// <param name="infoContent"></param>
        public static void Info(string infoContent)
        {
            string stackTrace = GetStackTrace();
            StringBuilder msg = new StringBuilder(stackTrace);
            msg.AppendLine("打印内容:" + infoContent + Environment.NewLine);
            Write("info", msg.ToString());
        }
        /// <summary>
        /// 错误日志
        /// </summary>
        /// <param name="ex"></param>
        public static void Error(Exception ex)
        {
            string className;
            string functionName;
            string lineNumber;
            // The out values describe the calling frame, the same one the header names.
            string stackTrace = GetStackTrace(ex,out className,out functionName,out lineNumber);
            StringBuilder msg = new StringBuilder(stackTrace);
            msg.AppendLine("错误内容如下:");
            msg.AppendLine("消息类型:{0}");
            msg.AppendLine("消息内容:{1}");
            msg.AppendLine("引发异常的方法:{2}");
            msg.AppendLine("引发异常的对象:{3}");
            msg.AppendLine("引发异常的类:{4}");
            msg.AppendLine("引发异常的方法:{5}");
            msg.AppendLine("引发异常的代码行号:{6}");
            msg.AppendLine("引发异常实例:{7}");
            // The already formatted header becomes the start of a second format string whose {0}
            // to {7} take the exception details. The exception's own stack trace follows its
            // message, and only the inner exception's message is kept, not its trace.
            string ss = string.Format(msg.ToString(), ex.GetType().Name, ex.Message + Environment.NewLine + ex.StackTrace, ex.TargetSite, ex.Source,className,functionName,lineNumber,ex.InnerException == null ? "" : ex.InnerException.Message);
            Write("error",ss);
        }
        /// <summary>
        /// 错误日志
        /// </summary>
        /// <param name="errorMsg"></param>
        public static void Error(string errorMsg)
        {
            string stackTrace = GetStackTrace();
            StringBuilder msg = new StringBuilder(stackTrace);
            // The message is placed on its own lines, between the header and a trailing blank
            // line.
            msg.AppendLine("错误信息:" + Environment.NewLine + errorMsg + Environment.NewLine);
            Write("error",msg.ToString());
        }

        /// <summary>
        /// One lock object serves every level, so a debug write waits on an error write even though
        /// they go to different files.
        /// </summary>
        static object _Lock = new object();
    }
}
