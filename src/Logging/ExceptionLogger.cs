using System;
using System.Runtime.CompilerServices;
using log4net;
using log4net.Config;

namespace Logging
{
    /// <summary>
    /// Class to Write Log(using log4net) To the xml Log file.
    /// </summary>
    class ExceptionLogger
    {
        /// <summary>
        /// A Logger Object
        /// </summary>
        private static ILog m_objLogger;

        /// <summary>
        /// To Configure the log file
        /// </summary>
        [MethodImpl (MethodImplOptions.NoInlining)]
        public static void ConfigureLogging()
        {
            try
            {
                // Reads the log4net settings from the application config file; until this runs the
                // loggers have no appenders and write nothing.
                XmlConfigurator.Configure();
            }
            catch (Exception ex)
            {
                // On failure the error goes through LogError on the same, possibly unconfigured,
                // logger.
                LogError("ExceptionLogger", "ConfigureLogFile", ex);
            }
        }

        /// <summary>
        /// To Log Error
        /// </summary>
        /// <param name="strClass">The Class in which Error Occur</param>
        /// <param name="strFunction">The function In which Error Occur</param>
        /// <param name="ex">The Exception Object</param>
        [MethodImpl (MethodImplOptions.NoInlining)]
        public static void LogError(string strClass, string strFunction, Exception ex)
        {
            try
            {
                // Time To Write Log in xml file
                m_objLogger.Error("");
                // Each error is written as an empty line, the class and function with the message,
                // and then the stack trace.
                m_objLogger.Error(strClass + " -> " + strFunction + "() : " + ex.Message);
                m_objLogger.Error("Stack Strace :: " + ex.StackTrace);
            }
            catch (Exception ex1)
            {
                // If logging itself fails, LogError calls itself again, so a logger that keeps
                // failing recurses until the stack overflows.
                LogError("ExceptionLogger", "LogError", ex1);
            }
        }

        /// <summary>
        /// To Log DEBUG messages
        /// </summary>
        /// <param name="str">The Message</param>
        [MethodImpl (MethodImplOptions.NoInlining)]
        public static void LogDebug(string str)
        {
            try
            {
                // Debug and information text is also written at Error level, so it is kept even
                // when lower levels are filtered out.
                m_objLogger.Error("Debug -> " + str);
            }
            catch(Exception ex)
            {
                LogError("ExceptionLogger", "LogDebug", ex);
            }
        }

        /// <summary>
        /// To log Information
        /// </summary>
        /// <param name="str">The Info Message</param>
        [MethodImpl (MethodImplOptions.NoInlining)]
        public static void LogInformation(string str)
        {
            try
            {
                m_objLogger.Error("Information  :: " + str);
            }
            catch (Exception ex)
            {
                LogError("ExceptionLogger", "LogInformation", ex);
            }
        }

        [MethodImpl (MethodImplOptions.NoInlining)]
        static ExceptionLogger()
        {
            // Every ExceptionLogger call shares this single named logger, so its config entry
            // controls all of them.
            m_objLogger = LogManager.GetLogger("LuceneSearchEngine");
        }
    }
}
