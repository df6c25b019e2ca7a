using System;

namespace ObdaLor.Common.Exceptions
{
    /// <summary>
    /// Root of the errors met while talking to the server or creating its named resources.
    /// </summary>
    [Serializable]
    public class NamedResourceCreatorException : Exception
    {
        public NamedResourceCreatorException()
        {
        }

        public NamedResourceCreatorException(string message) : base(message)
        {
        }

        public NamedResourceCreatorException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
