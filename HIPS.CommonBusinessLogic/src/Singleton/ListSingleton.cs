using System;
using System.Collections.Generic;
using HIPS.PcehrDataStore.DataAccess;
using HIPS.PcehrDataStore.Schemas;

namespace HIPS.CommonBusinessLogic.Singleton
{
    /// <summary>
    /// The reference lists of the data store (address types, code systems, countries, document
    /// types and formats, organisations, hospitals and their codes, sexes, states, titles and
    /// suffixes), each read from the data store the first time it is asked for and then kept.
    /// </summary>
    public sealed class ListSingleton
    {
        /// <summary>
        /// The one instance.
        /// </summary>
        private static readonly ListSingleton instance = new ListSingleton();

        /// <summary>
        /// Guards the lists.
        /// </summary>
        private readonly object syncRoot = new object();

        private List<AddressType> addressTypes;
        private List<CodeSystem> codeSystems;
        private List<Country> countries;
        private List<DocumentFormat> documentFormats;
        private List<DocumentType> documentTypes;
        private List<HealthProviderOrganisation> healthProviderOrganisations;
        private List<HospitalCode> hospitalCodes;
        private List<Sex> sexes;
        private List<State> states;
        private List<Suffix> suffixes;
        private List<Title> titles;

        /// <summary>
        /// Prevents a default instance of the <see cref="ListSingleton"/> class from being created.
        /// </summary>
        private ListSingleton()
        {
        }

        /// <summary>
        /// Gets the one instance.
        /// </summary>
        public static ListSingleton Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// Gets the types of address.
        /// </summary>
        public List<AddressType> AllAddressTypes
        {
            get { return Load(ref addressTypes, () => new AddressTypeDl().GetAll()); }
        }

        /// <summary>
        /// Gets the code systems.
        /// </summary>
        public List<CodeSystem> AllCodeSystems
        {
            get { return Load(ref codeSystems, () => new CodeSystemDl().GetAll()); }
        }

        /// <summary>
        /// Gets the countries.
        /// </summary>
        public List<Country> AllCountries
        {
            get { return Load(ref countries, () => new CountryDl().GetAll()); }
        }

        /// <summary>
        /// Gets the document formats.
        /// </summary>
        public List<DocumentFormat> AllDocumentFormats
        {
            get { return Load(ref documentFormats, () => new DocumentFormatDl().GetAll()); }
        }

        /// <summary>
        /// Gets the document types.
        /// </summary>
        public List<DocumentType> AllDocumentTypes
        {
            get { return Load(ref documentTypes, () => new DocumentTypeDl().GetAll()); }
        }

        /// <summary>
        /// Gets the health provider organisations.
        /// </summary>
        public List<HealthProviderOrganisation> AllHealthProviderOrganisations
        {
            get { return Load(ref healthProviderOrganisations, () => new HealthProviderOrganisationDl().GetAll()); }
        }

        /// <summary>
        /// Gets the codes of every hospital.
        /// </summary>
        public List<HospitalCode> AllHospitalCodes
        {
            get { return Load(ref hospitalCodes, () => new HospitalCodeDl().GetAll(null)); }
        }

        /// <summary>
        /// Gets the hospitals (those that <see cref="HospitalSingleton"/> keeps).
        /// </summary>
        public List<Hospital> AllHospitals
        {
            get { return HospitalSingleton.Value.Hospitals; }
        }

        /// <summary>
        /// Gets the sexes.
        /// </summary>
        public List<Sex> AllSexes
        {
            get { return Load(ref sexes, () => new SexDl().GetAll()); }
        }

        /// <summary>
        /// Gets the Australian states and territories.
        /// </summary>
        public List<State> AllStates
        {
            get { return Load(ref states, () => new StateDl().GetAll()); }
        }

        /// <summary>
        /// Gets the suffixes of names.
        /// </summary>
        public List<Suffix> AllSuffixes
        {
            get { return Load(ref suffixes, () => new SuffixDl().GetAll()); }
        }

        /// <summary>
        /// Gets the titles of names.
        /// </summary>
        public List<Title> AllTitles
        {
            get { return Load(ref titles, () => new TitleDl().GetAll()); }
        }

        /// <summary>
        /// Reads a list the first time it is asked for, and again while it is empty (a failed read
        /// gives an empty list).
        /// </summary>
        private List<T> Load<T>(ref List<T> list, Func<List<T>> read)
        {
            lock (syncRoot)
            {
                if (list == null || list.Count == 0)
                {
                    list = read();
                }

                return list;
            }
        }
    }
}
