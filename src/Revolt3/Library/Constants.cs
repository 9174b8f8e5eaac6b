namespace Revolt3.Library.Constants
{
	public static class System
	{
		/// <summary> Indexes of RaceInfo.SubRecord; the same numbers as MyData.Data.eStageClearSubType. </summary>
		public enum BonusMissionType
		{
			NONE,
			JUMP,
			DRIFT,
			NEARMISS,
			PERFECT,
			NITRO,
			MAX,
		}
	}
}
