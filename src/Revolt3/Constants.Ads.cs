namespace Revolt3
{
	public static partial class Constants
	{
		/// <summary> Ad zone names. </summary>
		public static class AdsString
		{
			/// <summary> Unity Ads' zone of rewarded videos (its default zone id). </summary>
			public const string UnityAds_RewardVideoZone = "rewardedVideoZone";
		}
	}
}
