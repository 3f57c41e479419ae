/*
 * Connects the project-loader abstraction to a remote WCF service and answers each project
 * metadata query by forwarding it to a generated client. The constructor builds a WS-HTTP binding,
 * wraps it in a custom binding that receives compression settings, and builds an endpoint address
 * carrying a DNS identity. Initialize then creates the client over that custom binding, sets
 * certificate validation and subscribes to the channel factory's Opened and Closed events. Those
 * two events bound the lifetime of a notify timer: opening the factory, which happens on the first
 * service call or an explicit open, creates the timer, and closing or aborting it disposes the
 * timer. Credentials can only be written while the client is still in the Created state, so
 * SetCredentials calls ReInitialize otherwise; the Load methods keep no state and pass their
 * arguments straight through.
 */
using System.Data;
using System.Diagnostics;
using System.ServiceModel;
using System.ServiceModel.Security;
using System.ServiceModel.Channels;
using System.Threading;

using Framework.Utils;
using Framework.Net.Wcf;

namespace Framework.Project.Info.Loader.Wcf
{
    /// <summary>
    /// Class CWcfProjectLoader provides connection to the project information WCF service to load the project information.
    /// </summary>
    public class CWcfProjectLoader : CProjectLoaderBase
    {
        /// <summary>
        /// Plain WS-HTTP binding produced by CWcfHelper. The client never uses it directly; it is
        /// only the source for FCustomBinding, built from it in the constructor, and it is exposed
        /// read-only through Binding.
        /// </summary>
        protected WSHttpBinding FBinding = null;
        /// <summary>
        /// The binding Initialize actually hands to the client. It holds the elements of FBinding
        /// in a CustomBinding so that CWcfHelper.SetCompression can work on them.
        /// </summary>
        protected CustomBinding FCustomBinding = null;
        /// <summary>
        /// Service URI plus the DNS identity the client expects the service to present. It is built
        /// once in the constructor from the configuration and reused by each client that Initialize
        /// creates.
        /// </summary>
        protected EndpointAddress FAddress = null;
        /// <summary>
        /// Null until Initialize runs. Every Load method and SetCredentials dereference it, so
        /// calling any of them earlier throws NullReferenceException.
        /// </summary>
        protected CProjectLoaderWcfClient FClient = null;
        /// <summary>
        /// Set by the Opened handler and cleared by the Closed handler, so it is null before the
        /// first call opens the factory and again after the client is closed or aborted.
        /// </summary>
        protected Timer FNotifyTimer = null;

        /// <summary>
        /// Initializes a new instance of the CWcfProjectLoader class.
        /// </summary>
        /// <param name="Configuration">
        /// An instance of the CWcfProjectLoaderConfiguration class providing the WCF binding configuration for the connection 
        /// to the project information WCF service.
        /// </param>
        public CWcfProjectLoader(CWcfProjectLoaderConfiguration Configuration)
        {
            // The assertion only runs in debug builds. In other builds a null configuration is
            // stored, and the constructor then fails with NullReferenceException when it reads
            // Configuration.Address.
            Debug.Assert(Configuration != null);
            // Kept in the inherited FConfiguration field; the Configuration property casts it back
            // to the WCF-specific type on each read.
            FConfiguration = Configuration;
            // Must come before the custom binding, because the CustomBinding constructor takes its
            // binding elements from this instance.
            FBinding = CWcfHelper.CreateMaxWSHttpBinding();
            // Compression is applied to this wrapper and not to FBinding, so any change
            // SetCompression makes shows up only in CustomBinding, never in Binding.
            FCustomBinding = new CustomBinding(FBinding);
            CWcfHelper.SetCompression(FCustomBinding);
            // new Uri throws UriFormatException for a malformed Configuration.Address and
            // ArgumentNullException for null, so a bad address fails here rather than at the first
            // call. The DNS identity makes the client check the service's credentials against
            // IdentityName, and a mismatch surfaces as a security error during the first call.
            FAddress = new System.ServiceModel.EndpointAddress(new System.Uri(Configuration.Address), 
                System.ServiceModel.EndpointIdentity.CreateDnsIdentity(Configuration.IdentityName));
        }

        /// <summary>
        /// Gets configuration for the connection to the project information WCF service.
        /// </summary>
        public CWcfProjectLoaderConfiguration Configuration
        {
            // The as cast yields null instead of throwing if FConfiguration has been replaced by
            // an object of another type.
            get { return FConfiguration as CWcfProjectLoaderConfiguration; }
        }

        /// <summary>
        /// Gets the WCF binding configuration for the connection to the project information WCF service.
        /// </summary>
        public WSHttpBinding Binding
        {
            // Returns the unwrapped binding, which is not the one Initialize passes to the client;
            // inspect CustomBinding for the settings calls actually use.
            get { return FBinding; }
        }

        /// <summary>
        /// Gets the WCF custom binding configuration with the applied compression for the connection to the project information WCF service.
        /// </summary>
        public CustomBinding CustomBinding
        {
            // This is the binding passed to CProjectLoaderWcfClient in Initialize, so it reflects
            // the compression that SetCompression applied.
            get { return FCustomBinding; }
        }

