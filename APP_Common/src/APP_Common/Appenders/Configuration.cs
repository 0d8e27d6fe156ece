using log4net.Appender;
using log4net.Layout;

namespace APP_Common.Appenders
{
    /// <summary>
    /// The API's error log file.
    /// </summary>
    public static class Configuration
    {
        public static IAppender CreateRollingFileAppender(string path)
        {
            PatternLayout layout = new PatternLayout("%date [%thread] %-5level %logger - %message%newline%exception");
            layout.ActivateOptions();
            RollingFileAppender appender = new RollingFileAppender
            {
                File = path,
                AppendToFile = true,
                RollingStyle = RollingFileAppender.RollingMode.Size,
                MaxSizeRollBackups = 10,
                MaximumFileSize = "10MB",
                StaticLogFileName = true,
                LockingModel = new FileAppender.MinimalLock(),
                Layout = layout
            };
            appender.ActivateOptions();
            return appender;
        }
    }
}
