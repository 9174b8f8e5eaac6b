/*
 * Static helpers for the game. They start asset loads as BundleMgr coroutines run on GameManager,
 * and fetch more-games data from the server into the user data. They also look up DataManager
 * tables for per-race WGP points, WGP rewards by car class and rank, and trial cars, check whether
 * the current main UI is a lobby screen, and shuffle integer lists.
 */
using AssetBundles;
using UnityEngine;
using Boomlagoon.JSON;
using Revolt3;
using UISystem;
using MyData.Data;
using Revolt3.UI.Ranking;
using System.Collections.Generic;

/// <summary>
/// Revolt3 게임에서 사용되는 유틸 함수 모음.
/// </summary>
public class RV3Tools
{
	#region Public Method
	/// <summary>
	/// Always returns null; the loaded object reaches the caller only through onLoaded, from the
	/// coroutine started on GameManager.
	/// </summary>
	public static Object LoadAssetAsync( string _path, DelegateObject onLoaded, System.Type _type )
	{
		GameManager.Instance.StartCoroutine( BundleMgr.Ins.LoadAssetAsync( _path, onLoaded, _type ) );
		return null;
	}

	public static Object LoadAssetAsync( string assetBundleName, string assetName, DelegateObject onLoaded, System.Type _type )
	{
		GameManager.Instance.StartCoroutine( BundleMgr.Ins.LoadAssetAsync( assetBundleName, assetName, onLoaded, _type ) );
		return null;
	}

	/// <summary>
	/// [Revolt3] 서버로부터 더 많은 게임 정보(유저가 좋아할만한 다른 게임 정보) 요청.
	/// </summary>
	public static void ReqMoreGamesInfo( DelegateDefault onFinish )
	{
		// On success the JSON is stored through FromJsonObjectMoreGames before onFinish runs. On
		// any other result an error popup opens and onFinish is not called.
		NetworkManager.Instance.RequestMoreGameInfo( ( NetworkManager.HttpResult _err, JSONObject _json ) =>
		{
            if ( _err == NetworkManager.HttpResult.Success )
			{
				GameManager.Instance.UserData.FromJsonObjectMoreGames( _json );

				if ( onFinish != null )
				{
					onFinish();
				}
			}
			else
			{
				UIManager.OpenErrorPopup( _err, null );
			}
		} );
	}
	#endregion

	#region Revolt3 Tools
	/// <summary>
	/// 1회 레이싱 WGP 포인트 테이블 값.
	/// </summary>
	/// <returns>The point per race.</returns>
	public static int WGPPointPerRace()
	{
		return DataManager.GetRV3_GlobalWeightTable_INT( ( int )ENUM_GWT.WGP_POINT_PER_RACE ).Value;
	}

	public static RV3_WGPRewardTable GetRV3_WGPReward( eTAB_TYPE _carType, int _rank )
	{
		eCarRankType carRank = eCarRankType.None;

		// Tab types other than D, C and B leave carRank as None, so only rows whose RankType is
		// None can match them.
		switch ( _carType )
		{
		case eTAB_TYPE.D_CLASS:
			carRank = eCarRankType.D;
			break;

		case eTAB_TYPE.C_CLASS:
			carRank = eCarRankType.C;
			break;

		case eTAB_TYPE.B_CLASS:
			carRank = eCarRankType.B;
			break;
		}

		RV3_WGPRewardTable[] rtWGPRewards = DataManager.GetRV3_WGPRewardTables();

		foreach ( RV3_WGPRewardTable tableData in rtWGPRewards )
		{
			// RankStart and RankEnd are both inclusive, and the first matching row wins; rank 3
			// matches a row spanning 1 to 3. Null means no row covers the rank.
			if ( ( tableData.RankType == carRank ) && ( _rank >= tableData.RankStart ) && ( _rank <= tableData.RankEnd ) )
			{
				return tableData;
			}
		}

		return null;
	}

	public static bool IsInLobby()
	{
		eMainUI curUI = UIManager.Instance.GetCurMainUIType();

		return ( curUI == eMainUI.MU_LOBBY ) ||
			   ( curUI == eMainUI.MU_UPGRADE ) ||
			   ( curUI == eMainUI.MU_CUSTOMIZE ) ||
			   ( curUI == eMainUI.MU_SHOWROOM ) ||
			   ( curUI == eMainUI.MU_SHOWROOM_TRIAL );
	}

	/// <summary>
	/// Empties _src in place: each pass moves one random remaining element to result. The caller's
	/// list ends with zero items, and result holds the same values in random order.
	/// </summary>
	public static List<int> Shuffle( List<int> _src )
	{
		List<int> result = new List<int>();

		while ( _src.Count > 0 )
		{
			// Integer Random.Range excludes its upper bound, so the index stays within 0 to
			// Count-1.
			int randomInex = Random.Range( 0, _src.Count );
			result.Add( _src[ randomInex ] );
			_src.RemoveAt( randomInex );
		}

		return result;
	}

	public static RV3_TrialRaceTable GetTrialCarOrderOf( int order = 1 )
	{
		RV3_TrialRaceTable[] trialCars = DataManager.GetRV3_TrialRaceTables();

		foreach ( RV3_TrialRaceTable data in trialCars )
		{
			// Compares order against CarEnable and returns the first trial row with that value, or
			// null if no row has it.
			if ( data.CarEnable == order )
			{
				return data;
			}
		}

		return null;
	}
	#endregion
}
