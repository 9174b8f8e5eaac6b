/*
 * Holds one campaign stage definition keyed by StageID: its group, chapter and stage numbering,
 * the tracks and AI car group it uses, entry requirements, clear conditions, and the coin, box,
 * EXP and icon rewards. A row reaches it either through the 42-argument constructor or through
 * GetInstance, which hands out an empty object that OnSetData then fills from a query row. Every
 * setter is private, so values change only through those two paths.
 */
using System;

namespace MyData.Data
{
    public class RV3_CampaignModeTable : ASingleKeyData
    {
        /// <summary>
        /// Used by GetInstance; until OnSetData runs, every int and float is 0 and every enum holds
        /// its zero value.
        /// </summary>
        public RV3_CampaignModeTable() { }

        /// <summary>
        /// Arguments are positional and most are int, so swapping two neighbours such as
        /// ClearRewardCoinSecond and ClearRewardCoinFirst still compiles and quietly exchanges the
        /// values; call sites must keep this declared order.
        /// </summary>
        public RV3_CampaignModeTable
        (
            int StageID,
            eCampaignModeType CampaignModeType,
            int GroupNum,
            int ChapterNum,
            int StageNum,
            int TrackIDSpeed,
            int TrackIDItem,
            int AICarGroupSetting,
            int TrackStringID,
            int TrackDifficulty,
            int EnterLevel,
            float EnterRC,
            int EnterBattery,
            eStageType StageType,
            eCharName BossImage,
            int LapCount,
            eStageClearType StageClearBaseType,
            float StageClearBaseValue,
            eStageClearSubType StageClearSubType1,
            int StageClearSubValue1,
            eStageClearSubType StageClearSubType2,
            int StageClearSubValue2,
            int ClearRewardCoinFail,
            int ClearRewardCoinSuccess,
            int ClearRewardCoinThird,
            int ClearRewardCoinSecond,
            int ClearRewardCoinFirst,
            int ClearRewardCoinSub1,
            int ClearRewardCoinSub2,
            int ClearRewardFirstBaseBox,
            int ClearRewardRetryBaseBox,
            int ClearRewardBonusBox,
            int ClearRewardEXP,
            int ClearRewardFirstIcon1,
            int ClearRewardFirstIcon2,
            int ClearRewardFirstIcon3,
            int ClearRewardRetryIcon1,
            int ClearRewardRetryIcon2,
            int ClearRewardRetryIcon3,
            int ClearOpenQuest,
            eRaceType DefaultRaceSelect,
            eTrackType TrackType
        )
        {
            // Each argument is copied to the property of the same name with no range or enum
            // checks, so any value given is kept as is.
            this.StageID = StageID;
            this.CampaignModeType = CampaignModeType;
            this.GroupNum = GroupNum;
            this.ChapterNum = ChapterNum;
            this.StageNum = StageNum;
            this.TrackIDSpeed = TrackIDSpeed;
            this.TrackIDItem = TrackIDItem;
            this.AICarGroupSetting = AICarGroupSetting;
            this.TrackStringID = TrackStringID;
            this.TrackDifficulty = TrackDifficulty;
            this.EnterLevel = EnterLevel;
            this.EnterRC = EnterRC;
            this.EnterBattery = EnterBattery;
            this.StageType = StageType;
            this.BossImage = BossImage;
            this.LapCount = LapCount;
            this.StageClearBaseType = StageClearBaseType;
            this.StageClearBaseValue = StageClearBaseValue;
            this.StageClearSubType1 = StageClearSubType1;
            this.StageClearSubValue1 = StageClearSubValue1;
            this.StageClearSubType2 = StageClearSubType2;
            this.StageClearSubValue2 = StageClearSubValue2;
            this.ClearRewardCoinFail = ClearRewardCoinFail;
            this.ClearRewardCoinSuccess = ClearRewardCoinSuccess;
            this.ClearRewardCoinThird = ClearRewardCoinThird;
            this.ClearRewardCoinSecond = ClearRewardCoinSecond;
            this.ClearRewardCoinFirst = ClearRewardCoinFirst;
            this.ClearRewardCoinSub1 = ClearRewardCoinSub1;
            this.ClearRewardCoinSub2 = ClearRewardCoinSub2;
            this.ClearRewardFirstBaseBox = ClearRewardFirstBaseBox;
            this.ClearRewardRetryBaseBox = ClearRewardRetryBaseBox;
            this.ClearRewardBonusBox = ClearRewardBonusBox;
            this.ClearRewardEXP = ClearRewardEXP;
            this.ClearRewardFirstIcon1 = ClearRewardFirstIcon1;
            this.ClearRewardFirstIcon2 = ClearRewardFirstIcon2;
            this.ClearRewardFirstIcon3 = ClearRewardFirstIcon3;
            this.ClearRewardRetryIcon1 = ClearRewardRetryIcon1;
            this.ClearRewardRetryIcon2 = ClearRewardRetryIcon2;
            this.ClearRewardRetryIcon3 = ClearRewardRetryIcon3;
            this.ClearOpenQuest = ClearOpenQuest;
            this.DefaultRaceSelect = DefaultRaceSelect;
            this.TrackType = TrackType;
        }

