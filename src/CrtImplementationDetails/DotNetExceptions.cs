/*
 * Exception types for a failure while loading a module. ModuleLoadException carries a message and
 * an optional inner exception. ModuleLoadExceptionHandlerException also keeps a nested exception
 * raised while the first one was being handled. It prints both exceptions in ToString and carries
 * the nested one through serialization.
 */
namespace CrtImplementationDetails
{
    using System;
    using System.Security;
    using System.Runtime.Serialization;

    [Serializable()]
    internal class ModuleLoadException : System.Exception
    {
        public const string Nested = "A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n";

        protected ModuleLoadException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // No need to call GetObjectData because the base implementation
            // handles all serialization.
        }

        public ModuleLoadException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        public ModuleLoadException(string message)
            : base(message)
        {
        }
    }

    [Serializable()]
    internal class ModuleLoadExceptionHandlerException : ModuleLoadException
    {
        /// <summary>
        /// The placeholders are filled in order with the exception type, the message, the primary
        /// (inner) exception text and the nested exception text.
        /// </summary>
        private const string formatString = "\n{0}: {1}\n" +
                                            "--- Start of primary exception ---\n" +
                                            "{2}\n" +
                                            "--- End of primary exception ---\n" +
                                            "\n" +
                                            "--- Start of nested exception ---\n" +
                                            "{3}\n" +
                                            "--- End of nested exception ---\n";

        private System.Exception nestedException;

        protected ModuleLoadExceptionHandlerException(SerializationInfo info,
                                                      StreamingContext context)
            : base(info, context)
        {
            // Reads back the value GetObjectData stored under the same key, so the two key strings
            // must stay identical.
            this.NestedException = (System.Exception)info.GetValue("NestedException",
                                                                 typeof(System.Exception));
        }

        public ModuleLoadExceptionHandlerException(string message,
                                                   Exception innerException,
                                                   Exception nestedException)
            : base(message, innerException)
        {
            this.NestedException = nestedException;
        }

        public System.Exception NestedException
        {
            get { return nestedException; }
            set { nestedException = value; }
        }

        public override string ToString()
        {
            string innerExceptionString;
            string nestedExceptionString;

            // A missing inner or nested exception prints as empty text, so the format still
            // receives four values.
            if (base.InnerException != null)
                innerExceptionString = base.InnerException.ToString();
            else
                innerExceptionString = string.Empty;

            if (NestedException != null)
                nestedExceptionString = NestedException.ToString();
            else
                nestedExceptionString = string.Empty;
            string str = string.Format(formatString,
                                     this.GetType(),
                                     this.Message != null ?
                                     this.Message : string.Empty,
                                     innerExceptionString,
                                     nestedExceptionString);

            return (str);
        }

        /// <summary>
        /// Adds the nested exception after the base data so that the serialization constructor can
        /// restore it.
        /// </summary>
        [SecurityCritical]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);

            info.AddValue("NestedException", NestedException, typeof(Exception));
        }
    }

}
