/*
 * Carries a CDA document as raw bytes together with any named attachments.
 */
using System.Collections.Generic;

namespace HIPS.P2P.Common.Model
{
    public class CdaMessageContent
    {
        public CdaMessageContent()
        {
            // Starts empty, so a message without attachments has a list, not null.
            Attachments = new List<Attachment>();
        }

        public byte[] Document { get; set; }
        public List<Attachment> Attachments { get; set; }
    }
}
