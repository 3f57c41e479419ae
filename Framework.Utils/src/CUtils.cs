/*
 * Shared static helpers for the rest of the framework, with no per-call state. Calls are handed to
 * a captured SynchronizationContext or to new threads that inherit the caller's culture. Strings
 * are compared and searched invariantly and case-insensitively. Boxed values, which may be null or
 * DBNull, are turned into typed values or invariant strings through a per-type empty-value table.
 * Members are reached by name through reflection, and objects are copied member by member.
 * Expression strings are split into tokens and rewritten. Only two static fields hold state: the
 * debug flag, set once when the class is first used, and the synchronization context, set by
 * InitializeSynchronizer before SynchronizeMethod can marshal anything.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Diagnostics;
using System.Reflection;
using System.Collections;
using System.IO;
using System.Data;
using System.ComponentModel;
using System.Threading;
using System.Globalization;

namespace Framework.Utils
{
    public static class CUtils
    {
        #region Constant Values
        /// <summary>
        /// Fixed-pattern formats, so date text does not depend on the current culture's date order
        /// or separators.
        /// </summary>
        public const string InvariantDateFormat = "yyyy-MM-dd";
        public const string InvariantTimeFormat = "HH:mm:ss";
        public const string InvariantDateTimeFormat = "yyyy-MM-dd HH:mm:ss";

        //Expression Special Chars
        public const string ExpressionSpecialChars = "+-/*<>=!?|\r\n()[],;: ";

        //Character Constants
        public const char UnicodeDocumentStartCharacter = '\uFEFF';

        /// <summary>
        /// Combines public and non-public instance members. Static members are left out.
        /// </summary>
        public const BindingFlags CommonBindingFlags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        #endregion

        #region Static Fields
        /// <summary>
        /// 863999980000 ticks of 100 ns each is 86399.998 seconds, which is 2 ms short of 24 hours.
        /// </summary>
        public static readonly TimeSpan LessThanDaySpan = new TimeSpan(863999980000);

        #endregion

        #region Static Methods

        /// <summary>
        /// Unlike the constants above, this is a mutable static field. GetInvariantStringValue
        /// reads it for every DateTime, so assigning it changes all later DateTime output.
        /// </summary>
        public static string InvariantDateTimeFormatWithMilliseconds = "yyyy-MM-dd HH:mm:ss.fff";

        static bool FDebugMode = false;

        static CUtils()
        {
            // Read once, when the class is first used. Attaching or detaching a debugger later
            // does not change DebugMode.
            FDebugMode = Debugger.IsAttached;
        }

        public static bool DebugMode { get { return FDebugMode; } }

        static SynchronizationContext FSynchronizer = null;

        public static SynchronizationContext Synchronizer { get { return FSynchronizer; } }

        /// <summary>
        /// Must be called on the thread whose context should run marshalled calls. Only the first
        /// non-null context is kept. If SynchronizationContext.Current is null at the time, the
        /// field stays null and a later call can still capture one.
        /// </summary>
        public static void InitializeSynchronizer()
        {
            if (FSynchronizer == null) FSynchronizer = SynchronizationContext.Current;
        }

        /// <summary>
        /// Runs Delegate on the captured context and returns its result. With no context it invokes
        /// the delegate directly on the calling thread.
        /// </summary>
        public static object SynchronizeMethod(Delegate Delegate, params object[] Parameters)
        {
            if (Synchronizer != null)
            {
                // The delegate and its arguments travel as one object[] because SendOrPostCallback
                // takes a single state object. The delegate goes in slot 0, followed by the
                // arguments.
                List<object> List = new List<object>();
                List.Add(Delegate);
                List.AddRange(Parameters);
                Parameters = List.ToArray();
                // Send blocks until RunSynchronizer has finished on the context's thread.
                // RunSynchronizer overwrites slot 0 with the return value, so that slot holds the
                // result when this line returns.
                Synchronizer.Send(RunSynchronizer, Parameters);
                return Parameters[0];
            }
            else return Delegate.DynamicInvoke(Parameters);
        }

        /// <summary>
        /// Counterpart of SynchronizeMethod. It unpacks slot 0 as the delegate and slots 1 onward
        /// as its arguments. For example, [d, 5, "x"] calls d(5, "x"), and the return value is
        /// written back into slot 0 for the waiting caller.
        /// </summary>
        static void RunSynchronizer(object State)
        {
            object[] Parameters = State as object[];
            Delegate Method = Parameters[0] as Delegate;
            object[] MethodParameters = new object[Parameters.Length - 1];
            for (int I = 1; I < Parameters.Length; I++) MethodParameters[I - 1] = Parameters[I];
            Parameters[0] = Method.DynamicInvoke(MethodParameters);
        }

        /// <summary>
        /// Entry point for threads started by RunMethodAsync. State must be a CAsynchMethodData.
        /// AfterMethod runs on the worker thread, and only if Method returns without throwing.
        /// </summary>
        public static void ThreadMethod(object State)
        {
            CAsynchMethodData AsynchMethodData = State as CAsynchMethodData;
            AsynchMethodData.Method();
            if (AsynchMethodData.AfterMethod != null) AsynchMethodData.AfterMethod();
        }

        /// <summary>
        /// Same as ThreadMethod, but it passes the stored Data object to the parameterized method.
        /// </summary>
        public static void ParameterizedThreadMethod(object State)
        {
            CParameterizedAsynchMethodData AsynchMethodData = State as CParameterizedAsynchMethodData;
            AsynchMethodData.Method(AsynchMethodData.Data);
            if (AsynchMethodData.AfterMethod != null) AsynchMethodData.AfterMethod();
        }

        /// <summary>
        /// BeforeMethod runs synchronously on the caller's thread before the thread is created. The
        /// new thread uses the default foreground setting, so it keeps the process alive until
        /// Method finishes.
        /// </summary>
        public static Thread RunMethodAsync(ThreadStart Method, CNoParamDelegate BeforeMethod, CNoParamDelegate AfterMethod)
        {
            if (BeforeMethod != null) BeforeMethod();
            Thread Thread = new Thread(ThreadMethod);
            // The new thread gets the caller's culture and UI culture, so parsing, formatting and
            // resource lookups in Method behave as they do on the caller's thread.
            Thread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
            Thread.Start(new CAsynchMethodData(Method, BeforeMethod, AfterMethod));
            return Thread;
        }

        public static Thread RunMethodAsync(ThreadStart Method)
        {
            return RunMethodAsync(Method, null, null);
        }

        /// <summary>
        /// Parameterized version of the overload above. Data is handed to Method as its single
        /// argument.
        /// </summary>
        public static Thread RunMethodAsync(ParameterizedThreadStart Method, object Data, CNoParamDelegate BeforeMethod, CNoParamDelegate AfterMethod)
        {
            if (BeforeMethod != null) BeforeMethod();
            Thread Thread = new Thread(ParameterizedThreadMethod);
            Thread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
            Thread.Start(new CParameterizedAsynchMethodData(Method, Data, BeforeMethod, AfterMethod));
            return Thread;
        }

        public static Thread RunMethodAsync(ParameterizedThreadStart Method, object Data)
        {
            return RunMethodAsync(Method, Data, null, null);
        }

        /// <summary>
        /// Takes the thread by ref so the caller's variable is set to null, whether the thread was
        /// alive or not. Exceptions thrown by Abort are written to the console and not rethrown.
        /// </summary>
        public static void AbortThread(ref Thread Thread)
        {
            if (Thread == null) return;
            if (Thread.IsAlive)
            {
                try
                {
                    Thread.Abort();
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.ToString());
                }
            }
            Thread = null;
        }

        /// <summary>
        /// Case-insensitive equality under the invariant culture. Two nulls compare equal, and null
        /// against a non-null string is unequal.
        /// </summary>
        public static bool InvariantCompare(string Value1, string Value2)
        {
            return String.Compare(Value1, Value2, StringComparison.InvariantCultureIgnoreCase) == 0;
        }

        /// <summary>
        /// This and the following Invariant* search helpers pass their arguments straight to the
        /// String methods with InvariantCultureIgnoreCase. Value must not be null, and the start
        /// index and count rules are those of String.IndexOf and LastIndexOf.
        /// </summary>
        public static int InvariantIndexOf(string Value, string SearchValue)
        {
            return Value.IndexOf(SearchValue, StringComparison.InvariantCultureIgnoreCase);
        }

        public static int InvariantIndexOf(string Value, string SearchValue, int StartIndex)
        {
            return Value.IndexOf(SearchValue, StartIndex, StringComparison.InvariantCultureIgnoreCase);
        }

        public static int InvariantIndexOf(string Value, string SearchValue, int StartIndex, int Count)
        {
            return Value.IndexOf(SearchValue, StartIndex, Count, StringComparison.InvariantCultureIgnoreCase);
        }

        public static int InvariantLastIndexOf(string Value, string SearchValue)
        {
            return Value.LastIndexOf(SearchValue, StringComparison.InvariantCultureIgnoreCase);
        }

        public static int InvariantLastIndexOf(string Value, string SearchValue, int StartIndex)
        {
            return Value.LastIndexOf(SearchValue, StartIndex, StringComparison.InvariantCultureIgnoreCase);
        }

        public static int InvariantLastIndexOf(string Value, string SearchValue, int StartIndex, int Count)
        {
            return Value.LastIndexOf(SearchValue, StartIndex, Count, StringComparison.InvariantCultureIgnoreCase);
        }

        public static bool InvariantStartsWith(string Value, string SearchValue)
        {
            return Value.StartsWith(SearchValue, StringComparison.InvariantCultureIgnoreCase);
        }

        public static bool InvariantEndsWith(string Value, string SearchValue)
        {
            return Value.EndsWith(SearchValue, StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Finds the search value anywhere in Value, ignoring case under the invariant culture.
        /// </summary>
        public static bool InvariantContains(string Value, string SearchValue)
        {
            return InvariantIndexOf(Value, SearchValue) != -1;
        }

        /// <summary>
        /// Replaces every case-insensitive match. For example, "AbcABC" with "b" replaced by "x"
        /// gives "AxcAxC".
        /// </summary>
        public static string InvariantReplace(string Value, string SearchValue, string ReplaceValue)
        {
            string Result = Value;
            int Index = 0;
            while (true)
            {
                Index = InvariantIndexOf(Result, SearchValue, Index);
                if (Index == -1)
                {
                    break;
                }
                Result = Result.Substring(0, Index) + ReplaceValue + Result.Substring(Index + SearchValue.Length);
                // The search resumes after the inserted text, so replacing "a" with "aa" still
                // ends. The new text is never searched again.
                Index += ReplaceValue.Length;
            }
            return Result;
        }

        /// <summary>
        /// Symmetric check: true when either type can be assigned from the other, or when both are
        /// the same reference, including both null.
        /// </summary>
        public static bool IsSimilarType(Type Type1, Type Type2)
        {
            if (Type1 == Type2) return true;
            else if ((Type1 == null) || (Type2 == null)) return false;
            else return Type1.IsAssignableFrom(Type2) || Type2.IsAssignableFrom(Type1);
        }

        /// <summary>
        /// Decides whether a numeric value of type Source can be converted to type Target.
        /// CanErrorOccur is set when the conversion can overflow or lose the sign, for example int
        /// to byte or long to ulong. Widening cases such as int to long return true with the flag
        /// cleared. A numeric source with a non-numeric target returns false. A non-numeric source
        /// is accepted only when Target is the identical type.
        /// </summary>
        public static bool IsAssignableTo(Type Source, Type Target, ref bool CanErrorOccur)
        {
            CanErrorOccur = false;
            if (Source == typeof(byte))
            {
                if ((Target == typeof(byte)) ||
                (Target == typeof(short)) ||
                (Target == typeof(ushort)) ||
                (Target == typeof(int)) ||
                (Target == typeof(uint)) ||
                (Target == typeof(long)) ||
                (Target == typeof(ulong)) ||
                (Target == typeof(float)) ||
                (Target == typeof(double)) ||
                (Target == typeof(decimal))) return true;
                else if (Target == typeof(sbyte))
                {
                    CanErrorOccur = true;
                    return true;
                }
            }
            else if (Source == typeof(sbyte))
            {
                if ((Target == typeof(sbyte)) ||
                (Target == typeof(short)) ||
                (Target == typeof(int)) ||
                (Target == typeof(long)) ||
                (Target == typeof(float)) ||
                (Target == typeof(double)) ||
                (Target == typeof(decimal))) return true;
                else if ((Target == typeof(byte)) ||
                (Target == typeof(ushort)) ||
                (Target == typeof(uint)) ||
                (Target == typeof(ulong)))
                {
                    CanErrorOccur = true;
                    return true;
                }
            }
            else if (Source == typeof(short))
            {
                if ((Target == typeof(short)) ||
                (Target == typeof(int)) ||
                (Target == typeof(long)) ||
                (Target == typeof(float)) ||
                (Target == typeof(double)) ||
                (Target == typeof(decimal))) return true;
                else if ((Target == typeof(byte)) ||
                (Target == typeof(sbyte)) ||
                (Target == typeof(ushort)) ||
                (Target == typeof(uint)) ||
                (Target == typeof(ulong)))
                {
                    CanErrorOccur = true;
                    return true;
                }
            }
            else if (Source == typeof(ushort))
            {
                if ((Target == typeof(ushort)) ||
                (Target == typeof(int)) ||
                (Target == typeof(uint)) ||
                (Target == typeof(long)) ||
                (Target == typeof(ulong)) ||
                (Target == typeof(float)) ||
                (Target == typeof(double)) ||
                (Target == typeof(decimal))) return true;
                else if ((Target == typeof(byte)) ||
                (Target == typeof(sbyte)) ||
                (Target == typeof(short)))
                {
                    CanErrorOccur = true;
                    return true;
                }
            }
            else if (Source == typeof(int))
            {
                if ((Target == typeof(int)) ||
                (Target == typeof(long)) ||
                (Target == typeof(float)) ||
                (Target == typeof(double)) ||
                (Target == typeof(decimal))) return true;
                else if ((Target == typeof(byte)) ||
                (Target == typeof(sbyte)) ||
                (Target == typeof(short)) ||
                (Target == typeof(ushort)) ||
                (Target == typeof(uint)) ||
                (Target == typeof(ulong)))
                {
                    CanErrorOccur = true;
                    return true;
                }
            }
            else if (Source == typeof(uint))
            {
                if ((Target == typeof(uint)) ||
                (Target == typeof(long)) ||
                (Target == typeof(ulong)) ||
                (Target == typeof(float)) ||
                (Target == typeof(double)) ||
                (Target == typeof(decimal))) return true;
                else if ((Target == typeof(byte)) ||
                (Target == typeof(sbyte)) ||
                (Target == typeof(short)) ||
                (Target == typeof(ushort)) ||
                (Target == typeof(int)))
                {
                    CanErrorOccur = true;
                    return true;
                }
            }
            else if (Source == typeof(long))
            {
                if ((Target == typeof(long)) ||
                (Target == typeof(float)) ||
                (Target == typeof(double)) ||
                (Target == typeof(decimal))) return true;
                else if ((Target == typeof(byte)) ||
                (Target == typeof(sbyte)) ||
                (Target == typeof(short)) ||
                (Target == typeof(ushort)) ||
                (Target == typeof(int)) ||
                (Target == typeof(uint)) ||
                (Target == typeof(ulong)))
                {
                    CanErrorOccur = true;
                    return true;
                }
            }
            else if (Source == typeof(ulong))
            {
                if ((Target == typeof(ulong)) ||
                (Target == typeof(float)) ||
                (Target == typeof(double)) ||
                (Target == typeof(decimal))) return true;
                else if ((Target == typeof(byte)) ||
                (Target == typeof(sbyte)) ||
                (Target == typeof(short)) ||
                (Target == typeof(ushort)) ||
                (Target == typeof(int)) ||
                (Target == typeof(uint)) ||
                (Target == typeof(long)))
                {
                    CanErrorOccur = true;
                    return true;
                }
            }
            else if (Source == typeof(float))
            {
                if ((Target == typeof(float)) ||
                (Target == typeof(double)) ||
                (Target == typeof(decimal))) return true;
                else if ((Target == typeof(byte)) ||
                (Target == typeof(sbyte)) ||
                (Target == typeof(short)) ||
                (Target == typeof(ushort)) ||
                (Target == typeof(int)) ||
                (Target == typeof(uint)) ||
                (Target == typeof(long)) ||
                (Target == typeof(ulong)))
                {
                    CanErrorOccur = true;
                    return true;
                }
            }
            else if ((Source == typeof(double)) || (Source == typeof(decimal)))
            {
                if ((Target == typeof(double)) ||
               (Target == typeof(decimal))) return true;
                else if ((Target == typeof(byte)) ||
                (Target == typeof(sbyte)) ||
                (Target == typeof(short)) ||
                (Target == typeof(ushort)) ||
                (Target == typeof(int)) ||
                (Target == typeof(uint)) ||
                (Target == typeof(long)) ||
                (Target == typeof(ulong)) ||
                (Target == typeof(float)))
                {
                    CanErrorOccur = true;
                    return true;
                }
            }
            else if (Source == Target) return true;
            return false;
        }

        /// <summary>
        /// Same check, with the overflow flag discarded.
        /// </summary>
        public static bool IsAssignableTo(Type Source, Type Target)
        {
            bool Result = false;
            return IsAssignableTo(Source, Target, ref Result);
        }

        /// <summary>
        /// Case-insensitive parse. Enum.Parse also accepts numeric strings and comma-separated flag
        /// names.
        /// </summary>
        public static object ParseEnum(Type Type, string Value)
        {
            return Enum.Parse(Type, Value, true);
        }

        /// <summary>
        /// Position of the value within Enum.GetValues, which is ordered by underlying value, not
        /// by declaration. Returns -1 for a value that is not a named member. GetEnumValue maps the
        /// position back to the value.
        /// </summary>
        public static int EnumIndexOf(object Value)
        {
            Array Collection = Enum.GetValues(Value.GetType());
            return IndexOf(Collection, Value);
        }

        public static object GetEnumValue(Type Type, int Index)
        {
            Array Values = Enum.GetValues(Type);
            return Values.GetValue(Index);
        }

        /// <summary>
        /// Linear search using object.Equals, so boxed numbers match only when they have the same
        /// type and value. Returns the zero-based position or -1.
        /// </summary>
        public static int IndexOf(IEnumerable List, object Value)
        {
            int I = 0;
            foreach (object Item in List)
            {
                if (object.Equals(Item, Value)) return I;
                I++;
            }
            return -1;
        }

        public static bool Contains(IList List, object Value)
        {
            return IndexOf((IEnumerable)List, Value) != -1;
        }

        /// <summary>
        /// The case-sensitive path uses the list's own IndexOf. The other path compares each item's
        /// ToString with InvariantCompare and returns the first match.
        /// </summary>
        public static int IndexOf(IList List, string Value, bool CaseSensitive)
        {
            if (CaseSensitive) return List.IndexOf(Value);
            else
            {
                for (int I = 0; I < List.Count; I++) if (InvariantCompare(List[I].ToString(), Value)) return I;
                return -1;
            }
        }

        public static bool Contains(IList List, string Value, bool CaseSensitive)
        {
            return IndexOf(List, Value, CaseSensitive) != -1;
        }

        /// <summary>
        /// True only if moving the item at ItemIndex by MoveCount keeps it inside 0..ItemCount-1.
        /// For example, with 5 items, index 4 and a move of +1 gives 5, which is past 4, so the
        /// result is false. A list of one item or none can never move.
        /// </summary>
        public static bool CanMoveItem(int ItemCount, int ItemIndex, int MoveCount)
        {
            if ((ItemIndex < 0) || (ItemCount <= 1) || ((ItemIndex + MoveCount) < 0) || ((ItemIndex + MoveCount) > (ItemCount - 1))) return false;
            else return true;
        }

        /// <summary>
        /// Treats database nulls the same as CLR nulls. The helpers below rely on this.
        /// </summary>
        public static bool IsNull(object Value)
        {
            return (Value == null) || (Value is DBNull);
        }

        public static bool IsNullOrEmptyString(object Value)
        {
            // True for null, DBNull, empty strings and every non-string value, because Value as
            // string yields null for non-strings.
            return IsNull(Value) || string.IsNullOrEmpty(Value as string);
        }

        public static bool IsNullOrEmpty(IList List)
        {
            return (List == null) || (List.Count == 0);
        }

        /// <summary>
        /// Converts a CLR null to DBNull.Value, for example for database parameters. DBNull passes
        /// through unchanged.
        /// </summary>
        public static object GetDBNullIfNull(object Value)
        {
            if (Value == null) return DBNull.Value;
            else return Value;
        }

        /// <summary>
        /// Invariant text for a missing value. It differs from GetEmptyValue for DateTime, where it
        /// gives today's date rather than DateTime.MinValue, and it gives "0" for every type that
        /// is neither string nor DateTime.
        /// </summary>
        public static string GetEmptyInvariantStringValue(Type Type)
        {
            if (Type == typeof(string)) return "";
            else if (Type == typeof(DateTime)) return DateTime.Today.ToString(InvariantDateFormat);
            else return "0";
        }

        /// <summary>
        /// Produces culture-independent text for a value of the given Type. Each branch first
        /// converts Value through GetNotNullInvariantValue, so null and DBNull become the type's
        /// empty value. For example, true becomes "1", 1.5 becomes "1.5" whatever the current
        /// culture, and dates use the millisecond pattern.
        /// </summary>
        public static string GetInvariantStringValue(object Value, Type Type)
        {
            if (Type == typeof(bool)) return Convert.ToInt32((bool)GetNotNullInvariantValue(Value, Type)).ToString();
            else if ((Type == typeof(byte)) ||
                 (Type == typeof(sbyte)) ||
                 (Type == typeof(short)) ||
                 (Type == typeof(ushort)) ||
                 (Type == typeof(int)) ||
                 (Type == typeof(uint)) ||
                 (Type == typeof(long)) ||
                 (Type == typeof(ulong))) return GetNotNullInvariantValue(Value, Type).ToString();
            else if (Type == typeof(byte[])) return Encoding.ASCII.GetString((byte[])GetNotNullInvariantValue(Value, Type));
            else if (Type == typeof(float)) return ((float)GetNotNullInvariantValue(Value, Type)).ToString(CultureInfo.InvariantCulture);
            else if (Type == typeof(double)) return ((double)GetNotNullInvariantValue(Value, Type)).ToString(CultureInfo.InvariantCulture);
            else if (Type == typeof(decimal)) return ((decimal)GetNotNullInvariantValue(Value, Type)).ToString(CultureInfo.InvariantCulture);
            else if (Type == typeof(DateTime)) return ((DateTime)GetNotNullInvariantValue(Value, Type)).ToString(InvariantDateTimeFormatWithMilliseconds);
            else return GetNotNullInvariantValue(Value, Type).ToString();
        }

        /// <summary>
        /// Value must not be null, because its runtime type chooses the format.
        /// </summary>
        public static string GetInvariantStringValue(object Value)
        {
            return GetInvariantStringValue(Value, Value.GetType());
        }

        public static string GetNotNullInvariantStringValue(object Value, Type Type)
        {
            if (IsNull(Value)) return GetEmptyInvariantStringValue(Type);
            else return GetInvariantStringValue(Value, Type);
        }

        /// <summary>
        /// A value is empty when it is null, DBNull, a zero-length array, or equal to
        /// GetEmptyValue(Type). For types missing from that table the empty value is null, so any
        /// non-null value of such a type counts as not empty.
        /// </summary>
        public static bool IsEmptyValue(object Value, Type Type)
        {
            if (IsNull(Value) || (Type.IsArray && (Value is Array) && ((Value as Array).Length == 0))) return true;
            else return Value.Equals(GetEmptyValue(Type));
        }

        /// <summary>
        /// Default empty value per type. Numbers are boxed zeros of the exact type, so
        /// object.Equals against the empty value works. Enums use their first value in
        /// Enum.GetValues order. Other reference types give null.
        /// </summary>
        public static object GetEmptyValue(Type Type)
        {
            if (Type == typeof(bool)) return false;
            else if (Type == typeof(byte)) return (byte)0;
            else if (Type == typeof(sbyte)) return (sbyte)0;
            else if (Type == typeof(byte[])) return new byte[0];
            else if (Type == typeof(short)) return (short)0;
            else if (Type == typeof(ushort)) return (ushort)0;
            else if (Type == typeof(int)) return 0;
            else if (Type == typeof(uint)) return 0U;
            else if (Type == typeof(long)) return 0L;
            else if (Type == typeof(ulong)) return 0UL;
            else if (Type == typeof(float)) return 0f;
            else if (Type == typeof(double)) return 0d;
            else if (Type == typeof(decimal)) return new decimal(0);
            else if (Type == typeof(DateTime)) return DateTime.MinValue;
            else if (Type == typeof(Guid)) return Guid.Empty;
            else if (Type == typeof(string)) return "";
            else if (Type.IsEnum) return Enum.GetValues(Type).GetValue(0);
            else return null;
        }

        /// <summary>
        /// Returns Value unchanged when its runtime type is exactly Type. Null and DBNull become
        /// GetEmptyValue(Type). Anything else is converted using Provider, and a failed conversion
        /// is rethrown with the original exception kept as the inner exception.
        /// </summary>
        public static object GetNotNullValue(object Value, Type Type, IFormatProvider Provider)
        {
            if (IsNull(Value)) return GetEmptyValue(Type);
            else if (Value.GetType() != Type)
            {
                try
                {
                    // Guid is handled by hand because Convert.ChangeType cannot convert Guid to or
                    // from string.
                    if (Value is Guid && Type == typeof(string)) return Value.ToString();
                    else if (Value is string && Type == typeof(Guid)) return Guid.Parse(Value.ToString());
                    else return Convert.ChangeType(Value, Type, Provider);
                }
                catch (Exception e)
                {
                    throw new Exception("\"GetNotNullValue\" tip uyuşmazlığı !", e);
                }
            }
            else return Value;
        }

        /// <summary>
        /// Converts with the current culture. For example, the string "1,5" becomes 1.5 as a double
        /// under a culture that uses a comma as the decimal separator.
        /// </summary>
        public static object GetNotNullValue(object Value, Type Type)
        {
            return GetNotNullValue(Value, Type, CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Invariant-culture conversion, used by GetInvariantStringValue so parsing matches the
        /// text it writes.
        /// </summary>
        public static object GetNotNullInvariantValue(object Value, Type Type)
        {
            return GetNotNullValue(Value, Type, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// This and the following typed getters convert with the current culture and then unbox.
        /// Null or DBNull input gives the type's zero, empty string, MinValue or Guid.Empty.
        /// </summary>
        public static T GetNotNullValue<T>(object Value)
        {
            return (T)GetNotNullValue(Value, typeof(T));
        }

        public static string GetNotNullStringValue(object Value)
        {
            return (string)GetNotNullValue(Value, typeof(string));
        }

        public static byte GetNotNullByteValue(object Value)
        {
            return (byte)GetNotNullValue(Value, typeof(byte));
        }

        public static sbyte GetNotNullSByteValue(object Value)
        {
            return (sbyte)GetNotNullValue(Value, typeof(sbyte));
        }

        public static short GetNotNullShortValue(object Value)
        {
            return (short)GetNotNullValue(Value, typeof(short));
        }

        public static ushort GetNotNullUShortValue(object Value)
        {
            return (ushort)GetNotNullValue(Value, typeof(ushort));
        }

        public static int GetNotNullIntValue(object Value)
        {
            return (int)GetNotNullValue(Value, typeof(int));
        }

        public static uint GetNotNullUIntValue(object Value)
        {
            return (uint)GetNotNullValue(Value, typeof(uint));
        }

        public static long GetNotNullLongValue(object Value)
        {
            return (long)GetNotNullValue(Value, typeof(long));
        }

        public static ulong GetNotNullULongValue(object Value)
        {
            return (ulong)GetNotNullValue(Value, typeof(ulong));
        }

        public static decimal GetNotNullDecimalValue(object Value)
        {
            return (decimal)GetNotNullValue(Value, typeof(decimal));
        }

        public static float GetNotNullFloatValue(object Value)
        {
            return (float)GetNotNullValue(Value, typeof(float));
        }

        public static double GetNotNullDoubleValue(object Value)
        {
            return (double)GetNotNullValue(Value, typeof(double));
        }

        public static DateTime GetNotNullDateTimeValue(object Value)
        {
            return (DateTime)GetNotNullValue(Value, typeof(DateTime));
        }

        public static bool GetNotNullBoolValue(object Value)
        {
            return (bool)GetNotNullValue(Value, typeof(bool));
        }

        public static Guid GetNotNullGuidValue(object Value)
        {
            return (Guid)GetNotNullValue(Value, typeof(Guid));
        }

        /// <summary>
        /// Converts without the null handling of GetNotNullValue. For a Nullable&lt;X&gt; target it
        /// converts to X and unboxes the result as X?, because Convert.ChangeType cannot target
        /// Nullable types directly.
        /// </summary>
        public static T ConvertValue<T>(object Value)
        {
            Type Type = typeof(T);
            if (Type.IsGenericType && Type.GetGenericTypeDefinition().Equals(typeof(Nullable<>)))
            {
                return (T)Convert.ChangeType(Value, new NullableConverter(Type).UnderlyingType);
            }
            else
            {
                return (T)Convert.ChangeType(Value, Type);
            }
        }

        /// <summary>
        /// Week 1 is the first week with at least four days in the new year, and weeks start on
        /// Monday. The calendar comes from the current culture.
        /// </summary>
        public static int GetWeekNumber(DateTime Value)
        {
            return CultureInfo.CurrentCulture.Calendar.GetWeekOfYear(Value, CalendarWeekRule.FirstFourDayWeek, DayOfWeek.Monday);
        }

        /// <summary>
        /// Converts Value to double under the invariant culture and checks it against the inclusive
        /// bounds. Note the parameter order: the maximum comes before the minimum. With Intelligent
        /// set, a maximum below the minimum is raised to it. For example, Max 3 and Min 5 become
        /// 5..5, so only 5 passes.
        /// </summary>
        public static bool IsValueInLimits(object Value, double MaxValue, double MinValue, bool Intelligent)
        {
            double Double = (double)Convert.ChangeType(Value, typeof(double), CultureInfo.InvariantCulture);
            if (Intelligent) if (MaxValue < MinValue) MaxValue = MinValue;
            return ((Double <= MaxValue) && (Double >= MinValue));
        }

        public static Type GetArrayType(Type Type)
        {
            // Gets the single-dimension, zero-based array type by creating an empty instance. For
            // example, int gives int[].
            return Array.CreateInstance(Type, 0).GetType();
        }

        /// <summary>
        /// Parses hex digits without a "0x" prefix. For example, "FF" gives 255, and "FFFFFFFF"
        /// gives -1 because the bits are read as two's complement.
        /// </summary>
        public static int HexToInt(string Value)
        {
            return Int32.Parse(Value, NumberStyles.HexNumber);
        }

        public static uint HexToUInt(string Value)
        {
            return UInt32.Parse(Value, NumberStyles.HexNumber);
        }

        public static long HexToLong(string Value)
        {
            return Int64.Parse(Value, NumberStyles.HexNumber);
        }

        /// <summary>
        /// Uppercase hex, zero-padded to Digits when Digits is non-zero. For example, 255 with 4
        /// digits gives "00FF", and with 0 digits gives "FF". Value must be an integral type for
        /// the X format.
        /// </summary>
        public static string ToHex(object Value, int Digits)
        {
            return String.Format("{0:X" + (Digits == 0 ? "" : Digits.ToString()) + "}", Value);
        }

        public static string ToHex(object Value)
        {
            return ToHex(Value, 0);
        }

        /// <summary>
        /// Returns whether anything was disposed, so callers can tell a null from a completed
        /// dispose.
        /// </summary>
        public static bool Dispose(IDisposable Value)
        {
            if (Value != null)
            {
                Value.Dispose();
                return true;
            }
            else return false;
        }

        /// <summary>
        /// Searches the runtime type and then each base type in turn until a match is found.
        /// Private members of a base class are not returned when the derived type is queried, so
        /// the walk is needed to reach them. Returns the first match or null.
        /// </summary>
        public static MemberInfo GetObjectMember(object Object, string Name, BindingFlags Flags)
        {
            MemberInfo Info = null;
            Type Type;
            Type = Object.GetType();
            bool Loop = true;
            while (Loop)
            {
                try
                {
                    MemberInfo[] Infoes = Type.GetMember(Name, Flags);
                    if ((Infoes != null) && (Infoes.Length > 0))
                        Info = Infoes[0];
                }
                catch (AmbiguousMatchException E)
                {
                    // On ambiguity the code scans all members for the first case-insensitive name
                    // match and rethrows only if none is found.
                    MemberInfo CurrentInfo;
                    MemberInfo[] Infoes = Type.GetMembers(Flags);
                    for (int I = 0; I < Infoes.Length; I++)
                    {
                        CurrentInfo = Infoes[I];
                        if (String.Compare(CurrentInfo.Name, Name, StringComparison.InvariantCultureIgnoreCase) == 0)
                        {
                            Info = CurrentInfo;
                            break;
                        }
                    }
                    if (Info == null) throw E;
                }
                if ((Info != null) || (Type.BaseType == null)) Loop = false;
                else Type = Type.BaseType;
            }
            return Info;
        }

        /// <summary>
        /// Returns null when the first member found under that name is not a field, for example a
        /// property.
        /// </summary>
        public static FieldInfo GetObjectField(object Object, string Name)
        {
            return GetObjectMember(Object, Name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.GetField) as FieldInfo;
        }

        /// <summary>
        /// Reports through the return value whether the field exists, so a field whose value is
        /// null can be told apart from a missing field.
        /// </summary>
        public static bool GetObjectFieldValue(object Object, string Name, ref object Value)
        {
            FieldInfo Field = GetObjectField(Object, Name);
            if (Field != null)
            {
                Value = Field.GetValue(Object);
                return true;
            }
            else return false;
        }

        /// <summary>
        /// Returns null both for a missing field and for a field holding null.
        /// </summary>
        public static object GetObjectFieldValue(object Object, string Name)
        {
            object Value = null;
            GetObjectFieldValue(Object, Name, ref Value);
            return Value;
        }

        public static PropertyInfo GetObjectProperty(object Object, string Name)
        {
            return GetObjectMember(Object, Name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.GetProperty) as PropertyInfo;
        }

        /// <summary>
        /// Index, when non-null, is passed as the single indexer argument. Otherwise the property
        /// is read as non-indexed.
        /// </summary>
        public static bool GetObjectPropertyValue(object Object, string Name, ref object Value, object Index)
        {
            PropertyInfo Property = GetObjectProperty(Object, Name);
            if (Property != null)
            {
                Value = Property.GetValue(Object, Index != null ? new object[] { Index } : null);
                return true;
            }
            else return false;
        }

        public static bool GetObjectPropertyValue(object Object, string Name, ref object Value)
        {
            return GetObjectPropertyValue(Object, Name, ref Value, null);
        }

        public static object GetObjectPropertyValue(object Object, string Name)
        {
            object Value = null;
            GetObjectPropertyValue(Object, Name, ref Value);
            return Value;
        }

        /// <summary>
        /// Returns false when no field matches. The reflection SetValue call throws if Value's type
        /// does not fit the field.
        /// </summary>
        public static bool SetObjectFieldValue(object Object, string Name, object Value)
        {
            FieldInfo Field = GetObjectField(Object, Name);
            if (Field != null)
            {
                Field.SetValue(Object, Value);
                return true;
            }
            else return false;
        }

        public static bool SetObjectPropertyValue(object Object, string Name, object Value, object Index)
        {
            PropertyInfo Property = GetObjectProperty(Object, Name);
            if (Property != null)
            {
                Property.SetValue(Object, Value, Index != null ? new object[] { Index } : null);
                return true;
            }
            else return false;
        }

        public static bool SetObjectPropertyValue(object Object, string Name, object Value)
        {
            return SetObjectPropertyValue(Object, Name, Value, null);
        }

        /// <summary>
        /// Needs a public parameterless constructor on the object's runtime type. The new instance
        /// is filled by CopyObjectTo.
        /// </summary>
        public static object CopyObject(object Object)
        {
            object Result = Activator.CreateInstance(Object.GetType());
            CopyObjectTo(Object, Result);
            return Result;
        }

        /// <summary>
        /// Copies public fields and then public properties from Source to Target, pairing them by
        /// position in the reflection arrays. Target must expose at least as many members, in the
        /// same order and with compatible types. ICloneable members are cloned. Other members are
        /// assigned by reference, so Target shares them with Source.
        /// </summary>
        public static object CopyObjectTo(object Source, object Target)
        {
            FieldInfo[] SourceFields = Source.GetType().GetFields();
            FieldInfo[] TargetFields = Target.GetType().GetFields();

            int I = 0;
            for (; I < SourceFields.Length; I++)
            {
                FieldInfo SourceField = SourceFields[I];
                Type Type1 = SourceField.FieldType.GetInterface("ICloneable", true);
                if (Type1 != null)
                {
                    ICloneable ClonableValue = (ICloneable)SourceField.GetValue(Source);
                    // A null ICloneable field is not written, so the target keeps its own value.
                    if (ClonableValue != null) TargetFields[I].SetValue(Target, ClonableValue.Clone());
                }
                else TargetFields[I].SetValue(Target, SourceField.GetValue(Source));

                // After a collection has been assigned, its ICloneable elements are cloned into
                // the target slot by slot.
                Type Type2 = SourceField.FieldType.GetInterface("IEnumerable", true);
                if (Type2 != null)
                {
                    IEnumerable Value = (IEnumerable)SourceField.GetValue(Source);
                    Type Type3 = TargetFields[I].FieldType.GetInterface("IList", true);
                    Type Type4 = TargetFields[I].FieldType.GetInterface("IDictionary", true);
                    int J = 0;
                    if ((Value != null) && (Type3 != null))
                    {
                        IList TargetValue = (IList)TargetFields[I].GetValue(Target);
                        // If the target now holds the same list instance as the source, because
                        // the collection was not cloneable and was shared, element cloning is
                        // skipped.
                        if (!object.ReferenceEquals(TargetValue, Value)) foreach (object Item in Value)
                        {
                            object SourceValue = Item;
                            Type1 = SourceValue == null ? null : SourceValue.GetType().GetInterface("ICloneable", true);
                            if (Type1 != null)
                            {
                                ICloneable ClonableValue = (ICloneable)SourceValue;
                                // Writes by index, so the target list must already hold at least
                                // as many elements as the source.
                                TargetValue[J] = ClonableValue.Clone();
                            }
                            J++;
                        }
                    }
                    else if ((Value != null) && (Type4 != null))
                    {

                        // Entries are cloned by key into the target dictionary. Keys are kept as
                        // they are.
                        IDictionary TargetValues = (IDictionary)TargetFields[I].GetValue(Target);
                        J = 0;
                        foreach (object Item in Value)
                        {
                            DictionaryEntry Entry = (DictionaryEntry)Item;
                            Type1 = Entry.Value.GetType().GetInterface("ICloneable", true);
                            if (Type1 != null)
                            {
                                ICloneable ClonableValue = (ICloneable)Entry.Value;
                                TargetValues[Entry.Key] = ClonableValue.Clone();
                            }
                            J++;
                        }
                    }
                }
            }
            PropertyInfo[] SourceProperties = Source.GetType().GetProperties();
            PropertyInfo[] TargetProperties = Target.GetType().GetProperties();
            I = 0;
            for (; I < SourceProperties.Length; I++)
            {
                PropertyInfo SourceProperty = SourceProperties[I];
                Type Type1 = SourceProperty.PropertyType.GetInterface("ICloneable", true);
                // Read-only target properties are skipped. Source properties must be non-indexed,
                // since they are read with a null index.
                if (!TargetProperties[I].CanWrite) continue;
                if (Type1 != null)
                {
                    ICloneable ClonableValue = (ICloneable)SourceProperty.GetValue(Source, null);
                    if (ClonableValue != null) TargetProperties[I].SetValue(Target, ClonableValue.Clone(), null);
                }
                else TargetProperties[I].SetValue(Target, SourceProperty.GetValue(Source, null), null);

                Type Type2 = SourceProperty.PropertyType.GetInterface("IEnumerable", true);
                if (Type2 != null)
                {
                    IEnumerable Value = (IEnumerable)SourceProperty.GetValue(Source, null);
                    Type Type3 = TargetProperties[I].PropertyType.GetInterface("IList", true);
                    Type Type4 = TargetProperties[I].PropertyType.GetInterface("IDictionary", true);
                    int J = 0;
                    if ((Value != null) && (Type3 != null))
                    {
                        IList TargetValue = (IList)TargetProperties[I].GetValue(Target, null);
                        if (!object.ReferenceEquals(TargetValue, Value)) foreach (object Item in Value)
                        {
                            object SourceValue = Item;
                            Type1 = SourceValue == null ? null : SourceValue.GetType().GetInterface("ICloneable", true);
                            if (Type1 != null)
                            {
                                ICloneable ClonableValue = (ICloneable)SourceValue;
                                TargetValue[J] = ClonableValue.Clone();
                            }
                            J++;
                        }
                    }
                    else if ((Value != null) && (Type4 != null))
                    {
                        IDictionary TargetValue = (IDictionary)TargetProperties[I].GetValue(Target, null);
                        J = 0;
                        foreach (object Item in Value)
                        {
                            DictionaryEntry Entry = (DictionaryEntry)Item;
                            Type1 = Entry.Value.GetType().GetInterface("ICloneable", true);
                            if (Type1 != null)
                            {
                                ICloneable ClonableValue = (ICloneable)Entry.Value;
                                TargetValue[Entry.Key] = ClonableValue.Clone();
                            }
                            J++;
                        }
                    }
                }
            }

            return Target;
        }

        /// <summary>
        /// Starts the file or program in FileName, with its own folder as the working directory.
        /// The Process is returned already started, and the caller owns it.
        /// </summary>
        public static Process OpenFileWithAssiciatedProgram(string FileName, string Arguments)
        {
            Process Result = new Process();
            Result.StartInfo.FileName = FileName;
            Result.StartInfo.WorkingDirectory = Path.GetDirectoryName(FileName);
            Result.StartInfo.Arguments = Arguments;
            Result.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
            Result.Start();
            return Result;
        }

        public static Process OpenFileWithAssiciatedProgram(string FileName)
        {
            return OpenFileWithAssiciatedProgram(FileName, "");
        }

        /// <summary>
        /// Turns a duration in milliseconds into text, choosing the largest unit and recursing on
        /// the remainder. For example, 3723000 gives "1 h", and then 123000 gives "2 min" and 3000
        /// gives "3 s", using the resource unit names. Zero gives "0" followed by the millisecond
        /// name.
        /// </summary>
        public static string GetTimeText(long Value)
        {
            long DivValue = 1;
            string Divisor = Properties.Resources.strMillisecond;
            if ((Value >= 1000) && (Value < 1000 * 60))
            {
                DivValue = 1000;
                Divisor = Properties.Resources.strSecond;
            }
            else if ((Value >= 1000 * 60) && (Value < 1000 * 60 * 60))
            {
                DivValue = 1000 * 60;
                Divisor = Properties.Resources.strMinute;
            }
            else if ((Value >= 1000 * 60 * 60) && (Value < 1000 * 60 * 60 * 24))
            {
                DivValue = 1000 * 60 * 60;
                Divisor = Properties.Resources.strHour;
            }
            else if (Value >= 1000 * 60 * 60 * 24)
            {
                DivValue = 1000 * 60 * 60 * 24;
                Divisor = Properties.Resources.strDay;
            }
            // Integer division gives whole units of the chosen size. The remainder is always
            // smaller than the unit, so each recursive call uses a smaller unit.
            string Result = (Value / DivValue).ToString() + " " + Divisor;
            long Remainder = Value % DivValue;
            if (Remainder > 0) Result = Result + " " + GetTimeText(Remainder);
            return Result;
        }

        /// <summary>
        /// Clears Target and then adds every entry of Source. Keys and values are shared, not
        /// cloned.
        /// </summary>
        public static void CopyHashtable(Hashtable Source, Hashtable Target)
        {
            Target.Clear();
            foreach (DictionaryEntry Entry in Source) Target.Add(Entry.Key, Entry.Value);
        }

        /// <summary>
        /// Removes the first token from Value and returns it. For example, "a,b,c" with "," returns
        /// "a" and leaves "b,c". Without a splitter the whole string is returned and Value becomes
        /// "".
        /// </summary>
        public static string GetToken(ref string Value, string Splitter)
        {
            string Result = "";
            int Index = Value.IndexOf(Splitter);
            if (Index != -1)
            {
                Result = Value.Substring(0, Index);
                Value = Value.Remove(0, Index + Splitter.Length);
            }
            else
            {
                Result = Value;
                Value = "";
            }
            return Result;
        }

        /// <summary>
        /// False for whitespace and control characters. Letters, digits, symbols and punctuation
        /// count as visible.
        /// </summary>
        public static bool IsVisibleChar(char Char)
        {
            return char.IsLetterOrDigit(Char)
                || char.IsSymbol(Char)
                || char.IsPunctuation(Char);
        }

        /// <summary>
        /// An object[] is returned as the same instance, which includes string[] and other
        /// reference arrays through array covariance. Anything else, including null, is wrapped in
        /// a one-element array.
        /// </summary>
        public static object[] GetAsArray(object Values)
        {
            if (Values is object[]) return Values as object[];
            else return new object[] { Values };
        }

        /// <summary>
        /// Splits text into alternating runs of ordinary characters and of ExpressionSpecialChars.
        /// For example, "a+b1 &gt;= c" gives ["a", "+", "b1", " &gt;= ", "c"]. Joining the pieces
        /// gives back the original string.
        /// </summary>
        public static string[] SplitExpression(string Value)
        {
            List<string> Result = new List<string>();
            string Current = "";
            bool Spliter = false;

            for (int I = 0; I < Value.Length; I++)
            {
                // The Spliter flag records which kind of run is open. A character of the other
                // kind closes the run and starts a new one.
                if ((ExpressionSpecialChars.IndexOf(Value[I]) != -1) && (!Spliter) || (ExpressionSpecialChars.IndexOf(Value[I]) == -1) && (Spliter))
                {
                    Spliter = !Spliter;
                    if (!string.IsNullOrEmpty(Current))
                    {
                        Result.Add(Current);
                        Current = "";
                    }
                }
                Current += Value[I];
            }
            if (!string.IsNullOrEmpty(Current)) Result.Add(Current);

            return Result.ToArray();
        }

        /// <summary>
        /// Matches whole pieces case-insensitively, so a name that only appears inside a longer
        /// identifier is not found.
        /// </summary>
        public static int IndexOfExpression(string[] Pieces, string Value)
        {
            for (int I = 0; I < Pieces.Length; I++) if (InvariantCompare(Pieces[I], Value)) return I;
            return -1;
        }

        public static bool IsInExpression(string[] Pieces, string Value)
        {
            return IndexOfExpression(Pieces, Value) != -1;
        }

        public static bool IsInExpression(string Expression, string Value)
        {
            return IsInExpression(SplitExpression(Expression), Value);
        }

        /// <summary>
        /// Replaces every piece equal to Value, rewriting the array in place, and reports whether
        /// anything changed. Each pass restarts the search from the first piece.
        /// </summary>
        public static bool ReplaceInExpression(string[] Pieces, string Value, string ReplaceValue)
        {
            // Without this guard, a replacement that still matches Value would be found again on
            // every pass and the loop would never end.
            if (InvariantCompare(Value, ReplaceValue)) return false;

            bool Result = false;
            int Index = -1;
            do
            {
                Index = IndexOfExpression(Pieces, Value);
                if (Index != -1)
                {
                    Pieces[Index] = ReplaceValue;
                    Result = true;
                }
            }
            while (Index != -1);

            return Result;
        }

        /// <summary>
        /// Rebuilds the expression only when a replacement happened. Otherwise the original string
        /// instance is returned.
        /// </summary>
        public static string ReplaceInExpression(string Expression, string Value, string ReplaceValue)
        {
            string[] Pieces = SplitExpression(Expression);
            if (ReplaceInExpression(Pieces, Value, ReplaceValue)) return String.Join("", Pieces);
            else return Expression;
        }

        /// <summary>
        /// Identifier check: the first character must be a letter or an underscore, and the rest
        /// letters, digits or underscores. Non-ASCII letters are accepted.
        /// </summary>
        public static bool IsValidName(string Name)
        {
            if (string.IsNullOrEmpty(Name)) return false;
            else if (!(char.IsLetter(Name, 0) || (Name[0] == '_'))) return false;
            else
            {
                foreach (char C in Name) if (!char.IsLetterOrDigit(C) && (C != '_')) return false;
                return true;
            }
        }

        /// <summary>
        /// Truncates to MaxLength characters. Value must not be null.
        /// </summary>
        public static string GetStringWithControllingMaxLength(string Value, int MaxLength)
        {
            if (Value.Length > MaxLength) return Value.Substring(0, MaxLength);
            else return Value;
        }

        /// <summary>
        /// Applies each rule selected in Rules and stops at the first failure. The password must
        /// also not equal any string in RuleOutList, compared case-sensitively.
        /// </summary>
        public static bool IsPasswordValid(string Password, PasswordRules Rules, params string[] RuleOutList)
        {
            bool Result = true;
            if (Convert.ToBoolean(Rules & PasswordRules.LowerCase)) Result &= Password.IndexOfAny("abcdefghijklmnopqrstuvwxyz".ToCharArray()) >= 0;
            if (Result && Convert.ToBoolean(Rules & PasswordRules.UpperCase)) Result &= Password.IndexOfAny("ABCDEFGHIJKLMNOPQRSTUVWXYZ".ToCharArray()) >= 0;
            if (Result && Convert.ToBoolean(Rules & PasswordRules.Digit)) Result &= Password.IndexOfAny("0123456789".ToCharArray()) >= 0;
            // Trim removes only ASCII letters and digits, from both ends. Anything left means the
            // password contains some other character. For example, "Abc1" trims to "" and fails,
            // while "Abc1$" leaves "$" and passes.
            if (Result && Convert.ToBoolean(Rules & PasswordRules.SpecialChar)) Result &= Password.Trim("abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789".ToCharArray()).Length > 0;
            if (Result && (RuleOutList != null))
            {
                foreach (string RuleOut in RuleOutList)
                {
                    Result &= RuleOut != Password;
                    if (!Result) break;
                }
            }
            return Result;
        }

        /// <summary>
        /// Snapshot of the pairs, in the dictionary's enumeration order.
        /// </summary>
        public static KeyValuePair<TKey, TValue>[] ToArray<TKey, TValue>(Dictionary<TKey, TValue> Values)
        {
            List<KeyValuePair<TKey, TValue>> Result = new List<KeyValuePair<TKey, TValue>>();
            foreach (KeyValuePair<TKey, TValue> Value in Values) Result.Add(Value);
            return Result.ToArray();
        }

        /// <summary>
        /// Creates a System.Threading.Timer whose first call and repeat interval both equal Period
        /// milliseconds. Callbacks run on thread-pool threads. The caller should keep the timer
        /// referenced and dispose it to stop the calls.
        /// </summary>
        public static Timer CreateTimer(int Period, CNoParamBoolDelegate Method)
        {
            return new Timer(TimerCallback, Method, Period, Period);
        }

        static void TimerCallback(object state)
        {
            // The delegate's bool result is ignored.
            if (state as CNoParamBoolDelegate != null) (state as CNoParamBoolDelegate)();
        }

        #endregion
    }
}
