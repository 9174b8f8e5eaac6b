/*
 * Renders one leaderboard row. Set fills rank, name, level and score for the given tab and period.
 * The Today period adds position points from the WGP reward table and the car name, and non-Multi
 * tabs show the score as a lap time and add per-race campaign points into a daily total. The
 * player's own row gets a different background, and SetMode then shows either the today or the
 * season child group; Hide restores both groups before deactivating the row.
 */
using static Revolt3.User.Data;
using UISystem;
using UnityEngine;

namespace Revolt3.UI.Ranking
{
    public class Item : MonoBehaviour
    {
        public UISprite     Sprite_BG;
        public UILabel      Label_Pos;
        public uUserName    UserName;
        public uFriendName  FriendName;
        public UILabel      Label_Level;
        public Btn_NGUIEvent_ScrollView     InterationBtn;
        public UILabel      Label_LP;
        public UILabel      Label_LapTime;
        public UILabel      Label_CarName;
        public UILabel      Label_PlayCount1;
        public UILabel      Label_PlayCount2;
        public UILabel      Label_TodayTotalPoint;
        public UILabel      Label_PosPoint;

        public UIDragScrollView     UI_DSV;
        private string Acesstoken_;


        // 起動後
        void Start()
        {
            // Gives the button the same scroll view as the drag component, so drags that start on
            // the button still scroll the list.
            InterationBtn.ScrollView = UI_DSV.scrollView;
        }

        public void Hide()
        {
            SetMode(eUI_Mode.NONE);
            gameObject.SetActive(false);
        }

        public void Set(eTAB_TYPE _Type, eRANK_TYPE _SubType, RankItem _Item)
        {
            gameObject.SetActive(true);
            Acesstoken_ = _Item.acesstoken;
            // Stays 0 outside the Today period or when no reward row exists for this rank, so the
            // daily total then equals the campaign points.
            int PosPoint = 0;

            if (_SubType == eRANK_TYPE.Today)
            {
                var WGPPopint = RV3Tools.GetRV3_WGPReward(_Type, _Item.rank);
                if (WGPPopint != null)
                {
                    PosPoint = WGPPopint.WGPPoint;
                }

                // Both formats group digits, e.g. rank 1234 shows as "1,234"; Label_PosPoint is
                // written only for Today.
                Label_Pos.text = string.Format("{0:#,0}", _Item.rank);
                Label_PosPoint.text = string.Format("{0:#,0}", PosPoint);
            }
            else
            {
                Label_Pos.text = _Item.rank.ToString("###,##0");
            }

            // The Multi tab shows only the score as points; the lap time, car name and point
            // labels keep their old text.
            if (_Type == eTAB_TYPE.Multi)
            {
                UserName.Set(_Item.pic_url, _Item.country, _Item.nickname);
                Label_LP.text = _Item.score.ToString("N0");
            }
            else
            {
                UserName.Set(_Item.pic_url, _Item.country, _Item.nickname);
                FriendName.Hide();

                if (Label_LapTime)
                {
                    // The score is read as milliseconds, e.g. 83456 gives 1 minute, 23 seconds and
                    // 45 hundredths, shown as "01:23.45".
                    int Time = _Item.score;
                    int Minute = Time / 60000;
                    int Seconds = (Time / 1000) % 60;
                    int MiliSeconds = (Time % 1000) / 10;

                    Label_LapTime.text = string.Format("{0:00}:{1:00}.{2:00}", Minute, Seconds, MiliSeconds);
                }


                Label_LP.text = _Item.score.ToString("N0");

                if (_SubType == eRANK_TYPE.Today)
                {
                    // Outside Today the car name label is not written and keeps its previous text;
                    // an unknown car ID falls back to showing the raw ID.
                    var CarTable = GameManager.Instance.UserData.GetCarTable(_Item.carId);
                    if (CarTable == null)
                    {
                        Label_CarName.text = "car id:" + _Item.carId.ToString();
                    }
                    else
                    {
                        Label_CarName.text = GameManager.GetString(CarTable.BodyTable.CarBodyName);
                    }
                }

                // Points scale with race count, e.g. 3 races at 10 points per race give 30, and
                // the daily total adds PosPoint to that.
                int CampaignPoint = _Item.race_count * RV3Tools.WGPPointPerRace();
                Label_PlayCount1.text = Label_PlayCount2.text = CampaignPoint.ToString("N0");

                Label_TodayTotalPoint.text = (PosPoint + CampaignPoint).ToString("N0");
            }

            if (_Item.IsMe)
            {
                if (Sprite_BG) { Sprite_BG.color = Constants.Col.OrangeSlotBG; }
            }
            else
            {
                if (Sprite_BG) { Sprite_BG.color = Constants.Col.BlueSlotBG; }
            }

            Label_Level.text = _Item.Level.ToString("0");
            // Only Season selects the season group; every other period, Top included, shows the
            // today group.
            SetMode(_SubType == eRANK_TYPE.Season ? eUI_Mode.WGP_SEASON : eUI_Mode.WGP_TODAY);
        }

        public void OnClick_Interaction()
        {
        }
        
        

        private void SetMode(eUI_Mode mode)
        {
            // NONE shows both groups; the children named group_today and group_season must exist,
            // or FindChild returns null and the access throws.
            if(mode == eUI_Mode.NONE)
            {
                transform.FindChild("group_today").gameObject.SetActive(true);
                transform.FindChild("group_season").gameObject.SetActive(true);
            }
            else if (mode == eUI_Mode.WGP_SEASON)
            {
                transform.FindChild("group_today").gameObject.SetActive(false);
                transform.FindChild("group_season").gameObject.SetActive(true);
            }
            else if (mode == eUI_Mode.WGP_TODAY)
            {
                transform.FindChild("group_today").gameObject.SetActive(true);
                transform.FindChild("group_season").gameObject.SetActive(false);
            }
        }
    }
}
