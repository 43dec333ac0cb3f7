namespace HIPS.ServiceContracts.Common
{
    /// <summary>
    /// Constant values shared by the HIPS service contracts.
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// The XML namespaces of the contracts. They are part of the wire contract; changing one
        /// breaks existing clients.
        /// </summary>
        public static class ServiceContracts
        {
            /// <summary>
            /// The namespace of the types shared by all services.
            /// </summary>
            public const string Namespace = "http://torvirix.hips/2014/03";

            /// <summary>
            /// The CDA service.
            /// </summary>
            public static class Cda
            {
                /// <summary>
                /// The namespace of the CDA service and its messages.
                /// </summary>
                public const string Namespace = "http://torvirix.hips/2014/03/cda";
            }

            /// <summary>
            /// The acknowledgement service.
            /// </summary>
            public static class Ack
            {
                /// <summary>
                /// The namespace of the acknowledgement service and its messages.
                /// </summary>
                public const string Namespace = "http://torvirix.hips/2014/03/ack";
            }

            /// <summary>
            /// The PCEHR service (version 2).
            /// </summary>
            public static class Pcehr
            {
                /// <summary>
                /// The namespace of the PCEHR service and its messages.
                /// </summary>
                public const string Namespace = "http://torvirix.hips/2014/03/pcehr";
            }

            /// <summary>
            /// The patient service (version 2).
            /// </summary>
            public static class Patient
            {
                /// <summary>
                /// The namespace of the patient service and its messages.
                /// </summary>
                public const string Namespace = "http://torvirix.hips/2014/03/patient";
            }

            /// <summary>
            /// The HPI-I service (version 2).
            /// </summary>
            public static class Hpii
            {
                /// <summary>
                /// The namespace of the HPI-I service.
                /// </summary>
                public const string Namespace = "http://torvirix.hips/2014/03/hpii";
            }
        }
    }
}
