using System;
using System.Runtime.Serialization;
using HIPS.Base.Schemas;

namespace HIPS.CommonSchemas.Hi
{
    /// <summary>
    /// An entry of the HI Service code list of street types, by code and description, for choices
    /// shown to users.
    /// </summary>
    [Serializable]
    [DataContract]
    public class HiStreetType : BaseCodeListSchema
    {
    }
}