        /// <summary>
        /// Gets the WCF endpoint address for the connection to the project information WCF service.
        /// </summary>
        public EndpointAddress Address
        {
            get { return FAddress; }
        }

        /// <summary>
        /// Gets the provider of the connection to the project information WCF service.
        /// </summary>
        public CProjectLoaderWcfClient Client
        {
            // Null before Initialize. Every Load method reads it at call time rather than
            // capturing it, so whichever instance FClient holds at that moment serves the request.
            get { return FClient; }
        }

        /// <summary>
        /// Gets the timer to set the current channel as active.
        /// </summary>
        public Timer NotifyTimer
        {
            // Null whenever the channel factory is not open, so callers must check it before use.
            get { return FNotifyTimer; }
        }

        /// <summary>
        /// Must run before any Load method or SetCredentials. The client is created over
        /// CustomBinding and Address, so compression and the DNS identity apply to every call it
        /// makes.
        /// </summary>
        public override void Initialize()
        {
            // The base step runs before a client is created here, so nothing it does can use the
            // new FClient.
            base.Initialize();
            // Creating the client does not open it. The channel factory stays in the Created state
            // until the first call or an explicit Open, and that window is what lets
            // SetCredentials write credentials without reinitializing.
            FClient = new CProjectLoaderWcfClient(CustomBinding, Address);
            // PeerOrChainTrust accepts the service certificate if it is in the TrustedPeople store
            // or if its chain builds to a trusted root. This must be set before the factory opens,
            // because WCF makes client credentials read-only from then on.
            FClient.ClientCredentials.ServiceCertificate.Authentication.CertificateValidationMode = X509CertificateValidationMode.PeerOrChainTrust;
            // The subscription has to exist before any call so the Opened event is not missed. The
            // first Load call opens the factory and starts the notify timer through this handler.
            FClient.ChannelFactory.Opened += ChannelFactoryOpenedHandler;
            // Paired with the Opened subscription, so a timer created when the factory opens has a
            // matching place where it is released.
            FClient.ChannelFactory.Closed += ChannelFactoryClosedHandler;
        }

        /// <summary>
        /// Counterpart of Initialize. Afterwards the client is closed or aborted and cannot serve
        /// further Load calls until Initialize runs again, because WCF does not reuse closed
        /// communication objects.
        /// </summary>
        public override void UnInitialize()
        {
            // Base teardown runs before the client is shut down, the reverse of Initialize, where
            // the base runs first and the client is created after it.
            base.UnInitialize();
            // Close can throw when the channel is faulted or the service is unreachable; the
            // client is then aborted so that tearing down the loader always completes. Closing or
            // aborting the factory also fires ChannelFactoryClosedHandler, which stops the keep-alive timer.
            try { Client.Close(); }
            catch { Client.Abort(); }
        }

        /// <summary>
        /// Call this before the first Load call so the existing client can be used. Otherwise the
        /// check below calls ReInitialize before writing the credentials.
        /// </summary>
        public void SetCredentials(string UserName, string Password)
        {
            // WCF makes client credentials read-only once the channel factory opens, and a closed
            // or faulted client cannot be reused, so any state other than Created leads to
            // ReInitialize. Example: after one LoadProjects call the state is Opened, so a later
            // SetCredentials call goes through ReInitialize.
            if (FClient.State != CommunicationState.Created)
                ReInitialize();
            // Reads Client again after the possible ReInitialize, so the credentials land on
            // whichever client FClient holds at this point.
            CProjectInfoHelper.SetCredentials(Client.ClientCredentials, UserName, Password);
        }
        /// <summary>
        /// Raised when the channel factory opens, which is usually inside the first service call
        /// rather than in Initialize.
        /// </summary>
        private void ChannelFactoryOpenedHandler(object sender, System.EventArgs e)
        {
            // The timer gets the endpoint's actual binding (the custom one),
            // CProjectInfoHelper.NotifyInterval, and Client.Notify as its callback. The method
            // group is bound to the client instance current at open time.
            FNotifyTimer = CWcfHelper.CreateNotifyTimer(Client.Endpoint.Binding, CProjectInfoHelper.NotifyInterval, Client.Notify);
        }

        /// <summary>
        /// Leaves FNotifyTimer null, so NotifyTimer reports that no channel is open and a later
        /// open can start over.
        /// </summary>
        private void ChannelFactoryClosedHandler(object sender, System.EventArgs e)
        {
            // The check covers a close that happens without a prior open, where no timer was ever
            // created.
            if (FNotifyTimer != null)
            {
                // Dispose stops further callbacks from being scheduled, but a callback already
                // running on a thread-pool thread may still finish after this line.
                FNotifyTimer.Dispose();
                // Clearing the field keeps a disposed timer from being exposed through NotifyTimer
                // and lets the next open store a fresh one.
                FNotifyTimer = null;
            }
        }

