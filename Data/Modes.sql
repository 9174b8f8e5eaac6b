-- Game data: modes, resources, economy, progression, scenario and global weights.
-- Columns in each class's OnSetData order; enums as their integer values (src/MyData/Data/Enums.cs, src/Revolt3/Enums.cs).
-- String ids 15001.. are listed in the string tables; scenario talk texts are in Data/String/RV3_(Tutorial)ScenarioTable_<EN|KR>.txt.

-- RV3_GlobalWeightTable_INT: ID, Desc, Value, Description (ids in Constants.GlobalWeight_INT; 0 = ENUM_GWT.WGP_POINT_PER_RACE)
INSERT INTO RV3_GlobalWeightTable_INT VALUES(0, 'WGP_POINT_PER_RACE', 10, 'WGP points per race played (RV3Tools.WGPPointPerRace reads id (int)ENUM_GWT.WGP_POINT_PER_RACE = 0)');
INSERT INTO RV3_GlobalWeightTable_INT VALUES(1, 'AccountCreateBonus', 100, 'Gems for binding a Dorsaren account (uFreeMsg, uSocial)');
INSERT INTO RV3_GlobalWeightTable_INT VALUES(2, 'CampaignChapterCount', 2, 'Campaign chapters (chapter select pages; progress bars divide by it)');
INSERT INTO RV3_GlobalWeightTable_INT VALUES(3, 'FreeCoinAD_Max', 5, 'Free-coin video ads a day');
INSERT INTO RV3_GlobalWeightTable_INT VALUES(4, 'FreeCoinReward', 500, 'Coins per free-coin video');
INSERT INTO RV3_GlobalWeightTable_INT VALUES(5, 'FreeGemAD_Max', 3, 'Free-gem video ads a day');
INSERT INTO RV3_GlobalWeightTable_INT VALUES(6, 'FreeGemReward', 5, 'Gems per free-gem video');
INSERT INTO RV3_GlobalWeightTable_INT VALUES(7, 'LimitRecharge', 50, 'Gem price of a limit-stage retry recharge');
INSERT INTO RV3_GlobalWeightTable_INT VALUES(8, 'MailSaveMax', 30, 'Days a mail is kept');
INSERT INTO RV3_GlobalWeightTable_INT VALUES(9, 'PartsMaxLevel', 5, 'Steps per part (the car step tables have 5 steps)');
INSERT INTO RV3_GlobalWeightTable_INT VALUES(10, 'SecondLotteryCost', 10, 'Gem price of the 2nd potential-reward pick');
INSERT INTO RV3_GlobalWeightTable_INT VALUES(11, 'StageCount', 3, 'Stages per campaign chapter');
INSERT INTO RV3_GlobalWeightTable_INT VALUES(12, 'ThirdLotteryCost', 20, 'Gem price of the 3rd potential-reward pick');
INSERT INTO RV3_GlobalWeightTable_INT VALUES(13, 'VipMaxLevel', 9, 'Highest VIP level (RV3_VIPTable has 0..9)');
INSERT INTO RV3_GlobalWeightTable_INT VALUES(14, 'NewAccountItemSet', 12, 'RV3_ItemSET id of the welcome gift a new account starts with (the game server reads it)');

-- RV3_GlobalWeightTable_REAL: ID, Desc, Value, Description (ids in Constants.GlobalWeight_REAL)
INSERT INTO RV3_GlobalWeightTable_REAL VALUES(1, 'AIItemUseDelay', 1.0, 'Seconds an AI waits before using a picked item');
INSERT INTO RV3_GlobalWeightTable_REAL VALUES(2, 'AccelerationMax_', 60.0, 'Car info bar: acceleration at full bar');
INSERT INTO RV3_GlobalWeightTable_REAL VALUES(3, 'AccelerationMin_', 0.0, 'Car info bar: acceleration at empty bar');
INSERT INTO RV3_GlobalWeightTable_REAL VALUES(4, 'AutoFlipTime', 1.0, 'Seconds upside down before the pad flips the car');
INSERT INTO RV3_GlobalWeightTable_REAL VALUES(5, 'BuggyMass', 1200.0, 'Rigidbody mass of a buggy');
INSERT INTO RV3_GlobalWeightTable_REAL VALUES(6, 'CenterOfMassY', -0.3, 'Centre of mass offset (x1.5 for monsters)');
INSERT INTO RV3_GlobalWeightTable_REAL VALUES(7, 'FilpSpeedLimit_', 5.0, 'Below this speed a crashed car is flipped back');
INSERT INTO RV3_GlobalWeightTable_REAL VALUES(8, 'FlipRetryCheckTime_', 2.0, 'Seconds before another flip check');
INSERT INTO RV3_GlobalWeightTable_REAL VALUES(9, 'HandlingMax_', 60.0, 'Car info bar: handling at full bar');
INSERT INTO RV3_GlobalWeightTable_REAL VALUES(10, 'HandlingMin_', 0.0, 'Car info bar: handling at empty bar');
INSERT INTO RV3_GlobalWeightTable_REAL VALUES(11, 'MonsterMass', 1500.0, 'Rigidbody mass of a monster truck');
INSERT INTO RV3_GlobalWeightTable_REAL VALUES(12, 'NearMissTimeFlag', 1.0, 'Seconds a near miss stays armed');
INSERT INTO RV3_GlobalWeightTable_REAL VALUES(13, 'NitroChargeDirftSpeed_', 20.0, 'Speed step of the drift nitro charge (divisor, > 0)');
INSERT INTO RV3_GlobalWeightTable_REAL VALUES(14, 'NitroChargeDirftTime_', 0.5, 'Time step of the drift nitro charge (divisor, > 0)');
INSERT INTO RV3_GlobalWeightTable_REAL VALUES(15, 'NitroChargeJumpSpeed_', 20.0, 'Speed step of the jump nitro charge (divisor, > 0)');
INSERT INTO RV3_GlobalWeightTable_REAL VALUES(16, 'NitroChargeJumpTime_', 0.2, 'Time step of the jump nitro charge (divisor, > 0)');
INSERT INTO RV3_GlobalWeightTable_REAL VALUES(17, 'NitroChargeNearMissCoolTime_', 1.0, 'Seconds between near-miss charges');
INSERT INTO RV3_GlobalWeightTable_REAL VALUES(18, 'NitroChargeNearMissSpeed_', 20.0, 'Speed step of the near-miss nitro charge (divisor, > 0)');
INSERT INTO RV3_GlobalWeightTable_REAL VALUES(19, 'NitroChargePerfectRaceCapacityRatio_', 2000.0, 'Perfect-race charge in 1/10000 of the capacity (20%)');
INSERT INTO RV3_GlobalWeightTable_REAL VALUES(20, 'NitroMax_', 30.0, 'Car info bar: nitro at full bar');
INSERT INTO RV3_GlobalWeightTable_REAL VALUES(21, 'NitroMin_', 0.0, 'Car info bar: nitro at empty bar');
INSERT INTO RV3_GlobalWeightTable_REAL VALUES(22, 'OnroadMass', 1000.0, 'Rigidbody mass of an onroad car');
INSERT INTO RV3_GlobalWeightTable_REAL VALUES(23, 'RaceAssistanceAngleRate', 0.5, 'Steering assistance: max corner steering');
INSERT INTO RV3_GlobalWeightTable_REAL VALUES(24, 'RaceAssistanceDelayTime', 0.5, 'Steering assistance: seconds after input');
INSERT INTO RV3_GlobalWeightTable_REAL VALUES(25, 'RaceSignViewTime', 3.0, 'Seconds a race sign (lap, wrong way) stays');
INSERT INTO RV3_GlobalWeightTable_REAL VALUES(26, 'RaceUIMaxAngle', 45.0, 'Speed-tilt of the race HUD at max speed (degrees)');
INSERT INTO RV3_GlobalWeightTable_REAL VALUES(27, 'RaceUIMaxAngleSpeed', 300.0, 'Speed of the HUD max tilt');
INSERT INTO RV3_GlobalWeightTable_REAL VALUES(28, 'RaceUIMinAngleSpeed', 10.0, 'Speed where the HUD starts to tilt');
INSERT INTO RV3_GlobalWeightTable_REAL VALUES(29, 'RaceUI_Buggy_X', 540.0, 'Side HUD x for a buggy');
INSERT INTO RV3_GlobalWeightTable_REAL VALUES(30, 'RaceUI_Buggy_Y', -240.0, 'Side HUD y for a buggy');
INSERT INTO RV3_GlobalWeightTable_REAL VALUES(31, 'RaceUI_Monster_X', 520.0, 'Side HUD x for a monster');
INSERT INTO RV3_GlobalWeightTable_REAL VALUES(32, 'RaceUI_Monster_Y', -230.0, 'Side HUD y for a monster');
INSERT INTO RV3_GlobalWeightTable_REAL VALUES(33, 'RaceUI_OnRoad_X', 560.0, 'Side HUD x for an onroad car');
INSERT INTO RV3_GlobalWeightTable_REAL VALUES(34, 'RaceUI_OnRoad_Y', -250.0, 'Side HUD y for an onroad car');
INSERT INTO RV3_GlobalWeightTable_REAL VALUES(35, 'ReturnToCenterSpeed', 5.0, 'Steering return-to-centre rate');
INSERT INTO RV3_GlobalWeightTable_REAL VALUES(36, 'SlidingControlMaxPixel', 100.0, 'Slide control: full steer distance at 1280 px width');
INSERT INTO RV3_GlobalWeightTable_REAL VALUES(37, 'TiltMaxAngle', 35.0, 'Tilt control: full steer angle');
INSERT INTO RV3_GlobalWeightTable_REAL VALUES(38, 'TiltMinAngle', 10.0, 'Tilt control: dead zone');
INSERT INTO RV3_GlobalWeightTable_REAL VALUES(39, 'TopSpeedMax_', 100.0, 'Car info bar: top speed at full bar');
INSERT INTO RV3_GlobalWeightTable_REAL VALUES(40, 'TopSpeedMin_', 0.0, 'Car info bar: top speed at empty bar');
INSERT INTO RV3_GlobalWeightTable_REAL VALUES(41, 'TurnSkidSpeed_', 10.0, 'Above this speed a hard turn spins/skids');
INSERT INTO RV3_GlobalWeightTable_REAL VALUES(42, 'WheelControlMaxAngleReal', 90.0, 'Wheel control: wheel angle for full steer');
INSERT INTO RV3_GlobalWeightTable_REAL VALUES(43, 'WheelControlMaxAngleView', 90.0, 'Wheel control: max turn of the HUD wheel');
INSERT INTO RV3_GlobalWeightTable_REAL VALUES(44, 'WheelMaxAngle', 45.0, 'Max steer angle of the wheel colliders');

