using HIPS.DemoHarness.Properties;

namespace HIPS.DemoHarness.P2P_P2PDataStoreDevDataSetTableAdapters
{
    /// <summary>
    /// Reads the document types of the payload schemes, each with the payload scheme of its documents sent as binary content.
    /// </summary>
    public class DocumentTypeTableAdapter : TableAdapter<P2P_P2PDataStoreDevDataSet.DocumentTypeDataTable>
    {
        /// <summary>
        /// Makes the adapter on the P2P data store of the settings.
        /// </summary>
        public DocumentTypeTableAdapter()
            : base(Settings.Default.P2P_P2PDataStoreDevConnectionString,
                   "SELECT d.DocumentTypeId, d.Code, d.Description, (SELECT MIN(s.QualifiedIdentifier) FROM els.PayloadScheme s " +
                   "JOIN els.PayloadPackaging k ON k.PayloadPackagingId = s.PayloadPackagingId " +
                   "WHERE s.DocumentTypeId = d.DocumentTypeId AND s.IsActive = 1 AND k.Description = 'Binary') AS BinaryPayloadScheme " +
                   "FROM els.DocumentType d ORDER BY d.Description")
        {
        }
    }
}
