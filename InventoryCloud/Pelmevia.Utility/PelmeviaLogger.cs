/////////////////////////////////////////////////////////////////////////////
//  File:   Utility/PelmeviaLogger.cs
//
//  Synopsis:
//      Writes log lines to the log file at or above the configured level.
//
/////////////////////////////////////////////////////////////////////////////
using System;
using System.IO;

namespace Pelmevia.Utility
{
	/// <summary>
	/// Log levels. The modules spell them several ways; each spelling is the same level.
	/// </summary>
	public enum WtLogLevel
	{
		/// <summary>
		/// Aliases share one value, and Enum.ToString on a shared value may print any of its names.
		/// The log line may show "err" or "WtError" for Error.
		/// </summary>
		Debug = 0, debug = Debug,
		Info = 1, info = Info, WtInfo = Info, notify = Info, Default = Info,
		Warning = 2, warning = Warning,
		Error = 3, error = Error, ERROR = Error, err = Error, WtError = Error,
		High = 4
	}

	public delegate void PelmeviaLoggerDelegate(WtLogLevel level, string sMessage);

	/// <summary>
	/// Writes to LogFileName every message whose level is at least LogLevel.
	/// </summary>
	public static class PelmeviaLogger
	{
		private static readonly object m_lock = new object();

		public static string LogFileName { get; set; }
		public static int LogLevel { get; set; }

		public static void Log(WtLogLevel level, string sMessage)
		{
			// The level is compared as an int: a LogLevel of 2 drops Debug and Info. An empty
			// LogFileName turns logging off.
			if (string.IsNullOrEmpty(LogFileName) || (int)level < LogLevel)
			{
				return;
			}
			// A failed write is dropped so logging never throws IOException into the caller.
			try
			{
				// The lock serializes appends from threads of this process only.
				lock (m_lock)
				{
					File.AppendAllText(LogFileName, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + level + ": " + sMessage + Environment.NewLine);
				}
			}
			catch (IOException)
			{
			}
		}
	}
}