-- RV3_LanguageTable: ID ((int)SystemLanguage), Alpha2 (eLanguageType), LanguageName
INSERT INTO RV3_LanguageTable VALUES(10, 0, 'English');
INSERT INTO RV3_LanguageTable VALUES(23, 1, '한국어');

-- RV3_NationTable: ID (eNationType), NationName
INSERT INTO RV3_NationTable VALUES(6, 'Korea');
INSERT INTO RV3_NationTable VALUES(17, 'United States');
INSERT INTO RV3_NationTable VALUES(34, 'United Kingdom');
INSERT INTO RV3_NationTable VALUES(43, 'Japan');
INSERT INTO RV3_NationTable VALUES(8, 'Germany');
INSERT INTO RV3_NationTable VALUES(55, 'France');

-- RV3_FilterLanguage: ID, FilterLanguage (nicknames containing it are refused)
INSERT INTO RV3_FilterLanguage VALUES(1, 'admin');
INSERT INTO RV3_FilterLanguage VALUES(2, 'operator');
INSERT INTO RV3_FilterLanguage VALUES(3, '운영자');
INSERT INTO RV3_FilterLanguage VALUES(4, '관리자');
INSERT INTO RV3_FilterLanguage VALUES(5, 'dorsaren');

-- RV3_ADTable: ID, StringID, ImageName, RewardGem, MarketType, Code, NationGroup, QuitImage (more-games list)
INSERT INTO RV3_ADTable VALUES(1, 15001, 'ad_game_01', 10, 0, 'com.dorsaren.driftking', 0, 'UI/MoreGames/quit_01');
INSERT INTO RV3_ADTable VALUES(2, 15002, 'ad_game_02', 10, 0, 'com.dorsaren.puzzlecars', 0, 'UI/MoreGames/quit_02');

-- RV3_TipTable: ID, Desc, TipStringID (loading tooltips)
INSERT INTO RV3_TipTable VALUES(1, 'tip1', 15003);
INSERT INTO RV3_TipTable VALUES(2, 'tip2', 15004);
INSERT INTO RV3_TipTable VALUES(3, 'tip3', 15005);
INSERT INTO RV3_TipTable VALUES(4, 'tip4', 15006);
INSERT INTO RV3_TipTable VALUES(5, 'tip5', 15007);

-- RV3_ModeTable: ID ((int)eGameMode: 0 campaign, 2 WGP, 3 multi, 4 limit), Desc, ModeOpenLevel, ERType (eTicketType)
INSERT INTO RV3_ModeTable VALUES(0, 'Campaign', 1, 0);
INSERT INTO RV3_ModeTable VALUES(2, 'World Grand Prix', 5, 1);
INSERT INTO RV3_ModeTable VALUES(3, 'Multiplay', 7, 2);
INSERT INTO RV3_ModeTable VALUES(4, 'Limit', 3, 0);

-- RV3_EnterResourceTable: ERType, Desc, ERMaxCount, ERRechargeType (Charge), ERRechargeTime (minutes, > 0), ERRechargeCount, ERRechargeCostType, ERRechargeCostIndex, ERRechargeCostCount, BuyERRechargeCount
INSERT INTO RV3_EnterResourceTable VALUES(0, 'Battery', 30, 0, 6, 1, 2, 0, 10, 30);
INSERT INTO RV3_EnterResourceTable VALUES(1, 'Ticket', 5, 0, 30, 1, 2, 0, 5, 5);
INSERT INTO RV3_EnterResourceTable VALUES(2, 'Token', 5, 0, 20, 1, 2, 0, 5, 5);

