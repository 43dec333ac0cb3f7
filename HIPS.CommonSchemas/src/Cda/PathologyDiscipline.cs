namespace HIPS.CommonSchemas.Cda
{
    /// <summary>
    /// The discipline (diagnostic service section) of a pathology test, named by its HL7 code as
    /// given in the result message; each name is matched against the code of a diagnostic service.
    /// </summary>
    public enum PathologyDiscipline
    {
        /// <summary>
        /// Blood gases.
        /// </summary>
        BG,

        /// <summary>
        /// Blood bank.
        /// </summary>
        BLB,

        /// <summary>
        /// Cytogenetics.
        /// </summary>
        CG,

        /// <summary>
        /// Chemistry.
        /// </summary>
        CH,

        /// <summary>
        /// Cytopathology.
        /// </summary>
        CP,

        /// <summary>
        /// Genetics.
        /// </summary>
        GE,

        /// <summary>
        /// Haematology.
        /// </summary>
        HM,

        /// <summary>
        /// Immunology.
        /// </summary>
        IMM,

        /// <summary>
        /// Laboratory, when no more specific section is given.
        /// </summary>
        LAB,

        /// <summary>
        /// Microbiology.
        /// </summary>
        MB,

        /// <summary>
        /// Mycobacteriology.
        /// </summary>
        MCB,

        /// <summary>
        /// Mycology.
        /// </summary>
        MYC,

        /// <summary>
        /// Outside laboratory.
        /// </summary>
        OSL,

        /// <summary>
        /// Other.
        /// </summary>
        OTH,

        /// <summary>
        /// Pathology (gross and histopathology).
        /// </summary>
        PAT,

        /// <summary>
        /// Surgical pathology.
        /// </summary>
        SP,

        /// <summary>
        /// Serology.
        /// </summary>
        SR,

        /// <summary>
        /// Toxicology.
        /// </summary>
        TX,

        /// <summary>
        /// Urinalysis.
        /// </summary>
        URN,

        /// <summary>
        /// Virology.
        /// </summary>
        VR
    }
}
