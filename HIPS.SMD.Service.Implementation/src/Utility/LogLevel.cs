/*
 * Bit-flag log levels; each threshold adds its level to all more severe ones.
 */
namespace HIPS.SMD.Service.Implementation.Utility
{
	public enum LogLevel
	{
		None = 0,
		Error = 1,
		Warning = 2,
		Verbose = 4,
		ErrorThreshold = Error,
		WarningThreshold = Error + Warning,
		VerboseThreshold = Error + Warning + Verbose
	}
}
