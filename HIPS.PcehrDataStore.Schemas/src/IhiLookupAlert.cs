using System;
using System.Runtime.Serialization;
using HIPS.Base.Schemas;
using HIPS.Base.Schemas.Enumerators;

namespace HIPS.PcehrDataStore.Schemas
{
    /// <summary>
    /// An alert raised by an IHI lookup for a patient, with the request and response that raised it.
    /// </summary>
    [Serializable]
    [KnownType(typeof(IhiLookupAlert))]
    [DataContract]
    public class IhiLookupAlert : BaseSchema
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="IhiLookupAlert"/> class.
        /// </summary>
        public IhiLookupAlert()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="IhiLookupAlert"/> class for one alert.
        /// </summary>
        /// <param name="patientMasterId">The patient the alert is about.</param>
        /// <param name="message">The alert text.</param>
        /// <param name="request">The lookup request XML.</param>
        /// <param name="response">The lookup response XML.</param>
        public IhiLookupAlert(int patientMasterId, string message, string request, string response)
        {
            PatientMasterId = patientMasterId;
            Message = message;
            Request = request;
            Response = response;
        }

        /// <summary>
        /// Only wraps the base Id, so both stay in step; the database generates the key.
        /// </summary>
        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.PrimaryKey)]
        public int? IhiLookupAlertId { get { return Id; } set { Id = value; } }

        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public int PatientMasterId { get; set; }

        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public string Message { get; set; }

        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public string Request { get; set; }

        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public string Response { get; set; }
    }
}