        /// <summary>
        /// Like the other Load methods below, this forwards straight to the service operation of
        /// the same name and returns its result. Nothing is cached, so each call is a round trip,
        /// and communication, timeout or fault exceptions propagate unchanged. The first such call
        /// opens the channel factory and so starts the notify timer.
        /// </summary>
        public override DataTable LoadProjects()
        {
            return Client.LoadProjects();
        }

        /// <summary>
        /// ProjectNo is passed through unvalidated; the service alone decides whether an unknown
        /// number yields an empty table or a fault.
        /// </summary>
        public override DataTable LoadProjectDependencies(int ProjectNo)
        {
            return Client.LoadProjectDependencies(ProjectNo);
        }

        public override DataTable LoadProvidedCultures(int ProjectNo)
        {
            return Client.LoadProvidedCultures(ProjectNo);
        }

        public override DataTable LoadModules(int ProjectNo)
        {
            return Client.LoadModules(ProjectNo);
        }

        public override DataTable LoadLibraries(int ProjectNo)
        {
            return Client.LoadLibraries(ProjectNo);
        }

        public override DataTable LoadLibraryDependencies(int ProjectNo)
        {
            return Client.LoadLibraryDependencies(ProjectNo);
        }

        public override DataTable LoadCommands(int ProjectNo)
        {
            return Client.LoadCommands(ProjectNo);
        }

        public override DataTable LoadDatabases(int ProjectNo)
        {
            return Client.LoadDatabases(ProjectNo);
        }

        public override DataTable LoadProvidedDatabaseTypes(int ProjectNo)
        {
            return Client.LoadProvidedDatabaseTypes(ProjectNo);
        }

        public override DataTable LoadDroppedObjects(int ProjectNo)
        {
            return Client.LoadDroppedObjects(ProjectNo);
        }

        public override DataTable LoadPreviousObjectNames(int ProjectNo)
        {
            return Client.LoadPreviousObjectNames(ProjectNo);
        }

        public override DataTable LoadTables(int ProjectNo)
        {
            return Client.LoadTables(ProjectNo);
        }

        public override DataTable LoadTableGroups(int ProjectNo)
        {
            return Client.LoadTableGroups(ProjectNo);
        }

        /// <summary>
        /// The loads from here on take ProjectNo and TableNo together. Both are forwarded
        /// unchanged, and this class does not check that the table belongs to the project.
        /// </summary>
        public override DataTable LoadFields(int ProjectNo, int TableNo)
        {
            return Client.LoadFields(ProjectNo, TableNo);
        }

        public override DataTable LoadFieldGroups(int ProjectNo, int TableNo)
        {
            return Client.LoadFieldGroups(ProjectNo, TableNo);
        }

        public override DataTable LoadGroupedFields(int ProjectNo, int TableNo)
        {
            return Client.LoadGroupedFields(ProjectNo, TableNo);
        }

        public override DataTable LoadOrderedFields(int ProjectNo, int TableNo)
        {
            return Client.LoadOrderedFields(ProjectNo, TableNo);
        }

        public override DataTable LoadIndexes(int ProjectNo, int TableNo)
        {
            return Client.LoadIndexes(ProjectNo, TableNo);
        }

        public override DataTable LoadIndexFields(int ProjectNo, int TableNo)
        {
            return Client.LoadIndexFields(ProjectNo, TableNo);
        }

        public override DataTable LoadObjectRelations(int ProjectNo, int TableNo)
        {
            return Client.LoadObjectRelations(ProjectNo, TableNo);
        }

        public override DataTable LoadObjectRelationItems(int ProjectNo, int TableNo)
        {
            return Client.LoadObjectRelationItems(ProjectNo, TableNo);
        }

        public override DataTable LoadObjectRelationItemFieldRelations(int ProjectNo, int TableNo)
        {
            return Client.LoadObjectRelationItemFieldRelations(ProjectNo, TableNo);
        }

        public override DataTable LoadObjectRelationItemFieldSelections(int ProjectNo, int TableNo)
        {
            return Client.LoadObjectRelationItemFieldSelections(ProjectNo, TableNo);
        }

        public override DataTable LoadTriggers(int ProjectNo, int TableNo)
        {
            return Client.LoadTriggers(ProjectNo, TableNo);
        }

        public override DataTable LoadRecordUpdates(int ProjectNo, int TableNo)
        {
            return Client.LoadRecordUpdates(ProjectNo, TableNo);
        }

        public override DataTable LoadRecordUpdateFieldRelations(int ProjectNo, int TableNo)
        {
            return Client.LoadRecordUpdateFieldRelations(ProjectNo, TableNo);
        }

        public override DataTable LoadRecordUpdateFieldAssignments(int ProjectNo, int TableNo)
        {
            return Client.LoadRecordUpdateFieldAssignments(ProjectNo, TableNo);
        }

        public override DataTable LoadParentTableFieldRelations(int ProjectNo, int TableNo)
        {
            return Client.LoadParentTableFieldRelations(ProjectNo, TableNo);
        }

