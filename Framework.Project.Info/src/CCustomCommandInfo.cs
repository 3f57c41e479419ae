/*
 * Finds command references in a text, where "$Methods.Name(args)" names a command and a bare "$"
 * stands for GetValue, and records each one's name, position, length and parameters. GetCommands
 * scans left to right. When arguments nest, it lists inner commands ahead of the outer one and
 * replaces their text in its parameters with a placeholder made of type name plus hash code.
 * Evaluating the list in order and calling SetValue on each splices each result into the text and
 * into waiting placeholders, and shifts the positions of the remaining commands. The Is... methods
 * group alias spellings of one command.
 */
using System;
using System.Collections.Generic;
using Framework.Utils;

namespace Framework.Project.Info
{
	public class CCustomCommandInfo : CObjectBase
	{
        /// <summary>
        /// Names of recognised commands; several groups below are aliases that the Is... methods
        /// treat as one command.
        /// </summary>
        public const string GetProjectNoCommand = "GetProjectNo";
        public const string GetDependentProjectNosCommand = "GetDependentProjectNos";
        public const string GetConstantValueCommand = "GetConstantValue";
        public const string GetConstantNameCommand = "GetConstantName";
        public const string GetConstantCaptionCommand = "GetConstantCaption";
        public const string GetTextCommand = "GetText";

        public const string CompanyRightsEnabledCommand = "CompanyRightsEnabled";
        public const string PeriodRightsEnabledCommand = "PeriodRightsEnabled";
        public const string CommandRightsEnabledCommand = "CommandRightsEnabled";
        public const string ReportRightsEnabledCommand = "ReportRightsEnabled";
        public const string UserReportRightsEnabledCommand = "UserReportRightsEnabled";
        public const string PartRightsEnabledCommand = "PartRightsEnabled";
        public const string PartManagerRightsEnabledCommand = "PartManagerRightsEnabled";
        public const string DataObjectRightsEnabledCommand = "DataObjectRightsEnabled";
        public const string DataObjectReportRightsEnabledCommand = "DataObjectReportRightsEnabled";
        public const string DataObjectUserReportRightsEnabledCommand = "DataObjectUserReportRightsEnabled";
        public const string TableRightsEnabledCommand = "TableRightsEnabled";
        public const string ViewRightsEnabledCommand = "ViewRightsEnabled";
        public const string ManagedViewRightsEnabledCommand = "ManagedViewRightsEnabled";
        public const string UnManagedViewRightsEnabledCommand = "UnManagedViewRightsEnabled";
        public const string UnitedViewRightsEnabledCommand = "UnitedViewRightsEnabled";
        public const string ProcedureRightsEnabledCommand = "ProcedureRightsEnabled";

        public const string GetUserNoCommand = "GetUserNo";
        public const string GetUserNameCommand = "GetUserName";
        public const string GetCompanyNoCommand = "GetCompanyNo";
        public const string GetPeriodNoCommand = "GetPeriodNo";

        public const string FieldExistsCommand = "FieldExists";

        public const string ValueCommand = "Value";
        public const string GetValueCommand = "GetValue";
        public const string GetFieldValueCommand = "GetFieldValue";

        public const string OriginalValueCommand = "OriginalValue";
        public const string GetOriginalValueCommand = "GetOriginalValue";
        public const string GetOriginalFieldValueCommand = "GetOriginalFieldValue";

        public const string CompareValueCommand = "CompareValue";
        public const string GetCompareValueCommand = "GetCompareValue";
        public const string GetCompareFieldValueCommand = "GetCompareFieldValue";

        public const string ChangedFieldCommand = "ChangedField";
        public const string GetChangedFieldCommand = "GetChangedField";

        public const string IsNewCommand = "IsNew";
        public const string IsModifiedCommand = "IsModified";

        public const string CountCommand = "Count";
        public const string GetCountCommand = "GetCount";

		public const string ReadOnlyCommand = "ReadOnly";
        public const string IsReadOnlyCommand = "IsReadOnly";

        public const string GetSystemValueCommand = "GetSystemValue";
        public const string GetPropertyCommand = "GetProperty";
        public const string GetPartPropertyCommand = "GetPartProperty";

        public const string HasRoleCommand = "HasRole";
        public const string RoleCountCommand = "RoleCount";
        public const string GetRoleCountCommand = "GetRoleCount";

