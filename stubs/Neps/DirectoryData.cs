// Stand-in for the NEPS national provider directory: the data file it answers from (Data/directory.xml).
using System.IO;
using System.Xml.Serialization;

namespace Neps
{
    /// <summary>
    /// The directory's content as read from the data file: provider organisations (with their
    /// interaction records), provider individuals, reference profiles and subscriptions. The
    /// organisation and individual records are kept in the lookup service's own contract form.
    /// </summary>
    [XmlRoot("directory", Namespace = DataNamespace)]
    public class DirectoryData
    {
        public const string DataNamespace = "urn:x-hips:neps-stand-in";
        public const string CommonNamespace = "http://healthdirect.org.au/neps/common/v1.0";
        public const string LookupNamespace = "http://healthdirect.org.au/neps/lookup/v2.1";

        [XmlElement("organisation")]
        public OrganisationEntry[] Organisations { get; set; }

        [XmlElement("individual")]
        public IndividualEntry[] Individuals { get; set; }

        [XmlElement("profile")]
        public ProfileEntry[] Profiles { get; set; }

        [XmlElement("subscription")]
        public SubscriptionEntry[] Subscriptions { get; set; }

        /// <summary>
        /// Reads the data file; absent sections become empty arrays.
        /// </summary>
        public static DirectoryData Load(string path)
        {
            DirectoryData data;
            using (var stream = File.OpenRead(path))
            {
                data = (DirectoryData)new XmlSerializer(typeof(DirectoryData)).Deserialize(stream);
            }
            data.Organisations = data.Organisations ?? new OrganisationEntry[0];
            data.Individuals = data.Individuals ?? new IndividualEntry[0];
            data.Profiles = data.Profiles ?? new ProfileEntry[0];
            data.Subscriptions = data.Subscriptions ?? new SubscriptionEntry[0];
            return data;
        }
    }
}
