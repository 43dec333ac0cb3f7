using System;
using System.Data;

namespace HIPS.DemoHarness
{
    /// <summary>
    /// The tables of the P2P data store that the harness reads directly: the organisations,
    /// individuals and document types of the directory for sending a document, and the three
    /// statistics of the SMD readiness report. Each is filled by the table adapter of its name
    /// (P2P_P2PDataStoreDevDataSetTableAdapters).
    /// </summary>
    public class P2P_P2PDataStoreDevDataSet : DataSet
    {
        /// <summary>
        /// Makes the set with its tables, empty.
        /// </summary>
        public P2P_P2PDataStoreDevDataSet()
        {
            DataSetName = "P2P_P2PDataStoreDevDataSet";
            ProviderOrganisation = new ProviderOrganisationDataTable();
            ProviderIndividual = new ProviderIndividualDataTable();
            DocumentType = new DocumentTypeDataTable();
            Tables.Add(ProviderOrganisation);
            Tables.Add(ProviderIndividual);
            Tables.Add(DocumentType);
        }

        /// <summary>
        /// Gets the provider organisations of the directory, with their HPI-Os.
        /// </summary>
        public ProviderOrganisationDataTable ProviderOrganisation { get; private set; }

        /// <summary>
        /// Gets the provider individuals of the directory, with their HPI-Is.
        /// </summary>
        public ProviderIndividualDataTable ProviderIndividual { get; private set; }

        /// <summary>
        /// Gets the document types of the payload schemes.
        /// </summary>
        public DocumentTypeDataTable DocumentType { get; private set; }

        /// <summary>
        /// The provider organisations of the directory, with their HPI-Os.
        /// </summary>
        public class ProviderOrganisationDataTable : TypedTableBase<ProviderOrganisationRow>
        {
            /// <summary>
            /// Makes the table with its columns.
            /// </summary>
            public ProviderOrganisationDataTable()
            {
                TableName = "ProviderOrganisation";
                Columns.Add("ProviderOrganisationId", typeof(int));
                Columns.Add("LegalName", typeof(string));
                Columns.Add("OrganisationDescription", typeof(string));
                Columns.Add("Hpio", typeof(string));
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new ProviderOrganisationRow(builder);
            }

            protected override Type GetRowType()
            {
                return typeof(ProviderOrganisationRow);
            }
        }

        /// <summary>
        /// A provider organisation.
        /// </summary>
        public class ProviderOrganisationRow : DataRow
        {
            internal ProviderOrganisationRow(DataRowBuilder builder) : base(builder)
            {
            }

            public string LegalName
            {
                get { return (string)this["LegalName"]; }
            }

            public string Hpio
            {
                get { return (string)this["Hpio"]; }
            }

            public bool IsHpioNull()
            {
                return IsNull("Hpio");
            }
        }

        /// <summary>
        /// The provider individuals of the directory, with their HPI-Is.
        /// </summary>
        public class ProviderIndividualDataTable : TypedTableBase<ProviderIndividualRow>
        {
            /// <summary>
            /// Makes the table with its columns.
            /// </summary>
            public ProviderIndividualDataTable()
            {
                TableName = "ProviderIndividual";
                Columns.Add("ProviderIndividualId", typeof(int));
                Columns.Add("Name", typeof(string));
                Columns.Add("FamilyName", typeof(string));
                Columns.Add("GivenName", typeof(string));
                Columns.Add("Hpii", typeof(string));
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new ProviderIndividualRow(builder);
            }

            protected override Type GetRowType()
            {
                return typeof(ProviderIndividualRow);
            }
        }

        /// <summary>
        /// A provider individual.
        /// </summary>
        public class ProviderIndividualRow : DataRow
        {
            internal ProviderIndividualRow(DataRowBuilder builder) : base(builder)
            {
            }

            public string Name
            {
                get { return (string)this["Name"]; }
            }

            public string Hpii
            {
                get { return (string)this["Hpii"]; }
            }

            public bool IsHpiiNull()
            {
                return IsNull("Hpii");
            }
        }

        /// <summary>
        /// The document types of the payload schemes, each with the payload scheme of its documents
        /// sent as binary content.
        /// </summary>
        public class DocumentTypeDataTable : TypedTableBase<DocumentTypeRow>
        {
            /// <summary>
            /// Makes the table with its columns.
            /// </summary>
            public DocumentTypeDataTable()
            {
                TableName = "DocumentType";
                Columns.Add("DocumentTypeId", typeof(int));
                Columns.Add("Code", typeof(string));
                Columns.Add("Description", typeof(string));
                Columns.Add("BinaryPayloadScheme", typeof(string));
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new DocumentTypeRow(builder);
            }

            protected override Type GetRowType()
            {
                return typeof(DocumentTypeRow);
            }
        }

        /// <summary>
        /// A document type.
        /// </summary>
        public class DocumentTypeRow : DataRow
        {
            internal DocumentTypeRow(DataRowBuilder builder) : base(builder)
            {
            }

            public string Description
            {
                get { return (string)this["Description"]; }
            }

            public string BinaryPayloadScheme
            {
                get { return (string)this["BinaryPayloadScheme"]; }
            }

            public bool IsBinaryPayloadSchemeNull()
            {
                return IsNull("BinaryPayloadScheme");
            }
        }

        /// <summary>
        /// The SMD readiness of the organisations by state (view p2p.StatsByState); its columns
        /// are those of the view.
        /// </summary>
        public class StatsByStateDataTable : DataTable
        {
            /// <summary>
            /// Makes the table, its columns to come from the view.
            /// </summary>
            public StatsByStateDataTable()
            {
                TableName = "StatsByState";
            }
        }

        /// <summary>
        /// The document channel preferences by document type and channel type (view
        /// p2p.StatsByDocumentChannel); its columns are those of the view.
        /// </summary>
        public class StatsByDocumentChannelDataTable : DataTable
        {
            /// <summary>
            /// Makes the table, its columns to come from the view.
            /// </summary>
            public StatsByDocumentChannelDataTable()
            {
                TableName = "StatsByDocumentChannel";
            }
        }

        /// <summary>
        /// The interaction records with the state of their payload encryption certificates (view
        /// p2p.StatsByInteractionRecord); its columns are those of the view.
        /// </summary>
        public class StatsByInteractionRecordDataTable : DataTable
        {
            /// <summary>
            /// Makes the table, its columns to come from the view.
            /// </summary>
            public StatsByInteractionRecordDataTable()
            {
                TableName = "StatsByInteractionRecord";
            }
        }
    }
}
