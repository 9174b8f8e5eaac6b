/*
 * Holds the signed-in player's state as a scene singleton: currency, level, VIP, ticket batteries,
 * owned cars and kit pieces, the material inventory, missions, friends, mail, ranking, shop slots
 * and campaign progress. Server JSON enters through LoadFromJson and the FromJsonObject* methods,
 * which fill the nested Info object and the lists; InitCargoList then derives the car indexes and
 * the garage lists from the owned cars and the inventory. Save writes most of this back as keyed
 * JSON through the EncryptedPlayerPrefs component, and many setters call Save at once.
 * CarJointList has to be rebuilt after CarTableDataList changes, because ownership checks and the
 * selected-car lookup all go through it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Boomlagoon.JSON;

using MyData.Data;
using Revolt3.Car;
using System;
using System.Linq;

namespace Revolt3.User
{
    /// <summary>
    /// Instance is claimed by the first Data whose Awake runs. A later instance keeps working but
    /// never replaces it, so code reaching state through Data.Instance sees only the first
    /// component.
    /// </summary>
    public class Data : MonoBehaviour
    {
        /// <summary>
        /// Fetched lazily from the same GameObject by Awake, Init, Create, Save and Load, so those
        /// can run in any order. ToString and the scenario and guide methods use it directly, so
        /// they need Awake to have run first.
        /// </summary>
        private EncryptedPlayerPrefs            myPlayerPrefs = null;

        // Static Singleton Instance
        public static Data Instance;
        public bool AutoplayVIP = false;
        
        #region User
        /// <summary>
        /// Set in the inspector. When true, LoadFromJson and FirstCarSetting replace the owned cars
        /// with every piece-linked car through SetAllCar, and Save stops writing
        /// inventory_cars_parts, so the saved car list is left as it was.
        /// </summary>
        [SerializeField]
        bool unlockAllCar_ = false;
        /// <summary>
        /// Read-only view of unlockAllCar_. Save and LoadFromJson branch on it to decide whether
        /// owned cars come from the item tables or from saved data.
        /// </summary>
        public bool IsUnlockAllCar
        {
            get { return unlockAllCar_; }
        } 
        #endregion
        
        #region Car
        /// <summary>
        /// Owned cars in load or purchase order. CarJointList stores positions in this list, so an
        /// entry must not move or be removed once it is indexed unless CarJointList is rebuilt.
        /// </summary>
        public List<CarTableData> CarTableDataList                              = new List<CarTableData>();

        /// <summary>
        /// Cars not owned whose kit count in Inven has reached BodyTable.CarKitValue. InitCargoList
        /// rebuilds it and sorts it with CargoListSort_Garage.
        /// </summary>
        public List<CarTableData> fullKitList_ = new List<CarTableData>();  // Kit 100% 
        /// <summary>
        /// Cars not owned whose kit count is still below BodyTable.CarKitValue. It is filled
        /// alongside fullKitList_ and goes last in CargoDataList.
        /// </summary>
        private List<CarTableData> haveKitList_ = new List<CarTableData>();  // Kit !100%
        
        /// <summary>
        /// Cars added by FromJsonObjectInventoryCarsParts, each flagged NewCar_. In the code here
        /// this list is only appended to and never cleared.
        /// </summary>
        public List<CarTableData> buyNewCarTableData                            = new List<CarTableData>();

        // 정렬된 Car Table Data
        private List<CarTableData> haveCarList_ = new List<CarTableData>();
        // 서버에서 Send하는 List
        private List<int> send_SelectedCar;
        // 서버에서 Send하는 Dic Value
        private Dictionary<int, MakeUpParam> send_CarMakeUp;
        // 서버에서 Send하는 Dic Value
        private Dictionary<int, CarUpgradeData> send_CarUpgrade;

        /// <summary>
        /// Invoked after the selection changes through SelectedMyCarJoint and after the decal slot
        /// changes. Listeners run before the cargo list is rebuilt and saved.
        /// </summary>
        public OnChangeSelectedMyCar onChangeSelectedMyCar;
        #endregion

        #region Cargo
        /// <summary>
        /// The garage list handed to the UI. SetCargoList rebuilds it with the selected car first,
        /// then full-kit cars, owned cars and partial-kit cars. InitCargoList also treats a
        /// non-empty list as the sign that the tables were built before, and then takes its
        /// incremental branch.
        /// </summary>
        public List<CarTableData>                       CargoDataList                           = new List<CarTableData>();

        /// <summary>
        /// Maps a car joint id to its index in CarTableDataList. Having a key here is the ownership
        /// test used by CheckHaveCar, GetHaveCarTable and SelectedMyCarJoint.
        /// </summary>
        private Dictionary<int, int>                    CarJointList                            = new Dictionary<int, int>();
        /// <summary>
        /// Maps a joint id to a CarTableData for both owned and unowned piece-linked cars. Only the
        /// first-build branch of InitCargoList and SetAllCar fill it; GetCarTable reads it.
        /// </summary>
        private Dictionary<int, CarTableData>           JointToCarTable                         = new Dictionary<int, CarTableData>();
        #endregion

        #region Friend
        public List<Friend>                             InviteFriendList                        = new List<Friend>();
        /// <summary>
        /// FromJsonObjectFriendList and FromJsonObjectFBFriend merge into this list. Facebook
        /// friends survive a friend-list refresh, and in-game friends with a matching token are
        /// updated in place, so their loaded data stays on the same object.
        /// </summary>
        public List<Friend>                             FriendList                              = new List<Friend>();
        public List<Friend>                             SearchFriendList                        = new List<Friend>();
        public List<Friend>                             WaitInvateFriendList                    = new List<Friend>();
        /// <summary>
        /// Cleared by FromJsonObjectFriendList. Nothing shown here fills it.
        /// </summary>
        public List<FBFriend>                           InviteFBFriendList                      = new List<FBFriend>();
        /// <summary>
        /// Length of the last received "friend" array, counting entries that have no id and so were
        /// skipped.
        /// </summary>
        public int                                      MaxInGameFriendCount;
        #endregion

        #region User - More Games
        /// <summary>
        /// The "more_id" values from the last FromJsonObjectMoreGames call. That call clears the
        /// list first, so it never holds stale ids.
        /// </summary>
        public List<int> MoreGamesRewardedList = new List<int>(); // Reward 받은 More List
        #endregion
        
        #region Mission
        /// <summary>
        /// Null until the first daily_mission_list arrives. After that it is cleared and refilled
        /// on each update and kept sorted by MissionSort.
        /// </summary>
        public List<MissionInfo> dailyMissionList_;
        /// <summary>
        /// Null until the first daily_challange list arrives. Duplicate ids are dropped on load,
        /// and the list is sorted by MissionSort.
        /// </summary>
        public List<MissionInfo> challengeList_;
        #endregion

        #region Profile
        /// <summary>
        /// Created in LoadFromJson the first time total_race appears. Save writes it only while it
        /// is non-null.
        /// </summary>
        public TotalRace totalRace_;
        #endregion

        #region Message   
        /// <summary>
        /// Unread news and personal counts, created lazily in LoadFromJson when a "message" object
        /// is present.
        /// </summary>
        public Message message_;
        public List<MailItem> mailList_ = new List<MailItem>();
        public List<RankItem> RankList = new List<RankItem>();
        #endregion
        
        #region Item Upgrade
        /// <summary>
        /// One level per RaceItemGroup, indexed by the enum's value. The array size comes from
        /// RaceItemGroup.Max, so it holds 3 entries.
        /// </summary>
        public int[] RaceItemGroupLevel = new int[(int)RaceItemGroup.Max];
        #endregion

        #region Challenge
        /// <summary>
        /// Created lazily when dailychallenge arrives. Save writes it back under the same key only
        /// when it exists.
        /// </summary>
        public ChallengeStats challengeStats_;

        /// <summary>
        /// Clears the static reference whether or not this component was the one registered, so
        /// destroying any Data leaves Instance null until another Awake runs.
        /// </summary>
        void OnDestroy()
        {
            Instance = null;
        }

        #endregion

        #region Attendence
        /// <summary>
        /// Rebuilt on each LoadFromJson and set to null when the payload has no attendance object,
        /// so callers must check for null.
        /// </summary>
        public AttendenceInfo AttendenceInfo_;
        #endregion

        #region Ads Info
        /// <summary>
        /// Created on the first ad payload. refreshTime_Offer and rewardOfferCount are not filled
        /// by FromJsonObjectFreeAds.
        /// </summary>
        public AdsInfo AdsInfo_;
        #endregion

        #region Inventory

        /// <summary>
        /// Fired at the end of FromJsonObjectInven whenever an inventory_materials array was read,
        /// even if it held no usable entries.
        /// </summary>
        public DelegateDefault OnChangeInventoryMaterials;
        /// <summary>
        /// Per-id counts from before the latest inventory update. Cleared at the start of each
        /// FromJsonObjectInven and added to by SetOldInvenCount, so the UI can compare old and new
        /// amounts.
        /// </summary>
        private Dictionary<int, int>                    OldInven                                = new Dictionary<int, int>();
        /// <summary>
        /// Material id to Item. LoadFromJson empties it before each full reload, while
        /// FromJsonObjectInven on its own updates counts in place.
        /// </summary>
        public Dictionary<int, Item>                    Inven                                   = new Dictionary<int, Item>();
        #endregion

        #region Shop

        /// <summary>
        /// Backing store for newDailyCount_. Write through the property so the lobby icon
        /// refreshes.
        /// </summary>
        private int dailyMissionCount_;
        /// <summary>
        /// Backing store for newChallengeCount_. Write through the property so the lobby icon
        /// refreshes.
        /// </summary>
        private int challengeMissionCount;
        /// <summary>
        /// Sorted by slot_ by InitShopCoinItem. Entries whose slot lies outside 1 to the array
        /// length are dropped.
        /// </summary>
        public ShopCoinItem[] shopCoinList_;
        public ShopGemItem[] shopGemList_;
        /// <summary>
        /// Monthly products in server order, with no slot filtering, as built by
        /// InitShopMonthlyItem.
        /// </summary>
        public ShopGemItem[] shopMonthlyList_;
        /// <summary>
        /// Random BP shop slots. The array form of InitShopRandomItem replaces the whole list, and
        /// the object form replaces matching ids.
        /// </summary>
        public List<ShopRandomItem> shopBpList_ = new List<ShopRandomItem>();
        public List<ShopRandomItem> shopAfterList_ = new List<ShopRandomItem>();

        /// <summary>
        /// Refresh cost and count for the BP random shop, parsed by ShopRandomSet from the server
        /// object.
        /// </summary>
        public ShopRandomSet shopBpSet_;
        public ShopRandomSet shopAfterSet_;
        /// <summary>
        /// Free gacha counters and refresh times, created on the first free_gacha payload.
        /// </summary>
        public ExclusiveItemInfo exclusiveItemInfo_;

        #endregion

        #region Init
        /// <summary>
        /// Returns the JSON last loaded or stored through myPlayerPrefs. Needs myPlayerPrefs set,
        /// which Awake does.
        /// </summary>
        public override string ToString()
        {
            return myPlayerPrefs.JSON.ToString();
        }

        void Awake()
        {
            // Only the first instance registers; myPlayerPrefs is cached for every instance.
            if (Instance == null)
                Instance = this;
            if (myPlayerPrefs == null)
                myPlayerPrefs = GetComponent<EncryptedPlayerPrefs>();
        }

        /// <summary>
        /// Points storage at "&lt;userid&gt;_u.dat" without loading or saving. Load derives the
        /// same file name from the saved login token.
        /// </summary>
        public void Init(string userid)
        {
            if (myPlayerPrefs == null)
                myPlayerPrefs = GetComponent<EncryptedPlayerPrefs>();
            myPlayerPrefs.fileName = userid + "_u.dat";
        }

        /// <summary>
        /// Zeroes the scalar account fields and empties the car lists. bp, exp, batteries, Inven
        /// and campaign records are kept, and nothing is saved, so the file still holds the old
        /// values until the next Save.
        /// </summary>
        public void InitData()
        {
            info.uuid = 0;
            info.gold = 0;
            info.gem = 0;
            info.level = 0;
            info.vip_level = 0;
            info.vip_exp = 0;
            info.selectCar = 0;
            info.ver = 0;
            info.lastlogin = 0;
            info.DescInfo.pic_url = string.Empty;
            CargoDataList.Clear();
            CarJointList.Clear();
            CarTableDataList.Clear();
            haveCarList_.Clear();
            fullKitList_.Clear();
            haveKitList_.Clear();
        }

        /// <summary>
        /// Sets up a new account with 1000 gold, 5 gems and level 1. FirstCarSetting grants the
        /// first car from the joint table and already saves through the SelectedMyCarJoint setter.
        /// InitCargoList then indexes that car, and the final Save writes the indexed state.
        /// </summary>
        public void Create(ulong uuid)
        {
            if (myPlayerPrefs == null)
                myPlayerPrefs = GetComponent<EncryptedPlayerPrefs>();
            info.uuid = uuid;
            info.gold = 1000;
            info.gem = 5;
            info.level = 1;
            info.vip_level = 0;
            info.vip_exp = 0;
            info.selectCar = 0;
            info.ver = 0;
            info.lastlogin = 0;
            info.DescInfo.pic_url = string.Empty;
            FirstCarSetting();
            InitCargoList();
            Save();
        }
        #endregion

        #region Battery
        /// <summary>
        /// A plain holder for upgrade data. Materials is private and has no accessor in this class.
        /// </summary>
        public class CarUpgradeData
        {
            public int Index;
            public int Type;
            MaterialsParam[] Materials;
            public int UseGold;
        }

        /// <summary>
        /// An id and count pair with a JSON round trip under "id" and "count". Numbers are cast to
        /// int, so fractions are cut off.
        /// </summary>
        [System.Serializable]
        class CarMaterial
        {
            public int id;
            public int count;
            public void FromJsonObject(JSONObject json)
            {
                id = (int)json.GetNumber("id");
                count = (int)json.GetNumber("count");
            }

            public JSONObject ToJsonObject()
            {
                JSONObject json = new JSONObject();
                json.Add("id", id);
                json.Add("count", count);
                return json;
            }
        }

        /// <summary>
        /// A regenerating ticket counter whose times are Time.realtimeSinceStartup seconds. The
        /// resource table decides the mode: Charge adds one unit every ERRechargeTime minutes up to
        /// maxCount, and any other type refills straight to maxCount once RemainTime passes, then
        /// waits another 86400 seconds (24 hours).
        /// </summary>
        [System.Serializable]
        public class Battery
        {
            public eTicketType Key;
            /// <summary>
            /// The realtimeSinceStartup value at which the next unit, or the next full refill, is
            /// due. Count moves it forward as time passes.
            /// </summary>
            public float RemainTime;
            private int count_;
            private RV3_EnterResourceTable Table;
            /// <summary>
            /// The cap set from the VIP table by Info.ApplyVIPLevel. While it is 0, Count never
            /// adds units and FullChargeTime returns 0.
            /// </summary>
            public int maxCount;

            /// <summary>
            /// Starts empty with the first unit due one period from now. For Charge that is
            /// ERRechargeTime minutes, otherwise 86400 seconds.
            /// </summary>
            public Battery(eTicketType _Type)
            {
                Key = _Type;
                count_ = 0;
                Table = DataManager.GetRV3_EnterResourceTable(Key);
                if (Table.ERRechargeType == eERRechargeType.Charge)
                    RemainTime = Time.realtimeSinceStartup + Table.ERRechargeTime * 60f;
                else
                    RemainTime = Time.realtimeSinceStartup + 86400f;
            }

            /// <summary>
            /// Applies elapsed time lazily on each read, so reading this both updates and returns
            /// the count. Example for Charge with ERRechargeTime 5 (300 s): count_ 2, maxCount 5,
            /// RemainTime 100, now 750. The loop gives 400 (3), then 700 (4), then stops at 1000
            /// because that is past now, so it returns 4 with the next unit due at 1000.
            /// </summary>
            public int Count
            {
                get
                {
                    if (Table.ERRechargeType == eERRechargeType.Charge)
                    {
                        if (count_ < maxCount)
                        {
                            while (RemainTime < Time.realtimeSinceStartup)
                            {
                                RemainTime += Table.ERRechargeTime * 60f;
                                count_++;
                                // Stops as soon as the cap is reached, so surplus elapsed time is
                                // not stored as extra units.
                                if (count_ >= maxCount)
                                    break;
                            }
                        }
                    }
                    else if (count_ < maxCount && RemainTime < Time.realtimeSinceStartup)
                    {
                        RemainTime += 86400f;
                        count_ = maxCount;
                    }
                    return count_;
                }
            }

            /// <summary>
            /// Seconds until full. For Charge it uses the stored count_ without Count's catch-up
            /// and counts every missing unit as a whole period: maxCount 5, count_ 3 and a 5-minute
            /// period give 600. For other types it is the truncated time left before RemainTime,
            /// which goes negative once that time has passed.
            /// </summary>
            public long FullChargeTime
            {
                get
                {
                    if (maxCount == 0 || Table == null)
                        return 0;
                    if (Table.ERRechargeType == eERRechargeType.Charge)
                        return (maxCount - count_) * Table.ERRechargeTime * 60L;
                    return (long)(RemainTime - Time.realtimeSinceStartup);
                }
            }

            /// <summary>
            /// Restores a battery from server JSON. The "key" must be an eTicketType name, because
            /// Enum.Parse throws on unknown names. For Charge, remain_time is elapsed seconds: with
            /// a 300 s period and remain_time 700, two units are added (no cap here) and the next
            /// is due in 300 - 100 = 200 s. For other types remain_time is the seconds left before
            /// the refill.
            /// </summary>
            public void FromJsonObject(JSONObject _json)
            {
                Debug.Log("Battery : " + _json.ToString());
                Key = (eTicketType)Enum.Parse(typeof(eTicketType), _json.GetString("key"));
                count_ = (int)_json.GetNumber("count");
                Table = DataManager.GetRV3_EnterResourceTable(Key);
                if (_json.ContainsKey("remain_time"))
                {
                    int remainTime = (int)_json.GetNumber("remain_time");
                    if (Table.ERRechargeType == eERRechargeType.Charge)
                    {
                        int chargedCount = remainTime / (Table.ERRechargeTime * 60);
                        count_ = count_ + chargedCount;
                        int restTime = remainTime % (Table.ERRechargeTime * 60);
                        RemainTime = Time.realtimeSinceStartup + Table.ERRechargeTime * 60 - restTime;
                    }
                    else
                    {
                        RemainTime = Time.realtimeSinceStartup + (int)_json.GetNumber("remain_time");
                    }
                }
                else
                {
                    // Without remain_time the timer restarts one full period from now, the same as
                    // the constructor does.
                    Debug.LogError(Key + " Battery Not Find remain_time_tick Key");
                    if (Table.ERRechargeType == eERRechargeType.Charge)
                        RemainTime = Time.realtimeSinceStartup + Table.ERRechargeTime * 60f;
                    else
                        RemainTime = Time.realtimeSinceStartup + 86400f;
                }

                // LobbyManager.Instance is used without a null check, so this needs a LobbyManager
                // in the scene; only TopBar is checked.
                if (LobbyManager.Instance.TopBar != null)
                {
                    LobbyManager.Instance.TopBar.ticketSet_.Reset(false);
                }
            }
        }

        public delegate void OnChangeSelectedMyCar();
        

        #endregion

        #region FBFriends
        /// <summary>
        /// A Facebook friend built from graph-style JSON: "id" becomes token, "name" is passed
        /// through Constants.DecodeEncodedNonAsciiCharacters, and the nested picture.data.url has
        /// escaped "\/" turned into "/".
        /// </summary>
        [System.Serializable]
        public class FBFriend
        {
            public FBFriend(JSONObject _json)
            {
                token = _json.GetString("id");
                string name = _json.GetString("name");
                nickname = Constants.DecodeEncodedNonAsciiCharacters(name);
                string url = _json.GetObject("picture").GetObject("data").GetString("url");
                pic_url = url.Replace("\\/", "/");
                IsSelected = false;
            }

            /// <summary>
            /// A coroutine that downloads the picture only when pic_url differs from the URL of the
            /// last call. oldpic_url is updated before the request, so a failed URL is not fetched
            /// again until pic_url changes. The callback, if given, runs once on every path,
            /// including errors and unchanged URLs.
            /// </summary>
            public IEnumerator ResetPicture(DelegateDefault _Callback = null)
            {
                if (oldpic_url != pic_url)
                {
                    oldpic_url = pic_url;
                    if (pic_url != null && pic_url.Length > 0)
                    {
                        WWW l_www = new WWW(pic_url);
                        yield return l_www;
                        if (l_www.error != null)
                        {
                            tex_pic = null;
                            if (_Callback != null)
                                _Callback();
                            yield break;
                        }

                        if (l_www.isDone)
                            tex_pic = l_www.texture;
                    }
                    else
                        tex_pic = null;
                }
                if (_Callback != null)
                    _Callback();
            }

            /// <summary>
            /// Ordinal, case-sensitive substring test, as string.Contains does. nickname must be
            /// non-null.
            /// </summary>
            public bool ContainsNickname(string _name)
            {
                return nickname.Contains(_name);
            }

            public string token;
            public string nickname;
            public string pic_url;
            string oldpic_url;
            public Texture2D tex_pic;

            public bool IsSelected;
        }
        #endregion


        #region FriendInfo
        /// <summary>
        /// Another player's progress, built by FromJsonObject from their stage records and owned
        /// cars. It keeps its own copy of the campaign clear rules, so changes to the Data versions
        /// below do not reach it.
        /// </summary>
        [System.Serializable]
        public class FriendInfo
        {
            private Dictionary<int, CampaignClearInfo> clearInfoDic_ = new Dictionary<int, CampaignClearInfo>();
            private List<CarTableData> CarTableDataList = new List<CarTableData>();
            
            public int ProgressChapterNum;
            public int ProgressStageNum;

            /// <summary>
            /// Floats so the UI can show cleared limit stages over total limit stages as a ratio
            /// without casting.
            /// </summary>
            public float _totalLimitCount;
            public float _nowLimitCount;
            
            /// <summary>
            /// maxQty and maxIndex pick the car with the highest useQty. Because the comparison is
            /// strict, the first car wins ties, and index 0 wins when all are 0.
            /// </summary>
            public int maxQty;
            int maxIndex;
            /// <summary>
            /// Index maxIndex must be valid, so the friend needs at least one car loaded from
            /// inventory_cars_parts before this is read.
            /// </summary>
            public string CarBodyName
            {
                get
                {
                    return GameManager.GetString( CarTableDataList[maxIndex].BodyTable.CarBodyName );
                }
            }
            public string CarBodyIcon
            {
                get
                {
                    return CarTableDataList[maxIndex].BodyTable.CarBodyIcon;
                }
            }
            
            /// <summary>
            /// singlestage records are merged into the existing dictionary, while the car list is
            /// replaced. The limit totals are then recomputed on every call: with 4 limit tables
            /// the total is 4 × MaxStageCount, and the current count adds up cleared stages from
            /// the groups this friend can enter.
            /// </summary>
            public void FromJsonObject(JSONObject _json)
            {
                if (_json.ContainsKey("singlestage"))
                {
                    JSONArray l_array = _json.GetArray("singlestage");
                    if (l_array != null)
                    {
                        for (int i = 0; i < l_array.Length; i++)
                        {
                            SetCampaignClearInfo(l_array[i].Obj);
                        }
                    }
                }
                if (_json.ContainsKey("inventory_cars_parts"))
                {
                    JSONArray carParts = _json.GetArray("inventory_cars_parts");
                    Debug.Log("inventory_cars_parts : " + carParts.ToString());

                    CarTableDataList.Clear();
                    maxQty = 0;
                    maxIndex = 0;
                    for (int i = 0; i < carParts.Length; i++)
                    {
                        CarTableData table = new CarTableData(carParts[i].Obj);
                        CarTableDataList.Add(table);
                        if (CarTableDataList[i].useQty > maxQty)
                        {
                            maxQty = CarTableDataList[i].useQty;
                            maxIndex = i;
                        }
                    }
                }

                RV3_LimitGroupTable[] myLimitTables = DataManager.GetRV3_LimitGroupTables();
                _nowLimitCount = 0;
                for (int i = 0; i < myLimitTables.Length; i++)
                {
                    _nowLimitCount += GetLimitOpenState(myLimitTables[i]);
                }
                _totalLimitCount = myLimitTables.Length * Constants.Limit.MaxStageCount;
            }

            /// <summary>
            /// Creates the record on first sight and then merges fields, so keys missing from this
            /// JSON keep older values. Only a record with "sucess" above 0 whose table says
            /// Campaign moves the progress marker.
            /// </summary>
            public void SetCampaignClearInfo(JSONObject _json)
            {
                int stageId = (int)_json.GetNumber("stageid");
                CampaignClearInfo data = null;
                if (!clearInfoDic_.ContainsKey(stageId))
                {
                    data = new CampaignClearInfo();
                    clearInfoDic_.Add(stageId, data);
                }
                clearInfoDic_[stageId].FromJsonObject(_json);
                if (clearInfoDic_[stageId].GetValue("sucess") > 0)
                {
                    RV3_CampaignModeTable mapTable = DataManager.GetRV3_CampaignModeTable(stageId);
                    if (mapTable != null)
                    {
                        if (mapTable.CampaignModeType == eCampaignModeType.Campaign)
                        {
                            UpdateProgressChapterStage(mapTable.ChapterNum, mapTable.StageNum);
                        }
                    }
                }
            }

            /// <summary>
            /// Moves progress forward only. From (2,5): (3,1) becomes (3,1), (2,7) becomes (2,7),
            /// and (1,9) or (2,3) are ignored. The stage number is compared only inside the same
            /// chapter.
            /// </summary>
            public void UpdateProgressChapterStage(int _chapterNum, int _stageNum)
            {
                if (ProgressChapterNum < _chapterNum)
                {
                    ProgressChapterNum = _chapterNum;
                    ProgressStageNum = _stageNum;
                }
                else if ((ProgressChapterNum.Equals(_chapterNum)) && (ProgressStageNum < _stageNum))
                {
                    ProgressStageNum = _stageNum;
                }
            }

            /// <summary>
            /// A limit group counts only if the friend owns at least one of its six entry cars. It
            /// then adds 1 for each id from StartID to StartID + MaxStageCount - 1 whose clear
            /// state is 1.
            /// </summary>
            int GetLimitOpenState(RV3_LimitGroupTable _table)
            {
                bool openState = CheckHaveCar(_table.EnterCar1, _table.EnterCar2,
                    _table.EnterCar3, _table.EnterCar4, _table.EnterCar5, _table.EnterCar6);
                if (openState)
                {
                    int clearCount = 0;
                    for (int i = 0; i < Constants.Limit.MaxStageCount; i++)
                    {
                        // 클리어 했다면
                        if (GetCampaignClearState(_table.StartID + i) == 1) {
                            clearCount += 1; }
                    }
                    return clearCount;
                }
                return 0;
            }

            /// <summary>
            /// Returns 1 if the record's "sucess" is above 0, and 0 if the record exists without
            /// that. With no record, an id ending in digit 1 returns 0; any other id returns 0 when
            /// the record for id - 1 is cleared and -1 otherwise. For example, 23 with no record
            /// gives 0 if 22 is cleared and -1 if not.
            /// </summary>
            public int GetCampaignClearState(int _stageID)
            {
                bool isClear = false;
                if (clearInfoDic_.ContainsKey(_stageID))
                {
                    isClear = clearInfoDic_[_stageID].GetValue("sucess") > 0;
                    return isClear ? 1 : 0;
                }
                else
                {
                    int index = _stageID % 10;
                    if (index == 1)
                    {
                        return 0;
                    }
                    else
                    {
                        isClear = clearInfoDic_.ContainsKey(_stageID - 1) && clearInfoDic_[_stageID - 1].GetValue("sucess") > 0;
                        return isClear ? 0 : -1;
                    }
                }
            }

            /// <summary>
            /// [팀업 차종] 확인
            /// </summary>
            public bool CheckHaveCar(params int[] _jointID)
            {
                // True on the first match of any given id against any owned car's jointid. An
                // empty argument list returns false, and the scan is nested linear.
                for (int i = 0; i < _jointID.Length; i++)
                {
                    for(int j = 0; j < CarTableDataList.Count; j++)
                    {
                        if (CarTableDataList[j].jointid == _jointID[i])
                        {
                            return true;
                        }
                    }
                }
                return false;
            }
        }
        #endregion

        #region Mission
        /// <summary>
        /// Total race distance under "range". Each FromJsonObject also posts the value to the
        /// RaceDistance leaderboard, so loading has an outside side effect.
        /// </summary>
        public class TotalRace
        {
            public TotalRace()
            {
            }

            public void FromJsonObject(JSONObject _json)
            {
                totalRange_ = (int)_json.GetNumber("range");
                NativeServiceMgr.Instance.SetLeaderboard(NativeServiceMgr.eLeaderboardType.RaceDistance, totalRange_);
            }

            public JSONObject ToJsonObject()
            {
                JSONObject json = new JSONObject();
                json.Add("range", totalRange_);
                return json;
            }

            public int totalRange_;
        }

        /// <summary>
        /// Unread counts under "news" and "personal", written back with the same keys.
        /// </summary>
        public class Message
        {
            public Message()
            {
            }

            public void FromJsonObject(JSONObject _json)
            {
                news_ = (int)_json.GetNumber("news");
                personal_ = (int)_json.GetNumber("personal");
            }

            public JSONObject ToJsonObject()
            {
                JSONObject json = new JSONObject();
                json.Add("news", news_);
                json.Add("personal", personal_);
                return json;
            }

            public int news_;
            public int personal_;
        }

        /// <summary>
        /// The server key "challenge" maps to dailyCount_ and "event" maps to eventCount_.
        /// ToJsonObject uses the same keys, so a round trip keeps them.
        /// </summary>
        public class ChallengeStats
        {
            public ChallengeStats()
            {
            }

            public void FromJsonObject(JSONObject _json)
            {
                dailyCount_ = (int)_json.GetNumber("challenge");
                eventCount_ = (int)_json.GetNumber("event");
            }

            public JSONObject ToJsonObject()
            {
                JSONObject json = new JSONObject();
                json.Add("challenge", dailyCount_);
                json.Add("event", eventCount_);
                return json;
            }

            public int dailyCount_;
            public int eventCount_;
        }
        #endregion

        #region Attendence
        /// <summary>
        /// 서버에서 내려주는 Attendance Info
        /// </summary>
        public class AttendenceInfo
        {
            /// <summary>
            /// Filled in LoadFromJson, which reads the key first as a string and then as a number.
            /// </summary>
            public int key;
            public eAttendanceRewardType rewordType;
            public int rewardIndex;
            public int rewardValue;
        }
        #endregion

        /// <summary>
        /// Filled by FromJsonObjectFreeAds. Only the coin and gem fields get values there.
        /// </summary>
        public class AdsInfo
        {
            public int rewardCoinCount;
            public int rewardGemCount;
            public int rewardOfferCount;
            public DateTime refreshTime_Coin;
            public DateTime refreshTime_Gem;
            public DateTime refreshTime_Offer;
        }

        /// <summary>
        /// One daily mission or challenge with its raw quantity, reward state and a 0 to 1 progress
        /// fraction used for sorting.
        /// </summary>
        public class MissionInfo
        {
            public enum eType
            {
                DAILYMISSION,
                CHALLENGE,
            }

            /// <summary>
            /// Values of the "flag" field read in FromJsonObjectDailyMissionMsg. Only
            /// EVENT_CHALLENGE_OPEN changes what it does.
            /// </summary>
            public enum eFlag
            {
                EVENT_DAILY_CHANGE = 1,
                EVENT_CHALLENGE_OPEN = 2,
                EVENT_CHALLENGE_CHANGE = 3
            }

            public enum eCompleteType
            {
                Progress = 0,   // 진행전혹은 진행중 상태
                Success = 1,    // 보상받기 가능
                Completion = 2, // 보상 완료
            }

            /// <summary>
            /// progress_ is Mathf.InverseLerp(0, target, qty), which clamps to 0..1. DCCount 10
            /// with qty 4 gives 0.4, and qty 15 gives 1. A missing table gives 0, and so does a
            /// target of 0, because InverseLerp returns 0 when both ends are equal.
            /// </summary>
            public MissionInfo(JSONObject _json, eType _type)
            {
                id_ = (int)_json.GetNumber("id");
                reward_ = (eCompleteType)(int)_json.GetNumber("reward");
                qty_ = (int)_json.GetNumber("qty");

                if (_type == eType.DAILYMISSION)
                {
                    RV3_DailyChallangeTable challengeTable = DataManager.GetRV3_DailyChallangeTable(id_);
                    if (challengeTable != null)
                        progress_ = Mathf.InverseLerp(0, challengeTable.DCCount, qty_);
                    else
                        progress_ = 0;
                }
                else
                {
                    RV3_EventChallangeTable challengeTable = DataManager.GetRV3_EventChallangeTable(id_);
                    if (challengeTable != null)
                        progress_ = Mathf.InverseLerp(0, challengeTable.ECCount, qty_);
                    else
                        progress_ = 0;
                }
            }

            /// <summary>
            /// A placeholder for a challenge that has no server record yet: Progress state, zero
            /// quantity and zero progress.
            /// </summary>
            public MissionInfo(RV3_EventChallangeTable _table)
            {
                id_ = _table.ID;
                reward_ = eCompleteType.Progress;
                qty_ = 0;
                progress_ = 0;
            }

            public int id_;
            public eCompleteType reward_;
            public int qty_;
            public float progress_;
        }
        #region Inventory - Item
        /// <summary>
        /// One inventory entry. Type is copied from the item table when the entry is first created
        /// and is not changed by later count updates.
        /// </summary>
        public class Item
        {
            public eMaterialType Type;
            public int             Count;
        }
        #endregion

        // 메일!
        public class MailItem
        {
            /// <summary>
            /// Raw "type" numbers from the server are cast into this enum without a check, so
            /// values outside 1 to 3 pass through unnamed.
            /// </summary>
            public enum eType
            {
                WGP = 1,
                EVENT = 2,
                MESSAGE = 3,
            }

            public MailItem()
            {
            }

            /// <summary>
            /// item_type must name an eRewardType, because Enum.Parse throws otherwise. The "date"
            /// string must match "yyyy-MM-dd HH:mm:ss" exactly; if it does not, TryParseExact
            /// leaves expireDate_ at DateTime.MinValue and no error is raised.
            /// </summary>
            public void FromJsonObject(JSONObject _json)
            {
                index_ = (int)_json.GetNumber("index");
                int typeInt = (int)_json.GetNumber("type");
                type_ = (MailItem.eType)typeInt;
                title_ = _json.GetString("title");
                value_ = _json.GetString("msg");
                rewardType_ = (eRewardType)Enum.Parse(typeof(eRewardType), _json.GetString("item_type"));
                itemId_ = (int)_json.GetNumber("item_Id");
                rewardQty_ = (int)_json.GetNumber("qty");

                string format = "yyyy-MM-dd HH:mm:ss";
                DateTime.TryParseExact(_json.GetString("date"), format, null, System.Globalization.DateTimeStyles.None, out expireDate_);
            }

            public int index_;
            public eType type_;
            public string title_;
            public string value_;
            public eRewardType rewardType_;
            public int itemId_;
            public int rewardQty_;
            public DateTime expireDate_;
        }

        /// <summary>
        /// One row of the wgp_rank list. acesstoken is not set by FromJsonObject.
        /// </summary>
        [System.Serializable]
        public class RankItem
        {
            public ulong uuid;      // 고유 번호
            public int rank;        // 순위
            public string pic_url;  // 프로필 사진
            public string acesstoken;
            public string nickname; // 닉네임
            public string country;  // 국가명
            public int Level;
            public int score;
            public int carId;       // 차종

            public int race_count;

            /// <summary>
            /// pic_url falls back to empty when absent; every other key is read unconditionally.
            /// </summary>
            public void FromJsonObject(JSONObject _json)
            {
                uuid = (ulong)_json.GetNumber("uuid");
                rank = (int)_json.GetNumber("rank");
                if (_json.ContainsKey("pic_url"))
                    pic_url = _json.GetString("pic_url");
                else
                    pic_url = string.Empty;
                nickname = _json.GetString("nickname");
                country = _json.GetString("country");
                Level = (int)_json.GetNumber("level");
                score = (int)_json.GetNumber("score");
                carId = (int)_json.GetNumber("carId");
                race_count = (int)_json.GetNumber( "race_count" );
            }

            /// <summary>
            /// Compares against GameManager.Instance.UserData.UUID rather than this Data's own UUID
            /// field.
            /// </summary>
            public bool IsMe { get { if (GameManager.Instance.UserData.UUID == uuid) return true; return false; } }
        }

        #region Shop - Item
        /// <summary>
        /// One coin product, built by InitShopCoinItem. price_ is a float because the server sends
        /// fractional prices for money purchases.
        /// </summary>
        public class ShopCoinItem
        {
            public int id_;
            public int billing_id_;
            public int slot_;
            public eGoodsIcon icon_;
            public eGoodsSubIcon subIcon_;
            public int qty_;
            public float price_;
            public eCostType priceType_;
            public bool isNew_;
            public bool isBest_;
            public float moreRate_;
            public float discountRate_;
        }

        /// <summary>
        /// One gem or monthly product. It uses only the sub icon, unlike ShopCoinItem.
        /// </summary>
        public class ShopGemItem
        {
            public int id_;
            public int billing_id_;
            public int slot_;
            public eGoodsSubIcon icon_;
            public int qty_;
            public float price_;
            public eCostType priceType_;
            public bool isNew_;
            public bool isBest_;
            public float moreRate_;
            public float discountRate_;
        }

        /// <summary>
        /// Same fields as ShopRandomItem. Nothing in this class fills a ShopBpItem.
        /// </summary>
        public class ShopBpItem
        {
            public int id_;
            public int itemId_;
            public bool sold_;
            public int time_;
            public int count_;
            public int qty_;
            public int total_;
            public int price_;
            public eCostType priceType_;
            public float moreRate_;
            public float discountRate_;
        }

        /// <summary>
        /// RANDOM ITEM
        /// </summary>
        public class ShopRandomItem
        {
            public int id_;
            public int itemId_;
            public bool sold_;
            public int time_;
            public int count_;
            public int qty_;
            public int total_;
            public int price_;
            public eCostType priceType_;
            public float moreRate_;
            public float discountRate_;

        }

        /// <summary>
        /// RANDOM PRICE FLOATING SET
        /// </summary>
        public class ShopRandomSet
        {
            /// <summary>
            /// A null object is logged and leaves every field at its default. shopRefreshType must
            /// name an eCostType, because Enum.Parse throws otherwise.
            /// </summary>
            public ShopRandomSet(JSONObject _obj)
            {
                if(_obj == null)
                {
                    Debug.Log("ShopRandomSet == null!!");
                    return;
                }
                refreshTime_ = (long)_obj.GetNumber("refresh_time");
                refreshCount_ = (int)_obj.GetNumber("count");
                priceType_ = (eCostType)Enum.Parse(typeof(eCostType), _obj.GetString("shopRefreshType"));
                price_ = (int)_obj.GetNumber("price");
            }

            public long refreshTime_;
            public int refreshCount_;
            public eCostType priceType_;
            public int price_;
        }

        /// <summary>
        /// refreshTine_Premium_ is spelled that way in FromJsonObjectFreeGacha too, so renaming it
        /// means changing both places.
        /// </summary>
        public class ExclusiveItemInfo
        {
            public int standardCount_;
            public int premiumCount_;
            public DateTime refreshTime_Standard_;
            public DateTime refreshTine_Premium_;
        }
        #endregion

        /// <summary>
        /// Per-stage record. The four known keys go to typed fields, and any other key is kept as
        /// an int in values_. GetValue returns -1 for a missing key, so "sucess" &gt; 0 checks
        /// treat an absent flag as not cleared.
        /// </summary>
        [Serializable]
        public class CampaignClearInfo
        {
            private Dictionary<string, int> values_ = new Dictionary<string, int>();

            public int play_count;
            public int buy_count;
            public DateTime update_date;
            public DateTime buy_date;

            /// <summary>
            /// Dates that fail to parse fall back to DateClass.Now. Unknown keys are read with
            /// .Number, so the server must send them as numbers.
            /// </summary>
            public void FromJsonObject(JSONObject _json)
            {
                var enumerator = _json.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    if (enumerator.Current.Key == "update_date")
                    {
                        if (!DateTime.TryParse(enumerator.Current.Value.Str, out update_date))
                        {
                            update_date = DateClass.Now;
                        }
                    }
                    else if(enumerator.Current.Key == "buy_date")
                    {
                        if (!DateTime.TryParse(enumerator.Current.Value.Str, out buy_date))
                        {
                            buy_date = DateClass.Now;
                        }
                    }
                    else if (enumerator.Current.Key == "play_count")
                    {
                        play_count = (int)enumerator.Current.Value.Number;
                    }
                    else if (enumerator.Current.Key == "buy_count")
                    {
                        buy_count = (int)enumerator.Current.Value.Number;
                    }
                    else
                    {
                        SetValue(enumerator.Current.Key, (int)enumerator.Current.Value.Number);
                    }
                }
            }

            /// <summary>
            /// Dates are written with DateTime.ToString() in the current culture and read back by
            /// DateTime.TryParse in FromJsonObject, so both must run under the same culture to
            /// round-trip.
            /// </summary>
            public JSONObject ToJsonObject()
            {
                JSONObject json = new JSONObject();
                json.Add("update_date", update_date.ToString());
                json.Add("play_count", play_count);
                json.Add("buy_count", buy_count);
                json.Add("buy_date", buy_date.ToString());

                var enumerator = values_.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    json.Add(enumerator.Current.Key, enumerator.Current.Value);
                }

                return json;
            }

            /// <summary>
            /// Insert or overwrite; a repeated key keeps only the last value.
            /// </summary>
            public void SetValue(string _key, int _value)
            {
                if (values_.ContainsKey(_key))
                {
                    values_[_key] = _value;
                }
                else
                {
                    values_.Add(_key, _value);
                }
            }

            /// <summary>
            /// -1 marks a missing key, which is different from a stored 0.
            /// </summary>
            public int GetValue(string _key)
            {
                if (values_.ContainsKey(_key))
                {
                    return values_[_key];
                }
                return -1;
            }
        }

        /// <summary>
        /// Remembers which scenario scenes and guides were already shown, as string keys. It is
        /// saved both inside Save under "campaign" and on its own through SaveScenarioRecord.
        /// </summary>
        [System.Serializable]
        class Campaign
        {
            private List<string> progressScenarioList_ = new List<string>();    // A1작, A2작, A3작...
            private List<string> progressGuideList_ = new List<string>();       // 가이드

            public Campaign()
            {
            }

            /// <summary>
            /// Lists are cleared before the null check, so a null record loads as "nothing shown
            /// yet" instead of keeping stale entries.
            /// </summary>
            public void FromJsonObject(JSONObject json)
            {
                progressScenarioList_.Clear();
                progressGuideList_.Clear();

                if (json == null)
                    return;

                Debug.Log("Campaign? : " + json.ToString());

                if (json.ContainsKey("scenariolist"))
                {
                    JSONArray scenariolist = json.GetArray("scenariolist");
                    for (int i = 0; i < scenariolist.Length; i++)
                    {
                        progressScenarioList_.Add(scenariolist[i].Str);
                    }
                }

                if (json.ContainsKey("guidelist"))
                {
                    JSONArray guidelist = json.GetArray("guidelist");
                    for (int i = 0; i < guidelist.Length; i++)
                    {
                        progressGuideList_.Add(guidelist[i].Str);
                    }
                }
            }

            /// <summary>
            /// Always writes both arrays, even when empty, so a round trip through FromJsonObject
            /// gives the same lists.
            /// </summary>
            public JSONObject ToJsonObject()
            {
                JSONObject json = new JSONObject();

                JSONArray scenariolist = new JSONArray();
                for (int i = 0; i < progressScenarioList_.Count; i++)
                {
                    scenariolist.Add(new JSONValue(progressScenarioList_[i]));
                }

                JSONArray guidelist = new JSONArray();
                for (int i = 0; i < progressGuideList_.Count; i++)
                {
                    guidelist.Add(new JSONValue(progressGuideList_[i]));
                }

                json.Add("scenariolist", scenariolist);
                json.Add("guidelist", guidelist);

                return json;
            }

            /// <summary>
            /// The lookup key joins two-digit chapter, two-digit stage and the position name.
            /// ToString("00") turns 3 into "03" and 12 into "12", but 123 stays "123", so ids above
            /// 99 change the key length.
            /// </summary>
            public bool IsProgressedScenario(int _chapterNum, int _stageNum, eScenarioPosition _position)
            {
                return progressScenarioList_.Contains(GetScenarioHashCode(_chapterNum, _stageNum, _position));
            }

            /// <summary>
            /// There is no duplicate check, so calling this twice for the same scene stores the key
            /// twice; membership tests are unaffected.
            /// </summary>
            public void AddToProgressScenario(int _chapterNum, int _stageNum, eScenarioPosition _position)
            {
                progressScenarioList_.Add(GetScenarioHashCode(_chapterNum, _stageNum, _position));
            }

            public bool IsProgressedGuide(int scenarioID)
            {
                return progressGuideList_.Contains(scenarioID.ToString());
            }

            /// <summary>
            /// The guide id is stored as its decimal string so it can share the string lists used
            /// for scenario keys.
            /// </summary>
            public void AddToProgressGuide(int scenarioID)
            {
                progressGuideList_.Add(scenarioID.ToString());
            }

            private string GetScenarioHashCode(int _chapterNum, int _stageNum, eScenarioPosition _position)
            {
                return Values.MakeString(_chapterNum.ToString("00"), _stageNum.ToString("00"), _position.ToString());
            }
        }

        /// <summary>
        /// The scenario and guide record. InitProgressedScenario and LoadFromJson both overwrite
        /// it, so the one that runs last wins.
        /// </summary>
        Campaign campagin_ = new Campaign();

        // 캠페인 데이터
        private Dictionary<int, CampaignClearInfo> clearInfoDic_ = new Dictionary<int, CampaignClearInfo>();

        /// <summary>
        /// The furthest cleared Campaign-type chapter and stage, advanced only by
        /// UpdateProgressChapterStage.
        /// </summary>
        public int ProgressChapterNum;
        public int ProgressStageNum;

        public int LastPlayChapterNum;
        public int LastPlayStageNum;

        /// <summary>
        /// Also empties clearInfoDic_, so it must run before stage records are read again, as
        /// LoadFromJson does.
        /// </summary>
        public void InitProgressChapterStage()
        {
            ProgressChapterNum = 0;
            ProgressStageNum = 0;

            clearInfoDic_.Clear();
        }

        /// <summary>
        /// Same forward-only rule as FriendInfo: a later chapter replaces both numbers, and within
        /// the same chapter only a larger stage is taken.
        /// </summary>
        public void UpdateProgressChapterStage(int _chapterNum, int _stageNum)
        {
            if (ProgressChapterNum < _chapterNum)
            {
                ProgressChapterNum = _chapterNum;
                ProgressStageNum = _stageNum;
            }
            else if ((ProgressChapterNum.Equals(_chapterNum)) && (ProgressStageNum < _stageNum))
            {
                ProgressStageNum = _stageNum;
            }
        }

        /// <summary>
        /// Remaining purchases today = VIPLimitRechargeCount - buy_count. The stored count is kept
        /// only if buy_date is after midnight of DateClass.Now's date (built as UTC). Otherwise,
        /// including brand-new records, buy_count is reset to 0 and buy_date stamped now. Example:
        /// limit 3 with 1 bought today gives 2. Calling this creates the record when it is missing.
        /// </summary>
        public int GetCampaignClearBuyCount(int _stageID)
        {
            RV3_VIPTable vipTable = DataManager.GetRV3_VIPTable((int)Vip_level);
            if (clearInfoDic_.ContainsKey(_stageID))
            {
                System.DateTime utcNow = DateClass.Now;
                // Midnight is rebuilt from the date parts with Kind Utc. Only Ticks are compared,
                // so the Kind does not change the result.
                DateTime todayTime = new DateTime(utcNow.Year, utcNow.Month, utcNow.Day, 0, 0, 0, DateTimeKind.Utc);
                if(clearInfoDic_[_stageID].buy_date.Ticks - todayTime.Ticks > 0)
                {
                    return vipTable.VIPLimitRechargeCount - clearInfoDic_[_stageID].buy_count;
                }
            }
            else
            {
                CampaignClearInfo data = new CampaignClearInfo();
                data.play_count = 0;
                data.update_date = DateClass.Now;
                clearInfoDic_.Add(_stageID, data);
            }

            clearInfoDic_[_stageID].buy_date = DateClass.Now;
            clearInfoDic_[_stageID].buy_count = 0;
            return vipTable.VIPLimitRechargeCount - clearInfoDic_[_stageID].buy_count;
        }

        /// <summary>
        /// The same daily-reset rule as GetCampaignClearBuyCount, applied to play_count,
        /// update_date and VIPLimitRetryCount. A record that is missing or stale is reset to 0
        /// plays, so the full VIP allowance is returned.
        /// </summary>
        public int GetCampaignClearPlayCount(int _stageID)
        {
            RV3_VIPTable vipTable = DataManager.GetRV3_VIPTable((int)Vip_level);
            if (clearInfoDic_.ContainsKey(_stageID))
            {
                System.DateTime utcNow = DateClass.Now;
                DateTime todayTime = new DateTime(utcNow.Year, utcNow.Month, utcNow.Day, 0, 0, 0, DateTimeKind.Utc);
                if (clearInfoDic_[_stageID].update_date.Ticks - todayTime.Ticks > 0)
                {
                    return vipTable.VIPLimitRetryCount - clearInfoDic_[_stageID].play_count;
                }
            }
            else
            {
                CampaignClearInfo data = new CampaignClearInfo();
                data.buy_count = 0;
                data.buy_date = DateClass.Now;
                clearInfoDic_.Add(_stageID, data);
            }
            
            clearInfoDic_[_stageID].play_count = 0;
            clearInfoDic_[_stageID].update_date = DateClass.Now;
            return vipTable.VIPLimitRetryCount - clearInfoDic_[_stageID].play_count;
        }

        /// <summary>
        /// Returns 0 for a stage with no record instead of calling GetCampaignClearPlayCount, which
        /// would create one.
        /// </summary>
        public int GetLimitPlayCount(int _stageID)
        {
            if (clearInfoDic_.ContainsKey(_stageID))
            {
                return GetCampaignClearPlayCount(_stageID);
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Same three-way result as FriendInfo.GetCampaignClearState: 1 cleared, 0 available, -1
        /// when the previous id is not cleared. Ids ending in digit 1 return 0 when they have no
        /// record.
        /// </summary>
        public int GetCampaignClearState(int _stageID)
        {
            bool isClear = false;
            if (clearInfoDic_.ContainsKey(_stageID))
            {
                isClear = clearInfoDic_[_stageID].GetValue("sucess") > 0;
                return isClear ? 1 : 0;
            }
            else
            {
                int index = _stageID % 10;
                if (index == 1)
                {
                    return 0;
                }
                else
                {
                    isClear = clearInfoDic_.ContainsKey(_stageID - 1) && clearInfoDic_[_stageID - 1].GetValue("sucess") > 0;
                    return isClear ? 0 : -1;
                }
            }
        }

        public bool IsProgressedScenario(int _chapterNum, int _stageNum, MyData.Data.eScenarioPosition _position)
        {
            return campagin_.IsProgressedScenario(_chapterNum, _stageNum, _position);
        }

        /// <summary>
        /// Persists right away through SaveScenarioRecord, separate from Save, so scene progress
        /// survives without a full data write.
        /// </summary>
        public void AddToProgressScenario(int _chapterNum, int _stageNum, MyData.Data.eScenarioPosition _position)
        {
            campagin_.AddToProgressScenario(_chapterNum, _stageNum, _position);
            myPlayerPrefs.SaveScenarioRecord(campagin_.ToJsonObject());
        }

        public bool IsProgressedGuide(int _scenarioID)
        {
            return campagin_.IsProgressedGuide(_scenarioID);
        }

        public void AddToProgressGuide(int _scenarioID)
        {
            campagin_.AddToProgressGuide(_scenarioID);
            myPlayerPrefs.SaveScenarioRecord(campagin_.ToJsonObject());
        }

        /// <summary>
        /// Reloads scenario and guide progress from the separate record and replaces whatever
        /// LoadFromJson read from "campaign".
        /// </summary>
        public void InitProgressedScenario()
        {
            campagin_.FromJsonObject(myPlayerPrefs.LoadScenarioRecord());
        }

        /// <summary>
        /// Serialized so it shows in the inspector. All account properties below read and write
        /// this one object.
        /// </summary>
        [SerializeField]
        Info info = new Info();


        public long VER
        {
            get { return info.ver; }
        }

        public ulong UUID
        {
            get { return info.uuid; }
        }

        public Info MyInfo
        {
            get { return info; }
        }

        /// <summary>
        /// Creates a missing battery on demand with maxCount 0, so it will not recharge until
        /// ApplyVIPLevel sets a cap.
        /// </summary>
        public Battery GetBattery(eTicketType _Type)
        {
            if(info.battery.ContainsKey(_Type) == false)
            {
                Battery l_Battery = new Battery(_Type);
                info.battery.Add(_Type, l_Battery);
            }
            return info.battery[_Type];
        }

        /// <summary>
        /// A cost of 0 always passes. A type with no battery fails, and the check reads Count,
        /// which first applies any pending recharge.
        /// </summary>
        public bool CheckBattery(eTicketType _Type, int _Value)
        {
            if (_Value == 0)
                return true;
            if (info.battery.ContainsKey(_Type) && _Value <= info.battery[_Type].Count)
                return true;
            return false;
        }

        /// <summary>
        /// Returns 0 for a type that has no battery.
        /// </summary>
        public long BatteryFullChargeTime(eTicketType _Type)
        {
            if (info.battery.ContainsKey(_Type))
                return info.battery[_Type].FullChargeTime;
            return 0;
        }

        /// <summary>
        /// Only Gem, Coin and BP are checked; any other cost type returns false.
        /// </summary>
        public bool CheckCost(eCostType _type, int _Value)
        {
            if (_type == eCostType.Gem)
            {
                if (info.gem >= _Value)
                    return true;
            }
            else if (_type == eCostType.Coin)
            {
                if (info.gold >= _Value)
                    return true;
            }
            else if (_type == eCostType.BP)
            {
                if (info.bp >= _Value)
                    return true;
            }
            return false;
        }
        
        #region Car
        /// <summary>
        /// The getter returns the stored id only if that car is owned, and otherwise falls back to
        /// the first owned car, so it needs at least one car. The setter does not check ownership.
        /// It notifies listeners, rebuilds CargoDataList and saves.
        /// </summary>
        public int SelectedMyCarJoint
        {
            get {
                if (CarJointList.ContainsKey(info.selectCar))
                    return info.selectCar;
                return CarTableDataList[0].CarJointID;
            }
            set {
                info.selectCar = value;
                
                if (onChangeSelectedMyCar != null) onChangeSelectedMyCar();

                SetCargoList();
                
                Save();
            }
        }        
        #endregion

        #region User - Info
        /// <summary>
        /// Picks the Facebook id first, then the other account id, then the guest id, according to
        /// NetworkManager's flags.
        /// </summary>
        public string MyID
        {
            get
            {
                if (NetworkManager.Instance.IsFacebookID)
                    return NetworkManager.Instance.Facebookid;
                if (NetworkManager.Instance.IsRalvanexID)
                    return NetworkManager.Instance.Wegoid;
                return NetworkManager.Instance.Guestid;
            }
        }

        /// <summary>
        /// Each setter saves at once, so several changes in a row write the file several times.
        /// </summary>
        public string Nickname
        {
            get { return info.DescInfo.nickname; }
            set
            {
                info.DescInfo.nickname = value;
                Save();
            }
        }

        /// <summary>
        /// gold in Info; assigning here writes the whole save file.
        /// </summary>
        public int Coin
        {
            get { return info.gold; }
            set
            {
                info.gold = value;
                Save();
            }
        }

        public int Gem
        {
            get { return info.gem; }
            set
            {
                info.gem = value;
                Save();
            }
        }

        public int Bp
        {
            get { return info.bp; }
            set
            {
                info.bp = value;
                Save();
            }
        }

        public int Level
        {
            get { return info.level; }
        }

        /// <summary>
        /// True while level is above the level recorded before the last user-data load or
        /// SetLevelChapterComplete.
        /// </summary>
        public bool IsLevelUp
        {
            get { return info.IsLevelUp; }
        }

        public int Exp
        {
            get { return info.exp; }
            set
            {
                info.exp = value;
                Save();
            }
        }

        public string Country
        {
            get { return info.DescInfo.country; }
            set
            {
                info.DescInfo.country = value;
                Save();
            }
        }

        /// <summary>
        /// Read-only here; it changes only through server JSON, which also resets battery caps in
        /// ApplyVIPLevel.
        /// </summary>
        public int Vip_level
        {
            get { return info.vip_level; }
        }

        public int Vip_exp
        {
            get { return info.vip_exp; }
        }
        #endregion

        #region Save - Load
        /// <summary>
        /// Writes every section into myPlayerPrefs and then flushes once with myPlayerPrefs.Save.
        /// total_race and dailychallenge are skipped while unloaded, and the car list is skipped
        /// when all cars are unlocked. Stage records go out under "singlestage" as an array, the
        /// same shape LoadFromJson reads.
        /// </summary>
        public void Save()
        {
            if (myPlayerPrefs == null)
                myPlayerPrefs = GetComponent<EncryptedPlayerPrefs>();
            myPlayerPrefs.AddKey("userdata", info.ToJsonObject());

            if (totalRace_ != null)
                myPlayerPrefs.AddKey("total_race", totalRace_.ToJsonObject());

            if (challengeStats_ != null)
                myPlayerPrefs.AddKey("dailychallenge", challengeStats_.ToJsonObject());
            
            // 차 데이터
            if ( !IsUnlockAllCar ) // IsUnlockAllCar == false
            {
                JSONArray cars_parts = new JSONArray();
                for (int i = 0; i < CarTableDataList.Count; i++)
                {
                    cars_parts.Add(CarTableDataList[i].ToJsonObject());
                }
                myPlayerPrefs.AddKey("inventory_cars_parts", cars_parts);
            }

            // 재료 인벤
            myPlayerPrefs.AddKey("inventory_materials", InvenToJsonArray());
            // 캠페인
            myPlayerPrefs.AddKey("campaign", campagin_.ToJsonObject());

            // 아이템레벨
            myPlayerPrefs.AddKey("raceItem_level_list", RaceItemGroupLevelToJsonArray());

            // pic_url is stored as a top-level key as well as inside "userdata".
            myPlayerPrefs.AddKey( "pic_url", PicUrl );

            // Campaign
            myPlayerPrefs.AddKey("singlestage", SinglestageToJsonArray());
            
            myPlayerPrefs.Save();
        }

        /// <summary>
        /// Always returns true; parsing and loading problems are not reported through the result.
        /// </summary>
        public bool LoadFromJsonString(string jsonString)
        {
            JSONObject json = JSONObject.Parse(jsonString);
            LoadFromJson(json);

            return true;
        }

        public void FromJsonObjectChangeMoney(JSONObject json)
        {
            info.FromJsonObjectChangeMoney(json);
        }

        #region User - UserData
        public void FromJsonObjectUserData(JSONObject json)
        {
            info.FromJsonObjectUserData(json);
        }
        #endregion

        #region User - Battery
        public void FromJsonObjectBattery(JSONObject json)
        {
            info.FromJsonObjectBattery(json);
        }
        #endregion

        #region Campaign
        /// <summary>
        /// Expects one stage object under "singlestage", unlike LoadFromJson, which reads an array
        /// under the same key.
        /// </summary>
        public void FromJsonObjectSinglestage(JSONObject json)
        {
            if (json.ContainsKey("singlestage"))
            {
                JSONObject data = json.GetObject("singlestage");
                SetCampaignClearInfo(data);
            }
        }
        
        #endregion

        #region User - FreeGacha
        /// <summary>
        /// FREE GACHA - 광고보고 가챠돌리기
        /// </summary>
        public void FromJsonObjectFreeGacha(JSONObject json)
        {
            // Runs only when free_gacha is present. Times that fail the exact "yyyy-MM-dd
            // HH:mm:ss" parse become DateTime.MinValue.
            if (json.ContainsKey("free_gacha"))
            {
                JSONObject gacha = json.GetObject("free_gacha");
                Debug.Log("freegacha : " + gacha.ToString());

                if (exclusiveItemInfo_ == null)
                {
                    exclusiveItemInfo_ = new ExclusiveItemInfo();
                }
                exclusiveItemInfo_.standardCount_ = (int)gacha.GetNumber("gachfree_normal_count");
                exclusiveItemInfo_.premiumCount_ = (int)gacha.GetNumber("gachfree_premium_count");

                string format = "yyyy-MM-dd HH:mm:ss";
                DateTime.TryParseExact(gacha.GetString("gachfree_normal_time"), format, null, System.Globalization.DateTimeStyles.None, out exclusiveItemInfo_.refreshTime_Standard_);
                DateTime.TryParseExact(gacha.GetString("gachfree_premium_time"), format, null, System.Globalization.DateTimeStyles.None, out exclusiveItemInfo_.refreshTine_Premium_);
            }
        }
        #endregion


        #region User - FreeAds
        /// <summary>
        /// FREE AD - 광고 보상
        /// </summary>
        public void FromJsonObjectFreeAds(JSONObject json)
        {
            // Runs only when "ad" is present, and uses the same exact date format as the other
            // reward timers.
            if (json.ContainsKey("ad"))
            {
                JSONObject ad = json.GetObject("ad");
                Debug.Log("ad : " + ad.ToString());

                if (AdsInfo_ == null)
                    AdsInfo_ = new AdsInfo();

                AdsInfo_.rewardCoinCount = (int)ad.GetNumber("ad_coin_reward_count");
                AdsInfo_.rewardGemCount = (int)ad.GetNumber("ad_gem_reward_count");

                string format = "yyyy-MM-dd HH:mm:ss";
                DateTime.TryParseExact(ad.GetString("ad_coin_reward_date"), format, null, System.Globalization.DateTimeStyles.None, out AdsInfo_.refreshTime_Coin);
                DateTime.TryParseExact(ad.GetString("ad_gem_reward_date"), format, null, System.Globalization.DateTimeStyles.None, out AdsInfo_.refreshTime_Gem);
            }
        }
        #endregion

        #region User - MoreGames
        /// <summary>
        /// Clears first and accepts a null payload, so a missing list means no games rewarded.
        /// </summary>
        public void FromJsonObjectMoreGames(JSONObject json)
        {
            MoreGamesRewardedList.Clear();
            if (json != null && json.ContainsKey("more_list"))
            {
                var jsonList = json.GetArray("more_list");
                for (int i = 0; i < jsonList.Length; i++)
                {
                    var index = (int)jsonList[i].Obj.GetNumber("more_id");
                    MoreGamesRewardedList.Add(index);
                }
            }
        }
        #endregion

        /// <summary>
        /// Order matters. User data runs ApplyVIPLevel, which sets battery caps, before battery
        /// counts load. Inven is filled before InitCargoList sorts cars into kit lists.
        /// InitProgressChapterStage clears stage records before they are read again. InitCargoList
        /// runs last, once cars and inventory are both in place. It always returns true.
        /// </summary>
        public bool LoadFromJson(JSONObject json)
        {
            FromJsonObjectUserData(json);
            FromJsonObjectBattery(json);

            if (json.ContainsKey("total_race"))
            {
                JSONObject totalObj = json.GetObject("total_race");
                if (totalRace_ == null)
                    totalRace_ = new TotalRace();
                if (totalObj != null)
                {
                    totalRace_.FromJsonObject(totalObj);
                }
            }

            if (json.ContainsKey("message"))
            {
                JSONObject messageObj = json.GetObject("message");
                if (message_ == null)
                    message_ = new Message();
                if (messageObj != null)
                {
                    Debug.Log("message : " + messageObj.ToString());
                    message_.FromJsonObject(messageObj);
                }
            }

            // Assigning through newDailyCount_ also refreshes the lobby mission icon.
            if (json.ContainsKey("dailyreward"))
            {
                newDailyCount_ = (int)json.GetNumber("dailyreward");
            }

            if (json.ContainsKey("dailychallenge"))
            {
                JSONObject challengeObj = json.GetObject("dailychallenge");
                if (challengeStats_ == null)
                    challengeStats_ = new ChallengeStats();
                if (challengeObj != null)
                {
                    Debug.Log("dailychallenge : " + challengeObj.ToString());
                    challengeStats_.FromJsonObject(challengeObj);
                }
            }

            FromJsonObjectFreeGacha(json);
            FromJsonObjectFreeAds(json);

            // 출석체크
            if (json.ContainsKey("attendance"))
            {
                // The key is first read as a string through Convert.ToInt32. If that gives 0, as
                // Convert does for a null string, it is read again as a number.
                JSONObject attendance = json.GetObject("attendance");
                AttendenceInfo_ = new AttendenceInfo();
                AttendenceInfo_.key = System.Convert.ToInt32(attendance.GetString("key"));
                if (AttendenceInfo_.key == 0)
                    AttendenceInfo_.key = (int)attendance.GetNumber("key");
                // rewordType must be a valid eAttendanceRewardType name, because Enum.Parse throws
                // otherwise.
                AttendenceInfo_.rewordType = (eAttendanceRewardType)Enum.Parse(typeof(eAttendanceRewardType), attendance.GetString("rewordType"));
                AttendenceInfo_.rewardIndex = (int)attendance.GetNumber("rewardIndex");
                AttendenceInfo_.rewardValue = (int)attendance.GetNumber("rewardValue");
            }
            else
                AttendenceInfo_ = null;            

            // 재료 인벤
            Inven.Clear();
            // Inven was emptied just before this, so every id takes the create path and OldInven
            // ends up empty after this load.
            FromJsonObjectInven(json);

            // 차 부품
            if (IsUnlockAllCar == true)
                SetAllCar();
            else if (json.ContainsKey("inventory_cars_parts"))
            {
                JSONArray carParts = json.GetArray("inventory_cars_parts");
                Debug.Log("inventory_cars_parts : " + carParts.ToString());
                
                // Both structures are cleared together. The index is rebuilt later by
                // InitCargoList, because CarJointList.Add would throw on ids left from an earlier
                // load.
                CarJointList.Clear();
                CarTableDataList.Clear();

                for (int i = 0; i < carParts.Length; i++)
                {
                    CarTableData table = new CarTableData(carParts[i].Obj);
                    CarTableDataList.Add(table);
                }
            }
            else
            {
                // With no saved car list, the player gets the default first car, which also saves
                // through the selection setter.
                Debug.LogError("CarParts == null");
                FirstCarSetting();
            }

            // 캠페인
            if (json.ContainsKey("campaign"))
            {
                campagin_.FromJsonObject(json.GetObject("campaign"));
            }

            // 스테이지 진행 체크
            InitProgressChapterStage();
            // Array form: each element goes through SetCampaignClearInfo, which also moves
            // progress forward and refreshes an open limit popup.
            if (json.ContainsKey("singlestage"))
            {
                JSONArray cpgnArr = json.GetArray("singlestage");
                if (cpgnArr != null)
                {
                    for (int i = 0; i < cpgnArr.Length; i++)
                    {
                        SetCampaignClearInfo(cpgnArr[i].Obj);
                    }
                }
            }
            // 아이템 레벨 체크
            if( json.ContainsKey( "item" ) )
            {
                // Read from "item", while Save writes the levels under "raceItem_level_list".
                JSONArray jsonArray = json.GetArray( "item" );
                RaceItemGroupLevelFromJsonArray( jsonArray );
            }

            // Rebuilds the car index and garage lists from what was just loaded.
            InitCargoList();            

            return true;
        }

        /// <summary>
        /// FirstLoginPID chooses which stored id names the save file: guest, the other account, or
        /// Facebook. It returns false when no login was recorded or the file cannot be loaded,
        /// leaving the current state unchanged.
        /// </summary>
        public bool Load()
        {
            string loginPID = PlayerPrefs.GetString(Constants.PlayerPrefs.FirstLoginPID, string.Empty);
            if (loginPID.Length == 0)
                return false;
            
            string accesstoken;
            if (loginPID == Constants.guest)
            {
                accesstoken = PlayerPrefs.GetString(Constants.PlayerPrefs.GUESTID, string.Empty);
            }
            else if (loginPID == Constants.dorsaren)
            {
                accesstoken = PlayerPrefs.GetString(Constants.PlayerPrefs.WGID, string.Empty);
            }
            else
            {
                accesstoken = PlayerPrefs.GetString(Constants.PlayerPrefs.FBID, string.Empty);
            }
            
            if (myPlayerPrefs == null)
                myPlayerPrefs = GetComponent<EncryptedPlayerPrefs>();
            myPlayerPrefs.fileName = accesstoken + "_u.dat";
            if (myPlayerPrefs.Load() == false)
                return false;

            JSONObject json = myPlayerPrefs.JSON;

            LoadFromJson(json);

            return true;
        }

        #endregion   // Save - Load

        #region Cargo
        // Table Data 얻기
        public CarTableData GetCarTable(int _jointID)
        {
            // Covers owned and unowned piece-linked cars, but only after InitCargoList's first
            // build or SetAllCar has filled JointToCarTable; otherwise it returns null.
            if (JointToCarTable.ContainsKey(_jointID))
                return JointToCarTable[_jointID];
            return null;
        }

        /// <summary>
        /// Owned cars only; an id not in CarJointList gives null.
        /// </summary>
        public CarTableData GetHaveCarTable(int _jointID)
        {
            if (CarJointList.ContainsKey(_jointID))
                return CarTableDataList[CarJointList[_jointID]];
            return null;
        }

        /// <summary>
        /// [팀업 차종] 확인
        /// </summary>
        public bool CheckHaveCar(params int[] _jointID)
        {
            // True if any one of the given ids is owned. An empty argument list gives false.
            for (int i = 0; i < _jointID.Length; i++)
            {
                if (CarJointList.ContainsKey(_jointID[i]))
                {
                    return true;
                }
            }
            return false;
        }

        public int MyCarCount
        {
            get { return CarTableDataList.Count; }
        }

        /// <summary>
        /// Can be null when the selected id is not yet indexed in CarJointList, for example right
        /// after FirstCarSetting and before InitCargoList.
        /// </summary>
        public CarTableData SelectedCarTableData
        {
            get { return GetHaveCarTable(SelectedMyCarJoint); }
        }

        /// <summary>
        /// Wraps to 0 when the new slot reaches the group's Count: with 4 decals, setting 4 gives
        /// 0. Negative values are not corrected. The change is not saved here, but listeners are
        /// notified.
        /// </summary>
        public int SelectedCarDecalSlot
        {
            get { return SelectedCarTableData.BodyDecalSlot; }
            set
            {
                SelectedCarTableData.BodyDecalSlot = value;
                if (SelectedCarTableData.BodyDecalSlot >= SelectedCarDecalGroup.Count)
                {
                    SelectedCarTableData.BodyDecalSlot = 0;
                }
                if (onChangeSelectedMyCar != null) onChangeSelectedMyCar();
            }
        }

        public RV3_CarDecalGroupTable SelectedCarDecalGroup
        {
            get
            {
                if (SelectedCarTableData == null)
                    return null;
                return SelectedCarTableData.DecalGroupTable;
            }
        }

        public RV3_CarDecalTable SelectedCarDecalTable
        {
            get
            {
                if (SelectedCarTableData == null)
                    return null;
                return SelectedCarTableData.BodyDecalTable;
            }
        }

        public RV3_CarBodyPaintTable SelectedCarBodyPaintTable
        {
            get
            {
                if (SelectedCarTableData == null)
                    return null;
                return SelectedCarTableData.BodyPaintTable;
            }
        }

        /// <summary>
        /// Returns 0 instead of throwing when there is no selected car or it has no decal group.
        /// </summary>
        public int SelectedCarDecalGroupID
        {
            get
            {
                if (SelectedCarTableData == null || SelectedCarTableData.DecalGroupTable == null)
                    return 0;

                return SelectedCarTableData.DecalGroupTable.ID;
            }
        }

        public string SelectedCarBodyPrefabName
        {
            get
            {
                if (SelectedCarTableData == null || SelectedCarTableData.DecalGroupTable == null)
                    return string.Empty;

                return SelectedCarTableData.DecalGroupTable.Prefab;
            }
        }

        /// <summary>
        /// Reads and writes the selected car's data directly, with no null check and no Save, so
        /// the change stays in memory until something else saves.
        /// </summary>
        public int SelectedCarControlLV
        {
            get { return SelectedCarTableData.ControlLV; }
            set { SelectedCarTableData.ControlLV = value; }
        }

        public int SelectedCarOperationLV
        {
            get { return SelectedCarTableData.OperationLV; }
            set { SelectedCarTableData.OperationLV = value; }
        }

        public int SelectedCarTireLV
        {
            get { return SelectedCarTableData.TireLV; }
            set { SelectedCarTableData.TireLV = value; }
        }
        #endregion

        #region Upgrade Level
        /// <summary>
        /// Relative level = current UpgradeTable.UpgradeLV minus the base table found from
        /// JointTable.UpgradeLV. Total = BodyStartGrade plus that, capped at BodyEndGrade. Example:
        /// start grade 2, current 5, base 4 gives relative 1 and total 3. With no UpgradeTable the
        /// relative level is 0.
        /// </summary>
        public int GetUpgradeLevel(CarTableData _carTable, bool _getTotalLevel = false)
        {
            int bodyStart = _carTable.BodyTable.BodyStartGrade;
            RV3_CarUpgradeTable upgradeTable = DataManager.GetRV3_CarUpgradeTable(_carTable.JointTable.UpgradeLV);
            int upgradeLevel = 0;

            if (_carTable.UpgradeTable != null)
            {
                upgradeLevel = _carTable.UpgradeTable.UpgradeLV;
                if (upgradeTable != null)
                    upgradeLevel -= upgradeTable.UpgradeLV;
            }

            if (_getTotalLevel)
            {
                int level = bodyStart + upgradeLevel;
                if( level > _carTable.BodyTable.BodyEndGrade )
                    level = _carTable.BodyTable.BodyEndGrade;
                return level;
            }
            else
                return upgradeLevel;
        }

        /// <summary>
        /// For an owned car it returns the pieces for the next upgrade and sets _maxUpgrade once
        /// the relative level reaches 2. For an unowned car it returns the kit size and _maxUpgrade
        /// is false. Both checks go through GameManager.Instance.UserData, not this instance.
        /// </summary>
        public int GetNextPieceCount(CarTableData _carTable, out bool _maxUpgrade)
        {
            if (GameManager.Instance.UserData.CheckHaveCar(_carTable.CarJointID))
            {
                int grade = GameManager.Instance.UserData.GetUpgradeLevel(_carTable, false);
                _maxUpgrade = (grade >= 2);
                return _carTable.UpgradeTable.CarUpgradeValue;
            }
            else
            {
                _maxUpgrade = false;
                return _carTable.BodyTable.CarKitValue;
            }
        }
        #endregion

        #region InventoryCarsParts
        /// <summary>
        /// Each entry refreshes the shared CarTableData for its id, so GetCarTable must already
        /// know every id sent; otherwise table is null. Newly owned cars are flagged new, appended,
        /// indexed at their list position and saved, one save per new car. An empty array is logged
        /// and ignored.
        /// </summary>
        public void FromJsonObjectInventoryCarsParts(JSONObject _jsonArray)
        {
            if (_jsonArray.ContainsKey("inventory_cars_parts"))
            {
                var inventory_cars_parts = _jsonArray.GetArray("inventory_cars_parts");
                if (inventory_cars_parts.Length < 1)
                {
                    Debug.LogError("Inventory cars parts -> null");
                    return;
                }

                for (int i = 0; i < inventory_cars_parts.Length; i++)
                {
                    var iter = inventory_cars_parts[i].Obj;
                    var jointID = (int)iter.GetNumber("id");
                    var table = GetCarTable(jointID);
                    table.ResetData(iter);

                    if(!CheckHaveCar(jointID)) 
                    {
                        table.NewCar_ = true;
                        buyNewCarTableData.Add(table);
                        CarTableDataList.Add(table);
                        CarJointList.Add(jointID, CarTableDataList.IndexOf(table));
                        Save();
                    }
                }
            }
        }
        #endregion

        #region Cargo List
        /// <summary>
        /// There are two paths. With CargoDataList already filled it works incrementally: it
        /// indexes any unindexed owned cars and reclassifies unowned entries already in the list.
        /// With it empty it rebuilds JointToCarTable and classifies every piece-type item's car.
        /// That second path uses CarJointList.Add, which throws on duplicates, so CarJointList must
        /// not already hold those ids.
        /// </summary>
        public void InitCargoList()
        {
            haveCarList_.Clear();
            fullKitList_.Clear();
            haveKitList_.Clear();

            if (CargoDataList.Count > 0)
            {
                for(int i = 0; i < CarTableDataList.Count; i++)
                {
                    if (!CarJointList.ContainsKey(CarTableDataList[i].CarJointID))
                        CarJointList.Add(CarTableDataList[i].CarJointID, i);
                    haveCarList_.Add(CarTableDataList[i]);
                }

                for (int i = 0; i < CargoDataList.Count; i++)
                {
                    // 가지고 있는 차 제외
                    if (CarJointList.ContainsKey(CargoDataList[i].CarJointID))
                        continue;
                    
                    // A kit is full when the inventory count reaches CarKitValue: with a value of
                    // 50, 50 pieces is full and 49 is partial.
                    if (GetInvenCount(CargoDataList[i].BodyTable.CarKitID) >= CargoDataList[i].BodyTable.CarKitValue)
                        fullKitList_.Add(CargoDataList[i]);
                    else
                        haveKitList_.Add(CargoDataList[i]);
                }
            }
            else
            {
                JointToCarTable.Clear();
                RV3_ItemTable[] itemsTable = DataManager.GetRV3_ItemTables();

                for (int i = 0; i < CarTableDataList.Count; i++)
                {
                    CarJointList.Add(CarTableDataList[i].CarJointID, i);
                    haveCarList_.Add(CarTableDataList[i]);
                    JointToCarTable.Add(CarTableDataList[i].CarJointID, CarTableDataList[i]);
                }

                for (int i = 0; i < itemsTable.Length; i++)
                {
                    if (itemsTable[i].MaterialType != eMaterialType.Piece)
                        continue;

                    // Owned cars were indexed in the loop above, so they are not added again as
                    // kits.
                    if (CheckHaveCar(itemsTable[i].CarConnect))
                        continue;

                    // Items linked to joint 0 are skipped, so only items tied to a real car become
                    // kit entries.
                    if (itemsTable[i].CarConnect == 0)
                        continue;

                    CarTableData table = new CarTableData(0, DataManager.GetRV3_CarJointTable(itemsTable[i].CarConnect));
                    JointToCarTable.Add(table.CarJointID, table);
                    if (GetInvenCount(table.BodyTable.CarKitID) >= table.BodyTable.CarKitValue)
                        fullKitList_.Add(table);
                    else
                        haveKitList_.Add(table);
                }
            }

            // Garage order is the default. The two kit lists are sorted separately so SetCargoList
            // keeps them as blocks.
            SortCargoList(true);
            fullKitList_.Sort(CargoListSort_Garage);
            haveKitList_.Sort(CargoListSort_Garage);
        }

        /// <summary>
        /// Garage order uses piece progress; the other order puts owned cars and higher stats
        /// first. Either way CargoDataList is rebuilt, and the list returned is that shared list.
        /// </summary>
        public List<CarTableData> SortCargoList(bool _garage)
        {
            Debug.Log("SortCargoList -> IsGarage : " + _garage);
            if (_garage)
            {
                haveCarList_.Sort(CargoListSort_Garage);
            }
            else
            {
                haveCarList_.Sort(CargoListSort_Mode);
            }

            return SetCargoList();
        }

        /// <summary>
        /// Puts the selected car first and then removes its later copy from the owned block.
        /// Example: selected B, full [X], owned [A,B], kits [Y] gives [B,X,A,B,Y], and removing the
        /// last B gives [B,X,A,Y]. If nothing is selected, the null added first is the one removed.
        /// </summary>
        public List<CarTableData> SetCargoList()
        {
            CargoDataList.Clear();
            CargoDataList.Add(SelectedCarTableData);
            CargoDataList.AddRange(fullKitList_);
            CargoDataList.AddRange(haveCarList_);
            CargoDataList.AddRange(haveKitList_);

            int index = CargoDataList.LastIndexOf(SelectedCarTableData);
            CargoDataList.RemoveAt(index);

            return CargoDataList;
        }

        /// <summary>
        /// A negative requirement means no limit, and the currently selected car always passes even
        /// below the score.
        /// </summary>
        bool CheckRc(CarTableData _tableData, float _enterRC)
        {
            if (_enterRC < 0)
                return true;

            if (_tableData.MajorStatWithReinforce.TotalScore < _enterRC && _tableData.CarJointID != GameManager.Instance.UserData.SelectedCarTableData.CarJointID)
                return false;

            return true;
        }

        /// <summary>
        /// Re-sorts first. eBodyType.None returns the shared CargoDataList itself, so callers must
        /// not change it; other types get a new filtered list.
        /// </summary>
        public List<CarTableData> GetCargoList(eBodyType _type, bool _isGarage)
        {
            SortCargoList(_isGarage);
            if (_type == eBodyType.None)
                return CargoDataList;
            
            List<CarTableData> list = new List<CarTableData>();
            for (int i = 0; i < CargoDataList.Count; i++)
            {
                if (CargoDataList[i].BodyTable.BodyType == _type || _type == eBodyType.None)
                {
                    list.Add(CargoDataList[i]);
                }
            }
            return list;
        }

        /// <summary>
        /// A null limit table returns the shared list. Otherwise each car is kept when
        /// Constants.GetLimitModeOpenState accepts it.
        /// </summary>
        public List<CarTableData> GetCargoList(RV3_LimitGroupTable _limitTable, bool _isGarage)
        {
            SortCargoList(_isGarage);

            if (_limitTable == null) return CargoDataList;

            List<CarTableData> rtGList = new List<CarTableData>();
            for (int i = 0; i < CargoDataList.Count; i++)
            { 
                if (Constants.GetLimitModeOpenState(_limitTable, CargoDataList[i]))
                    rtGList.Add(CargoDataList[i]);
            }
            return rtGList;
        }

        /// <summary>
        /// Maps rank D, C and B to BodyStartGrade 1, 2 and 3; any other rank gives an empty list.
        /// It filters the current CargoDataList without re-sorting it, then sorts the result in
        /// mode order.
        /// </summary>
        public List<CarTableData> GetCargoList(eCarRankType _carRankType, eBodyType _type = eBodyType.None)
        {
            List<CarTableData> list = new List<CarTableData>();
            for (int i = 0; i < CargoDataList.Count; i++)
            {
                if (_carRankType == eCarRankType.D && CargoDataList[i].BodyTable.BodyStartGrade == 1 ||
                    _carRankType == eCarRankType.C && CargoDataList[i].BodyTable.BodyStartGrade == 2 ||
                    _carRankType == eCarRankType.B && CargoDataList[i].BodyTable.BodyStartGrade == 3)
                {
                    if (CargoDataList[i].BodyTable.BodyType == _type || _type == eBodyType.None)
                    {
                        list.Add(CargoDataList[i]);
                    }
                }
            }
            list.Sort(CargoListSort_Mode);
            return list;
        }

        #region Sort
        // 차고
        int CargoListSort_Garage(CarTableData _table1, CarTableData _table2)
        {
            // Order of keys: new cars first, then cars not at max upgrade, then a higher ratio of
            // owned pieces to the next requirement, then lower start grade, lower CarGrade and
            // lower total score. Example: 30 of 50 pieces (0.6) sorts ahead of 10 of 20 (0.5). A
            // car with no pieces never gets marked as max upgrade.
            if (_table1.NewCar_ && !_table2.NewCar_) return -1;
            if (_table2.NewCar_ && !_table1.NewCar_) return 1;
            
            float isZeroModulus1 = GetInvenCount(_table1.BodyTable.CarKitID);
            float isZeroModulus2 = GetInvenCount(_table2.BodyTable.CarKitID);

            bool maxUpgrade1 = false;
            bool maxUpgrade2 = false;
            if (isZeroModulus1 > 0)
            {
                // Float division, because the numerator is float, so partial progress compares
                // exactly instead of being rounded down.
                isZeroModulus1 = isZeroModulus1 / GetNextPieceCount(_table1, out maxUpgrade1);
            }
            if (isZeroModulus2 > 0)
            {
                isZeroModulus2 = isZeroModulus2 / GetNextPieceCount(_table2, out maxUpgrade2);
            }
            
            if (!maxUpgrade1 && maxUpgrade2)
                return -1;
            else if (maxUpgrade1 && !maxUpgrade2)
                return 1;

            if (isZeroModulus1 > isZeroModulus2)
            {
                return -1;
            }
            else if (isZeroModulus1 < isZeroModulus2)
            {
                return 1;
            }
            else
            {
                if (isZeroModulus1 > 0 && isZeroModulus2 == 0)
                {
                    return -1;
                }
                else if (isZeroModulus2 > 0 && isZeroModulus1 == 0)
                {
                    return 1;
                }
                
                if (_table1.BodyTable.BodyStartGrade < _table2.BodyTable.BodyStartGrade)
                {
                    return -1;
                }
                else if (_table2.BodyTable.BodyStartGrade < _table1.BodyTable.BodyStartGrade)
                {
                    return 1;
                }
                else if (_table1.BodyTable.CarGrade < _table2.BodyTable.CarGrade)
                {
                    return -1;
                }
                else if (_table2.BodyTable.CarGrade < _table1.BodyTable.CarGrade)
                {
                    return 1;
                }
                else if (_table1.MajorStatWithReinforce.TotalScore < _table2.MajorStatWithReinforce.TotalScore)
                {
                    return -1;
                }
                else if (_table2.MajorStatWithReinforce.TotalScore < _table1.MajorStatWithReinforce.TotalScore)
                {
                    return 1;
                }
                else
                {
                    return 0;
                }
            }
        }

        // 차량 변경
        int CargoListSort_Mode(CarTableData _table1, CarTableData _table2)
        {
            // Owned cars come first, then higher total score; ties fall through to the garage
            // comparison.
            if (CheckHaveCar(_table1.CarJointID) && !CheckHaveCar(_table2.CarJointID))
            {
                return -1;
            }
            else if (CheckHaveCar(_table2.CarJointID) && !CheckHaveCar(_table1.CarJointID))
            {
                return 1;
            }
            else if (_table1.MajorStatWithReinforce.TotalScore > _table2.MajorStatWithReinforce.TotalScore)
            {
                return -1;
            }
            else if (_table2.MajorStatWithReinforce.TotalScore > _table1.MajorStatWithReinforce.TotalScore)
            {
                return 1;
            }

            return CargoListSort_Garage(_table1, _table2);
        }
        #endregion
        #endregion

        #region FirstChar
        /// <summary>
        /// Starts the player with the car from the first joint-table entry. Assigning
        /// SelectedMyCarJoint notifies listeners and saves. With unlock-all set, SetAllCar is used
        /// instead and the table built here is dropped.
        /// </summary>
        public void FirstCarSetting()
        {
            CarJointList.Clear();
            CarTableDataList.Clear();
            RV3_CarJointTable[] carJointArr = DataManager.GetRV3_CarJointTables();
            CarTableData table = new CarTableData(0, carJointArr[0]);
            if (unlockAllCar_)
            {
                SetAllCar();
            }
            else
            {
                CarTableDataList.Add(table);
                SelectedMyCarJoint = table.CarJointID;
            }
        }

        /// <summary>
        /// Gives the player every car linked from a piece-type item. It clears CarJointList without
        /// refilling it, so InitCargoList must run before ownership checks work.
        /// JointToCarTable.Add throws on an id already present, so that map must not already hold
        /// these ids.
        /// </summary>
        public void SetAllCar()
        {
            CarJointList.Clear();
            CarTableDataList.Clear();
            RV3_ItemTable[] itemsTable = DataManager.GetRV3_ItemTables();
            for (int i = 0; i < itemsTable.Length; i++)
            {
                if (itemsTable[i].MaterialType != eMaterialType.Piece)
                    continue;
                if (itemsTable[i].CarConnect == 0)
                    continue;

                CarTableData table = new CarTableData(0, DataManager.GetRV3_CarJointTable(itemsTable[i].CarConnect));
                CarTableDataList.Add(table);
                JointToCarTable.Add(itemsTable[i].CarConnect, table);
            }
            SelectedMyCarJoint = CarTableDataList[0].CarJointID;
            Debug.Log("Unlock All Car : " + CarTableDataList.Count);
        }
        #endregion

        #region Friend List
        // 초대대기 리스트
        public void FromJsonObjectWaitInvateFriendList(JSONObject _json)
        {
            // Fully replaces the pending-invite list. A missing key leaves it empty.
            WaitInvateFriendList.Clear();
            if (_json.ContainsKey("wait_invate_friend"))
            {
                var wait_invate_friend = _json.GetArray("wait_invate_friend");
                for (int i = 0; i < wait_invate_friend.Length; i++)
                {
                    Friend friend = new Friend(wait_invate_friend[i].Obj, false);
                    WaitInvateFriendList.Add(friend);
                }
            }
        }

        // 매인로비 친구 리스트
        public void FromJsonObjectFriendList(JSONObject _json)
        {
            // Keeps Facebook friends and drops in-game ones, then adds back each server friend. A
            // server "id" matching an old token reuses that object so its downloaded data stays,
            // and unknown ids get new entries. Friends without an id are skipped. Afterwards it
            // asks FaceBookMgr for the Facebook list.
            InviteFriendList.Clear();
            List<Friend> TempFriendList = new List<Friend>();
            TempFriendList.AddRange(FriendList.ToArray());
            FriendList.Clear();
            for (int j = 0; j < TempFriendList.Count; j++)
            {
                if (TempFriendList[j].IsFBFriend)
                    FriendList.Add(TempFriendList[j]);
            }

            InviteFBFriendList.Clear();
            if (_json.ContainsKey("invite_friend"))
            {
                var invite_friend = _json.GetArray("invite_friend");
                for (int i = 0; i < invite_friend.Length; i++)
                {
                    Friend friend = new Friend(invite_friend[i].Obj, false);
                    InviteFriendList.Add(friend);
                }
            }

            if (_json.ContainsKey("friend"))
            {
                var friend = _json.GetArray("friend");
                // Counts every entry in the array, including ones without an id that the loop
                // skips.
                MaxInGameFriendCount = friend.Length;
                for (int i = 0; i < friend.Length; i++)
                {
                    if (friend[i].Obj.ContainsKey("id"))
                    {
                        string token = friend[i].Obj.GetString("id");
                        bool FindToken = false;
                        for (int j = 0; j < TempFriendList.Count; j++)
                        {
                            if (TempFriendList[j].token == token)
                            {
                                TempFriendList[j].FromJsonObject(friend[i].Obj, false);
                                if (!FriendList.Contains(TempFriendList[j]))
                                    FriendList.Add(TempFriendList[j]);
                                FindToken = true;
                                break;
                            }
                        }
                        if (FindToken == false)
                        {
                            Friend A = new Friend(friend[i].Obj, false);
                            FriendList.Add(A);
                        }
                    }
                }
            }

            // The pending invites come from the same payload, so one call refreshes all three
            // lists.
            FromJsonObjectWaitInvateFriendList(_json);

            FaceBookMgr.Ins.GetFriendList(null);
        }

        // 친구 찾기
        public void FromJsonObjectFriendSearch(JSONObject _json)
        {
            // Holds at most one result, from the "invite" object.
            SearchFriendList.Clear();
            if (_json.ContainsKey("invite"))
            {
                var invite = _json.GetObject("invite");
                Friend temp = new Friend(invite, false);
                SearchFriendList.Add(temp);
            }
        }

        // FB 친구 리스트
        public void FromJsonObjectFBFriend(JSONObject _json)
        {
            // Matches on Friend.id, not token. Matches are refreshed as Facebook friends and
            // unknown ids are appended, so nothing is removed here.
            if (_json.ContainsKey("facebook"))
            {
                var facebook = _json.GetArray("facebook");
                for (int i = 0; i < facebook.Length; i++)
                {
                    if (facebook[i].Obj.ContainsKey("id"))
                    {
                        string token = facebook[i].Obj.GetString("id");
                        bool FindToken = false;
                        for (int j = 0; j < FriendList.Count; j++)
                        {
                            if (FriendList[j].id == token)
                            {
                                FriendList[j].FromJsonObject(facebook[i].Obj, true);
                                FindToken = true;
                                break;
                            }
                        }
                        if (FindToken == false)
                        {
                            Friend A = new Friend(facebook[i].Obj, true);
                            FriendList.Add(A);
                        }
                    }
                }
            }
        }

        #region Mission - Daily Mission
        /// <summary>
        /// Builds top-of-screen messages for missions that just became Success and counts them.
        /// "kind" chooses daily versus challenge; every non-daily kind goes to the challenge
        /// branch, where a newly opened challenge's "type" number is formatted into its message.
        /// Each ++ goes through the property setter, so the lobby icon refreshes once per
        /// increment.
        /// </summary>
        public void FromJsonObjectDailyMissionMsg(JSONObject _json)
        {
            if (_json != null && _json.ContainsKey("daily_mission"))
            {
                var daily_mission = _json.GetArray("daily_mission");
                if (daily_mission.Length < 1)
                    return;


                List<string> missions = new List<string>();
                Debug.Log("MissionList Array -> " + daily_mission.ToString());

                for (int i = 0; i < daily_mission.Length; i++)
                {
                    var iter = daily_mission[i].Obj;
                    var ID = (int)iter.GetNumber("type");
                    MissionInfo.eCompleteType rewardType = (MissionInfo.eCompleteType)(int)iter.GetNumber("reward");
                    MissionInfo.eType type = (MissionInfo.eType)(int)iter.GetNumber("kind");
                    MissionInfo.eFlag flag = (MissionInfo.eFlag)(int)iter.GetNumber("flag");

                    if ((int)type == (int)MissionInfo.eType.DAILYMISSION)
                    {
                        if (rewardType == MissionInfo.eCompleteType.Success)
                        {
                            missions.Add(Constants.STR.Mission_Clear_Daily);
                            newDailyCount_++;
                        }
                    }
                    else
                    {
                        if (rewardType == MissionInfo.eCompleteType.Success)
                        {
                            missions.Add(Constants.STR.Mission_Clear_Event);

                            newChallengeCount_++;
                        }
                        else if(flag == MissionInfo.eFlag.EVENT_CHALLENGE_OPEN)
                        {
                            missions.Add(string.Format(Constants.STR.Mission_GetEvent, (int)ID));
                        }
                    }
                }

                if (missions.Count > 0)
                {
                    UISystem.uTopMsg.Instance.SetMsg(missions);
                }
            }
        }

        /// <summary>
        /// Resets the counter and counts every mission in Success state, then sorts so claimable
        /// missions come first.
        /// </summary>
        public void FromJsonObjectDailyMissionList(JSONObject _json)
        {
            if (_json.ContainsKey("daily_mission_list"))
            {
                if (dailyMissionList_ == null)
                {
                    dailyMissionList_ = new List<MissionInfo>();
                }
                else
                {
                    // 상점 구매후 발생되는 이벤트일 수 있으니 체크해야!
                    dailyMissionList_.Clear();
                }

                newDailyCount_ = 0;
                
                var daily_mission_list = _json.GetArray("daily_mission_list");
                for (int i = 0; i < daily_mission_list.Length; i++)
                {
                    var iter = daily_mission_list[i].Obj;
                    MissionInfo info = new MissionInfo(iter, MissionInfo.eType.DAILYMISSION);

                    if (info.reward_ == MissionInfo.eCompleteType.Success)
                        newDailyCount_++;

                    dailyMissionList_.Add(info);
                }

                dailyMissionList_.Sort(MissionSort);
            }
        }
        #endregion

        #region Mission - Challenge
        /// <summary>
        /// Only the first entry for each id is kept and counted; later duplicates in the array are
        /// dropped.
        /// </summary>
        public void FromJsonObjectChallengeList(JSONObject _json)
        {
            if (_json.ContainsKey("daily_challange"))
            {
                if (challengeList_ == null)
                {
                    challengeList_ = new List<MissionInfo>();
                }
                else
                {
                    // 상점 구매후 발생되는 이벤트일 수 있으니 체크해야!
                    challengeList_.Clear();
                }

                newChallengeCount_ = 0;

                var daily_mission_list = _json.GetArray("daily_challange");
                Dictionary<int, int> IDMap = new Dictionary<int, int>();
                for (int i = 0; i < daily_mission_list.Length; i++)
                {
                    var iter = daily_mission_list[i].Obj;
                    MissionInfo info = new MissionInfo(iter, MissionInfo.eType.CHALLENGE);
                    if (!IDMap.ContainsKey(info.id_))
                    {
                        if (info.reward_ == MissionInfo.eCompleteType.Success)
                            newChallengeCount_++;

                        IDMap.Add(info.id_, i);
                        challengeList_.Add(info);
                    }
                }

                challengeList_.Sort(MissionSort);
            }
        }

        /// <summary>
        /// Success first, then ascending reward_ (Progress before Completion), then higher
        /// progress_, then lower id_. Example: [Completion, Progress 0.3, Success, Progress 0.8]
        /// sorts to Success, Progress 0.8, Progress 0.3, Completion.
        /// </summary>
        int MissionSort(MissionInfo _info1, MissionInfo _info2)
        {
            if (_info1.reward_ == MissionInfo.eCompleteType.Success 
                && _info2.reward_ != MissionInfo.eCompleteType.Success)
            {
                return -1;
            }
            else if (_info2.reward_ == MissionInfo.eCompleteType.Success
                && _info1.reward_ != MissionInfo.eCompleteType.Success)
            {
                return 1;
            }


            if (_info1.reward_ < _info2.reward_)
            {
                return -1;
            }
            else if (_info2.reward_ < _info1.reward_)
            {
                return 1;
            }
            else
            {
                if (_info1.progress_ > _info2.progress_)
                {
                    return -1;
                }
                else if (_info2.progress_ > _info1.progress_)
                {
                    return 1;
                }
                else
                {
                    if (_info1.id_ < _info2.id_)
                    {
                        return -1;
                    }
                    else if (_info2.id_ < _info1.id_)
                    {
                        return 1;
                    }
                    else
                    {
                        return 0;
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Wrapper함수
        /// </summary>
        public int newDailyCount_
        {
            get { return dailyMissionCount_; }
            // Every assignment, including each ++, refreshes the lobby mission icon when a
            // LobbyManager exists.
            set
            {
                dailyMissionCount_ = value;
                if (LobbyManager.Instance != null)
                {
                    LobbyManager.Instance.SetNewMissionIcon();
                }
            }
        }

        public int newChallengeCount_
        {
            get { return challengeMissionCount; }
            // Same refresh rule as newDailyCount_, for the challenge counter.
            set
            {
                challengeMissionCount = value;
                if (LobbyManager.Instance != null)
                {
                    LobbyManager.Instance.SetNewMissionIcon();
                }
            }
        }

        #endregion
        #region Achieve - ItemGroupLevel
        /// <summary>
        /// Only entries whose id is below the array length (3) are applied; levels for other groups
        /// keep their values.
        /// </summary>
        public void RaceItemGroupLevelFromJsonArray( JSONArray jsonArray )
        {
            if( jsonArray == null  )
                return;
            
            for (int i = 0; i < jsonArray.Length; i++)
            {
                int gid = (int)jsonArray[i].Obj.GetNumber("id");
                if( gid < RaceItemGroupLevel.Length )
                {
                    RaceItemGroupLevel[ gid ] = (int)jsonArray[i].Obj.GetNumber("level");
                }
            }
        }

        /// <summary>
        /// Writes all three groups as doubles under "id" and "level".
        /// </summary>
        public JSONArray RaceItemGroupLevelToJsonArray()
        {
            JSONArray jsonArray = new JSONArray();
            for( int i = 0; i < (int)RaceItemGroup.Max; ++i)
            {
                JSONObject level = new JSONObject();
                level.Add("id", (double)i);
                level.Add("level", (double)RaceItemGroupLevel[i]);
                jsonArray.Add(level);
            }
            return jsonArray;
        }
        #endregion

        #region Inventory - Item
        /// <summary>
        /// Returns true when any processed entry is a Piece, so callers know to refresh kit lists.
        /// Id 0 is skipped, and ids missing from the item table are logged and dropped. Existing
        /// entries have their previous count recorded in OldInven before being overwritten.
        /// </summary>
        public bool FromJsonObjectInven(JSONObject _json)
        {
            bool cheak = false;
            if (_json.ContainsKey("inventory_materials"))
            {
                JSONArray inventory_materials = _json.GetArray("inventory_materials");
                if (inventory_materials == null)
                    return false;
                OldInven.Clear();

                for (int i = 0; i < inventory_materials.Length; i++)
                {
                    var id = (int)inventory_materials[i].Obj.GetNumber("id");
                    if (id.Equals(0)) continue;

                    if (Inven.ContainsKey(id))
                    {
                        // If one update lists the same id twice, OldInven adds up both previous
                        // counts: starting at 3 with new values 5 then 6 records 3 + 5 = 8.
                        SetOldInvenCount(id, Inven[id].Count);
                        Inven[id].Count = (int)inventory_materials[i].Obj.GetNumber("count");
                        if(Inven[id].Type.Equals(eMaterialType.Piece))
                        {
                            cheak = true;
                        }
                    }
                    else
                    {
                        RV3_ItemTable item = DataManager.GetRV3_ItemTable(id);
                        if(item == null)
                        {
                            Debug.LogError("Not Find RV3_ItemTable : id = " + id);
                        }
                        else
                        {
                            Item UserItem = new Item();
                            UserItem.Count = (int)inventory_materials[i].Obj.GetNumber("count");
                            UserItem.Type = item.MaterialType;
                            Inven.Add(id, UserItem);
                            if(Inven[id].Type.Equals(eMaterialType.Piece))
                            {
                                cheak = true;
                            }
                        }
                    }
                }
                if (OnChangeInventoryMaterials != null) OnChangeInventoryMaterials();
            }
            
            return cheak;
        }

        /// <summary>
        /// Emits every Inven entry, including zero counts, as id and count pairs.
        /// </summary>
        public JSONArray InvenToJsonArray()
        {
            JSONArray materials = new JSONArray();

            var enumerator = Inven.GetEnumerator();
            while (enumerator.MoveNext())
            {
                JSONObject iter = new JSONObject();

                iter.Add("id", enumerator.Current.Key);
                iter.Add("count", enumerator.Current.Value.Count);

                materials.Add(iter);
            }

            return materials;
        }

        /// <summary>
        /// Missing ids count as 0, so kit checks treat unknown pieces as none owned.
        /// </summary>
        public int GetInvenCount(int _id)
        {
            if (Inven.ContainsKey(_id))
            {
                return Inven[_id].Count;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Falls back to the current count for ids not touched by the last update, so old minus new
        /// is 0 for them.
        /// </summary>
        public int GetOldInvenCount(int _id)
        {
            if (OldInven.ContainsKey(_id))
            {
                return OldInven[_id];
            }
            else
            {
                return GetInvenCount(_id);
            }
        }

        public void SetOldInvenCount(int _id, int _count)
        {
            if( OldInven.ContainsKey(_id) )
            {
                OldInven[_id] += _count;
            }else{
                OldInven.Add(_id, _count);
            }
        }

        /// <summary>
        /// Adds up material counts, leaving out Piece items.
        /// </summary>
        public int GetTotalInvenCount()
        {
            int Count = 0;
            var enumerator = Inven.GetEnumerator();
            while (enumerator.MoveNext())
            {
                if( enumerator.Current.Value.Type != eMaterialType.Piece)
                    Count += enumerator.Current.Value.Count;
            }
            return Count;
        }
        #endregion

        #region Message - Mail
        /// <summary>
        /// Clears first. The new-mail count is set only when "messages" is present, so without it
        /// the list is empty but the old count stays.
        /// </summary>
        public void FromJsonObjectMessage(JSONObject _json)
        {
            mailList_.Clear();
            if (_json.ContainsKey("messages"))
            {
                JSONArray array = _json.GetArray("messages");
                for (int i = 0; i < array.Length; i++)
                {
                    MailItem mailItem = new MailItem();
                    mailItem.FromJsonObject(array[i].Obj);
                    mailList_.Add(mailItem);
                }
                newMailCount_ = mailList_.Count;
            }
        }

        /// <summary>
        /// The setter calls LobbyManager.Instance without a null check, so a LobbyManager must
        /// exist when mail arrives.
        /// </summary>
        public int newMailCount_
        {
            get { return mailCount_; }
            set
            {
                mailCount_ = value;
                LobbyManager.Instance.SetNewMail();
            }
        }

        private int mailCount_;
        #endregion

        #region Message - RankList
        /// <summary>
        /// Cleared before the result is checked, so a failed request leaves an empty ranking.
        /// </summary>
        public void FromJsonObjectRankList(NetworkManager.HttpResult _err, JSONObject _json)
        {
            this.RankList.Clear();
            if (_err == NetworkManager.HttpResult.Success)
            {
                if (_json.ContainsKey("wgp_rank"))
                {
                    var array = _json.GetArray("wgp_rank");
                    if (array != null)
                    {
                        for (int i = 0; i < array.Length; i++)
                        {
                            RankItem item = new RankItem();
                            item.FromJsonObject(array[i].Obj);
                            this.RankList.Add(item);
                        }
                    }
                }        
            }
        }
        #endregion Message - RankList

        #region Shop
        /// <summary>
        /// 랜덤 슬롯 리스트 초기화 : BP/AFTER
        /// </summary>
        public void InitShopRandomItem(JSONArray _array, bool _bpShop)
        {
            // Replaces the chosen shop's slots entirely. price_type must name an eCostType,
            // because Enum.Parse throws otherwise.
            if (_bpShop)
                shopBpList_.Clear();
            else
                shopAfterList_.Clear();

            for (int i = 0; i < _array.Length; i++)
            {
                JSONObject shopObj = _array[i].Obj;
                ShopRandomItem item = new ShopRandomItem();
                item.id_ = (int)shopObj.GetNumber("id");
                item.itemId_ = (int)shopObj.GetNumber("itemId");
                item.sold_ = shopObj.GetBoolean("sold");
                item.count_ = (int)shopObj.GetNumber("count");
                item.qty_ = (int)shopObj.GetNumber("qty");
                item.total_ = (int)shopObj.GetNumber("total");
                item.price_ = (int)shopObj.GetNumber("price");
                item.priceType_ = (eCostType)Enum.Parse(typeof(eCostType), shopObj.GetString("price_type"));
                item.moreRate_ = (float)shopObj.GetNumber("more");
                item.discountRate_ = (float)shopObj.GetNumber("sale");

                if (_bpShop)
                    shopBpList_.Add(item);
                else
                    shopAfterList_.Add(item);
            }
        }

        /// <summary>
        /// 랜덤 슬롯 아이템 변경 : BP/AFTER
        /// </summary>
        public void InitShopRandomItem(JSONObject _shopObj, bool _bpShop)
        {
            // Replaces every existing slot with the same id_. An id not already in the list is
            // ignored, not added.
            ShopRandomItem item = new ShopRandomItem();
            item.id_ = (int)_shopObj.GetNumber("id");
            item.itemId_ = (int)_shopObj.GetNumber("itemId");
            item.sold_ = _shopObj.GetBoolean("sold");
            item.count_ = (int)_shopObj.GetNumber("count");
            item.qty_ = (int)_shopObj.GetNumber("qty");
            item.total_ = (int)_shopObj.GetNumber("total");
            item.price_ = (int)_shopObj.GetNumber("price");
            item.priceType_ = (eCostType)Enum.Parse(typeof(eCostType), _shopObj.GetString("price_type"));
            item.moreRate_ = (float)_shopObj.GetNumber("more");
            item.discountRate_ = (float)_shopObj.GetNumber("sale");

            if (_bpShop)
            {
                for (int i = 0; i < shopBpList_.Count; i++)
                {
                    if (shopBpList_[i].id_ == item.id_)
                    {
                        shopBpList_[i] = item;
                    }
                }
            }
            else
            {
                for (int i = 0; i < shopAfterList_.Count; i++)
                {
                    if (shopAfterList_[i].id_ == item.id_)
                    {
                        shopAfterList_[i] = item;
                    }
                }
            }
        }

        /// <summary>
        /// 코인 아이템 리스트 초기화
        /// </summary>
        public void InitShopCoinItem(JSONArray _array)
        {
            // Drops items whose slot is outside 1 to the array length, then sorts by slot.
            // Example: 4 entries with slots 2, 1, 7, 3 drop slot 7 (index 6 is not below 4) and
            // give [1,2,3]. Duplicate slots are both kept.
            List<ShopCoinItem> tempItemList = new List<ShopCoinItem>();

            for (int i = 0; i < _array.Length; i++)
            {
                JSONObject shopObj = _array[i].Obj;
                ShopCoinItem item = new ShopCoinItem();
                item.id_ = (int)shopObj.GetNumber("id");
                item.billing_id_ = (int)shopObj.GetNumber("billing_id");
                item.slot_ = (int)shopObj.GetNumber("slot");
                item.icon_ = (eGoodsIcon)Enum.Parse(typeof(eGoodsIcon), shopObj.GetString("GoodsIcon"));
                item.subIcon_ = (eGoodsSubIcon)Enum.Parse(typeof(eGoodsSubIcon), shopObj.GetString("GoodsSubIcon"));
                item.qty_ = (int)shopObj.GetNumber("qty");
                item.price_ = (float)shopObj.GetNumber("price");
                item.priceType_ = (eCostType)Enum.Parse(typeof(eCostType), shopObj.GetString("price_type"));
                item.isNew_ = shopObj.GetBoolean("isNew");
                item.isBest_ = shopObj.GetBoolean("isbest");
                item.moreRate_ = (float)shopObj.GetNumber("more");
                item.discountRate_ = (float)shopObj.GetNumber("sale");

                int listIndex = item.slot_ - 1;
                if (listIndex < 0 || listIndex >= _array.Length)
                    continue;
                tempItemList.Add(item);
            }

            tempItemList.Sort((a, b) => a.slot_.CompareTo(b.slot_));
            shopCoinList_ = new ShopCoinItem[tempItemList.Count];
            for (int i = 0; i < shopCoinList_.Length; i++)
            {
                shopCoinList_[i] = tempItemList[i];
            }
        }

        /// <summary>
        /// 다이아몬드 아이템 리스트 초기화
        /// </summary>
        public void InitShopGemItem(JSONArray _array)
        {
            // Same slot filter and ordering as InitShopCoinItem, but for gem products, which carry
            // only a sub icon.
            List<ShopGemItem> tempItemList = new List<ShopGemItem>();

            for (int i = 0; i < _array.Length; i++)
            {
                JSONObject shopObj = _array[i].Obj;
                ShopGemItem item = new ShopGemItem();
                item.id_ = (int)shopObj.GetNumber("id");
                item.billing_id_ = (int)shopObj.GetNumber("billing_id");
                item.slot_ = (int)shopObj.GetNumber("slot");
                item.icon_ = (eGoodsSubIcon)Enum.Parse(typeof(eGoodsSubIcon), shopObj.GetString("GoodsSubIcon"));
                item.qty_ = (int)shopObj.GetNumber("qty");
                item.price_ = (float)shopObj.GetNumber("price");
                item.priceType_ = (eCostType)Enum.Parse(typeof(eCostType), shopObj.GetString("price_type"));
                item.isNew_ = shopObj.GetBoolean("isNew");
                item.isBest_ = shopObj.GetBoolean("isbest");
                item.moreRate_ = (float)shopObj.GetNumber("more");
                item.discountRate_ = (float)shopObj.GetNumber("sale");

                int listIndex = item.slot_ - 1;
                if (listIndex < 0 || listIndex >= _array.Length)
                    continue;
                tempItemList.Add(item);
            }

            tempItemList.Sort((a, b) => a.slot_.CompareTo(b.slot_));
            shopGemList_ = new ShopGemItem[tempItemList.Count];
            for (int i = 0; i < shopGemList_.Length; i++)
            {
                shopGemList_[i] = tempItemList[i];
            }
        }

        /// <summary>
        /// 월정액 아이템 리스트 초기화
        /// </summary>
        public void InitShopMonthlyItem(JSONArray _array)
        {
            // Keeps server order and every entry, with no slot filtering.
            shopMonthlyList_ = new ShopGemItem[_array.Length];

            for (int i = 0; i < _array.Length; i++)
            {
                JSONObject shopObj = _array[i].Obj;
                Debug.Log("Monthly iTem : " + shopObj.ToString());
                ShopGemItem item = new ShopGemItem();
                item.id_ = (int)shopObj.GetNumber("id");
                item.billing_id_ = (int)shopObj.GetNumber("billing_id");
                item.slot_ = (int)shopObj.GetNumber("slot");
                item.icon_ = (eGoodsSubIcon)Enum.Parse(typeof(eGoodsSubIcon), shopObj.GetString("GoodsSubIcon"));
                item.qty_ = (int)shopObj.GetNumber("qty");
                item.price_ = (float)shopObj.GetNumber("price");
                item.priceType_ = (eCostType)Enum.Parse(typeof(eCostType), shopObj.GetString("price_type"));
                item.isNew_ = shopObj.GetBoolean("isNew");
                item.isBest_ = shopObj.GetBoolean("isbest");
                item.moreRate_ = (float)shopObj.GetNumber("more");
                item.discountRate_ = (float)shopObj.GetNumber("sale");

                shopMonthlyList_[i] = item;
            }
        }


        #endregion

        #region Single Stage
        /// <summary>
        /// Creates or merges the record for the stage and moves campaign progress forward when the
        /// stage is a cleared Campaign-type stage. If the limit-mode main popup is open, it
        /// refreshes its play counts.
        /// </summary>
        public void SetCampaignClearInfo(JSONObject _json)
        {
            int stageId = (int)_json.GetNumber("stageid");
            CampaignClearInfo data = null;
            if (!clearInfoDic_.ContainsKey(stageId))
            {
                data = new CampaignClearInfo();
                clearInfoDic_.Add(stageId, data);
            }
            clearInfoDic_[stageId].FromJsonObject(_json);
            if (clearInfoDic_[stageId].GetValue("sucess") > 0)
            {
                RV3_CampaignModeTable mapTable = DataManager.GetRV3_CampaignModeTable(stageId);
                if (mapTable != null)
                {
                    if (mapTable.CampaignModeType == eCampaignModeType.Campaign)
                    {
                        UpdateProgressChapterStage(mapTable.ChapterNum, mapTable.StageNum);
                    }
                }
            }

            UISystem.SubUIBase uiBase = UISystem.UIManager.Instance.FindSubUI(eSubUI.SU_POPUP_LIMIT_MAIN);
            if (uiBase != null)
            {
                UISystem.uLimit_Main uLimit_Main = (UISystem.uLimit_Main)uiBase;
                uLimit_Main.ResetPlayCount();
            }
        }

        /// <summary>
        /// Writes every record in clearInfoDic_, each including its extra keys, in dictionary
        /// order.
        /// </summary>
        public JSONArray SinglestageToJsonArray()
        {
            JSONArray clearInfoArray = new JSONArray();
            var enumerator = clearInfoDic_.GetEnumerator();
            while (enumerator.MoveNext())
            {
                JSONObject iter = enumerator.Current.Value.ToJsonObject();
                clearInfoArray.Add(iter);
            }

            return clearInfoArray;
        }
        #endregion
        #region Make ProfilePic Url
        /// <summary>
        /// Unlike the other account setters, this does not save.
        /// </summary>
        public string PicUrl
        {
            get { return info.DescInfo.pic_url; }
            set { info.DescInfo.pic_url = value; }
        }

        public Texture2D Tex_Pic { get { return info.DescInfo.tex_pic; } }

        /// <summary>
        /// Runs the download on this component. The callback gets the texture unless the request
        /// fails, in which case it is not called.
        /// </summary>
        public void GetTex_Pic(DelegateCallback<Texture2D> _Callback)
        {
            StartCoroutine(info.DescInfo.ResetPicture(_Callback));
        }
        #endregion

        /// <summary>
        /// A friend entry shared by the in-game and Facebook lists. FromJsonObject can refresh it
        /// in place, so references held in several lists stay current.
        /// </summary>
        [Serializable]
        public class Friend
        {
            /// <summary>
            /// Starts with IsReceiveInfoData false; FromJsonObjectInfo sets it once detailed info
            /// arrives.
            /// </summary>
            public Friend(JSONObject _json, bool _IsFBFriend)
            {
                IsReceiveInfoData = false;
                FromJsonObject(_json, _IsFBFriend);
            }

            /// <summary>
            /// Optional fields (laststage, the rank counters, id) keep their old values when
            /// absent. pic_url resets to empty when absent. token, username, country, level, exp,
            /// vip_level and lastlogin are read every time.
            /// </summary>
            public void FromJsonObject(JSONObject _json, bool _IsFBFriend)
            {
                if (DescInfo_ == null) DescInfo_ = new DescInfo();

                this.IsFBFriend = _IsFBFriend;
                if (_json.ContainsKey("pic_url"))
                    DescInfo_.pic_url = _json.GetString("pic_url");
                else
                    DescInfo_.pic_url = string.Empty; 
                if (_json.ContainsKey("laststage"))
                    this.laststage = (int)_json.GetNumber("laststage");

                this.token = _json.GetString("token");
                DescInfo_.nickname = _json.GetString("username");
                DescInfo_.country = _json.GetString("country");
                this.Level = (int)_json.GetNumber("level");
                this.exp = (int)_json.GetNumber("exp");
                this.vip_level = (int)_json.GetNumber("vip_level");
                this.lastlogin = _json.GetString("lastlogin");
                if (_json.ContainsKey("drank_1"))
                    this.drank1 = (int)_json.GetNumber("drank_1");
                if (_json.ContainsKey("drank_2"))
                    this.drank2 = (int)_json.GetNumber("drank_2");
                if (_json.ContainsKey("drank_3"))
                    this.drank3 = (int)_json.GetNumber("drank_3");
                if (_json.ContainsKey("crank_1"))
                    this.crank1 = (int)_json.GetNumber("crank_1");
                if (_json.ContainsKey("crank_2"))
                    this.crank2 = (int)_json.GetNumber("crank_2");
                if (_json.ContainsKey("crank_3"))
                    this.crank3 = (int)_json.GetNumber("crank_3");
                if (_json.ContainsKey("brank_1"))
                    this.brank1 = (int)_json.GetNumber("brank_1");
                if (_json.ContainsKey("brank_2"))
                    this.brank2 = (int)_json.GetNumber("brank_2");
                if (_json.ContainsKey("brank_3"))
                    this.brank3 = (int)_json.GetNumber("brank_3");
                if (_json.ContainsKey("id"))
                    this.id = _json.GetString("id");
            }

            /// <summary>
            /// Creates the FriendInfo on first use and then merges into it, so repeated calls add
            /// stage records instead of replacing them.
            /// </summary>
            public void FromJsonObjectInfo(JSONObject _json)
            {
                IsReceiveInfoData = true;
                if (this.Info == null) Info = new FriendInfo();
                this.Info.FromJsonObject(_json);
            }

            public string token;
            public int Level;
            public int exp;
            public int vip_level;

            public int drank1;
            public int drank2;
            public int drank3;

            public int crank1;
            public int crank2;
            public int crank3;

            public int brank1;
            public int brank2;
            public int brank3;

            public string lastlogin;
            public int laststage;
            public float RemainTime;
            public bool IsFBFriend;
            public FriendInfo Info;
            public bool IsReceiveInfoData;

            public string id;
            public DescInfo DescInfo_ = new DescInfo();
        }

        /// <summary>
        /// Display data shared by the player and friends. A non-zero AINameIndex replaces the
        /// stored nickname with a string from GameManager.GetString.
        /// </summary>
        public class DescInfo
        {
            public string pic_url = string.Empty;
            public Texture2D tex_pic;

            public string country;
            public int AINameIndex;

            private string nickname_;
            /// <summary>
            /// Setting a nickname resets AINameIndex to 0, so AINameIndex has to be assigned after
            /// the nickname for the string lookup to take effect.
            /// </summary>
            public string nickname
            {
                get
                {
                    if (AINameIndex == 0)
                        return nickname_;
                    return GameManager.GetString(AINameIndex);
                }
                set
                {
                    nickname_ = value;
                    AINameIndex = 0;
                }
            }

            /// <summary>
            /// Downloads on every call, without the changed-URL check FBFriend uses. On a request
            /// error it exits without calling _CallBack. _CallBack must be non-null for the other
            /// paths.
            /// </summary>
            public IEnumerator ResetPicture(DelegateCallback<Texture2D> _CallBack)
            {
                if (pic_url != null && pic_url.Length > 0)
                {
                    WWW l_www = new WWW(pic_url);
                    yield return l_www;
                    if ((l_www.error != null))
                    {
                        tex_pic = null;
                        yield break;
                    }

                    if (l_www.isDone)
                        tex_pic = l_www.texture;
                }
                else
                    tex_pic = null;

                _CallBack(tex_pic);
            }
        }

        /// <summary>
        /// 유저 정보
        /// </summary>
        [Serializable]
        public class Info
        {
            /// <summary>
            /// Battery per ticket type, filled by ApplyVIPLevel and FromJsonObjectBattery.
            /// </summary>
            public Dictionary<eTicketType, Battery> battery = new Dictionary<eTicketType, Battery>();

            public ulong uuid;
            public int gold;
            public int gem;
            public int bp;
            public int vip_level;
            public int vip_exp;
            public int selectCar;
            public int level;
            public int exp;
            public long ver;
            public long lastlogin;
            public DescInfo DescInfo = new DescInfo();
            public DateTime monthlyDate;


            //업적
            public int totalrace_limit;
            public int totalrace_campaign;
            public int totalrace_gp;
            public int totalcoin;

            public int wgp_d_1st_cnt;
            public int wgp_d_2nd_cnt;
            public int wgp_d_best_ranking;

            public int wgp_c_1st_cnt;
            public int wgp_c_2nd_cnt;
            public int wgp_c_best_ranking;

            public int wgp_b_1st_cnt;
            public int wgp_b_2nd_cnt;
            public int wgp_b_best_ranking;

            /// <summary>
            /// The level from before the last user-data load, used by IsLevelUp.
            /// </summary>
            private int oldlevel;

            public bool IsLevelUp
            {
                get
                {
                    if (oldlevel < level)
                        return true;
                    return false;
                }
            }

            /// <summary>
            /// Syncs oldlevel so IsLevelUp stays false until the level rises again.
            /// </summary>
            public void SetLevelChapterComplete()
            {
                oldlevel = level;
            }

            /// <summary>
            /// Copies the scalar account fields into another Info. Battery objects are shared by
            /// reference, not duplicated, and only types from eTicketType.Battery up to, not
            /// including, eTicketType.None in numeric order are copied. monthlyDate, the rank
            /// counters and oldlevel are not copied, and nickname copies the displayed name, which
            /// also resets the target's AINameIndex.
            /// </summary>
            public void CopyUserData(ref Info _Info)
            {
                _Info.uuid = this.uuid;
                _Info.gold = this.gold;
                _Info.gem = this.gem;
                _Info.bp = this.bp;
                _Info.vip_level = this.vip_level;
                _Info.vip_exp = this.vip_exp;
                _Info.selectCar = this.selectCar;
                _Info.level = this.level;
                _Info.exp = this.exp;
                _Info.ver = this.ver;
                _Info.lastlogin = this.lastlogin;

                _Info.battery.Clear();
                eTicketType enumrator = eTicketType.Battery;
                while (enumrator < eTicketType.None)
                {
                    if (battery.ContainsKey(enumrator))
                    {
                        _Info.battery.Add(enumrator, this.battery[enumrator]);
                    }
                    enumrator++;
                }
                _Info.DescInfo.pic_url = this.DescInfo.pic_url;
                _Info.DescInfo.nickname = this.DescInfo.nickname;
                _Info.DescInfo.country = this.DescInfo.country;
                _Info.totalrace_campaign = this.totalrace_campaign;
                _Info.totalrace_gp = this.totalrace_gp;
                _Info.totalrace_limit = this.totalrace_limit;
                _Info.totalcoin = this.totalcoin;

            }

            #region Load

            #region Battery
            /// <summary>
            /// Entries without a key are skipped. An existing battery is updated in place and keeps
            /// its maxCount; a new one starts with maxCount 0 unless ApplyVIPLevel later sets it.
            /// </summary>
            public void FromJsonObjectBattery(JSONObject json)
            {
                if (json.ContainsKey("battery"))
                {
                    JSONArray batteryObj = json.GetArray("battery");
                    if(batteryObj != null)
                    {
                        for (int i = 0; i < batteryObj.Length; i++)
                        {
                            if (batteryObj[i].Obj.ContainsKey("key"))
                            {
                                string key = batteryObj[i].Obj.GetString("key");
                                eTicketType Type = (eTicketType)System.Enum.Parse(typeof(eTicketType), key);
                                if (battery.ContainsKey(Type))
                                    battery[Type].FromJsonObject(batteryObj[i].Obj);
                                else
                                {
                                    Battery tmpBattery = new Battery(Type);
                                    tmpBattery.FromJsonObject( batteryObj[i].Obj );
                                    battery.Add(Type, tmpBattery);
                                }
                            }
                        }
                    }
                }
            }
            #endregion

            #region ChangeMoney
            /// <summary>
            /// gold, gem, bp, vip_level and vip_exp are replaced together. The VIP popup opens only
            /// when the level rises, and the battery caps are recalculated even if the level did
            /// not change.
            /// </summary>
            public void FromJsonObjectChangeMoney(JSONObject json)
            {
                if (json.ContainsKey("change_money"))
                {
                    var change_money = json.GetObject("change_money");
                    this.gold = (int)change_money.GetNumber("gold");
                    this.gem = (int)change_money.GetNumber("gem");
                    this.bp = (int)change_money.GetNumber("bp");
                    int newVip = (int)change_money.GetNumber("vip_level");
                    if (newVip > vip_level)
                    {
                        UISystem.uMsgBox_VipLevelUp.Value popupData = new UISystem.uMsgBox_VipLevelUp.Value(vip_level, newVip);
                        UISystem.UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_VIP_LEVELUP, popupData);
                    }

                    this.vip_level = newVip;
                    ApplyVIPLevel();

                    this.vip_exp = (int)change_money.GetNumber("vip_exp");

                    if (change_money.ContainsKey("total_coin"))
                    {
                        totalcoin = (int)change_money.GetNumber("total_coin");
                        NativeServiceMgr.Instance.SetAchieve_Coin(totalcoin);
                    }                    
                }
            }
            #endregion

            #region UserData
            /// <summary>
            /// oldlevel is saved before level is overwritten, so IsLevelUp reflects this load.
            /// Level is raised to at least 1, and the nickname is also written to plain
            /// PlayerPrefs. monthly_fixed is a top-level key: when absent the date becomes
            /// 1900-01-01, and when it fails to parse it becomes DateTime.MinValue.
            /// </summary>
            public void FromJsonObjectUserData(JSONObject json)
            {
                if (json.ContainsKey("userdata"))
                {
                    var userdata = json.GetObject("userdata");
                    this.uuid = (ulong)userdata.GetNumber("uuid");
                    this.gold = (int)userdata.GetNumber("gold");
                    this.gem = (int)userdata.GetNumber("gem");
                    this.bp = (int)userdata.GetNumber("bp");
                    this.vip_level = (int)userdata.GetNumber("vip_level");
                    ApplyVIPLevel();
                    this.vip_exp = (int)userdata.GetNumber("vip_exp");
                    this.selectCar = (int)userdata.GetNumber("selectCar");
                    this.ver = (long)userdata.GetNumber("ver");
                    this.DescInfo.nickname = userdata.GetString("username");
                    // The display name is also written unencrypted to PlayerPrefs under
                    // Constants.PlayerPrefs.user_name.
                    PlayerPrefs.SetString(Constants.PlayerPrefs.user_name, this.DescInfo.nickname);
                    this.DescInfo.country = userdata.GetString("country");
                    this.oldlevel = this.level;
                    this.level = (int)userdata.GetNumber("level");
                    if (this.level < 1)
                        this.level = 1;
                    this.exp = (int)userdata.GetNumber("exp");
                    if (userdata.ContainsKey("pic_url"))
                        this.DescInfo.pic_url = userdata.GetString("pic_url");

                    if (userdata.ContainsKey("total_race_limit"))
                    {
                        totalrace_limit = (int)userdata.GetNumber("total_race_limit");
                        NativeServiceMgr.Instance.SetAchieve_Limit(totalrace_limit);
                    }

                    if (userdata.ContainsKey("total_race_cp"))
                    {
                        totalrace_campaign = (int)userdata.GetNumber("total_race_cp");
                        NativeServiceMgr.Instance.SetAchieve_Campaign(totalrace_campaign);
                    }
                    if (userdata.ContainsKey("total_race_dp"))
                    {
                        totalrace_gp = (int)userdata.GetNumber("total_race_dp");
                        NativeServiceMgr.Instance.SetAchieve_GP(totalrace_gp);
                    }
                    if (userdata.ContainsKey("total_coin"))
                    {
                        totalcoin = (int)userdata.GetNumber("total_coin");
                        NativeServiceMgr.Instance.SetAchieve_Coin(totalcoin);
                    }

                    //업적
                    if (userdata.ContainsKey("drank_1"))
                    {
                        wgp_d_1st_cnt = (int)userdata.GetNumber("drank_1");
                    }
                    if (userdata.ContainsKey("drank_2"))
                    {
                        wgp_d_2nd_cnt = (int)userdata.GetNumber("drank_2");
                    }
                    if (userdata.ContainsKey("drank_3"))
                    {
                        wgp_d_best_ranking = (int)userdata.GetNumber("drank_3");
                    }

                    if (userdata.ContainsKey("crank_1"))
                    {
                        wgp_c_1st_cnt = (int)userdata.GetNumber("crank_1");
                    }
                    if (userdata.ContainsKey("crank_2"))
                    {
                        wgp_c_2nd_cnt = (int)userdata.GetNumber("crank_2");
                    }
                    if (userdata.ContainsKey("crank_3"))
                    {
                        wgp_c_best_ranking = (int)userdata.GetNumber("crank_3");
                    }

                    if (userdata.ContainsKey("brank_1"))
                    {
                        wgp_b_1st_cnt = (int)userdata.GetNumber("brank_1");
                    }
                    if (userdata.ContainsKey("brank_2"))
                    {
                        wgp_b_2nd_cnt = (int)userdata.GetNumber("brank_2");
                    }
                    if (userdata.ContainsKey("brank_3"))
                    {
                        wgp_b_best_ranking = (int)userdata.GetNumber("brank_3");
                    }

                    Debug.Log("User : " + userdata.ToString());
                }
                if (json.ContainsKey("monthly_fixed"))
                {
                    string format = "yyyy-MM-dd";
                    DateTime.TryParseExact(json.GetString("monthly_fixed"), format, null, System.Globalization.DateTimeStyles.None, out monthlyDate);
                }
                else
                {
                    monthlyDate = new DateTime(1900, 1, 1);
                }
            }
            #endregion

            /// <summary>
            /// Writes the keys FromJsonObjectUserData reads for currency, level and totals. The
            /// rank counters and monthly date are not written.
            /// </summary>
            public JSONObject ToJsonObject()
            {
                JSONObject json = new JSONObject();
                json.Add("uuid", this.uuid);
                json.Add("gold", this.gold);
                json.Add("gem", this.gem);
                json.Add("bp", this.bp);
                json.Add("vip_level", this.vip_level);
                json.Add("vip_exp", this.vip_exp);
                json.Add("selectCar", this.selectCar);
                json.Add("ver", this.ver);
                json.Add("username", this.DescInfo.nickname);
                json.Add("country", this.DescInfo.country);
                json.Add("level", this.level);
                json.Add("exp", this.exp);
                json.Add("pic_url", this.DescInfo.pic_url);
                json.Add("total_race_limit", this.totalrace_limit);
                json.Add("total_race_cp", this.totalrace_campaign);
                json.Add("total_race_dp", this.totalrace_gp);
                json.Add("total_coin", this.totalcoin);

                return json;
            }
            #endregion

            /// <summary>
            /// Raises vip_level to at least 1, then sets the caps of the Ticket, Token and Battery
            /// batteries from the VIP table, creating any that are missing. It finally refreshes
            /// the top bar, which needs LobbyManager.Instance to exist.
            /// </summary>
            void ApplyVIPLevel()
            {
                if (vip_level < 1)
                {
                    vip_level = 1;
                }
                
                RV3_VIPTable vipTable = DataManager.GetRV3_VIPTable(vip_level);

                if (battery.ContainsKey(eTicketType.Ticket))
                    battery[eTicketType.Ticket].maxCount = vipTable.VIPAddTicket;
                else
                {
                    Battery l_Battery = new Battery(eTicketType.Ticket);
                    l_Battery.maxCount = vipTable.VIPAddTicket;
                    battery.Add(eTicketType.Ticket, l_Battery);
                }

                if (battery.ContainsKey(eTicketType.Token))
                    battery[eTicketType.Token].maxCount = vipTable.VIPAddToken;
                else
                {
                    Battery l_Battery = new Battery(eTicketType.Token);
                    l_Battery.maxCount = vipTable.VIPAddToken;
                    battery.Add(eTicketType.Token, l_Battery);
                }

                if (battery.ContainsKey(eTicketType.Battery))
                    battery[eTicketType.Battery].maxCount = vipTable.BatteryMax;
                else
                {
                    Battery l_Battery = new Battery(eTicketType.Battery);
                    l_Battery.maxCount = vipTable.BatteryMax;
                    battery.Add(eTicketType.Battery, l_Battery);
                }

                if (LobbyManager.Instance.TopBar != null)
                {
                    LobbyManager.Instance.TopBar.ticketSet_.Reset(false);
                }
            }
        }

        /// <summary>
        /// Max is the count of real groups and sizes RaceItemGroupLevel, so a new group must be
        /// added before Max.
        /// </summary>
        public enum RaceItemGroup
        {
            Group1 = 0,
            Group2 = 1,
            Group3 = 2,
            Max = 3
        }
    }

}