        public const string GetSpecialRightCommand = "GetSpecialRight";
        public const string SpecialRightCountCommand = "SpecialRightCount";
        public const string GetSpecialRightCountCommand = "GetSpecialRightCount";

        public const string GetUrlParameterCommand = "GetUrlParameter";

        public const string NewGuidCommand = "NewGuid";

        public const string GetDatabasePrefixCommand = "GetDatabasePrefix";
        public const string GetUserPrefixCommand = "GetUserPrefix";

        public const string FieldValuesCommand = "FieldValues";
        public const string FieldValueListCommand = "FieldValueList";
        public const string GetFieldValueListCommand = "GetFieldValueList";
        public const string GetFieldValuesCommand = "GetFieldValues";

        public const string GetParameterCommand = "GetParameter";
        public const string GetParameterValueCommand = "GetParameterValue";

		/// <summary>
		/// "$Methods." introduces a named command, "$" alone is read as GetValue, and
		/// ParameterPrefix and ParameterSuffix are the characters counted to find the end of an
		/// argument list.
		/// </summary>
		public const string Prefix = "$Methods.";
		public const string ValuePrefix = "$";
        public const char ParameterPrefix = '(';
        public const char ParameterSuffix = ')';
        
		/// <summary>
		/// The command occupies the span from StartIndex for Length characters in the parsed text;
		/// StartIndex stays -1 until the command is located.
		/// </summary>
		protected string FName = "";
		protected CStringList FParameters = null;
		protected int FStartIndex = -1;
		protected int FLength = 0;

		public CCustomCommandInfo()
		{
			FParameters = new CStringList();
		}

		public CCustomCommandInfo(string Name, string[] Parameters, int StartIndex, int Length)
			: this()
		{
			this.Name = Name;
			this.Parameters.AddRange(Parameters);
			this.StartIndex = StartIndex;
			this.Length = Length;
		}

		public string Name
		{
			get { return FName; }
			set { FName = value; }
		}

		public CStringList Parameters
		{
			get { return FParameters; }
		}

		public int StartIndex
		{
			get { return FStartIndex; }
			set { FStartIndex = value; }
		}

		public int Length
		{
			get { return FLength; }
			set { FLength = value; }
		}

		/// <summary>
		/// Replaces this command's span in CommandText with Value and returns the new string. Every
		/// other command in Commands is fitted to the new text: one enclosing this span changes
		/// Length by the size difference, and one starting and ending after it moves its
		/// StartIndex. Example: this command at 5 with Length 10 and a three-character Value gives
		/// a difference of 7, so an enclosing command at 0 with Length 20 becomes Length 13, and a
		/// command at 20 moves to 13.
		/// </summary>
		public string SetValue(IEnumerable<CCustomCommandInfo> Commands, string CommandText, string Value)
		{
			foreach(CCustomCommandInfo Command in Commands)
				if(Command != this)
				{
					if(Command.StartIndex < StartIndex && Command.StartIndex + Command.Length >= StartIndex + Length)
						Command.Length -= Length - Value.Length;
					else if(Command.StartIndex > StartIndex && Command.StartIndex + Command.Length > StartIndex + Length)
						Command.StartIndex -= Length - Value.Length;

					// Any parameter equal to this command's placeholder, as written by
					// GetCommands, receives the computed value, so outer commands see the results
					// of inner ones.
					for(int ParameterI = 0; ParameterI < Command.Parameters.Count; ParameterI++)
						if(Command.Parameters[ParameterI] == GetType().Name + GetHashCode())
							Command.Parameters[ParameterI] = Value;
				}

			return CommandText.Remove(StartIndex, Length).Insert(StartIndex, Value);
		}

		public override string  InternalToString()
		{
			if(!string.IsNullOrEmpty(Name))
				return Name;
			else
				return base.InternalToString();
		}