        public override DataTable LoadTableExpressions(int ProjectNo, int TableNo)
        {
            return Client.LoadTableExpressions(ProjectNo, TableNo);
        }

        public override DataTable LoadDroppedTableObjects(int ProjectNo, int TableNo)
        {
            return Client.LoadDroppedTableObjects(ProjectNo, TableNo);
        }

        public override DataTable LoadPreviousTableObjectNames(int ProjectNo, int TableNo)
        {
            return Client.LoadPreviousTableObjectNames(ProjectNo, TableNo);
        }

        /// <summary>
        /// Project-wide view lists take only ProjectNo; the per-view detail loads that follow add
        /// ViewNo as a second key.
        /// </summary>
        public override DataTable LoadViews(int ProjectNo)
        {
            return Client.LoadViews(ProjectNo);
        }

        public override DataTable LoadViewGroups(int ProjectNo)
        {
            return Client.LoadViewGroups(ProjectNo);
        }

        public override DataTable LoadViewFields(int ProjectNo, int ViewNo)
        {
            return Client.LoadViewFields(ProjectNo, ViewNo);
        }

        public override DataTable LoadViewFieldGroups(int ProjectNo, int ViewNo)
        {
            return Client.LoadViewFieldGroups(ProjectNo, ViewNo);
        }

        public override DataTable LoadViewOrderedFields(int ProjectNo, int ViewNo)
        {
            return Client.LoadViewOrderedFields(ProjectNo, ViewNo);
        }

        public override DataTable LoadViewGroupedFields(int ProjectNo, int ViewNo)
        {
            return Client.LoadViewGroupedFields(ProjectNo, ViewNo);
        }

        /// <summary>
        /// The managed, unmanaged and united view groups each repeat the list-then-detail pattern
        /// through their own service operations.
        /// </summary>
        public override System.Data.DataTable LoadManagedViews(int ProjectNo)
        {
            return Client.LoadManagedViews(ProjectNo);
        }

        public override System.Data.DataTable LoadManagedViewGroups(int ProjectNo)
        {
            return Client.LoadManagedViewGroups(ProjectNo);
        }

        public override System.Data.DataTable LoadManagedViewFields(int ProjectNo, int ViewNo)
        {
            return Client.LoadManagedViewFields(ProjectNo, ViewNo);
        }

        public override System.Data.DataTable LoadManagedViewFieldGroups(int ProjectNo, int ViewNo)
        {
            return Client.LoadManagedViewFieldGroups(ProjectNo, ViewNo);
        }

        public override System.Data.DataTable LoadManagedViewGroupedFields(int ProjectNo, int ViewNo)
        {
            return Client.LoadManagedViewGroupedFields(ProjectNo, ViewNo);
        }

        public override System.Data.DataTable LoadManagedViewOrderedFields(int ProjectNo, int ViewNo)
        {
            return Client.LoadManagedViewOrderedFields(ProjectNo, ViewNo);
        }

        public override System.Data.DataTable LoadManagedViewObjectRelations(int ProjectNo, int ViewNo)
        {
            return Client.LoadManagedViewObjectRelations(ProjectNo, ViewNo);
        }

        public override System.Data.DataTable LoadManagedViewObjectRelationItems(int ProjectNo, int ViewNo)
        {
            return Client.LoadManagedViewObjectRelationItems(ProjectNo, ViewNo);
        }

        public override System.Data.DataTable LoadManagedViewObjectRelationItemFieldRelations(int ProjectNo, int ViewNo)
        {
            return Client.LoadManagedViewObjectRelationItemFieldRelations(ProjectNo, ViewNo);
        }

        public override System.Data.DataTable LoadManagedViewObjectRelationItemFieldSelections(int ProjectNo, int ViewNo)
        {
            return Client.LoadManagedViewObjectRelationItemFieldSelections(ProjectNo, ViewNo);
        }

        public override System.Data.DataTable LoadUnManagedViews(int ProjectNo)
        {
            return Client.LoadUnManagedViews(ProjectNo);
        }

        public override System.Data.DataTable LoadUnManagedViewGroups(int ProjectNo)
        {
            return Client.LoadUnManagedViewGroups(ProjectNo);
        }

        public override System.Data.DataTable LoadUnManagedViewFields(int ProjectNo, int ViewNo)
        {
            return Client.LoadUnManagedViewFields(ProjectNo, ViewNo);
        }

        public override System.Data.DataTable LoadUnManagedViewFieldGroups(int ProjectNo, int ViewNo)
        {
            return Client.LoadUnManagedViewFieldGroups(ProjectNo, ViewNo);
        }

        public override System.Data.DataTable LoadUnManagedViewGroupedFields(int ProjectNo, int ViewNo)
        {
            return Client.LoadUnManagedViewGroupedFields(ProjectNo, ViewNo);
        }

        public override System.Data.DataTable LoadUnManagedViewParameters(int ProjectNo, int ViewNo)
        {
            return Client.LoadUnManagedViewParameters(ProjectNo, ViewNo);
        }

