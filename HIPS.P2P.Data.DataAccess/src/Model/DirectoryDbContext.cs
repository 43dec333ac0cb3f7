/*
 * Entity Framework 6 context for the P2P directory and messaging tables. It connects through the
 * "P2PDataStore" connection string and gets its EF setup from DirectoryDbContextConfiguration. The
 * constructor keeps the caller's user context and turns off lazy loading and proxies.
 * OnModelCreating registers one mapping class for each entity set. SaveChanges runs change
 * detection itself, has SetAuditFields stamp creation and modification details on added or
 * modified ModelBase entities, validates, and then saves. The user name for those stamps comes
 * from GetUserIdentity, which reads the user context or, when that is null, the thread principal.
 */
using HIPS.P2P.Common.Model;
using HIPS.P2P.Common.Model.UserIdentity;
using HIPS.P2P.Data.DataAccess.Model.Mapping;
using System;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Data.Entity.Validation;
using System.Linq;
using System.Threading;
using Delegate = HIPS.P2P.Common.Model.Delegate;

namespace HIPS.P2P.Data.DataAccess.Model
{
    /// <summary>
    /// EF finds this code-based configuration class through the attribute the first time the
    /// context type is used.
    /// </summary>
    [DbConfigurationType(typeof(DirectoryDbContextConfiguration))]
    public class DirectoryDbContext : DbContext
    {
        /// <summary>
        /// The "Name=" form makes EF look the string up in the config file's connectionStrings
        /// section; if it is not there EF throws instead of building a database by convention.
        /// userContext may be null, in which case GetUserIdentity falls back to the thread
        /// principal.
        /// </summary>
        public DirectoryDbContext(UserBase userContext) : base("Name=P2PDataStore")
        {
            UserContext = userContext;

            //As the EUID receiving the messages we will not be fetching data for display,
            //only updating and adding
            this.Configuration.LazyLoadingEnabled = false;

            //Turn off proxy creation
            this.Configuration.ProxyCreationEnabled = false;
        }