		/// <summary>
		/// Commands are added in the order their parsing finishes, so nested commands precede the
		/// command whose arguments contain them; positions are indexes into Value.
		/// </summary>
		public static List<CCustomCommandInfo> GetCommands(string Value)
		{
			List<CCustomCommandInfo> Result = new List<CCustomCommandInfo>();
            int StartI = -1;
            int EndI = -1;
            int ParameterEndI = -1;
            int StartSearchI = 0;
			while(true)
			{
				// Both prefixes are searched from the same point; since "$Methods." itself starts
				// with "$", a tie goes to the named form and the bare "$" wins only when it occurs
				// strictly earlier.
				StartI = CUtils.InvariantIndexOf(Value, Prefix, StartSearchI);
				int ValueStartI = CUtils.InvariantIndexOf(Value, ValuePrefix, StartSearchI);
				bool IsValuePrefix = false;
				if(StartI == -1 || (ValueStartI != -1 && ValueStartI < StartI))
				{
					StartI = ValueStartI;
					if(StartI != -1)
						IsValuePrefix = true;
				}

				if(StartI != -1)
				{
					CCustomCommandInfo CustomCommand = new CCustomCommandInfo();
					CustomCommand.StartIndex = StartI;
					int NameI;
					if(!IsValuePrefix)
					{
						StartSearchI = StartI + Prefix.Length;
						// After "$Methods." a name must start with a letter or underscore;
						// otherwise the match is skipped and the search resumes past the prefix.
						if(!char.IsLetter(Value, StartSearchI) && Value[StartSearchI] != '_')
							continue;

						// The name runs to the first character that is not a letter or digit; when
						// the text ends on a letter or digit, NameI is advanced so that last
						// character is included.
						for(NameI = StartSearchI; NameI < Value.Length; NameI++)
							if(!char.IsLetterOrDigit(Value[NameI]) || NameI == Value.Length - 1)
							{
								if(char.IsLetterOrDigit(Value[NameI]))
									NameI++;

								CustomCommand.Name = Value.Substring(StartI + Prefix.Length, NameI - (StartI + Prefix.Length)).Trim();
								break;
							}

						if(string.IsNullOrEmpty(CustomCommand.Name))
							continue;

						CustomCommand.Length = Prefix.Length + CustomCommand.Name.Length;
						EndI = StartI + Prefix.Length + CustomCommand.Name.Length;
					}
					else
					{
						// A bare "$" always yields a GetValue command; its span is the "$" plus
						// any argument list.
						StartSearchI = StartI + ValuePrefix.Length;

						CustomCommand.Name = GetValueCommand;
						CustomCommand.Length = ValuePrefix.Length;
						EndI = StartI + ValuePrefix.Length;
					}

					// Parentheses are counted from the opening one until the counts balance,
					// giving the matching closing parenthesis; the outer search resumes there, so
					// commands inside the arguments are not found again by this loop. For
					// "$(a(b))" at 0, EndI is 1 and the counts balance at index 6.
					if(EndI < Value.Length && Value[EndI] == '(')
					{
						int ParameterStartC = 0;
						int ParameterEndC = 0;
						for(NameI = EndI; NameI < Value.Length; NameI++)
						{
							if(Value[NameI] == ParameterPrefix)
								ParameterStartC++;
							else if(Value[NameI] == ParameterSuffix)
								ParameterEndC++;

							if(ParameterStartC == ParameterEndC)
							{
								ParameterEndI = NameI;
								StartSearchI = NameI;
								break;
							}
						}

						List<CCustomCommandInfo> InnerCommands;
						// More than one pair of parentheses means the arguments hold a nested
						// call, so the argument text is parsed recursively and each inner
						// StartIndex is shifted by EndI + 1 into Value coordinates; these are
						// added before the outer command.
						if(ParameterStartC > 1 && ParameterEndC > 1 && ParameterEndI != -1)
						{
							InnerCommands = GetCommands(Value.Substring(EndI + 1, ParameterEndI - EndI - 1));
							foreach(CCustomCommandInfo InnerCommand in InnerCommands)
							{
								InnerCommand.StartIndex += EndI + 1;
								Result.Add(InnerCommand);
							}
						}

						if(ParameterEndI != -1)
						{
							// The span now runs through the closing parenthesis. ParameterOffsetI
							// is the index in Value of the first non-blank argument character,
							// mapping positions in the trimmed arguments back to Value.
							CustomCommand.Length = ParameterEndI - StartI + 1;
							string Parameter = Value.Substring(EndI + 1, ParameterEndI - (EndI + 1));
							int ParameterOffsetI = EndI + 1 + Parameter.Length - Parameter.TrimStart().Length;
							Parameter = Parameter.Trim();
							if(!string.IsNullOrEmpty(Parameter))
							{
								// The trimmed arguments are parsed again for positions relative to
								// Parameter; starts are copied first because each SetValue call
								// shifts the StartIndex of the inner commands.
								InnerCommands = GetCommands(Parameter);
								int[] InnerStarts = new int[InnerCommands.Count];
								for(int InnerI = 0; InnerI < InnerCommands.Count; InnerI++)
									InnerStarts[InnerI] = InnerCommands[InnerI].StartIndex;
								// Each inner command matching, by absolute start, a command
								// already in Result is replaced in Parameter by that command's
								// placeholder, which SetValue later fills in.
								for(int InnerI = 0; InnerI < InnerCommands.Count; InnerI++)
									foreach(CCustomCommandInfo TempCommand in Result)
										if(InnerStarts[InnerI] + ParameterOffsetI == TempCommand.StartIndex)
											Parameter = InnerCommands[InnerI].SetValue(InnerCommands, Parameter, TempCommand.GetType().Name + TempCommand.GetHashCode());

								// Splitting on commas after the replacement keeps commas inside
								// nested calls from splitting the outer arguments; an empty
								// argument list adds no parameters.
								string[] Parameters = Parameter.Split(new char[] { ',' });
								foreach(string _Parameter in Parameters)
									CustomCommand.Parameters.Add(_Parameter.Trim());
							}
						}
					}

					Result.Add(CustomCommand);
				}
				else
					break;
			}

			return Result;
		}

