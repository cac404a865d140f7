/*
 * Defines two exception types. VisualOvalideException writes its message and context to the error
 * log in its constructors, so merely creating one logs it. VisualOValideInfoException carries a
 * message and an optional TitreFenetre string, and logs nothing.
 */
using System;

namespace VisualQualite.Commun
{
    // for traces and error system logging
    public class VisualOvalideException : Exception
    {
        public VisualOvalideException(string message, string Context)
            : base(message)
        {
            LogManager.fatal("EXCEPTION : " + message);
            LogManager.fatal("CONTEXT : " + Context);
        }
        /// <summary>
        /// innerException.Message is read for the base call, so a null innerException throws
        /// NullReferenceException before any logging.
        /// </summary>
        public VisualOvalideException(Exception innerException, string Context)
            : base(innerException.Message, innerException)
        {
            LogManager.fatal("ERREUR : " + innerException.Message);
            LogManager.fatal("Context : " + Context);
            if (innerException != null)
                LogManager.fatal("Stack_trace : " + innerException.StackTrace);
        }
    }

    public class VisualOValideInfoException : Exception
    {
        public string TitreFenetre = "";
        public VisualOValideInfoException(string message) :
            base(message)
        {

        }

        public VisualOValideInfoException(string message, string titreFenetre) :
            base(message)
        {
            TitreFenetre = titreFenetre;
        }
    }
}
