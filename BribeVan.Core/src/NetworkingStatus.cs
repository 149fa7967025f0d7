/*
 * Connection kinds numbered from 1, so zero has no name.
 */
namespace BribeVan.Core
{
	public enum NetworkingStatus
	{
		None = 1,
		Wifi,
		UsbCable,
		EdgeProxy,
		Edge
	}
}
