/*
 * Wraps errors from the Telbeto layer and exposes a separate Exception object through the
 * exception property.
 */
using System;

namespace zenmetor.Telbeto
{
    public class TelbetoException : Exception
    {
        private Exception _ex;
        
        public TelbetoException(string info) : base(info)
        {
            _ex = new Exception(info);
        }

        /// <summary>
        /// Only this constructor returns the given ex unchanged from exception; the other two build
        /// a new Exception from their arguments.
        /// </summary>
        public TelbetoException(Exception ex) : base(ex != null ? ex.Message : null, ex)
        {
            _ex = ex;
        }

        public TelbetoException(string msg, Exception ex) : base(msg, ex)
        {
            _ex = new Exception(msg, ex);
        }

        public Exception exception
        {
            get { return _ex; }
        }
    }
}
