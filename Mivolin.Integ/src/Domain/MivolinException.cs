/*
 * Exceptions that carry a domain Error object, which callers read back through the Error property.
 * The configuration-not-set variant builds its Error from a fixed message that tells the user to
 * run the configuration process.
 */
using System;

namespace Mivolin.Integ.Domain
{
    public class MivolinException : Exception
    {
        private readonly Error _error;
        protected String _message;
        
        public MivolinException(Error error)
        {
            _error = error;
        }

        public Error Error
        {
            get { return _error; }
        }
    }

    public class MivolinConfigurationNotSetException : MivolinException
    {
        /// <summary>
        /// Creates a MivolinConfigurationNotSet exception. 
        /// </summary>
        public MivolinConfigurationNotSetException()
            : base(new Error("The MID, TID and Terminal Key are not configured. Please run the Configuration process."))
        {}
    }
}