        /// <summary>
        /// GetKey1Type takes the key's type from this property.
        /// </summary>
        public int StageID { get; private set; }
        public eCampaignModeType CampaignModeType { get; private set; }
        public int GroupNum { get; private set; }
        public int ChapterNum { get; private set; }
        public int StageNum { get; private set; }
        public int TrackIDSpeed { get; private set; }
        public int TrackIDItem { get; private set; }
        public int AICarGroupSetting { get; private set; }
        public int TrackStringID { get; private set; }
        public int TrackDifficulty { get; private set; }
        public int EnterLevel { get; private set; }
        /// <summary>
        /// EnterRC is the only entry requirement stored as a float; EnterLevel and EnterBattery are
        /// whole numbers.
        /// </summary>
        public float EnterRC { get; private set; }
        public int EnterBattery { get; private set; }
        public eStageType StageType { get; private set; }
        public eCharName BossImage { get; private set; }
        public int LapCount { get; private set; }
        public eStageClearType StageClearBaseType { get; private set; }
        /// <summary>
        /// The base clear condition pairs an eStageClearType with a float value, while each of the
        /// two sub-conditions below pairs an eStageClearSubType with an int value; type and value
        /// go together as pair 1 and pair 2.
        /// </summary>
        public float StageClearBaseValue { get; private set; }
        public eStageClearSubType StageClearSubType1 { get; private set; }
        public int StageClearSubValue1 { get; private set; }
        public eStageClearSubType StageClearSubType2 { get; private set; }
        public int StageClearSubValue2 { get; private set; }
        /// <summary>
        /// Coins come as seven separate amounts, the Fail, Success, Third, Second and First columns
        /// plus one for each of the two sub-conditions; nothing in this class combines them.
        /// </summary>
        public int ClearRewardCoinFail { get; private set; }
        public int ClearRewardCoinSuccess { get; private set; }
        public int ClearRewardCoinThird { get; private set; }
        public int ClearRewardCoinSecond { get; private set; }
        public int ClearRewardCoinFirst { get; private set; }
        public int ClearRewardCoinSub1 { get; private set; }
        public int ClearRewardCoinSub2 { get; private set; }
        /// <summary>
        /// Boxes come as FirstBaseBox, RetryBaseBox and BonusBox, and the icon columns below follow
        /// the same First and Retry split, three each.
        /// </summary>
        public int ClearRewardFirstBaseBox { get; private set; }
        public int ClearRewardRetryBaseBox { get; private set; }
        public int ClearRewardBonusBox { get; private set; }
        public int ClearRewardEXP { get; private set; }
        public int ClearRewardFirstIcon1 { get; private set; }
        public int ClearRewardFirstIcon2 { get; private set; }
        public int ClearRewardFirstIcon3 { get; private set; }
        public int ClearRewardRetryIcon1 { get; private set; }
        public int ClearRewardRetryIcon2 { get; private set; }
        public int ClearRewardRetryIcon3 { get; private set; }
        public int ClearOpenQuest { get; private set; }
        public eRaceType DefaultRaceSelect { get; private set; }
        public eTrackType TrackType { get; private set; }

