// Replaces the media library service and its client: the reply of a service call.
namespace ShareFaithClient
{
    /// <summary>
    /// Data is set only on success. ErrorAdvice names the reason of a failure (for example
    /// "NOT_FOUND"). RawResponse always holds the reply text or an error text.
    /// </summary>
    public class ApiResponse<T>
    {
        public T Data { get; set; }

        public ErrorTypes ErrorType { get; set; }

        public string ErrorAdvice { get; set; }

        public string RawResponse { get; set; }

        internal static ApiResponse<T> Ok(T data, string raw)
        {
            return new ApiResponse<T> { Data = data, ErrorType = ErrorTypes.Success, RawResponse = raw };
        }

        internal static ApiResponse<T> Fail(ErrorTypes type, string advice)
        {
            return new ApiResponse<T>
            {
                ErrorType = type,
                ErrorAdvice = advice,
                RawResponse = "<error><type>" + type + "</type><advice>" + advice + "</advice></error>"
            };
        }
    }
}
