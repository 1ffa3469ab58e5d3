/////////////////////////////////////////////////////////////////////////////
//  File:   Utility/PelmeviaDateTime.cs
//
//  Synopsis:
//      Date helpers.
//
/////////////////////////////////////////////////////////////////////////////
using System;

namespace Pelmevia.Utility
{
	public static class PelmeviaDateTime
	{
		/// <summary>
		/// IsNullDate
		/// </summary>
		/// <returns>true when the date was never set.</returns>
		public static bool IsNullDate(DateTime dt)
		{
			// default(DateTime) equals MinValue, so a date field that was never assigned counts as
			// null.
			return dt == DateTime.MinValue;
		}
	}
}
