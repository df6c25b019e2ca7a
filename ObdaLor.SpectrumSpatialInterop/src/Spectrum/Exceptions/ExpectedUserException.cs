using ObdaLor.Common.Exceptions;
using System;

namespace ObdaLor.SpectrumSpatialInterop.Spectrum.Exceptions
{
    /// <summary>
    /// This exception is for exceptions that we are expecting to occur and would like to handle accordingly.
    /// 
    /// The type of exception determines what we are doing for the proper error handling.
    /// </summary>
    public class ExpectedUserException : NamedResourceCreatorException
    {
        public ExpectedUserException(string msg) : base(msg)
        { }

        /// <summary>
        /// The arguments are applied with string.Format, so braces in the text must be escaped as
        /// "{{" and "}}".
        /// </summary>
        public ExpectedUserException(string unformattedString, params object[] args) : this(string.Format(unformattedString, args))
        { }

        public ExpectedUserException(string msg, Exception e) : base(msg, e)
        { }
    }

}