-- RV3_VIPTable: VIPLevel (0..VipMaxLevel), Desc, VIPType, VIPStar, VIPNextExp, VIPTotalExp, BatteryMax, VIPLimitRetryCount, VIPLimitRechargeCount, VIPAutoUse, VIPAddTicket, VIPAddToken, PremiumDrawingOff, VIPDrawingOpen, VIPGuideTitle, VIPGuideDesc (perks split on a literal \n)
INSERT INTO RV3_VIPTable VALUES(0, 'VIP0', 0, 0, 10, 0, 30, 1, 1, 0, 5, 5, 0.0, 0, 15008, 15009);
INSERT INTO RV3_VIPTable VALUES(1, 'VIP1', 1, 1, 50, 10, 30, 1, 1, 0, 5, 5, 0.0, 0, 15010, 15009);
INSERT INTO RV3_VIPTable VALUES(2, 'VIP2', 1, 2, 100, 60, 32, 1, 1, 0, 6, 6, 0.0, 0, 15011, 15012);
INSERT INTO RV3_VIPTable VALUES(3, 'VIP3', 1, 3, 200, 160, 34, 2, 1, 1, 6, 6, 5.0, 0, 15013, 15014);
INSERT INTO RV3_VIPTable VALUES(4, 'VIP4', 2, 1, 400, 360, 36, 2, 2, 1, 7, 7, 5.0, 0, 15015, 15016);
INSERT INTO RV3_VIPTable VALUES(5, 'VIP5', 2, 2, 700, 760, 38, 2, 2, 1, 7, 7, 5.0, 1, 15017, 15018);
INSERT INTO RV3_VIPTable VALUES(6, 'VIP6', 2, 3, 1000, 1460, 40, 3, 2, 1, 8, 8, 10.0, 1, 15019, 15020);
INSERT INTO RV3_VIPTable VALUES(7, 'VIP7', 3, 1, 1500, 2460, 42, 3, 3, 1, 8, 8, 10.0, 1, 15021, 15022);
INSERT INTO RV3_VIPTable VALUES(8, 'VIP8', 3, 2, 2500, 3960, 45, 3, 3, 1, 9, 9, 15.0, 1, 15023, 15024);
INSERT INTO RV3_VIPTable VALUES(9, 'VIP9', 3, 3, 0, 6460, 50, 3, 3, 1, 9, 9, 20.0, 1, 15025, 15026);

-- RV3_UserLevelUpTable: ID (= Level), Desc, Level, NextEXP (exp within the level, > 0), TotalEXP (cumulative to the next level), RewardType, RewardValue, OpenChapter, OpenSystem, AddBattery, ClearOpenQuest
INSERT INTO RV3_UserLevelUpTable VALUES(1, 'Lv1', 1, 100, 100, 0, 0, 0, 0, 0, 0);
INSERT INTO RV3_UserLevelUpTable VALUES(2, 'Lv2', 2, 200, 300, 1, 1000, 0, 0, 5, 0);
INSERT INTO RV3_UserLevelUpTable VALUES(3, 'Lv3', 3, 300, 600, 1, 1500, 0, 1, 5, 0);
INSERT INTO RV3_UserLevelUpTable VALUES(4, 'Lv4', 4, 400, 1000, 1, 2000, 0, 0, 5, 0);
INSERT INTO RV3_UserLevelUpTable VALUES(5, 'Lv5', 5, 500, 1500, 2, 20, 2, 2, 5, 0);
INSERT INTO RV3_UserLevelUpTable VALUES(6, 'Lv6', 6, 600, 2100, 1, 3000, 0, 0, 5, 0);
INSERT INTO RV3_UserLevelUpTable VALUES(7, 'Lv7', 7, 700, 2800, 1, 3500, 0, 3, 5, 0);
INSERT INTO RV3_UserLevelUpTable VALUES(8, 'Lv8', 8, 800, 3600, 1, 4000, 0, 0, 5, 0);
INSERT INTO RV3_UserLevelUpTable VALUES(9, 'Lv9', 9, 900, 4500, 1, 4500, 0, 0, 5, 0);
INSERT INTO RV3_UserLevelUpTable VALUES(10, 'Lv10', 10, 1000, 5500, 2, 20, 0, 0, 5, 0);
INSERT INTO RV3_UserLevelUpTable VALUES(11, 'Lv11', 11, 1100, 6600, 1, 5500, 0, 0, 5, 0);
INSERT INTO RV3_UserLevelUpTable VALUES(12, 'Lv12', 12, 1200, 7800, 1, 6000, 0, 0, 5, 0);
INSERT INTO RV3_UserLevelUpTable VALUES(13, 'Lv13', 13, 1300, 9100, 1, 6500, 0, 0, 5, 0);
INSERT INTO RV3_UserLevelUpTable VALUES(14, 'Lv14', 14, 1400, 10500, 1, 7000, 0, 0, 5, 0);
INSERT INTO RV3_UserLevelUpTable VALUES(15, 'Lv15', 15, 1500, 12000, 2, 20, 0, 0, 5, 0);
INSERT INTO RV3_UserLevelUpTable VALUES(16, 'Lv16', 16, 1600, 13600, 1, 8000, 0, 0, 5, 0);
INSERT INTO RV3_UserLevelUpTable VALUES(17, 'Lv17', 17, 1700, 15300, 1, 8500, 0, 0, 5, 0);
INSERT INTO RV3_UserLevelUpTable VALUES(18, 'Lv18', 18, 1800, 17100, 1, 9000, 0, 0, 5, 0);
INSERT INTO RV3_UserLevelUpTable VALUES(19, 'Lv19', 19, 1900, 19000, 1, 9500, 0, 0, 5, 0);
INSERT INTO RV3_UserLevelUpTable VALUES(20, 'Lv20', 20, 2000, 21000, 2, 20, 0, 0, 5, 0);

