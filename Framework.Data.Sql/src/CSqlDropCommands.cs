/*
 * Builds DROP statements as text for a chosen database type, and each ToSql logs the string before
 * returning it. The abstract base composes the generic form "DROP <ObjectType> <object>", and its
 * table, trigger, view and procedure subclasses only fill in ObjectType in their constructors.
 * Constructors that take an object chain to the parameterless one through this(), so ObjectType is
 * set before Object is assigned. Column, index and constraint drops derive from CSqlCommand
 * directly and build ALTER TABLE forms.
 */
using System;

namespace Framework.Data.Sql
{
    /// <summary>
    /// Drops an existing object/data from database.
    /// </summary>
    public abstract class CSqlDropObjectCommand : CSqlCommand
    {
        public override string ToSql(CDatabaseType DatabaseType)
        {
            // ObjectType stays empty unless a subclass constructor sets it. For example, a
            // CSqlDropTableCommand produces "DROP TABLE " followed by the table's own SQL. Object
            // must be non-null here.
            string Str = "DROP "+ObjectType+" "+Object.ToSql(DatabaseType);
            Log(this, Str);
            return Str;
        }

        public CSqlDataObject Object = null;
        
        public string ObjectType = "";

        protected CSqlDropObjectCommand()
        {
        }
    }
    
    /// <summary>
    /// Drops a table from database.
    /// </summary>
    public class CSqlDropTableCommand : CSqlDropObjectCommand
    {
        public CSqlDropTableCommand()
        {
            ObjectType = "TABLE";
        }


        /// <summary>
        /// Chaining to this() sets ObjectType to "TABLE" before the object is stored.
        /// </summary>
        public CSqlDropTableCommand(CSqlTable Object) : this()
        {
            this.Object = Object;
        }
    }

    /// <summary>
    /// Drops a column from a table.
    /// </summary>
    public class CSqlDropColumnCommand : CSqlCommand
    {
        public CSqlTable Table = null;

        public string FieldName = null;

        public CSqlDropColumnCommand()
        {	
        }

        public CSqlDropColumnCommand(CSqlTable Table, string FieldName)
        {
            this.Table= Table;
            this.FieldName = FieldName;
        }

        public override string ToSql(CDatabaseType DatabaseType)
        {
            // Separator joins the table part to DROP COLUMN, and the column name is passed through
            // GetQuotedName rather than inserted raw.
            string Str = "ALTER TABLE "+Table.ToSql(DatabaseType)+Separator+"DROP COLUMN "+GetQuotedName(FieldName, DatabaseType);
            Log(this, Str);
            return Str;
        }
    }

   /// <summary>
    /// Drops an existing index from a table.
    /// </summary>
    public class CSqlDropIndexCommand : CSqlCommand
    {
        public CSqlIndex Index = null;

        public bool IsConstraint = false;

        public CSqlDropIndexCommand()
        {	
        }

        public CSqlDropIndexCommand(CSqlIndex Index, bool IsConstraint)
        {
            this.Index = Index;
            this.IsConstraint = IsConstraint;
        }

        public override string ToSql(CDatabaseType DatabaseType)
        {
            string Str = "";
            // On SQL Server, an index flagged as a constraint is dropped with ALTER TABLE ... DROP
            // CONSTRAINT, using the index's table and its quoted name. Every other case, including
            // every other database type, emits DROP INDEX with the index's own SQL.
            if (DatabaseType == CDatabaseType.MSSqlServer && IsConstraint)
                Str = "ALTER TABLE "+Index.Table.ToSql(DatabaseType)+" DROP CONSTRAINT "+GetQuotedName(Index.IndexName, DatabaseType);
            else
                Str = "DROP INDEX "+Index.ToSql(DatabaseType);
            Log(this, Str);
            return Str;
        }
    }

    /// <summary>
    /// Drops a constraint from a table.
    /// </summary>
    public class CSqlDropConstraintCommand : CSqlCommand
    {
        public CSqlConstraint Constraint = null;

        public CSqlDropConstraintCommand()
        {	
        }

        public CSqlDropConstraintCommand(CSqlConstraint Constraint)
        {
            this.Constraint = Constraint;
        }

        public override string ToSql(CDatabaseType DatabaseType)
        {
            string Str = "";
            // A statement is built only for SQL Server. For any other database type, Str stays
            // empty, and that empty string is logged and returned.
            if (DatabaseType == CDatabaseType.MSSqlServer) 
                Str = "ALTER TABLE "+Constraint.Table.ToSql(DatabaseType)+" DROP CONSTRAINT "+GetQuotedName(Constraint.ConstraintName, DatabaseType);
            Log(this, Str);
            return Str;
        }

    }

	/// <summary>
	/// Drops a trigger from database or from a table.
	/// </summary>
	public class CSqlDropTriggerCommand : CSqlDropObjectCommand
    {
        public CSqlDropTriggerCommand()
		{
            ObjectType = "TRIGGER";
		}


		public CSqlDropTriggerCommand(CSqlDataObject Object) : this()
		{
			this.Object = Object;
		}
	}

	/// <summary>
	/// Drops a view from database.
	/// </summary>
	public class CSqlDropViewCommand : CSqlDropObjectCommand
	{
        public CSqlDropViewCommand()
		{
            ObjectType = "VIEW";
		}


		public CSqlDropViewCommand(CSqlDataObject Object) : this()
		{
			this.Object = Object;
		}
	}

	/// <summary>
	/// Drops a procedure of function from database.
	/// </summary>
	public class CSqlDropProcedureCommand : CSqlDropObjectCommand
	{
        /// <summary>
        /// ObjectType is set only for Procedure or Function. Any other value leaves it empty, which
        /// yields "DROP  " followed by the object.
        /// </summary>
        public CSqlDropProcedureCommand(CSqlProcedureType ProcedureType)
		{
			if (ProcedureType == CSqlProcedureType.Procedure)
                ObjectType = "PROCEDURE";
            
            if (ProcedureType == CSqlProcedureType.Function)
                ObjectType = "FUNCTION";
		}


		public CSqlDropProcedureCommand(CSqlProcedureType ProcedureType, CSqlDataObject Object) : this(ProcedureType)
		{
			this.Object = Object;
		}
	}
}
