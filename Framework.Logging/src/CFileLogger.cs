/*
 * Appends text to one file, opening it for each write and closing it afterwards, so FLogFile only
 * refers to the last stream opened. Each line can carry the current time and an ending newline.
 * The static Log overloads make a short-lived logger for a single write. CreateDefault picks a
 * timestamped file under a Log folder in the application's base directory.
 */
using System;
using System.IO;
using System.Text;

namespace Framework.Logging
{
	public class CFileLogger : IDisposable
	{
	    protected string FFileName = "";
        protected bool FAutoFlush = true;
		protected FileStream FLogFile = null;

		/// <summary>
		/// Makes the folder up front because appending creates a missing file but not a missing
		/// folder; a bare file name has no folder part and is left alone.
		/// </summary>
		public CFileLogger(string FileName, bool AutoFlush)
		{
		    string Dir = Path.GetDirectoryName(FileName);
		    if (!string.IsNullOrEmpty(Dir) && !Directory.Exists(Dir))
                Directory.CreateDirectory(Dir);
		    FFileName = FileName;
            FAutoFlush = AutoFlush;
		}

		public CFileLogger(string FileName) : this(FileName, true)
		{}

        public string FileName
        {
            get
            {
                return FFileName;
            }
        }

        protected bool AutoFlush
        {
            get
            {
                return FAutoFlush;
            }
            set
            {
                FAutoFlush = value;
            }
        }

		public FileStream LogFile
		{
			get
			{
				return FLogFile;
			}
		}
		

		/// <summary>
		/// Log closes each stream it opens on its normal path, so Dispose only clears the field.
		/// </summary>
		public virtual void Dispose()
		{
			FLogFile = null;
		}

		public virtual void Log(string Value, bool AddTime, bool AddNewLine)
		{
            // FileShare.Read lets other readers open the file while this write holds it.
            FLogFile = File.Open(FFileName, FileMode.Append, FileAccess.Write, FileShare.Read);
			if (!LogFile.CanWrite)
			{
				FLogFile.Close();
				return;
			}
			if (AddTime)
				Value = DateTime.Now + (Value.StartsWith(Environment.NewLine) ? "" : "-") + Value;
			if (AddNewLine)
				Value += Environment.NewLine;
			// Encoding.UTF8.GetBytes adds no byte-order mark, so repeated appends put no marks in
			// the middle of the file.
			byte[] ByteArray = System.Text.Encoding.UTF8.GetBytes(Value);

			LogFile.Write(ByteArray, 0, ByteArray.Length);
			if (AutoFlush)
				LogFile.Flush();
			FLogFile.Close();
		}

		public virtual void Log(string Value, bool AddTime)
		{
			Log(Value, AddTime, true);
		}

		public void Log(string Value)
		{
			Log(Value, true);
		}


		public static CFileLogger CreateDefault()
		{
			// The name includes the time down to the second, so calls in different seconds get
			// different files.
			string FileName = "Log" + Path.DirectorySeparatorChar +
						DateTime.Now.ToString("yyyy.MM.dd HH.mm.ss") + ".log";
			return new CFileLogger(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, FileName));
		}

		
		
        public static void Log(string FileName, string Value, bool AddTime, bool AddNewLine)
        {
            // Each call gets its own logger, and disposing it only clears its stream reference.
            using (CFileLogger Logger = new CFileLogger(FileName))
            {
                Logger.Log(Value, AddTime, AddNewLine);
            }
        }

		public static void Log(string FileName, string Value, bool AddTime)
		{
			Log(FileName, Value, AddTime, true);
		}

		public static void Log(string FileName, string Value)
		{
			Log(FileName, Value, true);
		}
		
	}//~class
}//~namespace
