/*
 * Defines reward records built from server result data, and a lottery reward set whose three
 * entries are parsed from fixed JSON keys.
 */
using UnityEngine;
using System.Collections.Generic;
using Boomlagoon.JSON;
using Revolt3.Race;
using Revolt3.User;
using Revolt3.Library;
using UISystem;

namespace Revolt3.Mode
{
	public class ResultReward
	{
		public eResultRewardType RewardType;
		public MyData.Data.eRewardType Type;
		public int Value;
		public int Index;
		public MyData.Data.eStageClearSubType SubType;

		/// <summary>
		/// Type and SubType are converted from enum names with Enum.Parse, which throws if the enum
		/// has no member with that name. SubType defaults to the name "None".
		/// </summary>
		public ResultReward( eResultRewardType _RewardType, string _Type, int _Value, int _Index = 0, string _SubType = "None" )
		{
			RewardType = _RewardType;
			Type      = (MyData.Data.eRewardType)System.Enum.Parse ( typeof(MyData.Data.eRewardType), _Type );
			Value     = _Value;
			Index     = _Index;
			SubType = (MyData.Data.eStageClearSubType)System.Enum.Parse( typeof(MyData.Data.eStageClearSubType), _SubType );
		}
	}

	public class ResultLotteryReward
	{
		public int Index;
		public int GroupNum;

        public List<ResultReward> Reward = new List<ResultReward>();
		public ResultLotteryReward()
		{
		}

		/// <summary>
		/// Reward is cleared first, so repeated calls never pile up entries. Without an "rndbox"
		/// object the list stays empty, while Index and GroupNum keep their previous values.
		/// </summary>
		public void FromJsonObject ( JSONObject json )
		{
			Reward.Clear (); 

			if( json.ContainsKey( "rndbox" ) ) 
			{
				JSONObject data = json.GetObject( "rndbox" );
				Index    = (int)data.GetNumber( "id" );
				GroupNum = (int)data.GetNumber( "groupNum" );

				// 룰렛 보상은 3개의 보상으로 고정
				ResultReward Reward1 = new ResultReward( eResultRewardType.Lottery, data.GetString( "RewardType1" ), (int)data.GetNumber( "RewardValue1" ), (int)data.GetNumber( "RewardID1" ) );
				Reward.Add( Reward1 );

				ResultReward Reward2 = new ResultReward( eResultRewardType.Lottery, data.GetString( "RewardType2" ), (int)data.GetNumber( "RewardValue2" ), (int)data.GetNumber( "RewardID2" ) );
				Reward.Add( Reward2 );

				ResultReward Reward3 = new ResultReward( eResultRewardType.Lottery, data.GetString( "RewardType3" ), (int)data.GetNumber( "RewardValue3" ), (int)data.GetNumber( "RewardID3" ) );
				Reward.Add( Reward3 );
			} 
		}
	}
}
