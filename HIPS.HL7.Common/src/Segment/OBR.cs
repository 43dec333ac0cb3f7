using HIPS.HL7.Common.DataStructure;

namespace HIPS.HL7.Common.Segment
{
    /// <summary>
    /// OBR, observation request: one test or examination of a result message and who asked for and
    /// reported it.
    /// </summary>
    public class OBR : HL7Segment
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="OBR"/> class.
        /// </summary>
        internal OBR()
        {
        }

        /// <summary>
        /// Gets the placer order number (OBR-2).
        /// </summary>
        public EI PlacerOrderNumber
        {
            get { return GetStructure<EI>(2); }
        }

        /// <summary>
        /// Gets the filler order number (OBR-3).
        /// </summary>
        public EI FillerOrderNumber
        {
            get { return GetStructure<EI>(3); }
        }

        /// <summary>
        /// Gets the universal service ID (OBR-4), the test or examination.
        /// </summary>
        public CE UniversalServiceID
        {
            get { return GetStructure<CE>(4); }
        }

        /// <summary>
        /// Gets the observation date/time (OBR-7).
        /// </summary>
        public TS ObservationDateTime
        {
            get { return GetStructure<TS>(7); }
        }

        /// <summary>
        /// Gets the ordering provider (OBR-16, its first repetition).
        /// </summary>
        public XCN OrderingProvider
        {
            get { return GetStructure<XCN>(16); }
        }

        /// <summary>
        /// Gets filler field 1 (OBR-20).
        /// </summary>
        public string FillerField1
        {
            get { return GetString(20); }
        }

        /// <summary>
        /// Gets the results report/status change date/times (OBR-22).
        /// </summary>
        public TS[] ResultsRptStatusChngDateTime
        {
            get { return GetRepeating<TS>(22); }
        }

        /// <summary>
        /// Gets the diagnostic service section ID (OBR-24), for example HM or CT.
        /// </summary>
        public string DiagnosticServSectID
        {
            get { return GetString(24); }
        }

        /// <summary>
        /// Gets the result status (OBR-25), for example P, C or F.
        /// </summary>
        public string ResultStatus
        {
            get { return GetString(25); }
        }

        /// <summary>
        /// Gets the principal result interpreter (OBR-32).
        /// </summary>
        public NDL PrincipalResultInterpreter
        {
            get { return GetStructure<NDL>(32); }
        }
    }
}
