/*
 * Names the author, document type and patient described by a CDA document.
 */
namespace HIPS.P2P.Common.Model
{
    public class CdaDocumentContent
    {
        public ParticipatingProvider Author { get; set; }
        public DocumentType DocumentType { get; set; }
        public ParticipatingConsumer Patient { get; set; }
    }
}
