namespace SignLexicon.Implementations.Utilities
{
    using System.Net;

    /// <summary>
    /// Represents the outcome of a call to the Sign Lexicon server.
    /// </summary>
    /// <typeparam name="T">The type of the result.</typeparam>
    public class ServerResponse<T>
    {
        /// <summary>
        /// Gets the result; the default value when the call failed.
        /// </summary>
        public T Result { get; }

        /// <summary>
        /// Gets a value indicating whether the call succeeded.
        /// </summary>
        public bool IsSuccessful { get; }

        /// <summary>
        /// Gets the status, which tells how a failed call failed.
        /// </summary>
        public ServerResponseStatus Status { get; }

        /// <summary>
        /// Initializes a successful response.
        /// </summary>
        /// <param name="result">The result.</param>
        public ServerResponse(T result)
        {
            Result = result;
            IsSuccessful = true;
            Status = new ServerResponseStatus(HttpStatusCode.OK);
        }

        /// <summary>
        /// Initializes a failed response.
        /// </summary>
        /// <param name="status">How the call failed.</param>
        public ServerResponse(ServerResponseStatus status)
        {
            Status = status;
        }
    }

    /// <summary>
    /// Represents how a call ended: with an exception, or with the server's status code.
    /// </summary>
    public class ServerResponseStatus
    {
        /// <summary>
        /// Gets the exception the call ended with, if any.
        /// </summary>
        public Exceptions? Exception { get; }

        /// <summary>
        /// Gets the server's status code, when the call reached the server.
        /// </summary>
        public HttpStatusCode? StatusCode { get; }

        /// <summary>
        /// Gets a value indicating whether the call ended with an exception.
        /// </summary>
        public bool IsFromException => Exception.HasValue;

        public ServerResponseStatus(Exceptions exception) => Exception = exception;

        public ServerResponseStatus(HttpStatusCode statusCode) => StatusCode = statusCode;
    }

    /// <summary>
    /// The kinds of exception a call can end with.
    /// </summary>
    public enum Exceptions
    {
        /// <summary>
        /// A value the call needs is missing, such as the endpoints before they are loaded.
        /// </summary>
        ARGUMENT_NULL_EXCEPTION,

        /// <summary>
        /// Any other exception, such as a server that can't be reached.
        /// </summary>
        GENERIC_EXCEPTION
    }
}
