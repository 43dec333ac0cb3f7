/*
 * Stores one typed metadata entry for a sealed message as a type name and raw bytes.
 */
namespace HIPS.P2P.Common.Model
{
    public partial class SealedMessageMetadata : ModelBase
    {
        public int SealedMessageMetadataId { get; set; }
        public int SealedMessageId { get; set; }
        public string MetadataType { get; set; }
        /// <summary>
        /// The value is kept as an opaque byte array, and its meaning depends on MetadataType.
        /// </summary>
        public byte[] MetadataValue { get; set; }
    
        public virtual SealedMessage SealedMessage { get; set; }
    }
}
