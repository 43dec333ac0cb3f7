/*
 * Holds one setting as an id, a description and a string value.
 */
namespace HIPS.P2P.Common.Model
{
    public partial class Setting : ModelBase
    {
        public int SettingId { get; set; }
        public string Description { get; set; }
        public string Value { get; set; }
    }
}
