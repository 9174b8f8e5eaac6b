namespace UISystem
{
	public enum eCautionButtonType
	{
		YES_NO,
		CONFIRM_CANCLE,
	}

	public enum eLoadingBarType
	{
		LOAD,
		DOWNLOAD,
	}
}

namespace UISystem.Shop
{
	public enum eSaleType
	{
		None,
		Discount,
		More,
	}
}

namespace UISystem.Friend
{
	// (int) is uPopupFriend's tab slot: 0 friends, 1 search.
	public enum eTAB
	{
		Friend,
		Search,
	}
}