        /// <summary>
        /// Delegate here is the model class picked by the using alias, not System.Delegate.
        /// </summary>
        public DbSet<Delegate> Delegates { get; set; }
        public DbSet<DocumentType> DocumentTypes { get; set; }
        public DbSet<InteractionRecord> InteractionRecords { get; set; }
        public DbSet<Intermediary> Intermediaries { get; set; }
        public DbSet<PayloadPackaging> PayloadPackagings { get; set; }
        public DbSet<PayloadScheme> PayloadSchemes { get; set; }
        public DbSet<ServiceInterface> ServiceInterfaces { get; set; }
        public DbSet<AreaOfInterest> AreaOfInterests { get; set; }
        public DbSet<AreaOfInterestGeographicalArea> AreaOfInterestGeographicalAreas { get; set; }
        public DbSet<AreaOfInterestProviderIdentifier> AreaOfInterestProviderIdentifiers { get; set; }
        public DbSet<AreaOfInterestService> AreaOfInterestServices{ get; set; }
        public DbSet<Subscription> Subscriptions { get; set; }
        public DbSet<SubscriptionMemberIndividual> SubscriptionMemberIndividuals { get; set; }
        public DbSet<SubscriptionMemberOrganisation> SubscriptionMemberOrganisations { get; set; }
        public DbSet<PendingChange> PendingChanges { get; set; }
        public DbSet<ChannelCarrier> ChannelCarriers { get; set; }
        public DbSet<ChannelCarrierProprietaryValue> ChannelCarrierProprietaryValues { get; set; }
        public DbSet<ChannelType> ChannelTypes { get; set; }
        public DbSet<DocumentChannel> DocumentChannels { get; set; }
        public DbSet<ProprietaryValue> ProprietaryValues { get; set; }
        public DbSet<ProviderEntityType> ProviderEntityTypes { get; set; }
        public DbSet<ProviderIdentifierStatus> ProviderIdentifierStatuses { get; set; }
        public DbSet<ProviderIdentifierType> ProviderIdentifierTypes { get; set; }
        public DbSet<ProviderIndividual> ProviderIndividuals { get; set; }
        public DbSet<ProviderIndividualContact> ProviderIndividualContacts { get; set; }
        public DbSet<ProviderIndividualIdentifier> ProviderIndividualIdentifiers { get; set; }
        /// <summary>
        /// The property is named for names but holds ProviderIndividualAlias entities;
        /// ProviderIndividualNameMap in OnModelCreating configures them.
        /// </summary>
        public DbSet<ProviderIndividualAlias> ProviderIndividualNames { get; set; }
        public DbSet<ProviderLink> ProviderLinks { get; set; }
        public DbSet<ProviderLinkIdentifier> ProviderLinkIdentifiers { get; set; }
        public DbSet<ProviderLocation> ProviderLocations { get; set; }
        public DbSet<ProviderLocationAddress> ProviderLocationAddresses { get; set; }
        public DbSet<ProviderLocationClassification> ProviderLocationClassifications { get; set; }
        public DbSet<ProviderLocationContact> ProviderLocationContacts { get; set; }
        public DbSet<ProviderLocationIdentifier> ProviderLocationIdentifiers { get; set; }
        public DbSet<ProviderOccupation> ProviderOccupations { get; set; }
        public DbSet<ProviderOrganisation> ProviderOrganisations { get; set; }
        public DbSet<ProviderOrganisationIdentifier> ProviderOrganisationIdentifiers { get; set; }
        public DbSet<ProviderOrganisationName> ProviderOrganisationNames { get; set; }
        public DbSet<ProviderStatus> ProviderStatuses { get; set; }
        public DbSet<ReferenceItem> ReferenceItems { get; set; }
        public DbSet<ReferenceProfile> ReferenceProfiles { get; set; }
        public DbSet<ReferenceSet> ReferenceSets { get; set; }
        public DbSet<AccessingOrganisation> AccessingOrganisations { get; set; }
        public DbSet<AccessingOrganisationNetwork> AccessingOrganisationNetworks { get; set; }
        public DbSet<Change> Changes { get; set; }
        public DbSet<ChangeType> ChangeTypes { get; set; }
        public DbSet<LogEntry> LogEntries { get; set; }
        public DbSet<ProviderIndividualHpii> ProviderIndividualHpiis { get; set; }
        public DbSet<ProviderOrganisationHpio> ProviderOrganisationHpios { get; set; }
        public DbSet<ResourceAudit> ResourceAudits { get; set; }
        public DbSet<Setting> Settings { get; set; }
        public DbSet<MessageDirection> MessageDirections { get; set; }
        public DbSet<MessagePayload> MessagePayloads { get; set; }
        public DbSet<MessageStatus> MessageStatuses { get; set; }
        public DbSet<SealedMessage> SealedMessages { get; set; }
        public DbSet<SealedMessageMetadata> SealedMessageMetadatas { get; set; }
        public DbSet<Sex> Sexes { get; set; }
        public DbSet<TransportResponse> TransportResponses { get; set; }
        public DbSet<TransportResponseClass> TransportResponseClasses { get; set; }
        public DbSet<TransportResponseMetadata> TransportResponseMetadatas { get; set; }
        public DbSet<TransportResponseStatus> TransportResponseStatuses { get; set; }
        
        /// <summary>
        /// Set only by the constructor and read by GetUserIdentity to decide who gets recorded in
        /// the audit fields.
        /// </summary>
        protected UserBase UserContext { get; private set; }

        /// <summary>
        /// Runs change detection once, stamps audit fields, validates, runs detection again and
        /// saves, with automatic detection off in between.
        /// </summary>
        public override int SaveChanges()
        {
            // The caller's setting is saved so the finally block can restore it, even when
            // validation throws.
            var cfgDetect = this.Configuration.AutoDetectChangesEnabled;
            try
            {
                // With automatic detection off, ChangeTracker.Entries and GetValidationErrors do
                // not each rescan every tracked entity.
                this.Configuration.AutoDetectChangesEnabled = false;
                // Proxies are off, so edits to loaded entities are found only by comparing them
                // with snapshots; without this call an edited entity would still show as Unchanged
                // and SetAuditFields would skip it.
                this.ChangeTracker.DetectChanges();

                // Stamping comes before validation so the validator sees the audit values that
                // will be written.
                SetAuditFields();

                // GetValidationErrors yields only invalid entries, so a non-empty list means at
                // least one entity failed; ToList evaluates them once.
                var results = GetValidationErrors().ToList();
                if (results.Any())
                {
                    // Nothing is written to the database; the exception carries every failing
                    // entry for the caller to inspect.
                    throw new DbEntityValidationException("Validation errors found during save.", results);
                }

                // Needed again because SetAuditFields changed properties after the first scan. For
                // a Modified entity, snapshot tracking only marks DateModified and UserModified as
                // changed if detection runs again, and base.SaveChanges does not run detection
                // while automatic detection is off.
                this.ChangeTracker.DetectChanges();

                // Validation has already run above, so EF's own pass inside base.SaveChanges would
                // only repeat it. The setting is not restored in the finally block and stays false
                // for this context afterwards.
                this.Configuration.ValidateOnSaveEnabled = false;

                // Returns the count of state entries EF wrote to the database.
                return base.SaveChanges();
            }
            finally
            {
                // Only automatic change detection is restored here.
                this.Configuration.AutoDetectChangesEnabled = cfgDetect;
            }
        }

