/*
 * Writes entries to the Windows event log through a chain of LogMessage overloads, each filling in
 * one default and passing on to the next until the full overload does the write. Defaults are the
 * application's product name as source, Information as type, and 0, 0 and null for event ID,
 * category and raw data. The LogErrorMessage overloads follow the same chain with the type fixed
 * to Error, and the exception forms first turn the exception into a message through
 * CExceptionHelper.
 */
using System;

namespace Framework.Logging
{
	public static class CEventLogger
	{
		/// <summary>
		/// Every other overload in this class ends up here, and Source is the event source the
		/// entry is written under.
		/// </summary>
		public static void LogMessage(string Source
			, string Message
			, System.Diagnostics.EventLogEntryType Type
			, int EventID, short Category, byte[] RawData)
		{
			// Event log entries are limited in length, so longer messages are cut to the first
			// 31839 characters rather than rejected; a null message throws here.
			if (Message.Length > 31839)
				Message = Message.Substring(0, 31839);
			System.Diagnostics.EventLog.WriteEntry(Source, Message, Type, EventID, Category, RawData);
		}

		public static void LogMessage(string Message
			, System.Diagnostics.EventLogEntryType Type
			, int EventID, short Category, byte[] RawData)
		{
			// The source is taken from the Windows Forms product name, so entries are written
			// under whatever source matches that name.
			LogMessage(System.Windows.Forms.Application.ProductName, Message
				, Type, EventID, Category, RawData);
		}

		public static void LogMessage(string Message
			, System.Diagnostics.EventLogEntryType Type
			, int EventID, short Category)
		{
			LogMessage(Message, Type, EventID, Category, null);
		}
		
		public static void LogMessage(string Message
			, System.Diagnostics.EventLogEntryType Type, int EventID)
		{
			LogMessage(Message, Type, EventID, 0);
		}

		public static void LogMessage(string Message, System.Diagnostics.EventLogEntryType Type)
		{
			LogMessage(Message, Type, 0);
		}

		/// <summary>
		/// Traced through the chain, this writes an Information entry with event ID 0, category 0
		/// and no raw data.
		/// </summary>
		public static void LogMessage(string Message)
		{
			LogMessage(Message, System.Diagnostics.EventLogEntryType.Information);
		}
		

		public static void LogErrorMessage(string Message
			, int EventID, short Category, byte[] RawData)
		{
			LogMessage(Message, System.Diagnostics.EventLogEntryType.Error
				, EventID, Category, RawData);
		}

		public static void LogErrorMessage(string Message
			, int EventID, short Category)
		{
			LogErrorMessage(Message, EventID, Category, null);
		}

		public static void LogErrorMessage(string Message, int EventID)
		{
			LogErrorMessage(Message, EventID, 0);
		}

		public static void LogErrorMessage(string Message)
		{
			LogErrorMessage(Message, 0);
		}

		/// <summary>
		/// The message and the exception are combined into one string by the helper, then logged as
		/// an Error with ID 0 and category 0.
		/// </summary>
		public static void LogErrorMessage(string Message, System.Exception Exc)
		{
			LogErrorMessage(Framework.Exceptions.CExceptionHelper.GetExceptionMessage(Message, Exc));
		}
		public static void LogErrorMessage(System.Exception Exc)
		{
			LogErrorMessage("", Exc);
		}
	}
}
