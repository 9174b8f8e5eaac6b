namespace Revolt3.UI.Ranking
{
	// (int) is sent to the server; Top's tab index is (int) - 1.
	public enum eTAB_TYPE
	{
		None,
		B_CLASS,
		C_CLASS,
		D_CLASS,
		Multi,
	}

	// (int) is sent to the server; Top's sub-tab index is (int) - 1.
	public enum eRANK_TYPE
	{
		Today = 1,
		Season,
		Top,
	}

	public enum eUI_Mode
	{
		NONE,
		WGP_SEASON,
		WGP_TODAY,
	}
}
