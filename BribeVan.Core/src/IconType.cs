namespace BribeVan.Core
{
	/// <summary>
	/// Icon shown on a button of a dialog notification (DefaultIconType, CustomIcontype).
	/// </summary>
	public enum IconType : uint
	{
		IT_PhoneNormal = 0,
		IT_CallOut = 1,
	}
}
