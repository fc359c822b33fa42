using System;

namespace daltedor.rates
{
    /// <summary>
    /// The rating code's logger, a thin wrapper over log4net: nothing is written until the host
    /// configures log4net.
    /// </summary>
    public class Logger
    {
        private readonly log4net.ILog log_;

        private Logger(log4net.ILog log)
        {
            log_ = log;
        }

        public static Logger GetLogger(string name)
        {
            return new Logger(log4net.LogManager.GetLogger(typeof(Logger).Assembly, name));
        }

        public void Debug(string message)
        {
            log_.Debug(message);
        }

        public void Debug(string message, Exception exception)
        {
            log_.Debug(message, exception);
        }

        public void Warn(string message)
        {
            log_.Warn(message);
        }
    }
}