-- RV3_CampaignModeTable: StageID (1 tutorial; chapter*10000+stage+100; limit 31001.., 32001..), CampaignModeType, GroupNum, ChapterNum, StageNum, TrackIDSpeed, TrackIDItem, AICarGroupSetting, TrackStringID, TrackDifficulty, EnterLevel, EnterRC, EnterBattery, StageType, BossImage, LapCount, StageClearBaseType, StageClearBaseValue, StageClearSubType1, StageClearSubValue1, StageClearSubType2, StageClearSubValue2, ClearRewardCoin{Fail,Success,Third,Second,First,Sub1,Sub2}, ClearReward{FirstBaseBox,RetryBaseBox,BonusBox,EXP}, ClearRewardFirstIcon1..3, ClearRewardRetryIcon1..3, ClearOpenQuest, DefaultRaceSelect (eRaceType: 1 item race, 2 speed race), TrackType
INSERT INTO RV3_CampaignModeTable VALUES(1, 0, 0, 0, 0, 1, 1, 3, 15027, 1, 1, 0.0, 0, 0, 0, 1, 0, 4.0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0);
INSERT INTO RV3_CampaignModeTable VALUES(10101, 0, 0, 1, 1, 1, 1, 1, 15027, 1, 1, 0.0, 5, 0, 0, 2, 0, 3.0, 1, 3, 2, 2, 20, 100, 100, 150, 200, 50, 50, 1, 1, 2, 30, 11001, 0, 12001, 11001, 0, 0, 0, 2, 0);
INSERT INTO RV3_CampaignModeTable VALUES(10102, 0, 0, 1, 2, 2, 2, 1, 15028, 1, 1, 0.0, 5, 0, 0, 2, 1, 1.0, 1, 3, 2, 2, 40, 200, 200, 300, 400, 100, 100, 1, 1, 2, 30, 12001, 0, 11001, 11001, 0, 0, 0, 1, 1);
INSERT INTO RV3_CampaignModeTable VALUES(10103, 0, 0, 1, 3, 1, 1, 2, 15027, 3, 1, 0.0, 8, 1, 3, 3, 2, 1.0, 5, 2, 4, 1, 60, 300, 300, 450, 600, 150, 150, 2, 1, 3, 60, 13001, 22001, 11002, 13001, 0, 11001, 0, 2, 0);
INSERT INTO RV3_CampaignModeTable VALUES(20101, 0, 0, 2, 1, 1, 1, 1, 15027, 2, 5, 150.0, 5, 0, 0, 2, 0, 3.0, 1, 3, 2, 2, 40, 200, 200, 300, 400, 100, 100, 1, 1, 2, 60, 11002, 0, 12002, 11002, 0, 0, 0, 2, 0);
INSERT INTO RV3_CampaignModeTable VALUES(20102, 0, 0, 2, 2, 2, 2, 1, 15028, 2, 5, 150.0, 5, 0, 0, 2, 1, 1.0, 1, 3, 2, 2, 80, 400, 400, 600, 800, 200, 200, 1, 1, 2, 60, 12002, 0, 11002, 11002, 0, 0, 0, 1, 1);
INSERT INTO RV3_CampaignModeTable VALUES(20103, 0, 0, 2, 3, 1, 1, 2, 15027, 4, 5, 150.0, 8, 1, 4, 3, 2, 1.0, 5, 2, 4, 1, 120, 600, 600, 900, 1200, 300, 300, 2, 1, 3, 120, 13002, 23001, 11002, 13002, 0, 11001, 0, 2, 0);
INSERT INTO RV3_CampaignModeTable VALUES(31001, 1, 1, 0, 1, 1, 1, 1, 15027, 1, 3, 0.0, 5, 0, 0, 2, 0, 3.0, 2, 2, 3, 1, 40, 200, 200, 300, 400, 100, 100, 1, 1, 2, 40, 11001, 0, 0, 11001, 0, 0, 0, 2, 0);
INSERT INTO RV3_CampaignModeTable VALUES(31002, 1, 1, 0, 2, 1, 1, 1, 15027, 1, 3, 0.0, 5, 0, 0, 2, 0, 3.0, 2, 2, 3, 1, 50, 250, 250, 375, 500, 125, 125, 1, 1, 2, 40, 12001, 0, 0, 12001, 0, 0, 0, 2, 0);
INSERT INTO RV3_CampaignModeTable VALUES(31003, 1, 1, 0, 3, 2, 2, 1, 15028, 1, 3, 0.0, 5, 0, 0, 2, 0, 3.0, 2, 2, 3, 1, 60, 300, 300, 450, 600, 150, 150, 1, 1, 2, 40, 13001, 0, 0, 13001, 0, 0, 0, 2, 1);
INSERT INTO RV3_CampaignModeTable VALUES(31004, 1, 1, 0, 4, 2, 2, 1, 15028, 2, 3, 0.0, 5, 0, 0, 2, 0, 3.0, 2, 2, 3, 1, 70, 350, 350, 525, 700, 175, 175, 1, 1, 2, 40, 14001, 0, 0, 14001, 0, 0, 0, 2, 1);
INSERT INTO RV3_CampaignModeTable VALUES(31005, 1, 1, 0, 5, 1, 1, 1, 15027, 2, 3, 0.0, 5, 0, 0, 2, 0, 3.0, 2, 2, 3, 1, 80, 400, 400, 600, 800, 200, 200, 1, 1, 2, 40, 15001, 0, 0, 15001, 0, 0, 0, 2, 0);
INSERT INTO RV3_CampaignModeTable VALUES(31006, 1, 1, 0, 6, 1, 1, 1, 15027, 2, 3, 0.0, 5, 0, 0, 2, 0, 3.0, 2, 2, 3, 1, 90, 450, 450, 675, 900, 225, 225, 1, 1, 2, 40, 11002, 0, 0, 11002, 0, 0, 0, 2, 0);
INSERT INTO RV3_CampaignModeTable VALUES(31007, 1, 1, 0, 7, 2, 2, 1, 15028, 3, 3, 0.0, 5, 0, 0, 2, 0, 3.0, 2, 2, 3, 1, 100, 500, 500, 750, 1000, 250, 250, 1, 1, 2, 40, 12002, 0, 0, 12002, 0, 0, 0, 2, 1);
INSERT INTO RV3_CampaignModeTable VALUES(31008, 1, 1, 0, 8, 2, 2, 1, 15028, 3, 3, 0.0, 5, 0, 0, 2, 0, 3.0, 2, 2, 3, 1, 110, 550, 550, 825, 1100, 275, 275, 1, 1, 2, 40, 13002, 0, 0, 13002, 0, 0, 0, 2, 1);
INSERT INTO RV3_CampaignModeTable VALUES(31009, 1, 1, 0, 9, 1, 1, 1, 15027, 3, 3, 0.0, 5, 0, 0, 2, 0, 3.0, 2, 2, 3, 1, 120, 600, 600, 900, 1200, 300, 300, 1, 1, 2, 40, 14002, 0, 0, 14002, 0, 0, 0, 2, 0);
INSERT INTO RV3_CampaignModeTable VALUES(31010, 1, 1, 0, 10, 1, 1, 2, 15027, 4, 3, 0.0, 5, 1, 0, 2, 1, 1.0, 2, 2, 3, 1, 130, 650, 650, 975, 1300, 325, 325, 1, 1, 2, 40, 22001, 0, 0, 15002, 0, 0, 0, 2, 0);
INSERT INTO RV3_CampaignModeTable VALUES(32001, 1, 2, 0, 1, 1, 1, 1, 15027, 1, 3, 0.0, 5, 0, 0, 2, 0, 3.0, 2, 2, 3, 1, 40, 200, 200, 300, 400, 100, 100, 1, 1, 2, 40, 11001, 0, 0, 11001, 0, 0, 0, 2, 0);
INSERT INTO RV3_CampaignModeTable VALUES(32002, 1, 2, 0, 2, 1, 1, 1, 15027, 1, 3, 0.0, 5, 0, 0, 2, 0, 3.0, 2, 2, 3, 1, 50, 250, 250, 375, 500, 125, 125, 1, 1, 2, 40, 12001, 0, 0, 12001, 0, 0, 0, 2, 0);
INSERT INTO RV3_CampaignModeTable VALUES(32003, 1, 2, 0, 3, 2, 2, 1, 15028, 1, 3, 0.0, 5, 0, 0, 2, 0, 3.0, 2, 2, 3, 1, 60, 300, 300, 450, 600, 150, 150, 1, 1, 2, 40, 13001, 0, 0, 13001, 0, 0, 0, 2, 1);
INSERT INTO RV3_CampaignModeTable VALUES(32004, 1, 2, 0, 4, 2, 2, 1, 15028, 2, 3, 0.0, 5, 0, 0, 2, 0, 3.0, 2, 2, 3, 1, 70, 350, 350, 525, 700, 175, 175, 1, 1, 2, 40, 14001, 0, 0, 14001, 0, 0, 0, 2, 1);
INSERT INTO RV3_CampaignModeTable VALUES(32005, 1, 2, 0, 5, 1, 1, 1, 15027, 2, 3, 0.0, 5, 0, 0, 2, 0, 3.0, 2, 2, 3, 1, 80, 400, 400, 600, 800, 200, 200, 1, 1, 2, 40, 15001, 0, 0, 15001, 0, 0, 0, 2, 0);
INSERT INTO RV3_CampaignModeTable VALUES(32006, 1, 2, 0, 6, 1, 1, 1, 15027, 2, 3, 0.0, 5, 0, 0, 2, 0, 3.0, 2, 2, 3, 1, 90, 450, 450, 675, 900, 225, 225, 1, 1, 2, 40, 11002, 0, 0, 11002, 0, 0, 0, 2, 0);
INSERT INTO RV3_CampaignModeTable VALUES(32007, 1, 2, 0, 7, 2, 2, 1, 15028, 3, 3, 0.0, 5, 0, 0, 2, 0, 3.0, 2, 2, 3, 1, 100, 500, 500, 750, 1000, 250, 250, 1, 1, 2, 40, 12002, 0, 0, 12002, 0, 0, 0, 2, 1);
INSERT INTO RV3_CampaignModeTable VALUES(32008, 1, 2, 0, 8, 2, 2, 1, 15028, 3, 3, 0.0, 5, 0, 0, 2, 0, 3.0, 2, 2, 3, 1, 110, 550, 550, 825, 1100, 275, 275, 1, 1, 2, 40, 13002, 0, 0, 13002, 0, 0, 0, 2, 1);
INSERT INTO RV3_CampaignModeTable VALUES(32009, 1, 2, 0, 9, 1, 1, 1, 15027, 3, 3, 0.0, 5, 0, 0, 2, 0, 3.0, 2, 2, 3, 1, 120, 600, 600, 900, 1200, 300, 300, 1, 1, 2, 40, 14002, 0, 0, 14002, 0, 0, 0, 2, 0);
INSERT INTO RV3_CampaignModeTable VALUES(32010, 1, 2, 0, 10, 1, 1, 2, 15027, 4, 3, 0.0, 5, 1, 0, 2, 1, 1.0, 2, 2, 3, 1, 130, 650, 650, 975, 1300, 325, 325, 1, 1, 2, 40, 23001, 0, 0, 15002, 0, 0, 0, 2, 0);

