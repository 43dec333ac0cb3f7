using System;
using System.Collections.Generic;
using HIPS.CommonSchemas;
using HIPS.CommonSchemas.PatientIdentifier;
using Torvirix.VendorLibrary.PCEHR;

namespace HIPS.PcehrSchemas.Views
{
    /// <summary>
    /// Lists the documents on a patient's PCEHR.
    /// </summary>
    public interface IProvideDocumentList
    {
        /// <summary>
        /// Lists every document on the patient's PCEHR.
        /// </summary>
        /// <param name="patientIdentifier">The patient.</param>
        /// <param name="user">The user on whose behalf the list is read.</param>
        /// <returns>The documents found.</returns>
        DocumentListResponse<PatientIdentifierBase> GetDocumentList(PatientIdentifierBase patientIdentifier, UserDetails user);

        /// <summary>
        /// Lists the documents created, and whose service started, within the given times; a
        /// null time puts no bound.
        /// </summary>
        /// <param name="patientIdentifier">The patient.</param>
        /// <param name="user">The user on whose behalf the list is read.</param>
        /// <param name="creationTimeStart">The earliest creation time.</param>
        /// <param name="creationTimeEnd">The latest creation time.</param>
        /// <param name="serviceTimeStart">The earliest service start time.</param>
        /// <param name="serviceTimeEnd">The latest service start time.</param>
        /// <returns>The documents found.</returns>
        DocumentListResponse<PatientIdentifierBase> GetDocumentList(PatientIdentifierBase patientIdentifier, UserDetails user, DateTime? creationTimeStart, DateTime? creationTimeEnd, DateTime? serviceTimeStart, DateTime? serviceTimeEnd);

        /// <summary>
        /// Lists the documents with one of the given statuses, created and whose service started
        /// within the given times; a null time puts no bound.
        /// </summary>
        /// <param name="patientIdentifier">The patient.</param>
        /// <param name="user">The user on whose behalf the list is read.</param>
        /// <param name="documentStatus">The statuses; null for any status.</param>
        /// <param name="creationTimeStart">The earliest creation time.</param>
        /// <param name="creationTimeEnd">The latest creation time.</param>
        /// <param name="serviceTimeStart">The earliest service start time.</param>
        /// <param name="serviceTimeEnd">The latest service start time.</param>
        /// <returns>The documents found.</returns>
        DocumentListResponse<PatientIdentifierBase> GetDocumentList(PatientIdentifierBase patientIdentifier, UserDetails user, IList<DocumentStatus> documentStatus, DateTime? creationTimeStart, DateTime? creationTimeEnd, DateTime? serviceTimeStart, DateTime? serviceTimeEnd);

        /// <summary>
        /// Lists the documents that match the query.
        /// </summary>
        /// <param name="patientIdentifier">The patient.</param>
        /// <param name="user">The user on whose behalf the list is read.</param>
        /// <param name="docQuery">The filters of the search.</param>
        /// <returns>The documents found.</returns>
        DocumentListResponse<PatientIdentifierBase> GetDocumentList(PatientIdentifierBase patientIdentifier, UserDetails user, DocumentQuery docQuery);

        /// <summary>
        /// Lists the documents that are approved (current).
        /// </summary>
        /// <param name="patientIdentifier">The patient.</param>
        /// <param name="user">The user on whose behalf the list is read.</param>
        /// <returns>The documents found.</returns>
        DocumentListResponse<PatientIdentifierBase> GetDocumentListActive(PatientIdentifierBase patientIdentifier, UserDetails user);

        /// <summary>
        /// Lists the approved (current) documents created, and whose service started, within the
        /// given times; a null time puts no bound.
        /// </summary>
        /// <param name="patientIdentifier">The patient.</param>
        /// <param name="user">The user on whose behalf the list is read.</param>
        /// <param name="creationTimeStart">The earliest creation time.</param>
        /// <param name="creationTimeEnd">The latest creation time.</param>
        /// <param name="serviceTimeStart">The earliest service start time.</param>
        /// <param name="serviceTimeEnd">The latest service start time.</param>
        /// <returns>The documents found.</returns>
        DocumentListResponse<PatientIdentifierBase> GetDocumentListActive(PatientIdentifierBase patientIdentifier, UserDetails user, DateTime? creationTimeStart, DateTime? creationTimeEnd, DateTime? serviceTimeStart, DateTime? serviceTimeEnd);
    }
}