        /// <summary>
        /// Registers the entity type mappings with the model builder.
        /// </summary>
        /// <param name="modelBuilder"></param>
        protected override void OnModelCreating(DbModelBuilder  modelBuilder)
        {
            modelBuilder.Configurations.Add(new DelegateMap());
            modelBuilder.Configurations.Add(new DocumentTypeMap());
            modelBuilder.Configurations.Add(new InteractionRecordMap());
            modelBuilder.Configurations.Add(new IntermediaryMap());
            modelBuilder.Configurations.Add(new PayloadPackagingMap());
            modelBuilder.Configurations.Add(new PayloadSchemeMap());
            modelBuilder.Configurations.Add(new ServiceInterfaceMap());
            modelBuilder.Configurations.Add(new AreaOfInterestMap());
            modelBuilder.Configurations.Add(new AreaOfInterestGeographicalAreaMap());
            modelBuilder.Configurations.Add(new AreaOfInterestProviderIdentifierMap());
            modelBuilder.Configurations.Add(new AreaOfInterestServiceMap());
            modelBuilder.Configurations.Add(new SubscriptionMap());
            modelBuilder.Configurations.Add(new SubscriptionMemberIndividualMap());
            modelBuilder.Configurations.Add(new SubscriptionMemberOrganisationMap());
            modelBuilder.Configurations.Add(new PendingChangeMap());
            modelBuilder.Configurations.Add(new ChannelCarrierMap());
            modelBuilder.Configurations.Add(new ChannelCarrierProprietaryValueMap());
            modelBuilder.Configurations.Add(new ChannelTypeMap());
            modelBuilder.Configurations.Add(new DocumentChannelMap());
            modelBuilder.Configurations.Add(new ProprietaryValueMap());
            modelBuilder.Configurations.Add(new ProviderEntityTypeMap());
            modelBuilder.Configurations.Add(new ProviderIdentifierStatusMap());
            modelBuilder.Configurations.Add(new ProviderIdentifierTypeMap());
            modelBuilder.Configurations.Add(new ProviderIndividualMap());
            modelBuilder.Configurations.Add(new ProviderIndividualContactMap());
            modelBuilder.Configurations.Add(new ProviderIndividualIdentifierMap());
            modelBuilder.Configurations.Add(new ProviderIndividualNameMap());
            modelBuilder.Configurations.Add(new ProviderLinkMap());
            modelBuilder.Configurations.Add(new ProviderLinkIdentifierMap());
            modelBuilder.Configurations.Add(new ProviderLocationMap());
            modelBuilder.Configurations.Add(new ProviderLocationAddressMap());
            modelBuilder.Configurations.Add(new ProviderLocationClassificationMap());
            modelBuilder.Configurations.Add(new ProviderLocationContactMap());
            modelBuilder.Configurations.Add(new ProviderLocationIdentifierMap());
            modelBuilder.Configurations.Add(new ProviderOccupationMap());
            modelBuilder.Configurations.Add(new ProviderOrganisationMap());
            modelBuilder.Configurations.Add(new ProviderOrganisationIdentifierMap());
            modelBuilder.Configurations.Add(new ProviderOrganisationNameMap());
            modelBuilder.Configurations.Add(new ProviderStatusMap());
            modelBuilder.Configurations.Add(new ReferenceItemMap());
            modelBuilder.Configurations.Add(new ReferenceProfileMap());
            modelBuilder.Configurations.Add(new ReferenceSetMap());
            modelBuilder.Configurations.Add(new AccessingOrganisationMap());
            modelBuilder.Configurations.Add(new AccessingOrganisationNetworkMap());
            modelBuilder.Configurations.Add(new ChangeMap());
            modelBuilder.Configurations.Add(new ChangeTypeMap());
            modelBuilder.Configurations.Add(new LogEntryMap());
            modelBuilder.Configurations.Add(new ProviderIndividualHpiiMap());
            modelBuilder.Configurations.Add(new ProviderOrganisationHpioMap());
            modelBuilder.Configurations.Add(new ResourceAuditMap());
            modelBuilder.Configurations.Add(new SettingMap());
            modelBuilder.Configurations.Add(new MessageDirectionMap());
            modelBuilder.Configurations.Add(new MessagePayloadMap());
            modelBuilder.Configurations.Add(new MessageStatusMap());
            modelBuilder.Configurations.Add(new SealedMessageMap());
            modelBuilder.Configurations.Add(new SealedMessageMetadataMap());
            modelBuilder.Configurations.Add(new SexMap());
            modelBuilder.Configurations.Add(new TransportResponseMap());
            modelBuilder.Configurations.Add(new TransportResponseClassMap());
            modelBuilder.Configurations.Add(new TransportResponseMetadataMap());
            modelBuilder.Configurations.Add(new TransportResponseStatusMap());
        }

