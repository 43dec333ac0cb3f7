/*
 * Describes one imaging examination: service time, coded name, modality and overall status, a list
 * of anatomical sites and a string for image location. The constructor fills the coded members
 * with empty CodedType objects and the site list with an empty list, so AnatomicalSiteDetails
 * entries can be appended straight away.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace HIPS.ServiceContracts.Common.DTO.Views
{
    [DataContract(Namespace = "http://torvirix.hips/2014/03")]
    public class ImagingExaminationResult
    {
        public ImagingExaminationResult()
        {
            ExaminationResultName = new CodedType();
            Modality = new CodedType();
            AnatomicalSiteDetails = new List<AnatomicalSiteDetails>();
            OverallTestResultStatus = new CodedType();
        }

        /// <summary>
        /// Reads DateTime.MinValue until set, as a value type cannot be null.
        /// </summary>
        [DataMember]
        public DateTime ImagingServiceDateTime { get; set; }

        [DataMember]
        public CodedType ExaminationResultName { get; set; }

        [DataMember]
        public CodedType Modality { get; set; }

        [DataMember]
        public List<AnatomicalSiteDetails> AnatomicalSiteDetails { get; set; }

        [DataMember]
        public CodedType OverallTestResultStatus { get; set; }

        [DataMember]
        public string ImageLocationInformation { get; set; }
    }
}
