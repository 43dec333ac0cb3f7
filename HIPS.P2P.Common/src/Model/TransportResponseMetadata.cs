/*
 * Stores one typed metadata entry for a transport response as a type name and raw bytes.
 */
namespace HIPS.P2P.Common.Model
{
    public partial class TransportResponseMetadata : ModelBase
    {
        public int TransportResponseMetadataId { get; set; }
        public int TransportResponseId { get; set; }
        public string MetadataType { get; set; }
        /// <summary>
        /// How the bytes are read depends on MetadataType.
        /// </summary>
        public byte[] MetadataValue { get; set; }
    
        public virtual TransportResponse TransportResponse { get; set; }
    }
}