        /// <summary>
        /// Audit stamping touches only entries in the Added or Modified state whose entity derives
        /// from ModelBase. Other entity types and Deleted entries are left alone, and a modified
        /// entity keeps its DateCreated and UserCreated.
        /// </summary>
        private void SetAuditFields()
        {
            foreach (var entry in ChangeTracker.Entries().Where(e => e.State == EntityState.Added || e.State == EntityState.Modified))
            {
                var entity = entry.Entity as ModelBase;
                if (entity != null)
                {
                    // The identity is worked out again for each stamped entity, from the user
                    // context or the thread principal at that moment.
                    string currentUserIdentity = GetUserIdentity();

                    if (entry.State == EntityState.Added)
                    {
                        // DateTime.Now is local time and is read separately for the created and
                        // modified stamps, so a new row's two dates can differ by a few ticks.
                        entity.DateCreated = DateTime.Now;
                        entity.UserCreated = currentUserIdentity;
                    }

                    // Runs for both Added and Modified entries, so a new row has its modified
                    // fields filled the same as its created fields.
                    entity.DateModified = DateTime.Now;
                    entity.UserModified = currentUserIdentity;
                }
            }
        }

        /// <summary>
        /// Builds the user name written into the audit fields. The three type checks are separate
        /// ifs, not else-ifs, so if a context matched more than one, the last match would win. A
        /// context of none of the three types gives an empty string.
        /// </summary>
        private String GetUserIdentity()
        {
            string userIdentity = String.Empty;

            if (this.UserContext != null)
            {
                if (this.UserContext is ResponsibleUser)
                {
                    var ru = this.UserContext as ResponsibleUser;

                    // Example: a ResponsibleUser with a null Identifier and an empty Name falls
                    // through both checks and is recorded as "AEUID".
                    userIdentity = ru.Identifier; //the unique identifier should most easily identify the user, falling back to Name is also close

                    if (String.IsNullOrEmpty(userIdentity))
                        userIdentity = ru.Name;

                    if (String.IsNullOrEmpty(userIdentity))
                        userIdentity = "AEUID";
                }

                if (this.UserContext is LocalUser)
                {
                    var lu = this.UserContext as LocalUser;

                    //Domain isn't always going to be applicable, but provided for completeness
                    userIdentity = String.Format("{0}/{1}", lu.Domain, lu.Login);
                }

                if (this.UserContext is ProviderUser)
                {
                    var pu = this.UserContext as ProviderUser;

                    // This branch has no fallback, so a null or empty HpiI is returned as it is.
                    userIdentity = pu.HpiI;
                }
            }
            else if (Thread.CurrentPrincipal.Identity != null)
            {
                // Reached only when no user context was given. If the principal's Identity is
                // null, the method returns an empty string.
                if (!String.IsNullOrEmpty(Thread.CurrentPrincipal.Identity.Name))
                { 
                    userIdentity = Thread.CurrentPrincipal.Identity.Name;
                }
                else
                {
                    // An anonymous principal, whose Name is empty, is recorded as the account the
                    // process runs under, in DOMAIN/user form.
                    userIdentity = String.Format("{0}/{1}", System.Environment.UserDomainName, System.Environment.UserName);
                }
            }

            // Can be empty, or null in the ProviderUser case. Callers store it as given without
            // checking it.
            return userIdentity;
        }
    }
}
