using System;
using System.Runtime.Serialization;
using HIPS.Base.Schemas;

namespace HIPS.CommonSchemas.Hi
{
    /// <summary>
    /// An entry of the HI Service code list of level types (kinds of floor or level of a building),
    /// by code and description, for choices shown to users.
    /// </summary>
    [Serializable]
    [DataContract]
    public class HiLevelType : BaseCodeListSchema
    {
    }
}
