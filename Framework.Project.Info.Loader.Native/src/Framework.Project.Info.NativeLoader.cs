/*
 * Reads project-definition metadata from a relational database through ADO.NET and returns each
 * kind of item as a DataTable. The constructor builds one provider factory, one connection and one
 * data adapter whose select command is bound to that connection, and later queries run over that
 * same connection. Each typed loader turns its arguments into a table name, a column list, a SQL
 * filter text and a sort text, then calls the four-argument Load. Load quotes names for MySql,
 * times the call and hands the work to CNativeProjectLoaderHelper. Report bodies are read instead
 * as single binary values through ExecuteScalar.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using Framework.Data;

namespace Framework.Project.Info.Loader.Native
{
	/// <summary>
	/// Overrides the per-item loaders of CProjectLoaderBase with fixed table names, filters and
	/// sorts, so the names in the strings below must match the tables and columns of the metadata
	/// database.
	/// </summary>
	public class CNativeProjectLoader : CProjectLoaderBase
	{
        /// <summary>
        /// The factory is kept so that the connection, the adapter and the select command all come
        /// from the same provider.
        /// </summary>
        protected DbProviderFactory FProviderFactory;
		/// <summary>
		/// Load, ExecuteScalar and the adapter's select command all use this one connection. The
		/// constructor sets its connection string but does not open it.
		/// </summary>
		protected DbConnection FConnection;
        /// <summary>
        /// Every Load call reuses this adapter. By the time the helper receives it, its
        /// SelectCommand already points at FConnection.
        /// </summary>
        protected DbDataAdapter FDataAdapter;


		/// <summary>
		/// Builds the connection and data adapter once from the configuration's provider name and
		/// connection string. Every later query reuses this one connection and this one select
		/// command, so an instance must not be used by two threads at once.
		/// </summary>
		public CNativeProjectLoader(
			CNativeProjectLoaderConfiguration Configuration
		)
		{
			// These explicit nulls equal the fields' default values. Each field gets its real
			// object below, after the configuration is checked.
			FProviderFactory
				= null;
			FConnection
				= null;
			FDataAdapter
				= null;

			// The assertion only runs in debug builds. In a release build a null configuration
			// fails with a NullReferenceException on the next dereference instead.
			Debug.Assert(Configuration != null);
			// FConfiguration belongs to the base class. The narrowed Configuration property below
			// reads it back through an as cast.
			FConfiguration
				= Configuration;
			// The factory is chosen from DataProvider, not DataSource. QuoteName later tests the
			// same DataProvider value, while the MS Access flag in Load and ExecuteScalar tests
			// DataSource.
			FProviderFactory
				= CDbConnectionProvider.GetDbProviderFactory(
					Configuration.ConnectionInfo.DataProvider
				);
			// CreateConnection returns a connection that is not yet open, so constructing a loader
			// does not open a database session.
			FConnection
				= FProviderFactory.CreateConnection();
			FConnection.ConnectionString
				= Configuration.ConnectionInfo.ConnectionString;
			// The adapter comes from the same factory, so its type matches the connection's
			// provider.
			FDataAdapter
				= FProviderFactory.CreateDataAdapter();
			// The adapter has no select command by default. It is created here and bound to the
			// shared connection so the helper only has to set the command text.
			FDataAdapter.SelectCommand
				= FProviderFactory.CreateCommand();
			// Without this assignment the select command would have no connection, and a fill
			// through the adapter would fail.
			FDataAdapter.SelectCommand.Connection
				= FConnection;
		} // CNativeProjectLoader
    
    
	    /// <summary>
	    /// Hides the base property with the narrower type. The "as" cast returns null if
	    /// FConfiguration was replaced with another configuration type.
	    /// </summary>
	    public new CNativeProjectLoaderConfiguration Configuration
	    {
		    // Each read casts FConfiguration again. Load and ExecuteScalar read this property on
		    // every call, so if the cast yields null they throw a NullReferenceException at that
		    // point.
		    get
		    {return FConfiguration as CNativeProjectLoaderConfiguration;}
	    } // Configuration
	
	    /// <summary>
	    /// Gives callers the factory built in the constructor, so any provider objects they create
	    /// match the loader's provider.
	    /// </summary>
	    public DbProviderFactory ProviderFactory
	    {
		    get
		    {return FProviderFactory;}
	    } // ProviderFactory
	    
	    /// <summary>
	    /// Returns the shared connection itself. A caller that opens, closes or changes it changes
	    /// the state that every later Load and ExecuteScalar will see.
	    /// </summary>
	    public DbConnection Connection
	    {
		    get
		    {return FConnection;}
	    } // Connection
	    
	    /// <summary>
	    /// Returns the shared adapter. Its SelectCommand is the same object Load passes to the
	    /// helper, so changes made through this property carry into later loads.
	    /// </summary>
	    public DbDataAdapter DataAdapter
	    {
		    get
		    {return FDataAdapter;}
	    } // DataAdapter
	



		/// <summary>
		/// Central load path that every typed loader below goes through. The final flag tells the
		/// helper whether the data source is anything other than MS Access, so queries can be built
		/// to suit the source.
		/// </summary>
		public DataTable Load(
			string TableName,
			string Fields,
			string Filter,
			string Sort
		)
		{
		    // StartTime is taken before any quoting, so the name rewriting below is also counted
		    // in the duration.
		    DateTime        StartTime;
		
		    // store starttime
		    StartTime
				= DateTime.Now;
			// The parameter is overwritten with its quoted form. On MySql "Projects" becomes
			// "`Projects`"; on any other provider the name goes on unchanged.
			TableName
				= QuoteName(TableName);
			// The column list is rewritten name by name. An empty list, which every typed loader
			// passes except LoadReports and LoadDataObjectReports, stays empty. Filter and Sort
			// are not touched here, so column names inside them are sent as written.
			Fields
				= QuoteFields(Fields);
		    // The duration is added in the finally block, so time spent on a query that throws is
		    // still counted in TotalLoadDuration.
		    try
		    {
				// Connection and DataAdapter are the properties, so they return the fields set in
				// the constructor. The Access flag is worked out again on each call: a DataSource
				// of Access gives false, and any other value gives true.
				return CNativeProjectLoaderHelper.Load(
					Connection,
					DataAdapter,
					TableName,
					Fields,
					Filter,
					Sort,
					Configuration.ConnectionInfo.DataSource != CDataSourceType.Access
				);
		    }
		    finally
		    {
				// remember load duration
				TotalLoadDuration
					+= DateTime.Now - StartTime;
		    } // try-finally
		} // Load
		
		
		/// <summary>
		/// The shorter overloads fill the missing arguments with empty strings. The empty string
		/// means no sort, no filter or all fields, as the helper interprets it.
		/// </summary>
		public DataTable Load(
			string TableName,
			string Fields,
		    string Filter
		)
		{
			// Forwards with an empty Sort. The two shorter overloads below chain through this one,
			// so Load(T) becomes Load(T, "", "", "") after three calls.
			return Load(
				TableName,
				Fields,
				Filter,
				""
			);
		} // Load
			
			
		/// <summary>
		/// The two-argument form passes an empty Filter to the three-argument overload, which then
		/// adds the empty Sort.
		/// </summary>
		public DataTable Load(
			string TableName,
			string Fields
		)
		{
			return Load(
				TableName,
				Fields,
				""
			);
		} // Load
			
			
		/// <summary>
		/// The one-argument form reaches the four-argument Load with Fields, Filter and Sort all
		/// empty, so no column list, filter or sort is supplied.
		/// </summary>
		public DataTable Load(
			string TableName
		)
		{
			return Load(
				TableName,
				""
			);
		} // Load
	
	
		
	    /// <summary>
	    /// Returns a single value from TableName for the given filter, with the same MS Access
	    /// distinction as Load. This call is not added to TotalLoadDuration, so report-body reads
	    /// are not counted in the total load time.
	    /// </summary>
	    public object ExecuteScalar(
	    	string TableName,
	    	string Field,
	    	string Filter
	    )
	    {
			// Unlike Load, this quotes only the table name: Field and Filter go through as
			// written. The DataAdapter is not passed, so only the shared connection is involved.
			// Both callers in this class pass the column name "Report".
			return CNativeProjectLoaderHelper.ExecuteScalar(
		    	Connection,
		    	QuoteName(TableName),
		    	Field,
		    	Filter,
				Configuration.ConnectionInfo.DataSource != CDataSourceType.Access
	    	);
	    } // ExecuteScalar
	
		
		
		/// <summary>
		/// MySql reserves some of the names the loader reads (the table Databases, the column
		/// Accessible), so on MySql they are quoted as the MySql SQL path quotes its names.
		/// </summary>
		protected string QuoteName(
			string Name
		)
		{
			// Quoting depends on DataProvider alone. In the MySql branch the name is trimmed
			// first, so " Accessible" becomes "`Accessible`". In the other branch the name comes
			// back as given, spaces included. A null Name throws at Trim on MySql and is returned
			// as null otherwise.
			if (Configuration.ConnectionInfo.DataProvider == CDataProviderType.Mysql)
				return "`" + Name.Trim() + "`";
			return Name;
		} // QuoteName


		protected string QuoteFields(
			string Fields
		)
		{
			// Null or empty is returned before Split. On MySql, splitting "" would give one empty
			// piece that QuoteName would turn into "``", which is avoided here.
			if (string.IsNullOrEmpty(Fields))
				return Fields;
			// Each comma-separated piece goes through QuoteName, and the pieces are joined again
			// with ", ". On MySql "ProjectNo, ReportNo" splits into "ProjectNo" and " ReportNo",
			// which become "`ProjectNo`, `ReportNo`". On other providers the pieces keep their
			// leading space, so the same input comes back as "ProjectNo,  ReportNo", with two
			// spaces.
			return string.Join(", ", Array.ConvertAll(Fields.Split(','), QuoteName));
		} // QuoteFields


		/// <summary>
		/// This is the one loader without a filter: it reads every row of Projects, ordered by
		/// SeqNo, and takes no ProjectNo argument.
		/// </summary>
		public override DataTable LoadProjects()
		{
			return Load(
				"Projects",
				"",
				"",
				"SeqNo"
			);
		} // LoadProjects
		
		
		/// <summary>
		/// ProjectNo is written into the filter as the digits from int.ToString, so ProjectNo 3
		/// gives "ProjectNo = 3". The filter text is passed to the helper as a finished string.
		/// </summary>
		public override DataTable LoadProjectDependencies(
			int		ProjectNo
		)
		{
			// Rows are sorted by SeqNo so the stored definition order is kept. The same pattern is
			// used by every loader that filters only by project.
			return Load(
				"ProjectDependencies",
				"",
				"ProjectNo = " + ProjectNo.ToString(),
				"SeqNo"
			);
		} // LoadProjectDependencies
		
		
		/// <summary>
		/// Reads the cultures a project provides, using the same project filter and SeqNo order as
		/// the dependency list above.
		/// </summary>
		public override DataTable LoadProvidedCultures(
			int		ProjectNo
		)
		{
			return Load(
				"ProvidedCultures",
				"",
				"ProjectNo = " + ProjectNo.ToString(),
				"SeqNo"
			);
		} // LoadProvidedCultures
		
		
		/// <summary>
		/// Modules and libraries are project-level lists, so only ProjectNo narrows them.
		/// </summary>
		public override DataTable LoadModules(
			int		ProjectNo
		)
		{
			return Load(
				"Modules",
				"",
				"ProjectNo = " + ProjectNo.ToString(),
				"SeqNo"
			);
		} // LoadModules
		
		
		public override DataTable LoadLibraries(
			int		ProjectNo
		)
		{
			return Load(
				"Libraries",
				"",
				"ProjectNo = " + ProjectNo.ToString(),
				"SeqNo"
			);
		} // LoadLibraries
		
		
		/// <summary>
		/// Library dependencies are fetched once for the whole project instead of once per library,
		/// which is why LibraryNo has to come first in the sort.
		/// </summary>
		public override DataTable LoadLibraryDependencies(
			int		ProjectNo
		)
		{
			// Dependencies for all libraries in the project are returned together, grouped by
			// LibraryNo and then ordered by SeqNo within each library. Callers split them by
			// LibraryNo.
			return Load(
				"LibraryDependencies",
				"",
				"ProjectNo = " + ProjectNo.ToString(),
				"LibraryNo, SeqNo"
			);
		} // LoadLibraryDependencies
		
		
		/// <summary>
		/// Commands at project level. The part and manager command lists further down are separate
		/// tables with their own keys.
		/// </summary>
		public override DataTable LoadCommands(
			int		ProjectNo
		)
		{
			return Load(
				"Commands",
				"",
				"ProjectNo = " + ProjectNo.ToString(),
				"SeqNo"
			);
		} // LoadCommands
		
		
		/// <summary>
		/// On MySql, Load turns the table name into "`Databases`", while the ProjectNo filter and
		/// the SeqNo sort are sent as written.
		/// </summary>
		public override DataTable LoadDatabases(
			int		ProjectNo
		)
		{
			return Load(
				"Databases",
				"",
				"ProjectNo = " + ProjectNo.ToString(),
				"SeqNo"
			);
		} // LoadDatabases
		
		
		public override DataTable LoadProvidedDatabaseTypes(
			int		ProjectNo
		)
		{
			// DatabaseNo comes before SeqNo in the sort, so the types provided for each database
			// are contiguous within the project's single result.
			return Load(
				"ProvidedDatabaseTypes",
				"",
				"ProjectNo = " + ProjectNo.ToString(),
				"DatabaseNo, SeqNo"
			);
		} // LoadProvidedDatabaseTypes
		
		
		public override DataTable LoadDroppedObjects(
			int		ProjectNo
		)
		{
			// The order is by ObjectType first, so entries for each kind of object are contiguous.
			return Load(
				"DroppedObjects",
				"",
				"ProjectNo = " + ProjectNo.ToString(),
				"ObjectType, SeqNo"
			);
		} // LoadDroppedObjects
		
		
		public override DataTable LoadPreviousObjectNames(
			int		ProjectNo
		)
		{
			// Ordered by type, then object, then SeqNo, so each object's name history is
			// contiguous and in stored order.
			return Load(
				"PreviousObjectNames",
				"",
				"ProjectNo = " + ProjectNo.ToString(),
				"ObjectType, ObjectNo, SeqNo"
			);
		} // LoadPreviousObjectNames
		
		
		/// <summary>
		/// Top-level tables are filtered by project only. Their fields, indexes, relations and
		/// other children are read table by table through the two-argument loaders that follow.
		/// </summary>
		public override DataTable LoadTables(
			int		ProjectNo
		)
		{
			return Load(
				"Tables",
				"",
				"ProjectNo = " + ProjectNo.ToString(),
				"SeqNo"
			);
		} // LoadTables
		
		
		/// <summary>
		/// Table groups are a flat project-level list in SeqNo order, read apart from the tables
		/// themselves.
		/// </summary>
		public override DataTable LoadTableGroups(
			int		ProjectNo
		)
		{
			return Load(
				"TableGroups",
				"",
				"ProjectNo = " + ProjectNo.ToString(),
				"SeqNo"
			);
		} // LoadTableGroups
		
		
		public override DataTable LoadFields(
			int		ProjectNo,
			int		TableNo
		)
		{
			// Child tables are filtered by both project and owning table, because the numbers of
			// owned objects are only unique within a project. For example, ProjectNo 3 and TableNo
			// 7 give "ProjectNo = 3 AND TableNo = 7".
			return Load(
				"Fields",
				"",
				"ProjectNo = " + ProjectNo.ToString() + " AND TableNo = " + TableNo.ToString(),
				"SeqNo"
			);
		} // LoadFields
		
		
		/// <summary>
		/// Field groups, grouped fields and ordered fields of one table each come from their own
		/// table, filtered the same way as LoadFields.
		/// </summary>
		public override DataTable LoadFieldGroups(
			int		ProjectNo,
			int		TableNo
		)
		{
			return Load(
				"FieldGroups",
				"",
				"ProjectNo = " + ProjectNo.ToString() + " AND TableNo = " + TableNo.ToString(),
				"SeqNo"
			);
		} // LoadFieldGroups
		
		
		public override DataTable LoadGroupedFields(
			int		ProjectNo,
			int		TableNo
		)
		{
			return Load(
				"GroupedFields",
				"",
				"ProjectNo = " + ProjectNo.ToString() + " AND TableNo = " + TableNo.ToString(),
				"SeqNo"
			);
		} // LoadGroupedFields
		
		
		public override DataTable LoadOrderedFields(
			int		ProjectNo,
			int		TableNo
		)
		{
			return Load(
				"OrderedFields",
				"",
				"ProjectNo = " + ProjectNo.ToString() + " AND TableNo = " + TableNo.ToString(),
				"SeqNo"
			);
		} // LoadOrderedFields
		
		
		/// <summary>
		/// Indexes sort by SeqNo only. Their columns come from LoadIndexFields, which puts IndexNo
		/// ahead of SeqNo.
		/// </summary>
		public override DataTable LoadIndexes(
			int		ProjectNo,
			int		TableNo
		)
		{
			return Load(
				"Indexes",
				"",
				"ProjectNo = " + ProjectNo.ToString() + " AND TableNo = " + TableNo.ToString(),
				"SeqNo"
			);
		} // LoadIndexes
		
		
		public override DataTable LoadIndexFields(
			int		ProjectNo,
			int		TableNo
		)
		{
			// Fields of all indexes of the table come back in one result, ordered by IndexNo and
			// then by SeqNo.
			return Load(
				"IndexFields",
				"",
				"ProjectNo = " + ProjectNo.ToString() + " AND TableNo = " + TableNo.ToString(),
				"IndexNo, SeqNo"
			);
		} // LoadIndexFields
		
		
		/// <summary>
		/// Relations of one table sort by SeqNo alone. Their items and the items' field rows add
		/// ObjectRelationNo and then ObjectRelationItemNo to the sort.
		/// </summary>
		public override DataTable LoadObjectRelations(
			int		ProjectNo,
			int		TableNo
		)
		{
			return Load(
				"ObjectRelations",
				"",
				"ProjectNo = " + ProjectNo.ToString() + " AND TableNo = " + TableNo.ToString(),
				"SeqNo"
			);
		} // LoadObjectRelations
		
		
		/// <summary>
		/// The items of all relations of the table arrive in one result, grouped by
		/// ObjectRelationNo.
		/// </summary>
		public override DataTable LoadObjectRelationItems(
			int		ProjectNo,
			int		TableNo
		)
		{
			return Load(
				"ObjectRelationItems",
				"",
				"ProjectNo = " + ProjectNo.ToString() + " AND TableNo = " + TableNo.ToString(),
				"ObjectRelationNo, SeqNo"
			);
		} // LoadObjectRelationItems
		
		
		public override DataTable LoadObjectRelationItemFieldRelations(
			int		ProjectNo,
			int		TableNo
		)
		{
			// Ordered by relation, then item, then SeqNo, so the rows for each item are
			// contiguous. The same ordering is used by the parallel loaders for views, parts and
			// managers.
			return Load(
				"ObjectRelationItemFieldRelations",
				"",
				"ProjectNo = " + ProjectNo.ToString() + " AND TableNo = " + TableNo.ToString(),
				"ObjectRelationNo, ObjectRelationItemNo, SeqNo"
			);
		} // LoadObjectRelationItemFieldRelations
		
		
		/// <summary>
		/// Uses the same three-level order as LoadObjectRelationItemFieldRelations, so selections
		/// are grouped per item in the same way.
		/// </summary>
		public override DataTable LoadObjectRelationItemFieldSelections(
			int		ProjectNo,
			int		TableNo
		)
		{
			return Load(
				"ObjectRelationItemFieldSelections",
				"",
				"ProjectNo = " + ProjectNo.ToString() + " AND TableNo = " + TableNo.ToString(),
				"ObjectRelationNo, ObjectRelationItemNo, SeqNo"
			);
		} // LoadObjectRelationItemFieldSelections
		
		
		public override DataTable LoadTriggers(
			int		ProjectNo,
			int		TableNo
		)
		{
			return Load(
				"Triggers",
				"",
				"ProjectNo = " + ProjectNo.ToString() + " AND TableNo = " + TableNo.ToString(),
				"SeqNo"
			);
		} // LoadTriggers
		
		
		/// <summary>
		/// Record updates sort by SeqNo. The field relations and assignments below put UpdateNo
		/// ahead of SeqNo to keep each update's rows together.
		/// </summary>
		public override DataTable LoadRecordUpdates(
			int		ProjectNo,
			int		TableNo
		)
		{
			return Load(
				"RecordUpdates",
				"",
				"ProjectNo = " + ProjectNo.ToString() + " AND TableNo = " + TableNo.ToString(),
				"SeqNo"
			);
		} // LoadRecordUpdates
		
		
		public override DataTable LoadRecordUpdateFieldRelations(
			int		ProjectNo,
			int		TableNo
		)
		{
			return Load(
				"RecordUpdateFieldRelations",
				"",
				"ProjectNo = " + ProjectNo.ToString() + " AND TableNo = " + TableNo.ToString(),
				"UpdateNo, SeqNo"
			);
		} // LoadRecordUpdateFieldRelations
		
		
		public override DataTable LoadRecordUpdateFieldAssignments(
			int		ProjectNo,
			int		TableNo
		)
		{
			return Load(
				"RecordUpdateFieldAssignments",
				"",
				"ProjectNo = " + ProjectNo.ToString() + " AND TableNo = " + TableNo.ToString(),
				"UpdateNo, SeqNo"
			);
		} // LoadRecordUpdateFieldAssignments
		
		
		/// <summary>
		/// Unlike the relation item loaders of a table, this one sorts by SeqNo alone, with no
		/// grouping key.
		/// </summary>
		public override DataTable LoadParentTableFieldRelations(
			int		ProjectNo,
			int		TableNo
		)
		{
			return Load(
				"ParentTableFieldRelations",
				"",
				"ProjectNo = " + ProjectNo.ToString() + " AND TableNo = " + TableNo.ToString(),
				"SeqNo"
			);
		} // LoadParentTableFieldRelations
		
		
		/// <summary>
		/// Expressions of one table, filtered by ProjectNo and TableNo like the other table
		/// children.
		/// </summary>
		public override DataTable LoadTableExpressions(
			int		ProjectNo,
			int		TableNo
		)
		{
			return Load(
				"TableExpressions",
				"",
				"ProjectNo = " + ProjectNo.ToString() + " AND TableNo = " + TableNo.ToString(),
				"SeqNo"
			);
		} // LoadTableExpressions
		
		
		/// <summary>
		/// The table-level counterpart of LoadDroppedObjects. It uses the same ObjectType, SeqNo
		/// order, but the filter adds TableNo.
		/// </summary>
		public override DataTable LoadDroppedTableObjects(
			int		ProjectNo,
			int		TableNo
		)
		{
			return Load(
				"DroppedTableObjects",
				"",
				"ProjectNo = " + ProjectNo.ToString() + " AND TableNo = " + TableNo.ToString(),
				"ObjectType, SeqNo"
			);
		} // LoadDroppedTableObjects
		
		
		/// <summary>
		/// The table-level counterpart of LoadPreviousObjectNames, narrowed to one table by
		/// TableNo.
		/// </summary>
		public override DataTable LoadPreviousTableObjectNames(
			int		ProjectNo,
			int		TableNo
		)
		{
			return Load(
				"PreviousTableObjectNames",
				"",
				"ProjectNo = " + ProjectNo.ToString() + " AND TableNo = " + TableNo.ToString(),
				"ObjectType, ObjectNo, SeqNo"
			);
		} // LoadPreviousTableObjectNames
		
		
		/// <summary>
		/// Plain views, and the managed, unmanaged and united families below, share one shape: a
		/// project-level list and its groups, then per-view children filtered by ProjectNo and
		/// ViewNo.
		/// </summary>
		public override DataTable LoadViews(
			int		ProjectNo
		)
		{
			return Load(
				"Views",
				"",
				"ProjectNo = " + ProjectNo.ToString(),
				"SeqNo"
			);
		} // LoadViews
		
		
		public override DataTable LoadViewGroups(
			int		ProjectNo
		)
		{
			return Load(
				"ViewGroups",
				"",
				"ProjectNo = " + ProjectNo.ToString(),
				"SeqNo"
			);
		} // LoadViewGroups
		
		
		/// <summary>
		/// ViewNo joins the filter the way TableNo does for tables. ProjectNo 3 and ViewNo 7 give
		/// "ProjectNo = 3 AND ViewNo = 7".
		/// </summary>
		public override DataTable LoadViewFields(
			int		ProjectNo,
			int		ViewNo
		)
		{
			return Load(
				"ViewFields",
				"",
				"ProjectNo = " + ProjectNo.ToString() + " AND ViewNo = " + ViewNo.ToString(),
				"SeqNo"
			);
		} // LoadViewFields
		
		
		public override DataTable LoadViewFieldGroups(
			int		ProjectNo,
			int		ViewNo
		)
		{
			return Load(
				"ViewFieldGroups",
				"",
				"ProjectNo = " + ProjectNo.ToString() + " AND ViewNo = " + ViewNo.ToString(),
				"SeqNo"
			);
		} // LoadViewFieldGroups
		
		
		public override DataTable LoadViewOrderedFields(
			int		ProjectNo,
			int		ViewNo
		)
		{
			return Load(
				"ViewOrderedFields",
				"",
				"ProjectNo = " + ProjectNo.ToString() + " AND ViewNo = " + ViewNo.ToString(),
				"SeqNo"
			);
		} // LoadViewOrderedFields
		
		
		public override DataTable LoadViewGroupedFields(
			int		ProjectNo,
			int		ViewNo
		)
		{
			return Load(
				"ViewGroupedFields",
				"",
				"ProjectNo = " + ProjectNo.ToString() + " AND ViewNo = " + ViewNo.ToString(),
				"SeqNo"
			);
		} // LoadViewGroupedFields
		
		
		/// <summary>
		/// Managed views are read from their own tables, separate from Views, UnManagedViews and
		/// UnitedViews, even though all four filter by ViewNo.
		/// </summary>
		public override DataTable LoadManagedViews(
			int		ProjectNo
		)
		{
			return Load(
				"ManagedViews",
				"",
				"ProjectNo = " + ProjectNo.ToString(),
				"SeqNo"
			);
		} // LoadManagedViews
		
		
		public override DataTable LoadManagedViewGroups(
			int		ProjectNo
		)
		{
			return Load(
				"ManagedViewGroups",
				"",
				"ProjectNo = " + ProjectNo.ToString(),
				"SeqNo"
			);
		} // LoadManagedViewGroups
		
		
		public override DataTable LoadManagedViewFields(
			int		ProjectNo,
			int		ViewNo
		)
		{
			return Load(
				"ManagedViewFields",
				"",
				"ProjectNo = " + ProjectNo.ToString() + " AND ViewNo = " + ViewNo.ToString(),
				"SeqNo"
			);
		} // LoadManagedViewFields
		
		
		public override DataTable LoadManagedViewFieldGroups(
			int		ProjectNo,
			int		ViewNo
		)
		{
			return Load(
				"ManagedViewFieldGroups",
				"",
				"ProjectNo = " + ProjectNo.ToString() + " AND ViewNo = " + ViewNo.ToString(),
				"SeqNo"
			);
		} // LoadManagedViewFieldGroups
		
		
		public override DataTable LoadManagedViewGroupedFields(
			int		ProjectNo,
			int		ViewNo
		)
		{
			return Load(
				"ManagedViewGroupedFields",
				"",
				"ProjectNo = " + ProjectNo.ToString() + " AND ViewNo = " + ViewNo.ToString(),
				"SeqNo"
			);
		} // LoadManagedViewGroupedFields
		
		
		public override DataTable LoadManagedViewOrderedFields(
			int		ProjectNo,
			int		ViewNo
		)
		{
			return Load(
				"ManagedViewOrderedFields",
				"",
				"ProjectNo = " + ProjectNo.ToString() + " AND ViewNo = " + ViewNo.ToString(),
				"SeqNo"
			);
		} // LoadManagedViewOrderedFields
		
		
		/// <summary>
		/// Relations of a managed view sort by SeqNo alone. The items and their field relations and
		/// selections below add ObjectRelationNo and ObjectRelationItemNo, as the table-level
		/// relation loaders do.
		/// </summary>
		public override DataTable LoadManagedViewObjectRelations(
			int		ProjectNo,
			int		ViewNo
		)
		{
			return Load(
				"ManagedViewObjectRelations",
				"",
				"ProjectNo = " + ProjectNo.ToString() + " AND ViewNo = " + ViewNo.ToString(),
				"SeqNo"
			);
		} // LoadManagedViewObjectRelations
		
		
		public override DataTable LoadManagedViewObjectRelationItems(
			int		ProjectNo,
			int		ViewNo
		)
		{
			return Load(
				"ManagedViewObjectRelationItems",
				"",
				"ProjectNo = " + ProjectNo.ToString() + " AND ViewNo = " + ViewNo.ToString(),
				"ObjectRelationNo, SeqNo"
			);
		} // LoadManagedViewObjectRelationItems
		
		
		public override DataTable LoadManagedViewObjectRelationItemFieldRelations(
			int		ProjectNo,
			int		ViewNo
		)
		{
			return Load(
				"ManagedViewObjectRelationItemFieldRelations",
				"",
				"ProjectNo = " + ProjectNo.ToString() + " AND ViewNo = " + ViewNo.ToString(),
				"ObjectRelationNo, ObjectRelationItemNo, SeqNo"
			);
		} // LoadManagedViewObjectRelationItemFieldRelations
		
		
		public override DataTable LoadManagedViewObjectRelationItemFieldSelections(
			int		ProjectNo,
			int		ViewNo
		)
		{
			return Load(
				"ManagedViewObjectRelationItemFieldSelections",
				"",
				"ProjectNo = " + ProjectNo.ToString() + " AND ViewNo = " + ViewNo.ToString(),
				"ObjectRelationNo, ObjectRelationItemNo, SeqNo"
			);
		} // LoadManagedViewObjectRelationItemFieldSelections
		
		
		/// <summary>
		/// Among the loaders in this class, unmanaged views have parameters but no ordered fields
		/// and no object relations.
		/// </summary>
		public override DataTable LoadUnManagedViews(
			int		ProjectNo
		)
		{
			return Load(
				"UnManagedViews",
				"",
				"ProjectNo = " + ProjectNo.ToString(),
				"SeqNo"
			);
		} // LoadUnManagedViews
		
		
		public override DataTable LoadUnManagedViewGroups(
			int		ProjectNo
		)
		{
			return Load(
				"UnManagedViewGroups",
				"",
				"ProjectNo = " + ProjectNo.ToString(),
				"SeqNo"
			);
		} // LoadUnManagedViewGroups
		
		
		public override DataTable LoadUnManagedViewFields(
			int		ProjectNo,
			int		ViewNo
		)
		{
			return Load(
				"UnManagedViewFields",
				"",
				"ProjectNo = " + ProjectNo.ToString() + " AND ViewNo = " + ViewNo.ToString(),
				"SeqNo"
			);
		} // LoadUnManagedViewFields
		
		
		public override DataTable LoadUnManagedViewFieldGroups(
			int		ProjectNo,
			int		ViewNo
		)
		{
			return Load(
				"UnManagedViewFieldGroups",
				"",
				"ProjectNo = " + ProjectNo.ToString() + " AND ViewNo = " + ViewNo.ToString(),
				"SeqNo"
			);
		} // LoadUnManagedViewFieldGroups
		
		
		public override DataTable LoadUnManagedViewGroupedFields(
			int		ProjectNo,
			int		ViewNo
		)
		{
			return Load(
				"UnManagedViewGroupedFields",
				"",
				"ProjectNo = " + ProjectNo.ToString() + " AND ViewNo = " + ViewNo.ToString(),
				"SeqNo"
			);
		} // LoadUnManagedViewGroupedFields
		
		
		/// <summary>
		/// Parameters of one unmanaged view, filtered by ViewNo and kept in SeqNo order.
		/// </summary>
		public override DataTable LoadUnManagedViewParameters(
			int		ProjectNo,
			int		ViewNo
		)
		{
			return Load(
				"UnManagedViewParameters",
				"",
				"ProjectNo = " + ProjectNo.ToString() + " AND ViewNo = " + ViewNo.ToString(),
				"SeqNo"
			);
		} // LoadUnManagedViewParameters
		
		
		/// <summary>
		/// Besides fields and relations, united views have a list of views for each united view,
		/// which LoadUnitedViewViews reads.
		/// </summary>
		public override DataTable LoadUnitedViews(
			int		ProjectNo
		)
		{
			return Load(
				"UnitedViews",
				"",
				"ProjectNo = " + ProjectNo.ToString(),
				"SeqNo"
			);
		} // LoadUnitedViews
		
		
		public override DataTable LoadUnitedViewGroups(
			int		ProjectNo
		)
		{
			return Load(
				"UnitedViewGroups",
				"",
				"ProjectNo = " + ProjectNo.ToString(),
				"SeqNo"
			);
		} // LoadUnitedViewGroups
		
		
		public override DataTable LoadUnitedViewFields(
			int		ProjectNo,
			int		ViewNo
		)
		{
			return Load(
				"UnitedViewFields",
				"",
				"ProjectNo = " + ProjectNo.ToString() + " AND ViewNo = " + ViewNo.ToString(),
				"SeqNo"
			);
		} // LoadUnitedViewFields
		
		
		public override DataTable LoadUnitedViewFieldGroups(
			int		ProjectNo,
			int		ViewNo
		)
		{
			return Load(
				"UnitedViewFieldGroups",
				"",
				"ProjectNo = " + ProjectNo.ToString() + " AND ViewNo = " + ViewNo.ToString(),
				"SeqNo"
			);
		} // LoadUnitedViewFieldGroups
		
		
		public override DataTable LoadUnitedViewGroupedFields(
			int		ProjectNo,
			int		ViewNo
		)
		{
			return Load(
				"UnitedViewGroupedFields",
				"",
				"ProjectNo = " + ProjectNo.ToString() + " AND ViewNo = " + ViewNo.ToString(),
				"SeqNo"
			);
		} // LoadUnitedViewGroupedFields
		
		
		public override DataTable LoadUnitedViewOrderedFields(
			int		ProjectNo,
			int		ViewNo
		)
		{
			return Load(
				"UnitedViewOrderedFields",
				"",
				"ProjectNo = " + ProjectNo.ToString() + " AND ViewNo = " + ViewNo.ToString(),
				"SeqNo"
			);
		} // LoadUnitedViewOrderedFields
		
		
		/// <summary>
		/// Rows of one united view in SeqNo order. The filter uses ViewNo, the same column as the
		/// other united-view child loaders.
		/// </summary>
		public override DataTable LoadUnitedViewViews(
			int		ProjectNo,
			int		ViewNo
		)
		{
			return Load(
				"UnitedViewViews",
				"",
				"ProjectNo = " + ProjectNo.ToString() + " AND ViewNo = " + ViewNo.ToString(),
				"SeqNo"
			);
		} // LoadUnitedViewViews
		
		
		public override DataTable LoadUnitedViewObjectRelations(
			int		ProjectNo,
			int		ViewNo
		)
		{
			return Load(
				"UnitedViewObjectRelations",
				"",
				"ProjectNo = " + ProjectNo.ToString() + " AND ViewNo = " + ViewNo.ToString(),
				"SeqNo"
			);
		} // LoadUnitedViewObjectRelations
		
		
		/// <summary>
		/// Items of all relations of one united view, grouped by ObjectRelationNo like the table
		/// and managed-view versions.
		/// </summary>
		public override DataTable LoadUnitedViewObjectRelationItems(
			int		ProjectNo,
			int		ViewNo
		)
		{
			return Load(
				"UnitedViewObjectRelationItems",
				"",
				"ProjectNo = " + ProjectNo.ToString() + " AND ViewNo = " + ViewNo.ToString(),
				"ObjectRelationNo, SeqNo"
			);
		} // LoadUnitedViewObjectRelationItems
		
		
		public override DataTable LoadUnitedViewObjectRelationItemFieldRelations(
			int		ProjectNo,
			int		ViewNo
		)
		{
			return Load(
				"UnitedViewObjectRelationItemFieldRelations",
				"",
				"ProjectNo = " + ProjectNo.ToString() + " AND ViewNo = " + ViewNo.ToString(),
				"ObjectRelationNo, ObjectRelationItemNo, SeqNo"
			);
		} // LoadUnitedViewObjectRelationItemFieldRelations
		
		
		public override DataTable LoadUnitedViewObjectRelationItemFieldSelections(
			int		ProjectNo,
			int		ViewNo
		)
		{
			return Load(
				"UnitedViewObjectRelationItemFieldSelections",
				"",
				"ProjectNo = " + ProjectNo.ToString() + " AND ViewNo = " + ViewNo.ToString(),
				"ObjectRelationNo, ObjectRelationItemNo, SeqNo"
			);
		} // LoadUnitedViewObjectRelationItemFieldSelections
		
		
		/// <summary>
		/// The child tables of procedures are keyed by ProcedureNo, so procedure 4 of project 3
		/// gives "ProjectNo = 4"-free filter text "ProjectNo = 3 AND ProcedureNo = 4".
		/// </summary>
		public override DataTable LoadProcedures(
			int		ProjectNo
		)
		{
			return Load(
				"Procedures",
				"",
				"ProjectNo = " + ProjectNo.ToString(),
				"SeqNo"
			);
		} // LoadProcedures
		
		
		public override DataTable LoadProcedureGroups(
			int		ProjectNo
		)
		{
			return Load(
				"ProcedureGroups",
				"",
				"ProjectNo = " + ProjectNo.ToString(),
				"SeqNo"
			);
		} // LoadProcedureGroups
		
		
		/// <summary>
		/// Fields, field groups, grouped fields and parameters of one procedure all sort by SeqNo,
		/// with no further grouping key.
		/// </summary>
		public override DataTable LoadProcedureFields(
			int		ProjectNo,
			int		ProcedureNo
		)
		{
			return Load(
				"ProcedureFields",
				"",
				"ProjectNo = " + ProjectNo.ToString() + " AND ProcedureNo = " + ProcedureNo.ToString(),
				"SeqNo"
			);
		} // LoadProcedureFields
		
		
		public override DataTable LoadProcedureFieldGroups(
			int		ProjectNo,
			int		ProcedureNo
		)
		{
			return Load(
				"ProcedureFieldGroups",
				"",
				"ProjectNo = " + ProjectNo.ToString() + " AND ProcedureNo = " + ProcedureNo.ToString(),
				"SeqNo"
			);
		} // LoadProcedureFieldGroups
		
		
		public override DataTable LoadProcedureGroupedFields(
			int		ProjectNo,
			int		ProcedureNo
		)
		{
			return Load(
				"ProcedureGroupedFields",
				"",
				"ProjectNo = " + ProjectNo.ToString() + " AND ProcedureNo = " + ProcedureNo.ToString(),
				"SeqNo"
			);
		} // LoadProcedureGroupedFields
		
		
		public override DataTable LoadProcedureParameters(
			int		ProjectNo,
			int		ProcedureNo
		)
		{
			return Load(
				"ProcedureParameters",
				"",
				"ProjectNo = " + ProjectNo.ToString() + " AND ProcedureNo = " + ProcedureNo.ToString(),
				"SeqNo"
			);
		} // LoadProcedureParameters
		
		
		/// <summary>
		/// SQL commands are listed per project. Their parameters are read per command by CommandNo.
		/// </summary>
		public override DataTable LoadSqlCommands(
			int		ProjectNo
		)
		{
			return Load(
				"SqlCommands",
				"",
				"ProjectNo = " + ProjectNo.ToString(),
				"SeqNo"
			);
		} // LoadSqlCommands
		
		
		/// <summary>
		/// The child column here is CommandNo, so command 2 in project 1 gives "ProjectNo = 1 AND
		/// CommandNo = 2".
		/// </summary>
		public override DataTable LoadSqlCommandParameters(
			int		ProjectNo,
			int		CommandNo
		)
		{
			return Load(
				"SqlCommandParameters",
				"",
				"ProjectNo = " + ProjectNo.ToString() + " AND CommandNo = " + CommandNo.ToString(),
				"SeqNo"
			);
		} // LoadSqlCommandParameters
		
		
		/// <summary>
		/// Parts are the largest family. Their children are filtered by ProjectNo and PartNo, and
		/// many sort by PartTableNo first. Part-wide lists such as commands, child objects, arrival
		/// trees and forms sort by SeqNo or FormNo instead.
		/// </summary>
		public override DataTable LoadParts(
			int		ProjectNo
		)
		{
			return Load(
				"Parts",
				"",
				"ProjectNo = " + ProjectNo.ToString(),
				"SeqNo"
			);
		} // LoadParts
		
		
		public override DataTable LoadPartGroups(
			int		ProjectNo
		)
		{
			return Load(
				"PartGroups",
				"",
				"ProjectNo = " + ProjectNo.ToString(),
				"SeqNo"
			);
		} // LoadPartGroups
		
		
		/// <summary>
		/// The part's tables sort by SeqNo only. PartTableNo is the first sort key in the child
		/// loaders that follow.
		/// </summary>
		public override DataTable LoadPartTables(
			int		ProjectNo,
			int		PartNo
		)
		{
			return Load(
				"PartTables",
				"",
				"ProjectNo = " + ProjectNo.ToString() + " AND PartNo = " + PartNo.ToString(),
				"SeqNo"
			);
		} // LoadPartTables
		
		
		public override DataTable LoadPartFields(
			int		ProjectNo,
			int		PartNo
		)
		{
			// Part-level child tables are ordered by PartTableNo first, because one part holds
			// several tables and their rows are returned together.
			return Load(
				"PartFields",
				"",
				"ProjectNo = " + ProjectNo.ToString() + " AND PartNo = " + PartNo.ToString(),
				"PartTableNo, SeqNo"
			);
		} // LoadPartFields
		
		
		/// <summary>
		/// Relations of every table of the part come back together, grouped by PartTableNo.
		/// </summary>
		public override DataTable LoadPartObjectRelations(
			int		ProjectNo,
			int		PartNo
		)
		{
			return Load(
				"PartObjectRelations",
				"",
				"ProjectNo = " + ProjectNo.ToString() + " AND PartNo = " + PartNo.ToString(),
				"PartTableNo, SeqNo"
			);
		} // LoadPartObjectRelations
		
		
		/// <summary>
		/// Three-level order of part table, relation, then SeqNo. This nests the order of the
		/// table-level LoadObjectRelationItems under PartTableNo.
		/// </summary>
		public override DataTable LoadPartObjectRelationItems(
			int		ProjectNo,
			int		PartNo
		)
		{
			return Load(
				"PartObjectRelationItems",
				"",
				"ProjectNo = " + ProjectNo.ToString() + " AND PartNo = " + PartNo.ToString(),
				"PartTableNo, ObjectRelationNo, SeqNo"
			);
		} // LoadPartObjectRelationItems
		
		
		public override DataTable LoadPartObjectRelationItemFieldRelations(
			int		ProjectNo,
			int		PartNo
		)
		{
			// Four-level ordering by part table, relation, item and SeqNo keeps each item's rows
			// grouped under its relation.
			return Load(
				"PartObjectRelationItemFieldRelations",
				"",
				"ProjectNo = " + ProjectNo.ToString() + " AND PartNo = " + PartNo.ToString(),
				"PartTableNo, ObjectRelationNo, ObjectRelationItemNo, SeqNo"
			);
		} // LoadPartObjectRelationItemFieldRelations
		
		
		public override DataTable LoadPartObjectRelationItemFieldSelections(
			int		ProjectNo,
			int		PartNo
		)
		{
			return Load(
				"PartObjectRelationItemFieldSelections",
				"",
				"ProjectNo = " + ProjectNo.ToString() + " AND PartNo = " + PartNo.ToString(),
				"PartTableNo, ObjectRelationNo, ObjectRelationItemNo, SeqNo"
			);
		} // LoadPartObjectRelationItemFieldSelections
		
		
		/// <summary>
		/// Record updates of every table of the part, grouped by PartTableNo before SeqNo.
		/// </summary>
		public override DataTable LoadPartRecordUpdates(
			int		ProjectNo,
			int		PartNo
		)
		{
			return Load(
				"PartRecordUpdates",
				"",
				"ProjectNo = " + ProjectNo.ToString() + " AND PartNo = " + PartNo.ToString(),
				"PartTableNo, SeqNo"
			);
		} // LoadPartRecordUpdates
		
		
		/// <summary>
		/// Update rows are grouped by part table and then by UpdateNo, the same order as
		/// LoadRecordUpdateFieldRelations with one more level in front.
		/// </summary>
		public override DataTable LoadPartRecordUpdateFieldRelations(
			int		ProjectNo,
			int		PartNo
		)
		{
			return Load(
				"PartRecordUpdateFieldRelations",
				"",
				"ProjectNo = " + ProjectNo.ToString() + " AND PartNo = " + PartNo.ToString(),
				"PartTableNo, UpdateNo, SeqNo"
			);
		} // LoadPartRecordUpdateFieldRelations
		
		
		public override DataTable LoadPartRecordUpdateFieldAssignments(
			int		ProjectNo,
			int		PartNo
		)
		{
			return Load(
				"PartRecordUpdateFieldAssignments",
				"",
				"ProjectNo = " + ProjectNo.ToString() + " AND PartNo = " + PartNo.ToString(),
				"PartTableNo, UpdateNo, SeqNo"
			);
		} // LoadPartRecordUpdateFieldAssignments
		
		
		public override DataTable LoadParentPartTableFieldRelations(
			int		ProjectNo,
			int		PartNo
		)
		{
			return Load(
				"ParentPartTableFieldRelations",
				"",
				"ProjectNo = " + ProjectNo.ToString() + " AND PartNo = " + PartNo.ToString(),
				"PartTableNo, SeqNo"
			);
		} // LoadParentPartTableFieldRelations
		
		
		public override DataTable LoadPartTableOrderedFields(
			int		ProjectNo,
			int		PartNo
		)
		{
			return Load(
				"PartTableOrderedFields",
				"",
				"ProjectNo = " + ProjectNo.ToString() + " AND PartNo = " + PartNo.ToString(),
				"PartTableNo, SeqNo"
			);
		} // LoadPartTableOrderedFields
		
		
		public override DataTable LoadPartTableGroupedFields(
			int		ProjectNo,
			int		PartNo
		)
		{
			return Load(
				"PartTableGroupedFields",
				"",
				"ProjectNo = " + ProjectNo.ToString() + " AND PartNo = " + PartNo.ToString(),
				"PartTableNo, SeqNo"
			);
		} // LoadPartTableGroupedFields
		
		
		public override DataTable LoadPartTableExpressions(
			int		ProjectNo,
			int		PartNo
		)
		{
			return Load(
				"PartTableExpressions",
				"",
				"ProjectNo = " + ProjectNo.ToString() + " AND PartNo = " + PartNo.ToString(),
				"PartTableNo, SeqNo"
			);
		} // LoadPartTableExpressions
		
		
		public override DataTable LoadPartTableRecordTypeForms(
			int		ProjectNo,
			int		PartNo
		)
		{
			return Load(
				"PartTableRecordTypeForms",
				"",
				"ProjectNo = " + ProjectNo.ToString() + " AND PartNo = " + PartNo.ToString(),
				"PartTableNo, SeqNo"
			);
		} // LoadPartTableRecordTypeForms
		
		
		public override DataTable LoadPartFieldSummaries(
			int		ProjectNo,
			int		PartNo
		)
		{
			return Load(
				"PartFieldSummaries",
				"",
				"ProjectNo = " + ProjectNo.ToString() + " AND PartNo = " + PartNo.ToString(),
				"PartTableNo, SeqNo"
			);
		} // LoadPartFieldSummaries
		
		
		/// <summary>
		/// Ordered by part table and then by summary, so the field relations of each summary from
		/// LoadPartFieldSummaries are contiguous.
		/// </summary>
		public override DataTable LoadPartFieldSummaryFieldRelations(
			int		ProjectNo,
			int		PartNo
		)
		{
			return Load(
				"PartFieldSummaryFieldRelations",
				"",
				"ProjectNo = " + ProjectNo.ToString() + " AND PartNo = " + PartNo.ToString(),
				"PartTableNo, SummaryNo, SeqNo"
			);
		} // LoadPartFieldSummaryFieldRelations
		
		
		/// <summary>
		/// Views and view field relations of the part are grouped by PartTableNo, with SeqNo as the
		/// second key.
		/// </summary>
		public override DataTable LoadPartViews(
			int		ProjectNo,
			int		PartNo
		)
		{
			return Load(
				"PartViews",
				"",
				"ProjectNo = " + ProjectNo.ToString() + " AND PartNo = " + PartNo.ToString(),
				"PartTableNo, SeqNo"
			);
		} // LoadPartViews
		
		
		public override DataTable LoadPartViewFieldRelations(
			int		ProjectNo,
			int		PartNo
		)
		{
			return Load(
				"PartViewFieldRelations",
				"",
				"ProjectNo = " + ProjectNo.ToString() + " AND PartNo = " + PartNo.ToString(),
				"PartTableNo, SeqNo"
			);
		} // LoadPartViewFieldRelations
		
		
		/// <summary>
		/// Commands belong to the part as a whole rather than to a part table, so PartTableNo is
		/// not part of the sort.
		/// </summary>
		public override DataTable LoadPartCommands(
			int		ProjectNo,
			int		PartNo
		)
		{
			return Load(
				"PartCommands",
				"",
				"ProjectNo = " + ProjectNo.ToString() + " AND PartNo = " + PartNo.ToString(),
				"SeqNo"
			);
		} // LoadPartCommands
		
		
		public override DataTable LoadPartChildObjects(
			int		ProjectNo,
			int		PartNo
		)
		{
			return Load(
				"PartChildObjects",
				"",
				"ProjectNo = " + ProjectNo.ToString() + " AND PartNo = " + PartNo.ToString(),
				"SeqNo"
			);
		} // LoadPartChildObjects
		
		
		public override DataTable LoadPartChildObjectFieldRelations(
			int		ProjectNo,
			int		PartNo
		)
		{
			// The order is by ItemNo first, so the relations for each child object are contiguous.
			return Load(
				"PartChildObjectFieldRelations",
				"",
				"ProjectNo = " + ProjectNo.ToString() + " AND PartNo = " + PartNo.ToString(),
				"ItemNo, SeqNo"
			);
		} // LoadPartChildObjectFieldRelations
		
		
		public override DataTable LoadPartArrivalTrees(
			int		ProjectNo,
			int		PartNo
		)
		{
			return Load(
				"PartArrivalTrees",
				"",
				"ProjectNo = " + ProjectNo.ToString() + " AND PartNo = " + PartNo.ToString(),
				"SeqNo"
			);
		} // LoadPartArrivalTrees
		
		
		/// <summary>
		/// Items of all arrival trees of the part, grouped by TreeNo, in the same order as the
		/// project-level LoadArrivalTreeItems.
		/// </summary>
		public override DataTable LoadPartArrivalTreeItems(
			int		ProjectNo,
			int		PartNo
		)
		{
			return Load(
				"PartArrivalTreeItems",
				"",
				"ProjectNo = " + ProjectNo.ToString() + " AND PartNo = " + PartNo.ToString(),
				"TreeNo, SeqNo"
			);
		} // LoadPartArrivalTreeItems
		
		
		public override DataTable LoadPartRecordListFormToolbars(
			int		ProjectNo,
			int		PartNo
		)
		{
			return Load(
				"PartRecordListFormToolbars",
				"",
				"ProjectNo = " + ProjectNo.ToString() + " AND PartNo = " + PartNo.ToString(),
				"SeqNo"
			);
		} // LoadPartRecordListFormToolbars
		
		
		/// <summary>
		/// Forms sort by SeqNo. The control, child form, button, image and toolbar loaders below
		/// group their rows by FormNo first.
		/// </summary>
		public override DataTable LoadPartForms(
			int		ProjectNo,
			int		PartNo
		)
		{
			return Load(
				"PartForms",
				"",
				"ProjectNo = " + ProjectNo.ToString() + " AND PartNo = " + PartNo.ToString(),
				"SeqNo"
			);
		} // LoadPartForms
		
		
		/// <summary>
		/// Table controls of every form of the part arrive in one result, grouped by FormNo.
		/// </summary>
		public override DataTable LoadPartFormTableControls(
			int		ProjectNo,
			int		PartNo
		)
		{
			return Load(
				"PartFormTableControls",
				"",
				"ProjectNo = " + ProjectNo.ToString() + " AND PartNo = " + PartNo.ToString(),
				"FormNo, SeqNo"
			);
		} // LoadPartFormTableControls
		
		
		public override DataTable LoadPartFormTableControlFields(
			int		ProjectNo,
			int		PartNo
		)
		{
			// Control fields are grouped by form and control before SeqNo, so each control's
			// fields are contiguous.
			return Load(
				"PartFormTableControlFields",
				"",
				"ProjectNo = " + ProjectNo.ToString() + " AND PartNo = " + PartNo.ToString(),
				"FormNo, ControlNo, SeqNo"
			);
		} // LoadPartFormTableControlFields
		
		
		public override DataTable LoadPartFormChildForms(
			int		ProjectNo,
			int		PartNo
		)
		{
			return Load(
				"PartFormChildForms",
				"",
				"ProjectNo = " + ProjectNo.ToString() + " AND PartNo = " + PartNo.ToString(),
				"FormNo, SeqNo"
			);
		} // LoadPartFormChildForms
		
		
		public override DataTable LoadPartFormButtons(
			int		ProjectNo,
			int		PartNo
		)
		{
			return Load(
				"PartFormButtons",
				"",
				"ProjectNo = " + ProjectNo.ToString() + " AND PartNo = " + PartNo.ToString(),
				"FormNo, SeqNo"
			);
		} // LoadPartFormButtons
		
		
		public override DataTable LoadPartFormImages(
			int		ProjectNo,
			int		PartNo
		)
		{
			return Load(
				"PartFormImages",
				"",
				"ProjectNo = " + ProjectNo.ToString() + " AND PartNo = " + PartNo.ToString(),
				"FormNo, SeqNo"
			);
		} // LoadPartFormImages
		
		
		public override DataTable LoadPartFormToolbars(
			int		ProjectNo,
			int		PartNo
		)
		{
			return Load(
				"PartFormToolbars",
				"",
				"ProjectNo = " + ProjectNo.ToString() + " AND PartNo = " + PartNo.ToString(),
				"FormNo, SeqNo"
			);
		} // LoadPartFormToolbars
		
		
		/// <summary>
		/// Part managers use ManagerNo in their child filters. Their relation loaders use the same
		/// sort keys as the managed-view relation loaders.
		/// </summary>
		public override DataTable LoadPartManagers(
			int		ProjectNo
		)
		{
			return Load(
				"PartManagers",
				"",
				"ProjectNo = " + ProjectNo.ToString(),
				"SeqNo"
			);
		} // LoadPartManagers
		
		
		public override DataTable LoadPartManagerGroups(
			int		ProjectNo
		)
		{
			return Load(
				"PartManagerGroups",
				"",
				"ProjectNo = " + ProjectNo.ToString(),
				"SeqNo"
			);
		} // LoadPartManagerGroups
		
		
		/// <summary>
		/// Fields of one manager, filtered by ProjectNo and ManagerNo and kept in SeqNo order.
		/// </summary>
		public override DataTable LoadPartManagerFields(
			int		ProjectNo,
			int		ManagerNo
		)
		{
			return Load(
				"PartManagerFields",
				"",
				"ProjectNo = " + ProjectNo.ToString() + " AND ManagerNo = " + ManagerNo.ToString(),
				"SeqNo"
			);
		} // LoadPartManagerFields
		
		
		public override DataTable LoadPartManagerFieldGroups(
			int		ProjectNo,
			int		ManagerNo
		)
		{
			return Load(
				"PartManagerFieldGroups",
				"",
				"ProjectNo = " + ProjectNo.ToString() + " AND ManagerNo = " + ManagerNo.ToString(),
				"SeqNo"
			);
		} // LoadPartManagerFieldGroups
		
		
		public override DataTable LoadPartManagerGroupedFields(
			int		ProjectNo,
			int		ManagerNo
		)
		{
			return Load(
				"PartManagerGroupedFields",
				"",
				"ProjectNo = " + ProjectNo.ToString() + " AND ManagerNo = " + ManagerNo.ToString(),
				"SeqNo"
			);
		} // LoadPartManagerGroupedFields
		
		
		public override DataTable LoadPartManagerOrderedFields(
			int		ProjectNo,
			int		ManagerNo
		)
		{
			return Load(
				"PartManagerOrderedFields",
				"",
				"ProjectNo = " + ProjectNo.ToString() + " AND ManagerNo = " + ManagerNo.ToString(),
				"SeqNo"
			);
		} // LoadPartManagerOrderedFields
		
		
		public override DataTable LoadPartManagerObjectRelations(
			int		ProjectNo,
			int		ManagerNo
		)
		{
			return Load(
				"PartManagerObjectRelations",
				"",
				"ProjectNo = " + ProjectNo.ToString() + " AND ManagerNo = " + ManagerNo.ToString(),
				"SeqNo"
			);
		} // LoadPartManagerObjectRelations
		
		
		public override DataTable LoadPartManagerObjectRelationItems(
			int		ProjectNo,
			int		ManagerNo
		)
		{
			return Load(
				"PartManagerObjectRelationItems",
				"",
				"ProjectNo = " + ProjectNo.ToString() + " AND ManagerNo = " + ManagerNo.ToString(),
				"ObjectRelationNo, SeqNo"
			);
		} // LoadPartManagerObjectRelationItems
		
		
		public override DataTable LoadPartManagerObjectRelationItemFieldRelations(
			int		ProjectNo,
			int		ManagerNo
		)
		{
			return Load(
				"PartManagerObjectRelationItemFieldRelations",
				"",
				"ProjectNo = " + ProjectNo.ToString() + " AND ManagerNo = " + ManagerNo.ToString(),
				"ObjectRelationNo, ObjectRelationItemNo, SeqNo"
			);
		} // LoadPartManagerObjectRelationItemFieldRelations
		
		
		public override DataTable LoadPartManagerObjectRelationItemFieldSelections(
			int		ProjectNo,
			int		ManagerNo
		)
		{
			return Load(
				"PartManagerObjectRelationItemFieldSelections",
				"",
				"ProjectNo = " + ProjectNo.ToString() + " AND ManagerNo = " + ManagerNo.ToString(),
				"ObjectRelationNo, ObjectRelationItemNo, SeqNo"
			);
		} // LoadPartManagerObjectRelationItemFieldSelections
		
		
		/// <summary>
		/// The parts of one manager, and the field, value and default-value assignments below, all
		/// sort by SeqNo only, with no PartNo key in the order.
		/// </summary>
		public override DataTable LoadPartManagerParts(
			int		ProjectNo,
			int		ManagerNo
		)
		{
			return Load(
				"PartManagerParts",
				"",
				"ProjectNo = " + ProjectNo.ToString() + " AND ManagerNo = " + ManagerNo.ToString(),
				"SeqNo"
			);
		} // LoadPartManagerParts
		
		
		public override DataTable LoadPartManagerPartFieldRelations(
			int		ProjectNo,
			int		ManagerNo
		)
		{
			return Load(
				"PartManagerPartFieldRelations",
				"",
				"ProjectNo = " + ProjectNo.ToString() + " AND ManagerNo = " + ManagerNo.ToString(),
				"SeqNo"
			);
		} // LoadPartManagerPartFieldRelations
		
		
		public override DataTable LoadPartManagerPartFieldAssignments(
			int		ProjectNo,
			int		ManagerNo
		)
		{
			return Load(
				"PartManagerPartFieldAssignments",
				"",
				"ProjectNo = " + ProjectNo.ToString() + " AND ManagerNo = " + ManagerNo.ToString(),
				"SeqNo"
			);
		} // LoadPartManagerPartFieldAssignments
		
		
		public override DataTable LoadPartManagerPartValueAssignments(
			int		ProjectNo,
			int		ManagerNo
		)
		{
			return Load(
				"PartManagerPartValueAssignments",
				"",
				"ProjectNo = " + ProjectNo.ToString() + " AND ManagerNo = " + ManagerNo.ToString(),
				"SeqNo"
			);
		} // LoadPartManagerPartValueAssignments
		
		
		public override DataTable LoadPartManagerPartDefaultValueAssignments(
			int		ProjectNo,
			int		ManagerNo
		)
		{
			return Load(
				"PartManagerPartDefaultValueAssignments",
				"",
				"ProjectNo = " + ProjectNo.ToString() + " AND ManagerNo = " + ManagerNo.ToString(),
				"SeqNo"
			);
		} // LoadPartManagerPartDefaultValueAssignments
		
		
		public override DataTable LoadPartManagerCommands(
			int		ProjectNo,
			int		ManagerNo
		)
		{
			return Load(
				"PartManagerCommands",
				"",
				"ProjectNo = " + ProjectNo.ToString() + " AND ManagerNo = " + ManagerNo.ToString(),
				"SeqNo"
			);
		} // LoadPartManagerCommands
		
		
		public override DataTable LoadPartManagerChildObjects(
			int		ProjectNo,
			int		ManagerNo
		)
		{
			return Load(
				"PartManagerChildObjects",
				"",
				"ProjectNo = " + ProjectNo.ToString() + " AND ManagerNo = " + ManagerNo.ToString(),
				"SeqNo"
			);
		} // LoadPartManagerChildObjects
		
		
		/// <summary>
		/// Grouped by ItemNo like LoadPartChildObjectFieldRelations, but filtered by manager
		/// instead of by part.
		/// </summary>
		public override DataTable LoadPartManagerChildObjectFieldRelations(
			int		ProjectNo,
			int		ManagerNo
		)
		{
			return Load(
				"PartManagerChildObjectFieldRelations",
				"",
				"ProjectNo = " + ProjectNo.ToString() + " AND ManagerNo = " + ManagerNo.ToString(),
				"ItemNo, SeqNo"
			);
		} // LoadPartManagerChildObjectFieldRelations
		
		
		public override DataTable LoadPartManagerArrivalTrees(
			int		ProjectNo,
			int		ManagerNo
		)
		{
			return Load(
				"PartManagerArrivalTrees",
				"",
				"ProjectNo = " + ProjectNo.ToString() + " AND ManagerNo = " + ManagerNo.ToString(),
				"SeqNo"
			);
		} // LoadPartManagerArrivalTrees
		
		
		/// <summary>
		/// TreeNo groups the items of each of the manager's arrival trees.
		/// </summary>
		public override DataTable LoadPartManagerArrivalTreeItems(
			int		ProjectNo,
			int		ManagerNo
		)
		{
			return Load(
				"PartManagerArrivalTreeItems",
				"",
				"ProjectNo = " + ProjectNo.ToString() + " AND ManagerNo = " + ManagerNo.ToString(),
				"TreeNo, SeqNo"
			);
		} // LoadPartManagerArrivalTreeItems
		
		
		public override DataTable LoadPartManagerFormToolbars(
			int		ProjectNo,
			int		ManagerNo
		)
		{
			return Load(
				"PartManagerFormToolbars",
				"",
				"ProjectNo = " + ProjectNo.ToString() + " AND ManagerNo = " + ManagerNo.ToString(),
				"SeqNo"
			);
		} // LoadPartManagerFormToolbars
		
		
		/// <summary>
		/// Constants and their values are both read whole for the project. The values are grouped
		/// by ConstantNo.
		/// </summary>
		public override DataTable LoadConstants(
			int		ProjectNo
		)
		{
			return Load(
				"Constants",
				"",
				"ProjectNo = " + ProjectNo.ToString(),
				"SeqNo"
			);
		} // LoadConstants
		
		
		public override DataTable LoadConstantValues(
			int		ProjectNo
		)
		{
			// Values for every constant in the project are returned together, grouped by
			// ConstantNo and then ordered by SeqNo.
			return Load(
				"ConstantValues",
				"",
				"ProjectNo = " + ProjectNo.ToString(),
				"ConstantNo, SeqNo"
			);
		} // LoadConstantValues
		
		
		/// <summary>
		/// The project-level resources from character sets through regular expressions are each
		/// read whole, filtered by project and ordered by SeqNo.
		/// </summary>
		public override DataTable LoadCharacterSets(
			int		ProjectNo
		)
		{
			return Load(
				"CharacterSets",
				"",
				"ProjectNo = " + ProjectNo.ToString(),
				"SeqNo"
			);
		} // LoadCharacterSets
		
		
		public override DataTable LoadTexts(
			int		ProjectNo
		)
		{
			return Load(
				"Texts",
				"",
				"ProjectNo = " + ProjectNo.ToString(),
				"SeqNo"
			);
		} // LoadTexts
		
		
		public override DataTable LoadImages(
			int		ProjectNo
		)
		{
			return Load(
				"Images",
				"",
				"ProjectNo = " + ProjectNo.ToString(),
				"SeqNo"
			);
		} // LoadImages
		
		
		public override DataTable LoadAppearanceStyles(
			int		ProjectNo
		)
		{
			return Load(
				"AppearanceStyles",
				"",
				"ProjectNo = " + ProjectNo.ToString(),
				"SeqNo"
			);
		} // LoadAppearanceStyles
		
		
		public override DataTable LoadRegularExpressions(
			int		ProjectNo
		)
		{
			return Load(
				"RegularExpressions",
				"",
				"ProjectNo = " + ProjectNo.ToString(),
				"SeqNo"
			);
		} // LoadRegularExpressions
		
		
		/// <summary>
		/// Because Fields is spelled out, QuoteFields backquotes each listed name on MySql,
		/// Accessible among them. The Filter and the SeqNo sort stay unquoted.
		/// </summary>
		public override DataTable LoadReports(
			int		ProjectNo
		)
		{
			// The column list is spelled out so that the binary "Report" column is left out of the
			// list query. Bodies are fetched one at a time through LoadReport. Adding "Report"
			// here would pull every report body into memory with the list.
			return Load(
				"Reports",
				"RowAddDateTime, RowEditDateTime, ProjectNo, ReportNo, ReportName, Caption, Explanation, GroupNo, ReportType, ModuleNo, LibraryNo, ClassName, WebLibraryNo, WebClassName, ClientLibraryNo, ClientClassName, ServerLibraryNo, ServerClassName, EnforceConstraints, Accessible, FilterPartNo, SkipFilterPart",
                "ProjectNo = " + ProjectNo.ToString(),
				"SeqNo"
			);
		} // LoadReports
		
		
		/// <summary>
		/// Reads the report body on its own, as the "Report" column of the one row matching
		/// ProjectNo and ReportNo. The "as byte[]" cast turns a missing row, a database null or a
		/// non-binary value into null rather than an exception, so callers must handle a null
		/// result.
		/// </summary>
		public override byte[]
		LoadReport(
			int		ProjectNo,
			int		ReportNo
		)
		
		{
			// Project 3 and report 5 give the filter "ProjectNo = 3 AND ReportNo = 5".
			// ExecuteScalar backquotes Reports on MySql but sends the column name Report as
			// written.
			return
				ExecuteScalar(
					"Reports",
					"Report",
					"ProjectNo = " + ProjectNo.ToString() +
						" AND ReportNo = " + ReportNo.ToString()
				) as byte[];
		} // LoadReport
		
		
		/// <summary>
		/// Data objects of one report, and their fields, filtered by ReportNo and kept in SeqNo
		/// order.
		/// </summary>
		public override DataTable LoadReportDataObjects(
			int		ProjectNo,
			int		ReportNo
		)
		{
			return Load(
				"ReportDataObjects",
				"",
				"ProjectNo = " + ProjectNo.ToString() + " AND ReportNo = " + ReportNo.ToString(),
				"SeqNo"
			);
		} // LoadReportDataObjects
		
		
		public override DataTable LoadReportDataObjectFields(
			int		ProjectNo,
			int		ReportNo
		)
		{
			return Load(
				"ReportDataObjectFields",
				"",
				"ProjectNo = " + ProjectNo.ToString() + " AND ReportNo = " + ReportNo.ToString(),
				"SeqNo"
			);
		} // LoadReportDataObjectFields
		
		
		/// <summary>
		/// Parent relations between a report's data object fields, filtered by report and sorted by
		/// SeqNo alone.
		/// </summary>
		public override DataTable LoadParentReportDataObjectFieldRelations(
			int		ProjectNo,
			int		ReportNo
		)
		{
			return Load(
				"ParentReportDataObjectFieldRelations",
				"",
				"ProjectNo = " + ProjectNo.ToString() + " AND ReportNo = " + ReportNo.ToString(),
				"SeqNo"
			);
		} // LoadParentReportDataObjectFieldRelations
		
		
		public override DataTable LoadReportParameters(
			int		ProjectNo,
			int		ReportNo
		)
		{
			return Load(
				"ReportParameters",
				"",
				"ProjectNo = " + ProjectNo.ToString() + " AND ReportNo = " + ReportNo.ToString(),
				"SeqNo"
			);
		} // LoadReportParameters
		
		
		/// <summary>
		/// Report groups are a project-level list, separate from the reports that refer to them.
		/// </summary>
		public override DataTable LoadReportGroups(
			int		ProjectNo
		)
		{
			return Load(
				"ReportGroups",
				"",
				"ProjectNo = " + ProjectNo.ToString(),
				"SeqNo"
			);
		} // LoadReportGroups
		
		
		/// <summary>
		/// ObjectType is cast to byte before ToString, so the filter compares the enum's numeric
		/// value, not its name. ProjectNo 3, an ObjectType with value 2 and ObjectNo 5 give
		/// "ProjectNo = 3 AND ObjectType = 2 AND ObjectNo = 5".
		/// </summary>
		public override DataTable LoadDataObjectReports(
			int						ProjectNo,
			CReportableObjectType	ObjectType,
			int						ObjectNo
		)
		{
			// The column list leaves out the binary "Report" column for the same reason as in
			// LoadReports. The bodies come from LoadDataObjectReport.
			return Load(
				"DataObjectReports",
				"RowAddDateTime, RowEditDateTime, ProjectNo, ObjectType, ObjectNo, ReportNo, ReportName, Caption, Explanation, ReportType, LibraryNo, ClassName, WebLibraryNo, WebClassName, ClientLibraryNo, ClientClassName, ServerLibraryNo, ServerClassName", 
				"ProjectNo = " + ProjectNo.ToString()
				+ " AND ObjectType = " + ((byte)ObjectType).ToString()
				+ " AND ObjectNo = " + ObjectNo.ToString(),
				"SeqNo"
			);
		} // LoadDataObjectReports
		
		
		/// <summary>
		/// Reads the body of one report attached to a data object, keyed by project, object type,
		/// object number and report number. Like LoadReport, it returns null when the row is absent
		/// or the value is not a byte array.
		/// </summary>
		public override
		byte[] LoadDataObjectReport(
			int						ProjectNo,
			CReportableObjectType	ObjectType,
			int						ObjectNo,
			int						ReportNo
		)
		{
			// The four-key filter picks one report of one object. ExecuteScalar returns the first
			// column of the first row, so without ReportNo the value would come from whichever
			// matching row came first.
			return
				ExecuteScalar(
					"DataObjectReports",
					"Report",
					"ProjectNo = " + ProjectNo.ToString()
					+ " AND ObjectType = " + ((byte)ObjectType).ToString()
					+ " AND ObjectNo = " + ObjectNo.ToString()
					+ " AND ReportNo = " + ReportNo.ToString()
				) as byte[];
		} // LoadDataObjectReport
		
		
		/// <summary>
		/// Reports related to a data object, read with all columns and the same three-key filter as
		/// LoadDataObjectReports.
		/// </summary>
		public override DataTable LoadDataObjectRelationedReports(
			int						ProjectNo,
			CReportableObjectType	ObjectType,
			int						ObjectNo
		)
		{
			return Load(
				"DataObjectRelationedReports",
				"",
				"ProjectNo = " + ProjectNo.ToString()
				+ " AND ObjectType = " + ((byte)ObjectType).ToString()
				+ " AND ObjectNo = " + ObjectNo.ToString(),
				"SeqNo"
			);
		} // LoadDataObjectRelationedReports
		
		
		public override DataTable LoadDataObjectRelationedReportFieldRelations(
			int						ProjectNo,
			CReportableObjectType	ObjectType,
			int						ObjectNo
		)
		{
			// Rows are grouped by ReportNo so the field relations for each related report are
			// contiguous.
			return Load(
				"DataObjectRelationedReportFieldRelations",
				"",
				"ProjectNo = " + ProjectNo.ToString()
				+ " AND ObjectType = " + ((byte)ObjectType).ToString()
				+ " AND ObjectNo = " + ObjectNo.ToString(),
				"ReportNo, SeqNo"
			);
		} // LoadDataObjectRelationedReportFieldRelations
		
		
		/// <summary>
		/// Arrival trees of the project in SeqNo order. Their items come from LoadArrivalTreeItems.
		/// </summary>
		public override DataTable LoadArrivalTrees(
			int		ProjectNo
		)
		{
			return Load(
				"ArrivalTrees",
				"",
				"ProjectNo = " + ProjectNo.ToString(),
				"SeqNo"
			);
		} // LoadArrivalTrees
		
		
		public override DataTable LoadArrivalTreeItems(
			int		ProjectNo
		)
		{
			// Items for all trees in the project are returned together, grouped by TreeNo and then
			// ordered by SeqNo.
			return Load(
				"ArrivalTreeItems",
				"",
				"ProjectNo = " + ProjectNo.ToString(),
				"TreeNo, SeqNo"
			);
		} // LoadArrivalTreeItems
		
		
		/// <summary>
		/// Project-level toolbars. Part and manager toolbars are read from their own tables above.
		/// </summary>
		public override DataTable LoadToolbars(
			int		ProjectNo
		)
		{
			return Load(
				"Toolbars",
				"",
				"ProjectNo = " + ProjectNo.ToString(),
				"SeqNo"
			);
		} // LoadToolbars
		
		
		/// <summary>
		/// Four editor lists are read separately: editors, record-list editors and their two web
		/// counterparts, each per project in SeqNo order.
		/// </summary>
		public override DataTable LoadEditors(
			int		ProjectNo
		)
		{
			return Load(
				"Editors",
				"",
				"ProjectNo = " + ProjectNo.ToString(),
				"SeqNo"
			);
		} // LoadEditors
		
		
		public override DataTable LoadRecordListEditors(
			int		ProjectNo
		)
		{
			return Load(
				"RecordListEditors",
				"",
				"ProjectNo = " + ProjectNo.ToString(),
				"SeqNo"
			);
		} // LoadRecordListEditors
		
		
		public override DataTable LoadWebEditors(
			int		ProjectNo
		)
		{
			return Load(
				"WebEditors",
				"",
				"ProjectNo = " + ProjectNo.ToString(),
				"SeqNo"
			);
		} // LoadWebEditors
		
		
		public override DataTable LoadWebRecordListEditors(
			int		ProjectNo
		)
		{
			return Load(
				"WebRecordListEditors",
				"",
				"ProjectNo = " + ProjectNo.ToString(),
				"SeqNo"
			);
		} // LoadWebRecordListEditors
		
		
		/// <summary>
		/// Roles, special rights and right dependencies are the last loaders. Like the other
		/// project-level lists, they take no second key.
		/// </summary>
		public override DataTable LoadRoles(
			int		ProjectNo
		)
		{
			return Load(
				"Roles",
				"",
				"ProjectNo = " + ProjectNo.ToString(),
				"SeqNo"
			);
		} // LoadRoles
		
		
		public override DataTable LoadSpecialRights(
			int		ProjectNo
		)
		{
			return Load(
				"SpecialRights",
				"",
				"ProjectNo = " + ProjectNo.ToString(),
				"SeqNo"
			);
		} // LoadSpecialRights
		
		
		public override DataTable LoadRightDependencies(
			int		ProjectNo
		)
		{
			return Load(
				"RightDependencies",
				"",
				"ProjectNo = " + ProjectNo.ToString(),
				"SeqNo"
			);
		} // LoadRightDependencies
	
	} // CNativeProjectLoader
}
