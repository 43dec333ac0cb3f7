using System;
using System.Runtime.Serialization;
using HIPS.Base.Schemas.Enumerators;

namespace HIPS.Base.Schemas
{
    /// <summary>
    /// Base of the rows of a reference list: a row with a description to show.
    /// </summary>
    [Serializable]
    [DataContract]
    public abstract class BaseListSchema : BaseSchema
    {
        /// <summary>
        /// Gets or sets the text shown for the entry.
        /// </summary>
        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.Data)]
        public string Description { get; set; }
    }
}
