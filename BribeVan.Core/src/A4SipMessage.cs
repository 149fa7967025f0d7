/*
 * Codes returned by SipHelper.GetA4SipMessage, numbered 1 through 3.
 */
namespace BribeVan.Core
{
	public enum A4SipMessage : uint
	{
		ClearAll = 1u,
		Select,
		ClipboardAlter
	}
}
