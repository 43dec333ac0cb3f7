using System;
using System.Data;

namespace HIPS.DemoHarness
{
    /// <summary>
    /// The tables of the PCEHR data store that the harness reads directly: patients, the hospital
    /// codes of the sending organisations, the PCEHR audit and the PCEHR message queue. Each is
    /// filled by the table adapter of its name (PcehrDataStoreDataSetTableAdapters).
    /// </summary>
    public class PcehrDataStoreDataSet : DataSet
    {
        /// <summary>
        /// Makes the set with its tables, empty.
        /// </summary>
        public PcehrDataStoreDataSet()
        {
            DataSetName = "PcehrDataStoreDataSet";
            PatientMaster = new PatientMasterDataTable();
            HospitalCode = new HospitalCodeDataTable();
            PcehrAudit = new PcehrAuditDataTable();
            PcehrMessageQueue = new PcehrMessageQueueDataTable();
            Tables.Add(PatientMaster);
            Tables.Add(HospitalCode);
            Tables.Add(PcehrAudit);
            Tables.Add(PcehrMessageQueue);
        }

        /// <summary>
        /// Gets the patients with their current names.
        /// </summary>
        public PatientMasterDataTable PatientMaster { get; private set; }

        /// <summary>
        /// Gets the codes of the hospitals, with the organisation each belongs to.
        /// </summary>
        public HospitalCodeDataTable HospitalCode { get; private set; }

        /// <summary>
        /// Gets the audit of the calls made to the PCEHR.
        /// </summary>
        public PcehrAuditDataTable PcehrAudit { get; private set; }

        /// <summary>
        /// Gets the operations queued for the PCEHR.
        /// </summary>
        public PcehrMessageQueueDataTable PcehrMessageQueue { get; private set; }

        /// <summary>
        /// The patients with their current names.
        /// </summary>
        public class PatientMasterDataTable : TypedTableBase<PatientMasterRow>
        {
            /// <summary>
            /// Makes the table with its columns.
            /// </summary>
            public PatientMasterDataTable()
            {
                TableName = "PatientMaster";
                Columns.Add("PatientMasterId", typeof(int));
                Columns.Add("CurrentSexId", typeof(int));
                Columns.Add("DateOfBirth", typeof(DateTime));
                Columns.Add("DateOfDeath", typeof(DateTime));
                Columns.Add("DvaNumber", typeof(string));
                Columns.Add("GivenNames", typeof(string));
                Columns.Add("FamilyName", typeof(string));
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new PatientMasterRow(builder);
            }

            protected override Type GetRowType()
            {
                return typeof(PatientMasterRow);
            }
        }

        /// <summary>
        /// A patient; a column read while it holds a database null throws.
        /// </summary>
        public class PatientMasterRow : DataRow
        {
            internal PatientMasterRow(DataRowBuilder builder) : base(builder)
            {
            }

            public int PatientMasterId
            {
                get { return (int)this["PatientMasterId"]; }
            }

            public int CurrentSexId
            {
                get { return this["CurrentSexId"] as int? ?? 0; }
            }

            public DateTime DateOfBirth
            {
                get { return (DateTime)this["DateOfBirth"]; }
            }

            public DateTime DateOfDeath
            {
                get { return (DateTime)this["DateOfDeath"]; }
            }

            public string DvaNumber
            {
                get { return (string)this["DvaNumber"]; }
            }

            public string GivenNames
            {
                get { return (string)this["GivenNames"]; }
            }

            public string FamilyName
            {
                get { return (string)this["FamilyName"]; }
            }

            public bool IsDateOfDeathNull()
            {
                return IsNull("DateOfDeath");
            }

            public bool IsDvaNumberNull()
            {
                return IsNull("DvaNumber");
            }
        }

        /// <summary>
        /// The codes of the hospitals, with the organisation (HPI-O and name) each belongs to.
        /// </summary>
        public class HospitalCodeDataTable : TypedTableBase<HospitalCodeRow>
        {
            /// <summary>
            /// Makes the table with its columns.
            /// </summary>
            public HospitalCodeDataTable()
            {
                TableName = "HospitalCode";
                Columns.Add("HospitalCodeId", typeof(int));
                Columns.Add("HospitalId", typeof(int));
                Columns.Add("CodeSystemCode", typeof(string));
                Columns.Add("Code", typeof(string));
                Columns.Add("HospitalName", typeof(string));
                Columns.Add("Hpio", typeof(string));
                Columns.Add("OrganisationName", typeof(string));
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new HospitalCodeRow(builder);
            }

            protected override Type GetRowType()
            {
                return typeof(HospitalCodeRow);
            }
        }

        /// <summary>
        /// A code of a hospital.
        /// </summary>
        public class HospitalCodeRow : DataRow
        {
            internal HospitalCodeRow(DataRowBuilder builder) : base(builder)
            {
            }

            public string CodeSystemCode
            {
                get { return (string)this["CodeSystemCode"]; }
            }

            public string Code
            {
                get { return (string)this["Code"]; }
            }

            public string Hpio
            {
                get { return (string)this["Hpio"]; }
            }

            public string OrganisationName
            {
                get { return (string)this["OrganisationName"]; }
            }
        }

        /// <summary>
        /// The audit of the calls made to the PCEHR: one row a call, with its SOAP messages.
        /// </summary>
        public class PcehrAuditDataTable : DataTable
        {
            /// <summary>
            /// Makes the table with its columns.
            /// </summary>
            public PcehrAuditDataTable()
            {
                TableName = "PcehrAudit";
                Columns.Add("PcehrAuditId", typeof(int));
                Columns.Add("PatientMasterId", typeof(int));
                Columns.Add("ServiceName", typeof(string));
                Columns.Add("ServiceMessage", typeof(string));
                Columns.Add("Request", typeof(string));
                Columns.Add("Response", typeof(string));
                Columns.Add("Ihi", typeof(string));
                Columns.Add("HpiO", typeof(string));
                Columns.Add("UserName", typeof(string));
                Columns.Add("DateCreated", typeof(DateTime));
                Columns.Add("UserCreated", typeof(string));
                Columns.Add("DateModified", typeof(DateTime));
                Columns.Add("UserModified", typeof(string));
            }
        }

        /// <summary>
        /// The operations queued for the PCEHR, with the operation and status by name.
        /// </summary>
        public class PcehrMessageQueueDataTable : DataTable
        {
            /// <summary>
            /// Makes the table with its columns.
            /// </summary>
            public PcehrMessageQueueDataTable()
            {
                TableName = "PcehrMessageQueue";
                Columns.Add("PcehrMessageQueueId", typeof(int));
                Columns.Add("EpisodeId", typeof(int));
                Columns.Add("SourceSystemSetId", typeof(string));
                Columns.Add("SourceSystemDocumentId", typeof(string));
                Columns.Add("QueueOperation", typeof(string));
                Columns.Add("QueueStatus", typeof(string));
                Columns.Add("Details", typeof(string));
                Columns.Add("Request", typeof(string));
                Columns.Add("Response", typeof(string));
                Columns.Add("DateCreated", typeof(DateTime));
                Columns.Add("UserCreated", typeof(string));
                Columns.Add("DateModified", typeof(DateTime));
                Columns.Add("UserModified", typeof(string));
            }
        }
    }
}
