/*
 * Status, change and severity enums shared across the contracts. DataContractSerializer writes
 * these by member name, so renaming a member changes the wire format. Each enum starts at None = 0
 * except ChangeType.
 */
namespace HIPS.P2P.Service.Contract.Common
{
    using System.Runtime.Serialization;

    [DataContract(Namespace = "http://contracts.example/2014/03")]
    public enum ChangeType
    {
        [EnumMember]
        Add = 1,
        [EnumMember]
        Modify,
        [EnumMember]
        Deactivate,
    }

    /// <summary>
    /// Implicit values run from None = 0 to Removed = 8.
    /// </summary>
    [DataContract(Namespace = "http://contracts.example/2014/03")]
    public enum InboundMessageStatus
    {
        [EnumMember]
        None = 0,
        [EnumMember]
        Received,
        [EnumMember]
        Unacknowledged,
        [EnumMember]
        Unpublished,
        [EnumMember]
        Published,
        [EnumMember]
        Retrieved,
        [EnumMember]
        Failed,
        [EnumMember]
        Expired,
        [EnumMember]
        Removed,
    }

    [DataContract(Namespace = "http://contracts.example/2014/03")]
    public enum MessageLevel
    {
        [EnumMember]
        None = 0,
        [EnumMember]
        Information,
        [EnumMember]
        Warning,
        [EnumMember]
        Error,
    }

    [DataContract(Namespace = "http://contracts.example/2014/03")]
    public enum OutboundMessageStatus
    {
        [EnumMember]
        None = 0,
        [EnumMember]
        Undelivered,
        [EnumMember]
        Delivered,
        [EnumMember]
        Responded,
        [EnumMember]
        Acknowledged,
        [EnumMember]
        Failed,
        [EnumMember]
        Expired,
        [EnumMember]
        Removed,
        [EnumMember]
        Retried,
        [EnumMember]
        UndeliveredExpired,
        [EnumMember]
        ExceedRetryCount,
    }

    [DataContract(Namespace = "http://contracts.example/2014/03")]
    public enum ResponseStatus
    {
        [EnumMember]
        None = 0,
        [EnumMember]
        OK,
        [EnumMember]
        Warning,
    }

    [DataContract(Namespace = "http://contracts.example/2014/03")]
    public enum TransportResponseClass
    {
        [EnumMember]
        None = 0,
        [EnumMember]
        Success,
        [EnumMember]
        Information,
        [EnumMember]
        Warning,
        [EnumMember]
        Error,
    }

    /// <summary>
    /// Delivered is 2 in this enum, while Delivered in OutboundMessageStatus is also 2 but Expired
    /// differs: here it is 3, there it is 6. Convert between the two by name, not by number.
    /// </summary>
    [DataContract(Namespace = "http://contracts.example/2014/03")]
    public enum TransportResponseStatus
    {
        [EnumMember]
        None = 0,
        [EnumMember]
        Undelivered,
        [EnumMember]
        Delivered,
        [EnumMember]
        Expired,
        [EnumMember]
        Aborted,
        /// <summary>
        /// The explicit 20 leaves a gap after Aborted = 4, so numbers 5 through 19 map to no member
        /// and fail serialization if cast into this type.
        /// </summary>
        [EnumMember]
        Received = 20,
    }
}
