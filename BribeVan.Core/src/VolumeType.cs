/*
 * Volume kinds 0 to 3, with Unknown as the zero default.
 */
namespace BribeVan.Core
{
	public enum VolumeType
	{
		Unknown,
		Speaker,
		HeadPhone,
		Receive
	}
}
