/*
 * Fills a friend-info panel from a Friend record: level, country, VIP, campaign and limit progress
 * bars, three WGP rank rows, car name, race count, and the car icon loaded through BundleMgr. If
 * IsReceiveInfoData is false, nothing is touched and the widgets keep their previous values.
 */
using UnityEngine;
using Revolt3;
using Revolt3.UI;
using Data = MyData.Data;
using UISystem.UserInfo;
using UISystem.MyInfo;

namespace UISystem.Lobby
{
	public class uUserInfoItem : MonoBehaviour
	{
		[SerializeField] uLevel		level_;
		[SerializeField] uCountry	country_;
		[SerializeField] uVipSet	vipSet_;
		[SerializeField] uRaceGraph campaignProgress_;
		[SerializeField] uRaceGraph limitProgress_;
		[SerializeField] uRaceModeInfo WGP_D;
		[SerializeField] uRaceModeInfo WGP_C;
		[SerializeField] uRaceModeInfo WGP_B;
		[SerializeField] UILabel	labName_;
		[SerializeField] UILabel	labCount_;
		[SerializeField] MyUITexture carIcon_;

		public void Set(Revolt3.User.Data.Friend _Data)
		{
			if(!_Data.IsReceiveInfoData) return;

			level_.Set(_Data.Level, _Data.exp);
			country_.Set(_Data.DescInfo_.country);
			vipSet_.Set(_Data.vip_level);

			// Overall stages reached equal the chapters before the current one times StageCount,
			// plus the current stage. For example, chapter 3, stage 4 with StageCount 10 gives 24.
			// Negative results are clamped to 0.
			float l_totalChapterProgress = (_Data.Info.ProgressChapterNum - 1) * Constants.GlobalWeight_INT.StageCount + _Data.Info.ProgressStageNum;
			if(l_totalChapterProgress < 0.0f) l_totalChapterProgress = 0.0f;
			string l_strChapter =  string.Format(Constants.STR.Progress_Chapter, _Data.Info.ProgressChapterNum, _Data.Info.ProgressStageNum);
			// The divisor is every stage of every campaign chapter. With 5 chapters of 10 stages,
			// progress 24 fills the bar to 24/50 = 0.48.
			float l_totalChapterCount = Constants.GlobalWeight_INT.CampaignChapterCount * Constants.GlobalWeight_INT.StageCount;
			campaignProgress_.Set(l_strChapter, l_totalChapterProgress / l_totalChapterCount);

			string l_strLimit = string.Format(Constants.STR.Progress_Limit, _Data.Info._nowLimitCount.ToString("0"));
			limitProgress_.Set(l_strLimit, _Data.Info._nowLimitCount/_Data.Info._totalLimitCount);

			// Each row gets its rank class plus the friend's three values for that class.
			WGP_D.Set(Data.eCarRankType.D, _Data.drank1, _Data.drank2, _Data.drank3);
			WGP_C.Set(Data.eCarRankType.C, _Data.crank1, _Data.crank2, _Data.crank3);
			WGP_B.Set(Data.eCarRankType.B, _Data.brank1, _Data.brank2, _Data.brank3);


			labName_.text = _Data.Info.CarBodyName;
			string l_Count = string.Format(Constants.STR.TotalCount, _Data.Info.maxQty);
			labCount_.text = Constants.STR.Race_Count+" : "+l_Count;


			BundleMgr.Ins.LoadCarIcon(carIcon_, _Data.Info.CarBodyIcon, null, true);
		}
	}
}