        public override System.Data.DataTable LoadUnitedViews(int ProjectNo)
        {
            return Client.LoadUnitedViews(ProjectNo);
        }

        public override System.Data.DataTable LoadUnitedViewGroups(int ProjectNo)
        {
            return Client.LoadUnitedViewGroups(ProjectNo);
        }

        public override System.Data.DataTable LoadUnitedViewFields(int ProjectNo, int ViewNo)
        {
            return Client.LoadUnitedViewFields(ProjectNo, ViewNo);
        }

        public override System.Data.DataTable LoadUnitedViewFieldGroups(int ProjectNo, int ViewNo)
        {
            return Client.LoadUnitedViewFieldGroups(ProjectNo, ViewNo);
        }

        public override System.Data.DataTable LoadUnitedViewGroupedFields(int ProjectNo, int ViewNo)
        {
            return Client.LoadUnitedViewGroupedFields(ProjectNo, ViewNo);
        }

        public override System.Data.DataTable LoadUnitedViewOrderedFields(int ProjectNo, int ViewNo)
        {
            return Client.LoadUnitedViewOrderedFields(ProjectNo, ViewNo);
        }

        public override System.Data.DataTable LoadUnitedViewViews(int ProjectNo, int ViewNo)
        {
            return Client.LoadUnitedViewViews(ProjectNo, ViewNo);
        }

        public override System.Data.DataTable LoadUnitedViewObjectRelations(int ProjectNo, int ViewNo)
        {
            return Client.LoadUnitedViewObjectRelations(ProjectNo, ViewNo);
        }

        public override System.Data.DataTable LoadUnitedViewObjectRelationItems(int ProjectNo, int ViewNo)
        {
            return Client.LoadUnitedViewObjectRelationItems(ProjectNo, ViewNo);
        }

        public override System.Data.DataTable LoadUnitedViewObjectRelationItemFieldRelations(int ProjectNo, int ViewNo)
        {
            return Client.LoadUnitedViewObjectRelationItemFieldRelations(ProjectNo, ViewNo);
        }

        public override System.Data.DataTable LoadUnitedViewObjectRelationItemFieldSelections(int ProjectNo, int ViewNo)
        {
            return Client.LoadUnitedViewObjectRelationItemFieldSelections(ProjectNo, ViewNo);
        }

        /// <summary>
        /// Procedure loads use the same two-level scheme, with ProcedureNo as the second key from
        /// LoadProcedureFields on.
        /// </summary>
        public override DataTable LoadProcedures(int ProjectNo)
        {
            return Client.LoadProcedures(ProjectNo);
        }

        public override System.Data.DataTable LoadProcedureGroups(int ProjectNo)
        {
            return Client.LoadProcedureGroups(ProjectNo);
        }

        public override DataTable LoadProcedureFields(int ProjectNo, int ProcedureNo)
        {
            return Client.LoadProcedureFields(ProjectNo, ProcedureNo);
        }

        public override DataTable LoadProcedureFieldGroups(int ProjectNo, int ProcedureNo)
        {
            return Client.LoadProcedureFieldGroups(ProjectNo, ProcedureNo);
        }

        public override DataTable LoadProcedureGroupedFields(int ProjectNo, int ProcedureNo)
        {
            return Client.LoadProcedureGroupedFields(ProjectNo, ProcedureNo);
        }

        public override DataTable LoadProcedureParameters(int ProjectNo, int ProcedureNo)
        {
            return Client.LoadProcedureParameters(ProjectNo, ProcedureNo);
        }

        public override DataTable LoadSqlCommands(int ProjectNo)
        {
            return Client.LoadSqlCommands(ProjectNo);
        }

        /// <summary>
        /// CommandNo is forwarded as given to select the command whose parameters the service
        /// returns.
        /// </summary>
        public override DataTable LoadSqlCommandParameters(int ProjectNo, int CommandNo)
        {
            return Client.LoadSqlCommandParameters(ProjectNo, CommandNo);
        }

        public override DataTable LoadParts(int ProjectNo)
        {
            return Client.LoadParts(ProjectNo);
        }

        public override DataTable LoadPartGroups(int ProjectNo)
        {
            return Client.LoadPartGroups(ProjectNo);
        }

        /// <summary>
        /// Part loads are all keyed by ProjectNo and PartNo. Each is a separate remote call, so
        /// loading every detail table for one part costs one round trip per method.
        /// </summary>
        public override DataTable LoadPartTables(int ProjectNo, int PartNo)
        {
            return Client.LoadPartTables(ProjectNo, PartNo);
        }

        public override DataTable LoadPartFields(int ProjectNo, int PartNo)
        {
            return Client.LoadPartFields(ProjectNo, PartNo);
        }

        public override DataTable LoadPartObjectRelations(int ProjectNo, int PartNo)
        {
            return Client.LoadPartObjectRelations(ProjectNo, PartNo);
        }

