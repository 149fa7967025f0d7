/*
 * SIP modes passed as uint; None is returned when the mode query fails.
 */
namespace BribeVan.Core
{
	public enum SipMode : uint
	{
		Keep,
		GEL_PY,
		GEL_Letter,
		Mail_Letter,
		Web_Letter,
		Address_123,
		Address_Letter,
		Search_Letter,
		GEL_English,
		Digit,
		DigitEx,
		None = 524287u
	}
}
