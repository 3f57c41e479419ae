using System;
using Framework.Data;
using Framework.Utils;

namespace Framework.Data.Sql
{
    /// <summary>
    /// Base class for rename commands.
    /// </summary>
	public abstract class CSqlRenameObjectCommand : CSqlCommand
	{		
		#region Run-time properties

        /// <summary>
        /// Database objects to be renamed.
        /// </summary>
		public CSqlCommand Object = null;

		/// <summary>
		/// A new name for the object.
		/// </summary>
		public string NewName = "";

        /// <summary>
        /// Type of the object being renamed.
        /// </summary>
        public string ObjectType = "";

		#endregion


		#region Protected constructors

		protected CSqlRenameObjectCommand()
		{
		}

		#endregion


		#region Public methods

		/// <summary>
		/// Builds a call to sp_rename with the current name, the new name and, when present, the
		/// object type. For example, renaming a column to O'Brien gives "sp_rename
		/// '&lt;column&gt;', 'O''Brien', 'COLUMN'".
		/// </summary>
		public override string ToSql(CDatabaseType DatabaseType)
		{
			string Str = "";

			// only MS SQL server is supported at all times
			if (DatabaseType == CDatabaseType.MSSqlServer)
			{
				// Both names are embedded as single-quoted literals, so any quotes inside them are
				// doubled first.
				Str = "sp_rename '"+EscapeLiteral(Object.ToSql(DatabaseType))+"', "+"'"+EscapeLiteral(NewName)+"'";
                // Table, trigger, view and procedure renames leave ObjectType empty, so they pass
                // only two arguments.
                if (!string.IsNullOrEmpty(ObjectType))
                    Str+=", '"+ObjectType+"'";
			}

			Log(this, Str);

			return Str;
		}

		#endregion


		#region Private methods

		/// <summary>
		/// Doubles each single quote, so "a'b" becomes "a''b". A null value is returned unchanged
		/// and then concatenates as empty text.
		/// </summary>
		private static string EscapeLiteral(string Value)
		{
			if (Value == null)
				return Value;
			return Value.Replace("'", "''");
		}

		#endregion
	}


    /// <summary>
    /// Renames a table in database.
    /// </summary>
    public class CSqlRenameTableCommand : CSqlRenameObjectCommand
    {
        public CSqlRenameTableCommand()
        {
        }


        public CSqlRenameTableCommand(CSqlTable Object, string NewName) : this()
        {
            this.Object = Object;
            this.NewName = NewName;
        }
    }


    /// <summary>
    /// Renames a database table/view column to a new name.
    /// </summary>
	public class CSqlRenameColumnCommand : CSqlRenameObjectCommand
	{
		public CSqlRenameColumnCommand()
		{
            ObjectType = "COLUMN";
		}


		/// <summary>
		/// Sets ObjectType to "COLUMN" through this(), so sp_rename receives the third argument.
		/// </summary>
		public CSqlRenameColumnCommand(CSqlField Object, string NewName) : this()
		{
			this.Object = Object;
			this.NewName = NewName;
		}
	}


    /// <summary>
    /// Renames an index.
    /// </summary>
    public class CSqlRenameIndexCommand : CSqlRenameObjectCommand
    {
        public CSqlRenameIndexCommand()
        {
            ObjectType = "INDEX";
        }


        public CSqlRenameIndexCommand(CSqlIndex Object, string NewName) : this()
        {
            this.Object = Object;
            this.NewName = NewName;
        }
    }

    /// <summary>
    /// Renames a constraint.
    /// </summary>
    public class CSqlRenameConstraintCommand : CSqlRenameObjectCommand
    {
        public CSqlRenameConstraintCommand()
        {
            // Constraints are renamed with the type argument "OBJECT".
            ObjectType = "OBJECT";
        }


        public CSqlRenameConstraintCommand(CSqlConstraint Object, string NewName)
            : this()
        {
            this.Object = Object;
            this.NewName = NewName;
        }
    }

	
    /// <summary>
    /// Renames a trigger.
    /// </summary>
    public class CSqlRenameTriggerCommand : CSqlRenameObjectCommand
    {
        public CSqlRenameTriggerCommand()
        {
        }


        public CSqlRenameTriggerCommand(CSqlCommand Object, string NewName) : this()
        {
            this.Object = Object;
            this.NewName = NewName;
        }
    }

    /// <summary>
    /// Renames a view.
    /// </summary>
    public class CSqlRenameViewCommand : CSqlRenameObjectCommand
    {
        public CSqlRenameViewCommand()
        {
        }


        public CSqlRenameViewCommand(CSqlCommand Object, string NewName) : this()
        {
            this.Object = Object;
            this.NewName = NewName;
        }
    }


    /// <summary>
    /// Renames a procedure or a function.
    /// </summary>
    public class CSqlRenameProcedureCommand : CSqlRenameObjectCommand
    {
        public CSqlRenameProcedureCommand()
        {
        }


        public CSqlRenameProcedureCommand(CSqlCommand Object, string NewName)
            : this()
        {
            this.Object = Object;
            this.NewName = NewName;
        }
    }
}
