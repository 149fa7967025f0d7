/*
 * Application kinds numbered 1 to 5, so zero has no name.
 */
namespace BribeVan.Core
{
	public enum GprsAppType
	{
		MMS = 1,
		IE,
		Email,
		Force,
		Default
	}
}
