/*
 * States 0 to 2, with Error set apart as -1.
 */
namespace BribeVan.Core
{
	public enum UsbConnectionStatus
	{
		MassStorage,
		ActiveSync,
		Detached,
		Error = -1
	}
}
