/////////////////////////////////////////////////////////////////////////////
//  File:   Utility/WtException.cs
//
//  Synopsis:
//      Base exception of the Pelmevia modules: carries a Pelmevia error number.
//
/////////////////////////////////////////////////////////////////////////////
using System;

namespace Pelmevia.Utility
{
	/// <summary>
	/// Exception with a Pelmevia error number.
	/// </summary>
	public class WtException : Exception
	{
		/// <summary>
		/// Stays 0 when the message constructor is used.
		/// </summary>
		private int m_nErrorNumber = 0;

		public WtException(int nPelmeviaErrorNumber)
		{
			m_nErrorNumber = nPelmeviaErrorNumber;
		}

		public WtException(string message, Exception innerException) : base(message, innerException)
		{
		}

		public int GetErrorNumber()				{ return m_nErrorNumber; }
		public void SetErrorNumber(int nNumber)	{ m_nErrorNumber = nNumber; }

		/// <summary>
		/// GetErrorMessage
		/// </summary>
		/// <returns>a message describing the exception.</returns>
		public virtual string GetErrorMessage()
		{
			// With the number-only constructor, this is the default Exception text, not one built
			// from the error number.
			return Message;
		}
	}
}