        public override DataTable LoadPartObjectRelationItems(int ProjectNo, int PartNo)
        {
            return Client.LoadPartObjectRelationItems(ProjectNo, PartNo);
        }

        public override DataTable LoadPartObjectRelationItemFieldRelations(int ProjectNo, int PartNo)
        {
            return Client.LoadPartObjectRelationItemFieldRelations(ProjectNo, PartNo);
        }

        public override DataTable LoadPartObjectRelationItemFieldSelections(int ProjectNo, int PartNo)
        {
            return Client.LoadPartObjectRelationItemFieldSelections(ProjectNo, PartNo);
        }

        public override DataTable LoadPartRecordUpdates(int ProjectNo, int PartNo)
        {
            return Client.LoadPartRecordUpdates(ProjectNo, PartNo);
        }

        public override DataTable LoadPartRecordUpdateFieldRelations(int ProjectNo, int PartNo)
        {
            return Client.LoadPartRecordUpdateFieldRelations(ProjectNo, PartNo);
        }

        public override DataTable LoadPartRecordUpdateFieldAssignments(int ProjectNo, int PartNo)
        {
            return Client.LoadPartRecordUpdateFieldAssignments(ProjectNo, PartNo);
        }

        public override DataTable LoadParentPartTableFieldRelations(int ProjectNo, int PartNo)
        {
            return Client.LoadParentPartTableFieldRelations(ProjectNo, PartNo);
        }

        public override DataTable LoadPartTableOrderedFields(int ProjectNo, int PartNo)
        {
            return Client.LoadPartTableOrderedFields(ProjectNo, PartNo);
        }

        public override DataTable LoadPartTableGroupedFields(int ProjectNo, int PartNo)
        {
            return Client.LoadPartTableGroupedFields(ProjectNo, PartNo);
        }

        public override DataTable LoadPartTableExpressions(int ProjectNo, int PartNo)
        {
            return Client.LoadPartTableExpressions(ProjectNo, PartNo);
        }

        public override DataTable LoadPartTableRecordTypeForms(int ProjectNo, int PartNo)
        {
            return Client.LoadPartTableRecordTypeForms(ProjectNo, PartNo);
        }

        public override DataTable LoadPartFieldSummaries(int ProjectNo, int PartNo)
        {
            return Client.LoadPartFieldSummaries(ProjectNo, PartNo);
        }

        public override DataTable LoadPartFieldSummaryFieldRelations(int ProjectNo, int PartNo)
        {
            return Client.LoadPartFieldSummaryFieldRelations(ProjectNo, PartNo);
        }

        public override DataTable LoadPartViews(int ProjectNo, int PartNo)
        {
            return Client.LoadPartViews(ProjectNo, PartNo);
        }

        public override DataTable LoadPartViewFieldRelations(int ProjectNo, int PartNo)
        {
            return Client.LoadPartViewFieldRelations(ProjectNo, PartNo);
        }

        public override DataTable LoadPartCommands(int ProjectNo, int PartNo)
        {
            return Client.LoadPartCommands(ProjectNo, PartNo);
        }

        public override DataTable LoadPartChildObjects(int ProjectNo, int PartNo)
        {
            return Client.LoadPartChildObjects(ProjectNo, PartNo);
        }

        public override DataTable LoadPartChildObjectFieldRelations(int ProjectNo, int PartNo)
        {
            return Client.LoadPartChildObjectFieldRelations(ProjectNo, PartNo);
        }

        public override DataTable LoadPartArrivalTrees(int ProjectNo, int PartNo)
        {
            return Client.LoadPartArrivalTrees(ProjectNo, PartNo);
        }

        public override DataTable LoadPartArrivalTreeItems(int ProjectNo, int PartNo)
        {
            return Client.LoadPartArrivalTreeItems(ProjectNo, PartNo);
        }

        public override DataTable LoadPartRecordListFormToolbars(int ProjectNo, int PartNo)
        {
            return Client.LoadPartRecordListFormToolbars(ProjectNo, PartNo);
        }

        public override DataTable LoadPartForms(int ProjectNo, int PartNo)
        {
            return Client.LoadPartForms(ProjectNo, PartNo);
        }

        public override DataTable LoadPartFormTableControls(int ProjectNo, int PartNo)
        {
            return Client.LoadPartFormTableControls(ProjectNo, PartNo);
        }

        public override DataTable LoadPartFormTableControlFields(int ProjectNo, int PartNo)
        {
            return Client.LoadPartFormTableControlFields(ProjectNo, PartNo);
        }

        public override DataTable LoadPartFormChildForms(int ProjectNo, int PartNo)
        {
            return Client.LoadPartFormChildForms(ProjectNo, PartNo);
        }

        public override DataTable LoadPartFormButtons(int ProjectNo, int PartNo)
        {
            return Client.LoadPartFormButtons(ProjectNo, PartNo);
        }

        public override DataTable LoadPartFormImages(int ProjectNo, int PartNo)
        {
            return Client.LoadPartFormImages(ProjectNo, PartNo);
        }

