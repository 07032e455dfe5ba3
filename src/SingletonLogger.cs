/*
 * Provides one process-wide logger, created by the static field initializer and reached through
 * Instance; the private constructor blocks any other instance. Each level method passes its tag to
 * Write, which prefixes the local time to the millisecond and sends the line to Trace, so the
 * output goes to whatever trace listeners are configured.
 */
namespace Zaltetec.Monitoring.Log
{
    using System;
    using System.Diagnostics;

    /// <summary>
    /// 日志类：按级别写带时间戳的行到 Trace
    /// </summary>
    public sealed class SingletonLogger
    {
        private static readonly SingletonLogger instance = new SingletonLogger();

        public static SingletonLogger Instance
        {
            get { return instance; }
        }

        private SingletonLogger()
        {
        }

        public void Debug(string message)
        {
            this.Write("DEBUG", message);
        }

        public void Info(string message)
        {
            this.Write("INFO", message);
        }

        public void Error(string message)
        {
            this.Write("ERROR", message);
        }

        public void Fatal(string message)
        {
            this.Write("FATAL", message);
        }

        private void Write(string level, string message)
        {
            Trace.WriteLine(string.Format("{0:yyyy-MM-dd HH:mm:ss.fff} [{1}] {2}", DateTime.Now, level, message));
        }
    }
}
