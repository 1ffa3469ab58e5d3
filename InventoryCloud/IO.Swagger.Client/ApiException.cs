/*
 * Exception for failed API calls that keeps the numeric status code and the response content or
 * error message beside the text message.
 */
using System;

namespace IO.Swagger.Client
{
    public class ApiException : Exception
    {
        public int ErrorCode { get; set; }
        public Object ErrorContent { get; private set; }
        public ApiException() {}
        public ApiException(int errorCode, string message) : base(message) {
            this.ErrorCode = errorCode;
        }

        public ApiException(int errorCode, string message, Object errorContent) : base(message) {
            this.ErrorCode = errorCode;
            this.ErrorContent = errorContent;
        }
    }
}
