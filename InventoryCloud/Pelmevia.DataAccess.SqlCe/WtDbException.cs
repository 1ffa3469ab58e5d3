/////////////////////////////////////////////////////////////////////////////
//  File:   dbaccess/WtDbException.cs
//
//  Synopsis:
//      This file defines exceptions for this module.
//
/////////////////////////////////////////////////////////////////////////////
using System;
using Pelmevia.Utility;

namespace Pelmevia.DataAccess.SqlCe
{
	/// <summary>
	/// DataAccess Exception Class.
	/// </summary>
	public class WtDbException : WtException
	{
		/// <summary>
		/// WT_DBERROR_INVALID_COLUMN -> requested a column not returned in the query.
		/// </summary>
		public const int WT_DBERROR_INVALID_COLUMN	= 1000;
		/// <summary>
		/// WT_DBERROR_INVALID_ROW -> requested a row not returned in the query.
		/// </summary>
		public const int WT_DBERROR_INVALID_ROW		= 1001;
		/// <summary>
		/// WT_DBERROR_SQL_PROBLEM -> when a sql exception is thrown.
		/// </summary>
		public const int WT_DBERROR_SQL_PROBLEM		= 1002;
		/// <summary>
		/// WT_DBERROR_MORE_THAN_ONE -> when the call expects a single row result.
		/// </summary>
		public const int WT_DBERROR_MORE_THAN_ONE	= 1003;

        /// <summary>
        /// Sets no error number, leaving whatever the base class holds.
        /// </summary>
        public WtDbException(string message, Exception innerException) : base(message, innerException)
        {
        }
        public WtDbException(int nErrorNumber, string message, Exception innerException)
            : base(message, innerException)
        {
            // The number is stored after the base constructor runs; GetErrorMessage reads it to
            // pick the text.
            SetErrorNumber(nErrorNumber);
        }
        public WtDbException(int nPelmeviaErrorNumber) : base(nPelmeviaErrorNumber) { }
		/// <summary>
		/// GetErrorMessage
		/// 
		/// Returns a message describing the exception.
		/// </summary>
		/// <returns></returns>
		public override string GetErrorMessage()
		{
			// Only the column and row codes get fixed text, which replaces any message given at
			// construction. SQL_PROBLEM, MORE_THAN_ONE and all other numbers fall through to
			// Message.
			if (GetErrorNumber() == WT_DBERROR_INVALID_COLUMN)
			{
				return "Invalid column requested in dataaccess";
			}
			else if (GetErrorNumber() == WT_DBERROR_INVALID_ROW)
			{
				return "Invalid row requested in dataaccess";
			}

			return Message;
		}
	}
}