        public override DataTable LoadPartFormToolbars(int ProjectNo, int PartNo)
        {
            return Client.LoadPartFormToolbars(ProjectNo, PartNo);
        }

        public override DataTable LoadPartManagers(int ProjectNo)
        {
            return Client.LoadPartManagers(ProjectNo);
        }

        public override DataTable LoadPartManagerGroups(int ProjectNo)
        {
            return Client.LoadPartManagerGroups(ProjectNo);
        }

        /// <summary>
        /// ManagerNo plays the same role for part manager loads that PartNo plays for part loads,
        /// and is likewise passed through unchecked.
        /// </summary>
        public override DataTable LoadPartManagerFields(int ProjectNo, int ManagerNo)
        {
            return Client.LoadPartManagerFields(ProjectNo, ManagerNo);
        }

        public override DataTable LoadPartManagerFieldGroups(int ProjectNo, int ManagerNo)
        {
            return Client.LoadPartManagerFieldGroups(ProjectNo, ManagerNo);
        }

        public override DataTable LoadPartManagerGroupedFields(int ProjectNo, int ManagerNo)
        {
            return Client.LoadPartManagerGroupedFields(ProjectNo, ManagerNo);
        }

        public override DataTable LoadPartManagerOrderedFields(int ProjectNo, int ManagerNo)
        {
            return Client.LoadPartManagerOrderedFields(ProjectNo, ManagerNo);
        }

        public override DataTable LoadPartManagerObjectRelations(int ProjectNo, int ManagerNo)
        {
            return Client.LoadPartManagerObjectRelations(ProjectNo, ManagerNo);
        }

        public override DataTable LoadPartManagerObjectRelationItems(int ProjectNo, int ManagerNo)
        {
            return Client.LoadPartManagerObjectRelationItems(ProjectNo, ManagerNo);
        }

        public override DataTable LoadPartManagerObjectRelationItemFieldRelations(int ProjectNo, int ManagerNo)
        {
            return Client.LoadPartManagerObjectRelationItemFieldRelations(ProjectNo, ManagerNo);
        }

        public override DataTable LoadPartManagerObjectRelationItemFieldSelections(int ProjectNo, int ManagerNo)
        {
            return Client.LoadPartManagerObjectRelationItemFieldSelections(ProjectNo, ManagerNo);
        }

        public override DataTable LoadPartManagerParts(int ProjectNo, int ManagerNo)
        {
            return Client.LoadPartManagerParts(ProjectNo, ManagerNo);
        }

        public override DataTable LoadPartManagerPartFieldRelations(int ProjectNo, int ManagerNo)
        {
            return Client.LoadPartManagerPartFieldRelations(ProjectNo, ManagerNo);
        }

        public override DataTable LoadPartManagerPartFieldAssignments(int ProjectNo, int ManagerNo)
        {
            return Client.LoadPartManagerPartFieldAssignments(ProjectNo, ManagerNo);
        }

        public override DataTable LoadPartManagerPartValueAssignments(int ProjectNo, int ManagerNo)
        {
            return Client.LoadPartManagerPartValueAssignments(ProjectNo, ManagerNo);
        }

        public override DataTable LoadPartManagerPartDefaultValueAssignments(int ProjectNo, int ManagerNo)
        {
            return Client.LoadPartManagerPartDefaultValueAssignments(ProjectNo, ManagerNo);
        }

        public override DataTable LoadPartManagerCommands(int ProjectNo, int ManagerNo)
        {
            return Client.LoadPartManagerCommands(ProjectNo, ManagerNo);
        }

        public override DataTable LoadPartManagerChildObjects(int ProjectNo, int ManagerNo)
        {
            return Client.LoadPartManagerChildObjects(ProjectNo, ManagerNo);
        }

        public override DataTable LoadPartManagerChildObjectFieldRelations(int ProjectNo, int ManagerNo)
        {
            return Client.LoadPartManagerChildObjectFieldRelations(ProjectNo, ManagerNo);
        }

        public override DataTable LoadPartManagerArrivalTrees(int ProjectNo, int ManagerNo)
        {
            return Client.LoadPartManagerArrivalTrees(ProjectNo, ManagerNo);
        }

        public override DataTable LoadPartManagerArrivalTreeItems(int ProjectNo, int ManagerNo)
        {
            return Client.LoadPartManagerArrivalTreeItems(ProjectNo, ManagerNo);
        }

        public override DataTable LoadPartManagerFormToolbars(int ProjectNo, int ManagerNo)
        {
            return Client.LoadPartManagerFormToolbars(ProjectNo, ManagerNo);
        }

        public override DataTable LoadConstants(int ProjectNo)
        {
            // Constants and their values come from two separate operations; nothing in this class
            // joins them.
            return Client.LoadConstants(ProjectNo);
        }

        public override DataTable LoadConstantValues(int ProjectNo)
        {
            return Client.LoadConstantValues(ProjectNo);
        }

