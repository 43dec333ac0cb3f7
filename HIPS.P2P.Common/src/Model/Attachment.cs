/*
 * Pairs a file name with its raw bytes.
 */
namespace HIPS.P2P.Common.Model
{
    public class Attachment
    {
        public string Name { get; set; }
        public byte[] Payload { get; set; }
    }
}