-- RV3_LimitGroupTable: StageID (group id = CampaignModeTable.GroupNum), GroupString, GroupImg, EnterCar1..6 (car joints, -1 none), StartID
INSERT INTO RV3_LimitGroupTable VALUES(1, 15029, 'limit_group_01', 1001, 2001, -1, -1, -1, -1, 31001);
INSERT INTO RV3_LimitGroupTable VALUES(2, 15030, 'limit_group_02', 3001, -1, -1, -1, -1, -1, 32001);

-- RV3_TrialRaceTable: ID, CarEnable (order 1..3 read by RV3Tools.GetTrialCarOrderOf), CarJointID1, MapID1..5 (CampaignModeTable StageIDs, 0 none)
INSERT INTO RV3_TrialRaceTable VALUES(1, 1, 1001, 10101, 10102, 0, 0, 0);
INSERT INTO RV3_TrialRaceTable VALUES(2, 2, 2001, 10102, 10103, 0, 0, 0);
INSERT INTO RV3_TrialRaceTable VALUES(3, 3, 3001, 10101, 10103, 20101, 0, 0);

-- RV3_WGPTable: ID, RankType (eCarRankType), TrackNum, TrackTime (hours), TrackID, TrackStringID, Lab, MaxTime (ms), AICarGroupID
INSERT INTO RV3_WGPTable VALUES(101, 1, 1, 24, 1, 15027, 3, 300000, 2);
INSERT INTO RV3_WGPTable VALUES(102, 1, 2, 24, 2, 15028, 3, 300000, 2);
INSERT INTO RV3_WGPTable VALUES(201, 2, 1, 24, 1, 15027, 3, 300000, 2);
INSERT INTO RV3_WGPTable VALUES(202, 2, 2, 24, 2, 15028, 3, 300000, 2);
INSERT INTO RV3_WGPTable VALUES(301, 3, 1, 24, 1, 15027, 3, 300000, 2);
INSERT INTO RV3_WGPTable VALUES(302, 3, 2, 24, 2, 15028, 3, 300000, 2);

