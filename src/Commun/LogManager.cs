/*
 * Sets up three log4net loggers and exposes one static write method for each. The static
 * constructor runs before the first call to trace, fatal or query. It builds a folder from the
 * application-data path plus the REP_LOG setting, then creates the folder or empties it of files.
 * It adds a year\month subfolder, loads the log4net configuration and points each
 * RollingFileAppender at a file name chosen by the appender's name. Any failure during setup is
 * swallowed, so the write methods still run.
 */
using log4net;
using log4net.Appender;
using log4net.Config;
using System;
using System.Configuration;
using System.IO;

namespace VisualQualite.Commun
{
    /// <summary>
    /// Manage traces and application logs.
    /// </summary>
    public class LogManager
    {
        // Logger for traces
        private static readonly ILog traceLogger;
        // Logger for errors
        private static readonly ILog errorLogger;
        // Logger pour les requêtes
        private static readonly ILog queryLogger;

        static LogManager()
        {
            // Get loggers
            traceLogger = log4net.LogManager.GetLogger("traceLogger");
            errorLogger = log4net.LogManager.GetLogger("errorLogger");
            queryLogger = log4net.LogManager.GetLogger("queryLogger");

            try
            {
                // REP_LOG is appended with no separator, so the setting carries its own leading
                // one; a missing setting leaves just the application-data path.
                string repLogExecution = System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + ConfigurationManager.AppSettings["REP_LOG"];
                // Try creating directory.
                if (!Directory.Exists(repLogExecution))
                {
                    Directory.CreateDirectory(repLogExecution);
                }
                else
                {
                    // Only files directly in the root are deleted; earlier year and month
                    // subfolders and their files stay.
                    foreach (string file in Directory.GetFiles(repLogExecution))
                        File.Delete(file);
                }

                // Find appenders and set filename at runtime.
                DateTime dt = DateTime.Now;
                
                // The month is zero-padded, so month 3 gives "03" and the final folder is root,
                // year, "\", "03", "\".
                repLogExecution += dt.Year + "\\" + dt.Month.ToString("00") + "\\"; 
                
                if (!Directory.Exists(repLogExecution))
                {
                    Directory.CreateDirectory(repLogExecution);
                }
                // Configure logs.
                XmlConfigurator.Configure();

                // Attach files to appenders
                foreach (IAppender appender in traceLogger.Logger.Repository.GetAppenders())
                {
                    // Every appender is cast to RollingFileAppender; any other type throws, which
                    // skips the remaining appenders via the catch below.
                    RollingFileAppender rollingFileAppender = ((RollingFileAppender)appender);

                    string logName = "";

                    if (rollingFileAppender.Name == "traceAppender")
                    {
                        logName = "log-trace.txt";
                    }
                    else if (rollingFileAppender.Name == "errorAppender")
                    {
                        logName = "log-error.txt";
                    }
                    else if (rollingFileAppender.Name == "queryAppender")
                    {
                        logName = "log-query.txt";
                    }

                    // An appender with an unlisted name keeps logName empty, so its File becomes
                    // the month folder path itself.
                    rollingFileAppender.File = repLogExecution + logName;
                    // ActivateOptions makes the new File take effect for the appender.
                    rollingFileAppender.ActivateOptions();

                }
            }
            catch
            {
                // Any setup failure ends here without being thrown or logged.
                new Exception();
            }



        }

        // Helpers.
        public static void trace(string message)
        {
            // trace writes at Debug level, fatal at Fatal and query at Info, each to its own named
            // logger.
            traceLogger.Debug(message);
        }
        public static void fatal(string message)
        {
            errorLogger.Fatal(message);
        }
        public static void query(string query)
        {
            queryLogger.Info(query);
        }
    }
}
