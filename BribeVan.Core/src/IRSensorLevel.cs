/*
 * Sensor levels 0 to 4 held as uint, with None as zero.
 */
namespace BribeVan.Core
{
	public enum IRSensorLevel : uint
	{
		None,
		High,
		Medium,
		Low,
		Max
	}
}
