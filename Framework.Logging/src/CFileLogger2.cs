/*
 * Adds two things to CFileLogger: writes that catch and discard any exception, and Log_v2, which
 * can send an entry to a per-name daily file instead of the constructor's file. Both writes follow
 * the base steps of opening, stamping, encoding, writing and closing, with an explicit seek to the
 * end before writing. CreateDefault here gives one file per day rather than one per call time.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;

namespace Framework.Logging
{
    public class CFileLogger2 : CFileLogger
    {
        #region Private Variables

        private const string LogFileNameFormat = "yyyy.MM.dd";
        private bool _isWindowsService = false;

        #endregion

        #region Constructors

        /// <summary>
        /// The base receives true, so every instance made through these constructors has auto-flush
        /// on.
        /// </summary>
        public CFileLogger2(string FileName, bool AutoFlush)
            : base(FileName, true)
        {
        }

        public CFileLogger2(string FileName, bool AutoFlush, bool IsService)
            : base(FileName, true)
        {
            this._isWindowsService = IsService;
        }

        #endregion

        #region Methods - Public

        /// <summary>
        /// With a FileName such as "orders", the target is Log/orders_ followed by the date as
        /// yyyy_MM_dd plus ".log" under the base directory, with the dots of the format replaced by
        /// underscores; without one, the constructor's file is used.
        /// </summary>
        public virtual void Log_v2(string Value, bool AddTime, bool AddNewLine, string FileName = "")
        {
            string LogFileName;

            // Any exception from opening, formatting or writing is caught and dropped, so a
            // logging call does not throw to its caller and the entry is lost.
            try
            {
                if (!string.IsNullOrEmpty(FileName))
                {
                    string Logname = "Log" + Path.DirectorySeparatorChar + FileName +
                              "_" + DateTime.Now.ToString(LogFileNameFormat).Replace(".", "_") + ".log";

                    LogFileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Logname);
                }
                else
                    LogFileName = FFileName;

                FLogFile = File.Open(LogFileName, FileMode.Append, FileAccess.Write, FileShare.Read);
                if (!LogFile.CanWrite)
                {
                    FLogFile.Close();
                    return;
                }

                if (AddTime)
                    Value = DateTime.Now + (Value.StartsWith(Environment.NewLine) ? "" : "-") + Value;
                if (AddNewLine)
                    Value += Environment.NewLine;
                byte[] ByteArray = System.Text.Encoding.UTF8.GetBytes(Value);

                // The seek target is the current end of the file, which Append mode permits
                // because it is not before the original end.
                LogFile.Position = LogFile.Length;

                LogFile.Write(ByteArray, 0, ByteArray.Length);
                if (AutoFlush)
                    LogFile.Flush();
                FLogFile.Close();
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// These are the same steps as the base Log plus the seek to the end, wrapped so that
        /// failures are swallowed instead of thrown.
        /// </summary>
        public override void Log(string Value, bool AddTime, bool AddNewLine)
        {
            try
            {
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
                byte[] ByteArray = System.Text.Encoding.UTF8.GetBytes(Value);

                LogFile.Position = LogFile.Length;

                LogFile.Write(ByteArray, 0, ByteArray.Length);
                if (AutoFlush)
                    LogFile.Flush();
                FLogFile.Close();
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Calls on the same day share one file named yyyy.MM.dd.log, and the constructor creates
        /// the Log folder if it is missing.
        /// </summary>
        public static CFileLogger2 CreateDefault()
        {
            string PathDir = AppDomain.CurrentDomain.BaseDirectory;
            string FilePath = Path.Combine(PathDir, "Log" + Path.DirectorySeparatorChar + DateTime.Now.ToString(LogFileNameFormat) + ".log");

            return new CFileLogger2(FilePath, true);
        }

        /// <summary>
        /// Like the base version, this only clears the stream reference.
        /// </summary>
        public override void Dispose()
        {
            FLogFile = null;
        }

        #endregion

        #region Public properties

        public bool IsWindowsService
        {
            get
            {
                return _isWindowsService;
            }

            set
            {
                _isWindowsService = value;
            }
        }

        #endregion
    }
}