-- RV3_WGPRewardTable: ID, RankType, RaceDayType, RankStart, RankEnd, WGPPoint, (RewardType, RewardIndex, RewardValue) x3
INSERT INTO RV3_WGPRewardTable VALUES(1001, 1, 0, 1, 1, 100, 2, 0, 50, 1, 0, 5000, 0, 0, 0);
INSERT INTO RV3_WGPRewardTable VALUES(1002, 1, 0, 2, 2, 80, 2, 0, 30, 1, 0, 3000, 0, 0, 0);
INSERT INTO RV3_WGPRewardTable VALUES(1003, 1, 0, 3, 3, 60, 2, 0, 20, 1, 0, 2000, 0, 0, 0);
INSERT INTO RV3_WGPRewardTable VALUES(1004, 1, 0, 4, 10, 40, 2, 0, 10, 1, 0, 1000, 0, 0, 0);
INSERT INTO RV3_WGPRewardTable VALUES(1005, 1, 0, 11, 100, 20, 2, 0, 5, 1, 0, 500, 0, 0, 0);
INSERT INTO RV3_WGPRewardTable VALUES(1101, 1, 1, 1, 1, 100, 2, 0, 150, 1, 0, 5000, 0, 0, 0);
INSERT INTO RV3_WGPRewardTable VALUES(1102, 1, 1, 2, 2, 80, 2, 0, 90, 1, 0, 3000, 0, 0, 0);
INSERT INTO RV3_WGPRewardTable VALUES(1103, 1, 1, 3, 3, 60, 2, 0, 60, 1, 0, 2000, 0, 0, 0);
INSERT INTO RV3_WGPRewardTable VALUES(1104, 1, 1, 4, 10, 40, 2, 0, 30, 1, 0, 1000, 0, 0, 0);
INSERT INTO RV3_WGPRewardTable VALUES(1105, 1, 1, 11, 100, 20, 2, 0, 15, 1, 0, 500, 0, 0, 0);
INSERT INTO RV3_WGPRewardTable VALUES(2001, 2, 0, 1, 1, 100, 2, 0, 100, 1, 0, 10000, 0, 0, 0);
INSERT INTO RV3_WGPRewardTable VALUES(2002, 2, 0, 2, 2, 80, 2, 0, 60, 1, 0, 6000, 0, 0, 0);
INSERT INTO RV3_WGPRewardTable VALUES(2003, 2, 0, 3, 3, 60, 2, 0, 40, 1, 0, 4000, 0, 0, 0);
INSERT INTO RV3_WGPRewardTable VALUES(2004, 2, 0, 4, 10, 40, 2, 0, 20, 1, 0, 2000, 0, 0, 0);
INSERT INTO RV3_WGPRewardTable VALUES(2005, 2, 0, 11, 100, 20, 2, 0, 10, 1, 0, 1000, 0, 0, 0);
INSERT INTO RV3_WGPRewardTable VALUES(2101, 2, 1, 1, 1, 100, 2, 0, 300, 1, 0, 10000, 0, 0, 0);
INSERT INTO RV3_WGPRewardTable VALUES(2102, 2, 1, 2, 2, 80, 2, 0, 180, 1, 0, 6000, 0, 0, 0);
INSERT INTO RV3_WGPRewardTable VALUES(2103, 2, 1, 3, 3, 60, 2, 0, 120, 1, 0, 4000, 0, 0, 0);
INSERT INTO RV3_WGPRewardTable VALUES(2104, 2, 1, 4, 10, 40, 2, 0, 60, 1, 0, 2000, 0, 0, 0);
INSERT INTO RV3_WGPRewardTable VALUES(2105, 2, 1, 11, 100, 20, 2, 0, 30, 1, 0, 1000, 0, 0, 0);
INSERT INTO RV3_WGPRewardTable VALUES(3001, 3, 0, 1, 1, 100, 2, 0, 150, 1, 0, 15000, 0, 0, 0);
INSERT INTO RV3_WGPRewardTable VALUES(3002, 3, 0, 2, 2, 80, 2, 0, 90, 1, 0, 9000, 0, 0, 0);
INSERT INTO RV3_WGPRewardTable VALUES(3003, 3, 0, 3, 3, 60, 2, 0, 60, 1, 0, 6000, 0, 0, 0);
INSERT INTO RV3_WGPRewardTable VALUES(3004, 3, 0, 4, 10, 40, 2, 0, 30, 1, 0, 3000, 0, 0, 0);
INSERT INTO RV3_WGPRewardTable VALUES(3005, 3, 0, 11, 100, 20, 2, 0, 15, 1, 0, 1500, 0, 0, 0);
INSERT INTO RV3_WGPRewardTable VALUES(3101, 3, 1, 1, 1, 100, 2, 0, 450, 1, 0, 15000, 0, 0, 0);
INSERT INTO RV3_WGPRewardTable VALUES(3102, 3, 1, 2, 2, 80, 2, 0, 270, 1, 0, 9000, 0, 0, 0);
INSERT INTO RV3_WGPRewardTable VALUES(3103, 3, 1, 3, 3, 60, 2, 0, 180, 1, 0, 6000, 0, 0, 0);
INSERT INTO RV3_WGPRewardTable VALUES(3104, 3, 1, 4, 10, 40, 2, 0, 90, 1, 0, 3000, 0, 0, 0);
INSERT INTO RV3_WGPRewardTable VALUES(3105, 3, 1, 11, 100, 20, 2, 0, 45, 1, 0, 1500, 0, 0, 0);

-- RV3_MultiplayLPRewardTable: ID, LPValue, LPRewardType, LPRewardIndex (item id for Item), LPRewardValue
INSERT INTO RV3_MultiplayLPRewardTable VALUES(1, 100.0, 3, 0, 50);
INSERT INTO RV3_MultiplayLPRewardTable VALUES(2, 300.0, 1, 0, 3000);
INSERT INTO RV3_MultiplayLPRewardTable VALUES(3, 600.0, 2, 0, 20);
INSERT INTO RV3_MultiplayLPRewardTable VALUES(4, 1000.0, 5, 11002, 5);
INSERT INTO RV3_MultiplayLPRewardTable VALUES(5, 1500.0, 3, 0, 200);
INSERT INTO RV3_MultiplayLPRewardTable VALUES(6, 2100.0, 2, 0, 50);

-- RV3_MultiplayRankRewardTable: ID, RankStart, RankEnd, RankRewardType, RankRewardindex, RankRewardValue (season end)
INSERT INTO RV3_MultiplayRankRewardTable VALUES(1, 1, 1, 3, 0, 1000);
INSERT INTO RV3_MultiplayRankRewardTable VALUES(2, 2, 2, 3, 0, 700);
INSERT INTO RV3_MultiplayRankRewardTable VALUES(3, 3, 3, 3, 0, 500);
INSERT INTO RV3_MultiplayRankRewardTable VALUES(4, 4, 10, 3, 0, 300);
INSERT INTO RV3_MultiplayRankRewardTable VALUES(5, 11, 100, 3, 0, 100);

-- RV3_AttendanceTable: ID (day 1..30), RewardType (eAttendanceRewardType), RewardIndex, RewardValue, RewardIcon, VIPDoubleLevel
INSERT INTO RV3_AttendanceTable VALUES(1, 0, 0, 600.0, 'icon-coin', 0);
INSERT INTO RV3_AttendanceTable VALUES(2, 0, 0, 700.0, 'icon-coin', 0);
INSERT INTO RV3_AttendanceTable VALUES(3, 0, 0, 800.0, 'icon-coin', 0);
INSERT INTO RV3_AttendanceTable VALUES(4, 0, 0, 900.0, 'icon-coin', 0);
INSERT INTO RV3_AttendanceTable VALUES(5, 0, 0, 1000.0, 'icon-coin', 3);
INSERT INTO RV3_AttendanceTable VALUES(6, 0, 0, 1100.0, 'icon-coin', 0);
INSERT INTO RV3_AttendanceTable VALUES(7, 1, 0, 10.0, 'icon-jem', 1);
INSERT INTO RV3_AttendanceTable VALUES(8, 0, 0, 1300.0, 'icon-coin', 0);
INSERT INTO RV3_AttendanceTable VALUES(9, 0, 0, 1400.0, 'icon-coin', 0);
INSERT INTO RV3_AttendanceTable VALUES(10, 0, 0, 1500.0, 'icon-coin', 3);
INSERT INTO RV3_AttendanceTable VALUES(11, 0, 0, 1600.0, 'icon-coin', 0);
INSERT INTO RV3_AttendanceTable VALUES(12, 0, 0, 1700.0, 'icon-coin', 0);
INSERT INTO RV3_AttendanceTable VALUES(13, 0, 0, 1800.0, 'icon-coin', 0);
INSERT INTO RV3_AttendanceTable VALUES(14, 1, 0, 20.0, 'icon-jem', 3);
INSERT INTO RV3_AttendanceTable VALUES(15, 0, 0, 2000.0, 'icon-coin', 3);
INSERT INTO RV3_AttendanceTable VALUES(16, 0, 0, 2100.0, 'icon-coin', 0);
INSERT INTO RV3_AttendanceTable VALUES(17, 0, 0, 2200.0, 'icon-coin', 0);
INSERT INTO RV3_AttendanceTable VALUES(18, 0, 0, 2300.0, 'icon-coin', 0);
INSERT INTO RV3_AttendanceTable VALUES(19, 0, 0, 2400.0, 'icon-coin', 0);
INSERT INTO RV3_AttendanceTable VALUES(20, 0, 0, 2500.0, 'icon-coin', 3);
INSERT INTO RV3_AttendanceTable VALUES(21, 1, 0, 30.0, 'icon-jem', 3);
INSERT INTO RV3_AttendanceTable VALUES(22, 0, 0, 2700.0, 'icon-coin', 0);
INSERT INTO RV3_AttendanceTable VALUES(23, 0, 0, 2800.0, 'icon-coin', 0);
INSERT INTO RV3_AttendanceTable VALUES(24, 0, 0, 2900.0, 'icon-coin', 0);
INSERT INTO RV3_AttendanceTable VALUES(25, 0, 0, 3000.0, 'icon-coin', 3);
INSERT INTO RV3_AttendanceTable VALUES(26, 0, 0, 3100.0, 'icon-coin', 0);
INSERT INTO RV3_AttendanceTable VALUES(27, 0, 0, 3200.0, 'icon-coin', 0);
INSERT INTO RV3_AttendanceTable VALUES(28, 1, 0, 30.0, 'icon-jem', 3);
INSERT INTO RV3_AttendanceTable VALUES(29, 0, 0, 3400.0, 'icon-coin', 0);
INSERT INTO RV3_AttendanceTable VALUES(30, 1, 0, 40.0, 'icon-jem', 3);

