// Stand-in for the Torvirix vendor library (CDA): diagnostic services (pathology disciplines and
// imaging modalities), coded with the HL7 v2 diagnostic service section table (0074).
namespace Torvirix.VendorLibrary.CDA.Common.Enums
{
    /// <summary>
    /// A diagnostic service section; the Code is the HL7 diagnostic service section ID.
    /// </summary>
    public enum DiagnosticService
    {
        /// <summary>AU.</summary>
        [Name(Code = "AU", Name = "Audiology")]
        Audiology,

        /// <summary>BG.</summary>
        [Name(Code = "BG", Name = "Blood Gases")]
        BloodGases,

        /// <summary>BLB.</summary>
        [Name(Code = "BLB", Name = "Blood Bank")]
        BloodBank,

        /// <summary>CH.</summary>
        [Name(Code = "CH", Name = "Chemistry")]
        Chemistry,

        /// <summary>CP.</summary>
        [Name(Code = "CP", Name = "Cytopathology")]
        Cytopathology,

        /// <summary>CT.</summary>
        [Name(Code = "CT", Name = "CAT Scan")]
        CATScan,

        /// <summary>CTH.</summary>
        [Name(Code = "CTH", Name = "Cardiac Catheterization")]
        CardiacCatheterization,

        /// <summary>CUS.</summary>
        [Name(Code = "CUS", Name = "Cardiac Ultrasound")]
        CardiacUltrasound,

        /// <summary>EC.</summary>
        [Name(Code = "EC", Name = "Electrocardiac")]
        Electrocardiac,

        /// <summary>EN.</summary>
        [Name(Code = "EN", Name = "Electroneuro")]
        Electroneuro,

        /// <summary>HM.</summary>
        [Name(Code = "HM", Name = "Haematology")]
        Haematology,

        /// <summary>IMM.</summary>
        [Name(Code = "IMM", Name = "Immunology")]
        Immunology,

        /// <summary>LAB.</summary>
        [Name(Code = "LAB", Name = "Laboratory")]
        Laboratory,

        /// <summary>MB.</summary>
        [Name(Code = "MB", Name = "Microbiology")]
        Microbiology,

        /// <summary>MCB.</summary>
        [Name(Code = "MCB", Name = "Mycobacteriology")]
        Mycobacteriology,

        /// <summary>MYC.</summary>
        [Name(Code = "MYC", Name = "Mycology")]
        Mycology,

        /// <summary>NMR.</summary>
        [Name(Code = "NMR", Name = "Nuclear Magnetic Resonance")]
        NuclearMagneticResonance,

        /// <summary>NMS.</summary>
        [Name(Code = "NMS", Name = "Nuclear Medicine Scan")]
        NuclearMedicineScan,

        /// <summary>OUS.</summary>
        [Name(Code = "OUS", Name = "OB Ultrasound")]
        OBUltrasound,

        /// <summary>OSL.</summary>
        [Name(Code = "OSL", Name = "Outside Lab")]
        OutsideLab,

        /// <summary>OTH: a pathology discipline with no code of its own.</summary>
        [Name(Code = "OTH", Name = "Other")]
        PathologyOther,

        /// <summary>PF.</summary>
        [Name(Code = "PF", Name = "Pulmonary Function")]
        PulmonaryFunction,

        /// <summary>RAD.</summary>
        [Name(Code = "RAD", Name = "Radiology")]
        Radiology,

        /// <summary>RUS.</summary>
        [Name(Code = "RUS", Name = "Radiology Ultrasound")]
        RadiologyUltrasound,

        /// <summary>RX.</summary>
        [Name(Code = "RX", Name = "Radiograph")]
        Radiograph,

        /// <summary>SP.</summary>
        [Name(Code = "SP", Name = "Surgical Pathology")]
        SurgicalPathology,

        /// <summary>SR.</summary>
        [Name(Code = "SR", Name = "Serology")]
        Serology,

        /// <summary>TX.</summary>
        [Name(Code = "TX", Name = "Toxicology")]
        Toxicology,

        /// <summary>VR.</summary>
        [Name(Code = "VR", Name = "Virology")]
        Virology,

        /// <summary>VUS.</summary>
        [Name(Code = "VUS", Name = "Vascular Ultrasound")]
        VascularUltrasound,

        /// <summary>XRC.</summary>
        [Name(Code = "XRC", Name = "Cineradiograph")]
        Cineradiograph
    }
}
