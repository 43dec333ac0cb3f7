/*
 * Left-pads a medical record number with zeros to nine characters; longer values are unchanged.
 */
namespace HIPS.CommonBusinessLogic.HL7
{
	public static class MrnPadding
	{
		private const char MRN_PADDING_CHARACTER = '0';
		private const int MRN_PADDING_LENGTH = 9;

		public static string Pad(string mrn)
		{
			return mrn.PadLeft(MRN_PADDING_LENGTH, MRN_PADDING_CHARACTER);
		}
	}
}