-- RV3_DailyChallangeTable: ID, DCType (General missions first, the Monthly rows last: uSpecialItem shows the last rows), DCTitle, DCText, DCCount (> 0), (RewardType, RewardItemID, RewardCount) x2
INSERT INTO RV3_DailyChallangeTable VALUES(1, 0, 15031, 15032, 3, 1, 0, 1000, 0, 0, 0);
INSERT INTO RV3_DailyChallangeTable VALUES(2, 0, 15033, 15034, 5, 5, 11001, 3, 1, 0, 500);
INSERT INTO RV3_DailyChallangeTable VALUES(3, 0, 15035, 15036, 10, 2, 0, 5, 0, 0, 0);
INSERT INTO RV3_DailyChallangeTable VALUES(4, 1, 15037, 15038, 1, 2, 0, 30, 0, 0, 0);
INSERT INTO RV3_DailyChallangeTable VALUES(5, 1, 15039, 15040, 1, 6, 0, 10, 0, 0, 0);
INSERT INTO RV3_DailyChallangeTable VALUES(6, 1, 15041, 15042, 1, 1, 0, 3000, 0, 0, 0);

-- RV3_EventChallangeTable: ID, ECType, ECTitle, ECText, ECTypeSelect1, ECTypeSelect2, ECCount (> 0), ECLimitNum, StageID, (RewardType, RewardItemID, RewardCount) x2
INSERT INTO RV3_EventChallangeTable VALUES(1, 0, 15043, 15044, 0, 0, 1, 1, 10101, 2, 0, 10, 0, 0, 0);
INSERT INTO RV3_EventChallangeTable VALUES(2, 0, 15045, 15046, 0, 0, 1, 1, 10103, 5, 13001, 5, 1, 0, 2000);
INSERT INTO RV3_EventChallangeTable VALUES(3, 0, 15047, 15034, 0, 0, 10, 1, 0, 3, 0, 100, 0, 0, 0);

