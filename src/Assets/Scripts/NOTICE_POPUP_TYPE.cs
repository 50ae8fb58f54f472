// Kinds of notice popup, as UIMN.NoticePopupOpen's int order.
public static class NOTICE_POPUP_TYPE
{
	/// <summary>
	/// Passed as the first, int argument of UIMN.NoticePopupOpen.
	/// </summary>
	public const int TYPE_0 = 0;
}
