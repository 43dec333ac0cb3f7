using System.Collections.Generic;
using HIPS.HL7.Common.Segment;
using HIPS.HL7.Common.SegmentGroup;

namespace HIPS.HL7.Common.Message
{
    /// <summary>
    /// A result (ORU) message, such as a pathology or diagnostic imaging report: a patient and the
    /// observation requests with their results.
    /// </summary>
    public class HL7GenericPathMessage : HL7Message
    {
        /// <summary>
        /// Gets the patient identification (PID).
        /// </summary>
        public PID PatientIdentification
        {
            get { return First<PID>(); }
        }

        /// <summary>
        /// Gets the patient result groups in the order of the message: each PID segment starts
        /// one, and each OBR segment after it starts an observation group that takes the OBX
        /// segments following it. Other segments (ORC, NTE, PV1, ...) belong to no group.
        /// </summary>
        public OrderGroup[] Order
        {
            get
            {
                var orders = new List<OrderGroup>();
                OrderGroup order = null;
                ObservationGroup observation = null;
                foreach (var segment in Segments)
                {
                    if (segment is PID)
                    {
                        order = new OrderGroup();
                        orders.Add(order);
                        observation = null;
                    }
                    else if (segment is OBR)
                    {
                        if (order == null)
                        {
                            order = new OrderGroup();
                            orders.Add(order);
                        }

                        observation = new ObservationGroup((OBR)segment);
                        order.Add(observation);
                    }
                    else if (segment is OBX && observation != null)
                    {
                        observation.Add((OBX)segment);
                    }
                }

                return orders.ToArray();
            }
        }

        /// <summary>
        /// Checks that the message identifies a patient and has an observation request.
        /// </summary>
        internal override void CheckStructure()
        {
            Require<PID>("PID");
            Require<OBR>("OBR");
        }
    }
}
