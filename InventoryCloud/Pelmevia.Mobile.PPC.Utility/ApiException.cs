/*
 * An exception that carries optional error details beside its message: a title, a result code, a
 * row number or a list of WtResult entries. Each constructor fills at most one of these, and none
 * of them sets RowNumber.
 */
using System;
using IO.Swagger.Model;
using System.Collections.Generic;

namespace Pelmevia.Mobile.PPC.Utility
{
    public class ApiException : Exception
    {

        public String Title;

        public WtResultCode errorType;

        public int RowNumber;

        public List<WtResult> errors;

        public ApiException()
        {
        }

        public ApiException(string message)
            : base(message)
        {
        }

        public ApiException(string message, WtResultCode type)
            : base(message)
        {
            this.errorType = type;
        }

        /// <summary>
        /// No message is passed to the base class, so Message keeps the framework's default text.
        /// </summary>
        public ApiException(List<WtResult> errors)
        {
            this.errors = errors;
        }

        public ApiException(string message, string title)
            : base(message)
        {
            this.Title = title;
        }
    }
}
