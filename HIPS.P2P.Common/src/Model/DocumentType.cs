/*
 * Names a document type by code and description and lists the payload schemes that carry it.
 */
using System.Collections.Generic;

namespace HIPS.P2P.Common.Model
{
    public class DocumentType : ModelBase
    {
        /// <summary>
        /// Starts empty, so a type with no schemes yet has a list, not null.
        /// </summary>
        public DocumentType()
        {
            PayloadSchemes = new List<PayloadScheme>();
        }
        public int DocumentTypeId { get; set; }
        public string Code { get; set; }
        public string Description { get; set; }
        public virtual ICollection<PayloadScheme> PayloadSchemes { get; set; }
    }
}