        public override DataTable LoadCharacterSets(int ProjectNo)
        {
            return Client.LoadCharacterSets(ProjectNo);
        }

        public override DataTable LoadTexts(int ProjectNo)
        {
            return Client.LoadTexts(ProjectNo);
        }

        public override DataTable LoadImages(int ProjectNo)
        {
            return Client.LoadImages(ProjectNo);
        }

        public override DataTable LoadAppearanceStyles(int ProjectNo)
        {
            return Client.LoadAppearanceStyles(ProjectNo);
        }

        public override DataTable LoadRegularExpressions(int ProjectNo)
        {
            return Client.LoadRegularExpressions(ProjectNo);
        }

        public override DataTable LoadReports(int ProjectNo)
        {
            return Client.LoadReports(ProjectNo);
        }

        /// <summary>
        /// Unlike its neighbours, this returns a byte array from the service instead of a
        /// DataTable. The array is returned without any processing here.
        /// </summary>
        public override byte[] LoadReport(int ProjectNo, int ReportNo)
        {
            return Client.LoadReport(ProjectNo, ReportNo);
        }

        public override DataTable LoadReportDataObjects(int ProjectNo, int ReportNo)
        {
            return Client.LoadReportDataObjects(ProjectNo, ReportNo);
        }

        public override DataTable LoadReportDataObjectFields(int ProjectNo, int ReportNo)
        {
            return Client.LoadReportDataObjectFields(ProjectNo, ReportNo);
        }

        public override DataTable LoadParentReportDataObjectFieldRelations(int ProjectNo, int ReportNo)
        {
            return Client.LoadParentReportDataObjectFieldRelations(ProjectNo, ReportNo);
        }

        public override DataTable LoadReportParameters(int ProjectNo, int ReportNo)
        {
            return Client.LoadReportParameters(ProjectNo, ReportNo);
        }

        public override DataTable LoadReportGroups(int ProjectNo)
        {
            return Client.LoadReportGroups(ProjectNo);
        }

        /// <summary>
        /// Object-keyed report lookups take a CReportableObjectType value and ObjectNo along with
        /// ProjectNo. The enum value is passed to the service as is.
        /// </summary>
        public override DataTable LoadDataObjectReports(int ProjectNo, CReportableObjectType ObjectType, int ObjectNo)
        {
            return Client.LoadDataObjectReports(ProjectNo, ObjectType, ObjectNo);
        }

        /// <summary>
        /// Returns bytes like LoadReport, but the report is selected by object type, object number
        /// and report number together.
        /// </summary>
        public override byte[] LoadDataObjectReport(int ProjectNo, CReportableObjectType ObjectType, int ObjectNo, int ReportNo)
        {
            return Client.LoadDataObjectReport(ProjectNo, ObjectType, ObjectNo, ReportNo);
        }

        public override DataTable LoadDataObjectRelationedReports(int ProjectNo, CReportableObjectType ObjectType, int ObjectNo)
        {
            return Client.LoadDataObjectRelationedReports(ProjectNo, ObjectType, ObjectNo);
        }

        public override DataTable LoadDataObjectRelationedReportFieldRelations(int ProjectNo, CReportableObjectType ObjectType, int ObjectNo)
        {
            return Client.LoadDataObjectRelationedReportFieldRelations(ProjectNo, ObjectType, ObjectNo);
        }

        public override DataTable LoadArrivalTrees(int ProjectNo)
        {
            return Client.LoadArrivalTrees(ProjectNo);
        }

        public override DataTable LoadArrivalTreeItems(int ProjectNo)
        {
            return Client.LoadArrivalTreeItems(ProjectNo);
        }

        public override DataTable LoadToolbars(int ProjectNo)
        {
            return Client.LoadToolbars(ProjectNo);
        }

        public override DataTable LoadEditors(int ProjectNo)
        {
            return Client.LoadEditors(ProjectNo);
        }

        public override DataTable LoadRecordListEditors(int ProjectNo)
        {
            return Client.LoadRecordListEditors(ProjectNo);
        }

        public override DataTable LoadWebEditors(int ProjectNo)
        {
            return Client.LoadWebEditors(ProjectNo);
        }

        public override DataTable LoadWebRecordListEditors(int ProjectNo)
        {
            return Client.LoadWebRecordListEditors(ProjectNo);
        }

        /// <summary>
        /// A failed call throws out of this method and may leave the client faulted. SetCredentials
        /// then sees a state other than Created and calls ReInitialize.
        /// </summary>
        public override DataTable LoadRoles(int ProjectNo)
        {
            return Client.LoadRoles(ProjectNo);
        }

        public override DataTable LoadSpecialRights(int ProjectNo)
        {
            return Client.LoadSpecialRights(ProjectNo);
        }

        public override DataTable LoadRightDependencies(int ProjectNo)
        {
            // Client is read at call time, so after UnInitialize this reaches a closed or aborted
            // client and the call throws instead of returning a table.
            return Client.LoadRightDependencies(ProjectNo);
        }
    }
}