        /// <summary>
        /// Each column is fetched by a name identical to its property, so a column renamed in the
        /// table must be renamed in its string here too; the reads follow the constructor's order
        /// but do not depend on it.
        /// </summary>
        protected override void OnSetData(SQLiteQuery _query)
        {
            StageID = _query.GetInteger("StageID");
            // Enum columns are stored as integers and cast without validation, so a number outside
            // eCampaignModeType's members is kept as that raw value.
            CampaignModeType = (eCampaignModeType)_query.GetInteger("CampaignModeType");
            GroupNum = _query.GetInteger("GroupNum");
            ChapterNum = _query.GetInteger("ChapterNum");
            StageNum = _query.GetInteger("StageNum");
            TrackIDSpeed = _query.GetInteger("TrackIDSpeed");
            TrackIDItem = _query.GetInteger("TrackIDItem");
            AICarGroupSetting = _query.GetInteger("AICarGroupSetting");
            TrackStringID = _query.GetInteger("TrackStringID");
            TrackDifficulty = _query.GetInteger("TrackDifficulty");
            EnterLevel = _query.GetInteger("EnterLevel");
            // Float columns are read as double and narrowed, so a stored 0.1 becomes
            // 0.100000001490116 as a float.
            EnterRC = (float)_query.GetDouble("EnterRC");
            EnterBattery = _query.GetInteger("EnterBattery");
            StageType = (eStageType)_query.GetInteger("StageType");
            // BossImage is typed as eCharName, so this column holds a character enum number rather
            // than an image path.
            BossImage = (eCharName)_query.GetInteger("BossImage");
            LapCount = _query.GetInteger("LapCount");
            StageClearBaseType = (eStageClearType)_query.GetInteger("StageClearBaseType");
            StageClearBaseValue = (float)_query.GetDouble("StageClearBaseValue");
            // Sub type and sub value are read in pairs, 1 then 2; mixing the type of one pair with
            // the value of the other would still compile.
            StageClearSubType1 = (eStageClearSubType)_query.GetInteger("StageClearSubType1");
            StageClearSubValue1 = _query.GetInteger("StageClearSubValue1");
            StageClearSubType2 = (eStageClearSubType)_query.GetInteger("StageClearSubType2");
            StageClearSubValue2 = _query.GetInteger("StageClearSubValue2");
            ClearRewardCoinFail = _query.GetInteger("ClearRewardCoinFail");
            ClearRewardCoinSuccess = _query.GetInteger("ClearRewardCoinSuccess");
            ClearRewardCoinThird = _query.GetInteger("ClearRewardCoinThird");
            ClearRewardCoinSecond = _query.GetInteger("ClearRewardCoinSecond");
            ClearRewardCoinFirst = _query.GetInteger("ClearRewardCoinFirst");
            ClearRewardCoinSub1 = _query.GetInteger("ClearRewardCoinSub1");
            ClearRewardCoinSub2 = _query.GetInteger("ClearRewardCoinSub2");
            ClearRewardFirstBaseBox = _query.GetInteger("ClearRewardFirstBaseBox");
            ClearRewardRetryBaseBox = _query.GetInteger("ClearRewardRetryBaseBox");
            ClearRewardBonusBox = _query.GetInteger("ClearRewardBonusBox");
            ClearRewardEXP = _query.GetInteger("ClearRewardEXP");
            ClearRewardFirstIcon1 = _query.GetInteger("ClearRewardFirstIcon1");
            ClearRewardFirstIcon2 = _query.GetInteger("ClearRewardFirstIcon2");
            ClearRewardFirstIcon3 = _query.GetInteger("ClearRewardFirstIcon3");
            ClearRewardRetryIcon1 = _query.GetInteger("ClearRewardRetryIcon1");
            ClearRewardRetryIcon2 = _query.GetInteger("ClearRewardRetryIcon2");
            ClearRewardRetryIcon3 = _query.GetInteger("ClearRewardRetryIcon3");
            ClearOpenQuest = _query.GetInteger("ClearOpenQuest");
            DefaultRaceSelect = (eRaceType)_query.GetInteger("DefaultRaceSelect");
            TrackType = (eTrackType)_query.GetInteger("TrackType");
        }

        /// <summary>
        /// Static factory returning an empty row typed as the base AData, for callers that fill it
        /// through OnSetData.
        /// </summary>
        public static AData GetInstance()
        {
            return new RV3_CampaignModeTable();
        }

        public override Type GetKey1Type()
        {
            // StageID is an int, so the result is always typeof(int), even on an instance whose
            // StageID is still 0.
            return StageID.GetType();
        }
    }
}