		/// <summary>
		/// True when Name equals any value-command alias via CUtils.InvariantCompare; the following
		/// Is... methods do the same for their own alias groups.
		/// </summary>
		public bool IsGetValueCommand()
		{
			return
				CUtils.InvariantCompare(Name, ValueCommand) ||
				CUtils.InvariantCompare(Name, GetValueCommand) ||
				CUtils.InvariantCompare(Name, GetFieldValueCommand);
		}

        public bool IsGetOriginalValueCommand()
        {
            return
                CUtils.InvariantCompare(Name, OriginalValueCommand) ||
                CUtils.InvariantCompare(Name, GetOriginalValueCommand) ||
                CUtils.InvariantCompare(Name, GetOriginalFieldValueCommand);
        }

        public bool IsGetCompareValueCommand()
        {
            return
                CUtils.InvariantCompare(Name, CompareValueCommand) ||
                CUtils.InvariantCompare(Name, GetCompareValueCommand) ||
                CUtils.InvariantCompare(Name, GetCompareFieldValueCommand);
        }

        public bool IsGetChangedFieldCommand()
        {
            return CUtils.InvariantCompare(Name, ChangedFieldCommand) ||
                CUtils.InvariantCompare(Name, GetChangedFieldCommand);
        }

		public bool IsGetCountCommand()
		{
			return CUtils.InvariantCompare(Name, CountCommand) ||
				CUtils.InvariantCompare(Name, GetCountCommand);
		}

		public bool IsIsReadOnlyCommand()
		{
            return CUtils.InvariantCompare(Name, ReadOnlyCommand) ||
				CUtils.InvariantCompare(Name, IsReadOnlyCommand);
		}

        public bool IsGetRoleCountCommand()
        {
            return CUtils.InvariantCompare(Name, RoleCountCommand) ||
                CUtils.InvariantCompare(Name, GetRoleCountCommand);
        }

        public bool IsGetSpecialRightCountCommand()
        {
            return CUtils.InvariantCompare(Name, SpecialRightCountCommand) ||
                CUtils.InvariantCompare(Name, GetSpecialRightCountCommand);
        }

		public bool IsGetFieldValuesCommand()
		{
			return
				CUtils.InvariantCompare(Name, FieldValuesCommand) ||
				CUtils.InvariantCompare(Name, FieldValueListCommand) ||
				CUtils.InvariantCompare(Name, GetFieldValueListCommand) ||
				CUtils.InvariantCompare(Name, GetFieldValuesCommand);
		}

        /// <summary>
        /// Returns when the parameter count equals any of Counts; otherwise it throws
        /// CProjectException naming the command and its actual count, and with no Counts it always
        /// throws.
        /// </summary>
        public void CheckParameterCount(params int[] Counts)
        {
            foreach(int Count in Counts)
                if(Count == Parameters.Count)
                    return;

            throw new CProjectException("Komut parametre sayısı uygun değil !" + Environment.NewLine +
                "CommandName = " + Name + Environment.NewLine +
                "ParameterCount = " + Parameters.Count);
        }
	}
}
