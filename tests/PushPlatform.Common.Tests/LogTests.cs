/*
 * Checks that LogHelper writes info and error entries to separate per-level folders under Log in
 * the application base directory, one file per day. It also checks that entries carry the calling
 * method's name, the exception type, its message, the class it was thrown from and the inner
 * exception's message.
 */
namespace PushPlatform.Common.Tests
{
    using System;
    using System.IO;
    using PushPlatform.Common.Util;
    using Xunit;

    public class LogTests
    {
        /// <summary>
        /// Builds the expected path Log/&lt;level&gt;/&lt;yyyy-MM-dd&gt;.log from the local date at
        /// the moment of reading.
        /// </summary>
        private static string LogFile(string level)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log", level, DateTime.Now.ToString("yyyy-MM-dd") + ".log");
        }

        [Fact]
        public void InfoAndErrorAreWrittenPerLevelAndDay()
        {
            // A fresh GUID marker tells this run's entries apart from anything already in the same
            // day's file.
            string marker = Guid.NewGuid().ToString("N");
            LogHelper.Info("info " + marker);
            string info = File.ReadAllText(LogFile("info"));
            Assert.Contains("打印内容:info " + marker, info);
            Assert.Contains("方法名:InfoAndErrorAreWrittenPerLevelAndDay", info);

            try
            {
                throw new InvalidOperationException("error " + marker, new Exception("inner " + marker));
            }
            catch (Exception ex)
            {
                LogHelper.Error(ex);
            }
            string error = File.ReadAllText(LogFile("error"));
            Assert.Contains("消息类型:InvalidOperationException", error);
            Assert.Contains("消息内容:error " + marker, error);
            Assert.Contains("引发异常的类:LogTests", error);
            // The inner exception's message is written under its own label, apart from the outer
            // message.
            Assert.Contains("引发异常实例:inner " + marker, error);
        }
    }
}
