using System;
using System.Runtime.Serialization;
using HIPS.Base.Schemas.Enumerators;

namespace HIPS.Base.Schemas
{
    /// <summary>
    /// Base of the rows of a code list: a reference list entry that also has a code, which is what
    /// messages and callers match on.
    /// </summary>
    [Serializable]
    [DataContract]
    public abstract class BaseCodeListSchema : BaseListSchema
    {
        /// <summary>
        /// Gets or sets the code of the entry.
        /// </summary>
        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.Data)]
        public string Code { get; set; }
    }
}