-- RV3_DrawingTable: ID, Desc, DrawingType, StartLevel, EndLevel, RandomGroupID (every card), FixRandomGroupID (a bundle's last card; groups: RV3_ItemTable Drawing DetailCondition), FreeDrawingTime (minutes), FreeDrawingDailyCount, BasicDrawingPriceType, BaiscDrawingPrice, BundleDrawingPriceType, BundleDrawingCount, BundleDrawingPrice
INSERT INTO RV3_DrawingTable VALUES(1, 'Normal Lv1-10', 1, 1, 10, 1, 0, 240, 5, 1, 1000, 1, 10, 9000);
INSERT INTO RV3_DrawingTable VALUES(2, 'Normal Lv11-99', 1, 11, 99, 1, 0, 240, 5, 1, 2000, 1, 10, 18000);
INSERT INTO RV3_DrawingTable VALUES(3, 'Premium Lv1-10', 2, 1, 10, 2, 3, 1440, 1, 2, 30, 2, 10, 270);
INSERT INTO RV3_DrawingTable VALUES(4, 'Premium Lv11-99', 2, 11, 99, 2, 3, 1440, 1, 2, 40, 2, 10, 360);
INSERT INTO RV3_DrawingTable VALUES(5, 'VIP', 3, 1, 99, 2, 3, 0, 0, 2, 100, 2, 10, 900);

-- RV3_ShopTable: ID, Desc, ShopName, ShopIcon, ShopType, ShopRefreshType, ShopRefreshPrice, ShopRefreshCount, ShopRefreshTime1..4 (hours), ShopSaleEvent
INSERT INTO RV3_ShopTable VALUES(1, 'GemShop', 15048, 'icon_shop_gem', 0, 0, 0, 0, 0, 0, 0, 0, 0);
INSERT INTO RV3_ShopTable VALUES(2, 'CoinShop', 15049, 'icon_shop_coin', 1, 0, 0, 0, 0, 0, 0, 0, 0);
INSERT INTO RV3_ShopTable VALUES(3, 'PackageShop', 15050, 'icon_shop_package', 2, 0, 0, 0, 0, 0, 0, 0, 0);
INSERT INTO RV3_ShopTable VALUES(4, 'Monthly', 15051, 'icon_shop_monthly', 3, 0, 0, 0, 0, 0, 0, 0, 0);
INSERT INTO RV3_ShopTable VALUES(5, 'BPShop', 15052, 'icon_shop_bp', 4, 2, 10, 5, 0, 6, 12, 18, 0);
INSERT INTO RV3_ShopTable VALUES(6, 'AfterMarket', 15053, 'icon_shop_aftermarket', 5, 1, 1000, 5, 0, 12, 0, 0, 0);

-- RV3_ItemSET: ID (ShopGoods.GoodsCount of package, coin-pack, BP and aftermarket goods; 12 = the new account's welcome gift, GlobalWeight_INT 14), Coin, (ItemID, ItemCount) x8, String1..3
INSERT INTO RV3_ItemSET VALUES(1, 5000, 11001, 10, 12001, 10, 13001, 10, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 15054, 15055, 15056);
INSERT INTO RV3_ItemSET VALUES(2, 20000, 11002, 10, 12002, 10, 13002, 10, 14001, 5, 0, 0, 0, 0, 0, 0, 0, 0, 15057, 15058, 15059);
INSERT INTO RV3_ItemSET VALUES(3, 10000, 22001, 20, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 15060, 15061, 15062);
INSERT INTO RV3_ItemSET VALUES(4, 0, 11001, 5, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 15063, 15064, 15065);
INSERT INTO RV3_ItemSET VALUES(5, 0, 12001, 5, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 15066, 15067, 15068);
INSERT INTO RV3_ItemSET VALUES(6, 0, 11002, 3, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 15069, 15070, 15071);
INSERT INTO RV3_ItemSET VALUES(7, 0, 12002, 3, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 15072, 15073, 15071);
INSERT INTO RV3_ItemSET VALUES(8, 0, 13002, 3, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 15074, 15075, 15071);
INSERT INTO RV3_ItemSET VALUES(9, 0, 14001, 3, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 15076, 15077, 15078);
INSERT INTO RV3_ItemSET VALUES(10, 0, 15001, 3, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 15079, 15080, 15078);
INSERT INTO RV3_ItemSET VALUES(11, 0, 23001, 5, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 15081, 15082, 15078);
INSERT INTO RV3_ItemSET VALUES(12, 10000, 11001, 10, 12001, 10, 13001, 10, 21001, 20, 22001, 20, 0, 0, 0, 0, 0, 0, 0, 0, 0);

-- RV3_ShopGoodsTable: ID, Desc, ShopType, GoodsType, GoodsCount (gems/coins/days, or the ItemSET id of package, coin-pack, BP and aftermarket goods), GoodsPriceType, GoodsPrice (cash: US cents), VIPPoint (VIP exp of a purchase: cash goods by price, coins one a gem paid), MonthlyTerm, GoodsNew, GoodsBest, GoodsAddRate, GoodsDiscountRate, GoodsAndroidID ("0" unless cash), GoodsIOSID, GoodsSlot (1.. per shop), GoodsIcon, GoodsSubIcon
INSERT INTO RV3_ShopGoodsTable VALUES(101, 'Gem 60', 0, 0, 60, 4, 99, 1, 0, 0, 0, 0.0, 0.0, 'revolt3_gem_01', 'revolt3_gem_01', 1, 0, 0);
INSERT INTO RV3_ShopGoodsTable VALUES(102, 'Gem 330', 0, 0, 330, 4, 499, 5, 0, 0, 0, 10.0, 0.0, 'revolt3_gem_02', 'revolt3_gem_02', 2, 0, 0);
INSERT INTO RV3_ShopGoodsTable VALUES(103, 'Gem 700', 0, 0, 700, 4, 999, 10, 0, 0, 1, 15.0, 0.0, 'revolt3_gem_03', 'revolt3_gem_03', 3, 0, 0);
INSERT INTO RV3_ShopGoodsTable VALUES(104, 'Gem 1500', 0, 0, 1500, 4, 1999, 20, 0, 1, 0, 20.0, 0.0, 'revolt3_gem_04', 'revolt3_gem_04', 4, 0, 0);
INSERT INTO RV3_ShopGoodsTable VALUES(201, 'Coin 1000', 1, 0, 1000, 2, 10, 10, 0, 0, 0, 0.0, 0.0, '0', '0', 1, 0, 0);
INSERT INTO RV3_ShopGoodsTable VALUES(202, 'Coin 5500', 1, 0, 5500, 2, 50, 50, 0, 0, 0, 10.0, 0.0, '0', '0', 2, 0, 0);
INSERT INTO RV3_ShopGoodsTable VALUES(203, 'Coin 12000', 1, 0, 12000, 2, 100, 100, 0, 0, 1, 20.0, 0.0, '0', '0', 3, 0, 0);
INSERT INTO RV3_ShopGoodsTable VALUES(204, 'Coin 30000', 1, 0, 30000, 2, 250, 250, 0, 1, 0, 20.0, 0.0, '0', '0', 4, 0, 0);
INSERT INTO RV3_ShopGoodsTable VALUES(301, 'Starter package', 2, 0, 1, 4, 299, 3, 0, 1, 0, 0.0, 50.0, 'revolt3_package_01', 'revolt3_package_01', 1, 0, 0);
INSERT INTO RV3_ShopGoodsTable VALUES(302, 'Racer package', 2, 0, 2, 4, 999, 10, 0, 0, 1, 0.0, 30.0, 'revolt3_package_02', 'revolt3_package_02', 2, 0, 0);
INSERT INTO RV3_ShopGoodsTable VALUES(303, 'Buggy package', 2, 0, 3, 4, 1999, 20, 0, 0, 0, 0.0, 20.0, 'revolt3_package_03', 'revolt3_package_03', 3, 0, 0);
INSERT INTO RV3_ShopGoodsTable VALUES(311, 'Iron pack', 2, 0, 4, 1, 3000, 0, 0, 0, 0, 0.0, 0.0, '0', '0', 4, 0, 0);
INSERT INTO RV3_ShopGoodsTable VALUES(312, 'Plastic pack', 2, 0, 5, 1, 3000, 0, 0, 0, 0, 0.0, 0.0, '0', '0', 5, 0, 0);
INSERT INTO RV3_ShopGoodsTable VALUES(401, 'Monthly pass', 3, 0, 30, 4, 499, 5, 30, 0, 1, 0.0, 0.0, 'revolt3_monthly_01', 'revolt3_monthly_01', 1, 0, 0);
INSERT INTO RV3_ShopGoodsTable VALUES(402, 'Monthly pass plus', 3, 0, 60, 4, 999, 10, 30, 0, 0, 0.0, 0.0, 'revolt3_monthly_02', 'revolt3_monthly_02', 2, 0, 0);
INSERT INTO RV3_ShopGoodsTable VALUES(501, 'BP Iron+ x3', 4, 0, 6, 3, 100, 0, 0, 0, 0, 0.0, 0.0, '0', '0', 1, 0, 0);
INSERT INTO RV3_ShopGoodsTable VALUES(502, 'BP Plastic+ x3', 4, 0, 7, 3, 100, 0, 0, 0, 0, 0.0, 0.0, '0', '0', 2, 0, 0);
INSERT INTO RV3_ShopGoodsTable VALUES(503, 'BP Gum+ x3', 4, 0, 8, 3, 100, 0, 0, 0, 0, 0.0, 0.0, '0', '0', 3, 0, 0);
INSERT INTO RV3_ShopGoodsTable VALUES(601, 'AM Carbon x3', 5, 0, 9, 2, 20, 0, 0, 0, 0, 0.0, 0.0, '0', '0', 1, 0, 0);
INSERT INTO RV3_ShopGoodsTable VALUES(602, 'AM Titanium x3', 5, 0, 10, 2, 20, 0, 0, 0, 0, 0.0, 0.0, '0', '0', 2, 0, 0);
INSERT INTO RV3_ShopGoodsTable VALUES(603, 'AM Monster piece x5', 5, 0, 11, 2, 50, 0, 0, 0, 0, 0.0, 0.0, '0', '0', 3, 0, 0);

-- RV3_ScenarioChapterTable: ChapterID, StageID (stage number in the chapter), ScenarioPosition (Chapter 0, Lobby 1, RaceStart 2, RaceEnd 3), ScenarioID
INSERT INTO RV3_ScenarioChapterTable VALUES(1, 0, 1, 1);
INSERT INTO RV3_ScenarioChapterTable VALUES(1, 1, 2, 3);
INSERT INTO RV3_ScenarioChapterTable VALUES(1, 1, 0, 2);
INSERT INTO RV3_ScenarioChapterTable VALUES(1, 2, 1, 7);
INSERT INTO RV3_ScenarioChapterTable VALUES(1, 3, 2, 4);
INSERT INTO RV3_ScenarioChapterTable VALUES(1, 3, 3, 5);
INSERT INTO RV3_ScenarioChapterTable VALUES(1, 3, 0, 6);
INSERT INTO RV3_ScenarioChapterTable VALUES(2, 1, 2, 8);
INSERT INTO RV3_ScenarioChapterTable VALUES(2, 3, 2, 9);
INSERT INTO RV3_ScenarioChapterTable VALUES(2, 3, 3, 10);

-- RV3_ScenarioLevelTable: LevelID (user level), ScenarioID
INSERT INTO RV3_ScenarioLevelTable VALUES(3, 11);
INSERT INTO RV3_ScenarioLevelTable VALUES(5, 12);
INSERT INTO RV3_ScenarioLevelTable VALUES(7, 13);
