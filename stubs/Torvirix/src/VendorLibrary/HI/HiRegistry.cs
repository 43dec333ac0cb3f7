// Stand-in for the Torvirix vendor library (HI service): the registry of people and provider
// individuals that the HI-service stand-in searches, read once from the data files in Data/
// (embedded in the assembly).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Torvirix.VendorLibrary.HI.Exceptions;

namespace Torvirix.VendorLibrary.HI
{
    /// <summary>
    /// The people and provider individuals known to the HI-service stand-in.
    /// </summary>
    internal static class HiRegistry
    {
        private static readonly Lazy<IList<RegisteredPerson>> PeopleList = new Lazy<IList<RegisteredPerson>>(LoadPeople);

        private static readonly Lazy<IList<RegisteredProvider>> ProviderList = new Lazy<IList<RegisteredProvider>>(LoadProviders);

        /// <summary>The people (Data/people.xml).</summary>
        internal static IList<RegisteredPerson> People
        {
            get { return PeopleList.Value; }
        }

        /// <summary>The provider individuals (Data/providers.xml).</summary>
        internal static IList<RegisteredProvider> Providers
        {
            get { return ProviderList.Value; }
        }

        private static IList<RegisteredPerson> LoadPeople()
        {
            return Load("people.xml").Root.Elements("person").Select(e => new RegisteredPerson
            {
                Ihi = (string)e.Attribute("ihi"),
                Status = (string)e.Attribute("status"),
                RecordStatus = (string)e.Attribute("recordStatus"),
                FamilyName = (string)e.Attribute("familyName"),
                GivenName = (string)e.Attribute("givenName"),
                DateOfBirth = ParseDate((string)e.Attribute("dateOfBirth")).Value,
                Sex = (string)e.Attribute("sex"),
                MedicareCardNumber = (string)e.Attribute("medicareCardNumber"),
                MedicareIrn = (string)e.Attribute("medicareIrn"),
                DvaFileNumber = (string)e.Attribute("dvaFileNumber"),
                DateOfDeath = ParseDate((string)e.Attribute("dateOfDeath"))
            }).ToList();
        }

        private static IList<RegisteredProvider> LoadProviders()
        {
            return Load("providers.xml").Root.Elements("provider").Select(e => new RegisteredProvider
            {
                Hpii = (string)e.Attribute("hpii"),
                RegistrationId = (string)e.Attribute("registrationId"),
                Status = (string)e.Attribute("status"),
                Resolved = (bool?)e.Attribute("resolved") ?? false,
                FamilyName = (string)e.Attribute("familyName"),
                GivenNames = ((string)e.Attribute("givenNames") ?? string.Empty).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries),
                DateOfBirth = ParseDate((string)e.Attribute("dateOfBirth")).Value,
                Sex = (string)e.Attribute("sex"),
                StreetNumber = (string)e.Attribute("streetNumber"),
                StreetName = (string)e.Attribute("streetName"),
                Suburb = (string)e.Attribute("suburb"),
                State = (string)e.Attribute("state"),
                Postcode = (string)e.Attribute("postcode")
            }).ToList();
        }

        private static XDocument Load(string fileName)
        {
            using (Stream stream = typeof(HiRegistry).Assembly.GetManifestResourceStream("Torvirix.Data." + fileName))
            {
                if (stream == null)
                {
                    throw new HiServiceUnavailableException("The HI registry data file " + fileName + " is missing from the assembly.");
                }
                return XDocument.Load(stream);
            }
        }

        private static DateTime? ParseDate(string value)
        {
            return string.IsNullOrEmpty(value) ? (DateTime?)null : DateTime.ParseExact(value, "yyyy-MM-dd", CultureInfo.InvariantCulture);
        }
    }
}
