/*
 * Exceptions that carry a typed error payload, plus the shapes of an error body with a code,
 * message, details and validation failures. The non-generic exception fixes the payload to
 * RequestFailedError and by default uses its Message as the exception text.
 */
using System;

namespace LanvoBex.Mobile.Service.Apis
{
    public class RequestFailedException : RequestFailedException<RequestFailedError>
    {
        /// <summary>
        /// Reading error.Message here means a null error throws NullReferenceException before the
        /// base constructor runs.
        /// </summary>
        public RequestFailedException(RequestFailedError error) : base(error, error.Message)
        {
        }
        
        public RequestFailedException(RequestFailedError error, string message) : base(error, message)
        {
        }
    }
    
    public class RequestFailedException<TError> : Exception
    {
        public TError Error { get; }
        
        /// <summary>
        /// No message is passed on, so Exception supplies its default text.
        /// </summary>
        public RequestFailedException(TError error)
        {
            Error = error;
        }
        
        public RequestFailedException(TError error, string message) : base(message)
        {
            Error = error;
        }
    }
    
    public class RequestFailedMessage
    {
        /// <summary>
        /// Wraps the error under an Error property.
        /// </summary>
        public RequestFailedError Error { get; set; }
    }
    
    public class RequestFailedError
    {
        public object Code { get; set; }
        
        public string Message { get; set; }
        
        public string Details { get; set; }
        
        public System.Collections.Generic.List<RequestFailedValidationError> ValidationErrors { get; set; }
    }
    
    public class RequestFailedValidationError
    {
        public string Message { get; set; }
        
        public System.Collections.Generic.List<string> Members { get; set; }
    }
}
