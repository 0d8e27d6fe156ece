using log4net;
using log4net.Appender;
using log4net.Config;
using Microsoft.Extensions.Logging;

namespace APP_Common.Extensions
{
    public static class LoggerFactoryExtensions
    {
        /// <summary>
        /// Sends log4net (the DAL and BLL loggers) and the host's loggers to the appender.
        /// </summary>
        public static ILoggerFactory AddLog4Net(this ILoggerFactory factory, IAppender appender)
        {
            BasicConfigurator.Configure(LogManager.GetRepository(typeof(LoggerFactoryExtensions).Assembly), appender);
            factory.AddProvider(new Log4NetProvider(new Log4NetProviderOptions { ExternalConfigurationSetup = true }));
            return factory;
        }
    }
}
