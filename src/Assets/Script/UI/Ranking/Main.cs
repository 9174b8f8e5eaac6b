/*
 * Owns the scrolling leaderboard list. Start builds seven row slots from ItemPrefab over several
 * frames in InitList and sets the panel depths. After that, ManualUpdate, called when Top confirms
 * a new selection, copies Top's tab and period and rebuilds the rows from the user data's RankList
 * in MakeList, reusing existing slots and instantiating more as needed. bInitialized keeps
 * refreshes from running while InitList is still destroying and creating slots, and
 * makeListRoutine keeps only one rebuild running at a time.
 */
using Revolt3;
using static Revolt3.User.Data;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Revolt3.UI.Ranking
{
    public class Main : MonoBehaviour
    {
        public UILabel Label_Title_Pos;
        public UILabel Label_Title_Player;
        public UILabel Label_Title_Level;
        public UILabel Label_Title_leaderPoint;
        public UIPanel Panel_List;
        public UIPanel Panel_DownArrow;

        public Transform    List_Parent;
        public GameObject   ItemPrefab;
        public List<Item>   List = new List<Item>();

        /// <summary>
        /// Set at the end of InitList; TryRefreshList waits on it.
        /// </summary>
        bool                bInitialized;
        Coroutine           makeListRoutine;

        /// <summary>
        /// A copy of Top's selection taken in RefreshList; ManualUpdate compares it with Top's
        /// current values to decide whether to rebuild.
        /// </summary>
        public eTAB_TYPE    Type_       = eTAB_TYPE.None;
        public eRANK_TYPE   SubType_    = eRANK_TYPE.Today;

        void Start()
        {
            StartCoroutine(InitList());
            SetTitle();

            // The list panel is placed one above and the arrow panel two above the nearest parent
            // panel, so they draw over it.
            int depth = GetComponentInParent<UIPanel>().depth;
            if (Panel_List)
            {
                Panel_List.depth = depth + 1;
            }
            if (Panel_DownArrow)
            {
                Panel_DownArrow.depth = depth + 2;
            }
        }

        private void SetTitle()
        {
            SetTitleLabel(SubType_ == eRANK_TYPE.Season ? eUI_Mode.WGP_SEASON : eUI_Mode.WGP_TODAY);
        }

        private void RefreshList()
        {
            Type_       = Ranking.Top.Type;
            SubType_    = Ranking.Top.SubType;

            SetTitleLabel(SubType_ == eRANK_TYPE.Season ? eUI_Mode.WGP_SEASON : eUI_Mode.WGP_TODAY);


            // A rebuild in progress is stopped first so two coroutines never fill and position the
            // same slots.
            if (makeListRoutine != null)
            {
                StopCoroutine(makeListRoutine);
            }
            makeListRoutine = StartCoroutine(MakeList());
        }

        IEnumerator MakeList()
        {
            UIGrid _uiGrid = List_Parent.GetComponent <UIGrid>();
            Panel_List.depth = GetComponentInParent<UIPanel>().depth + 1;

            int l_MySlot = 0;

            for (int i = 0; i < GameManager.Instance.UserData.RankList.Count; ++i)
            {
                if (GameManager.Instance.UserData.RankList[i].IsMe)
                {
                    l_MySlot = i;
                }

                // Existing slots are reused in order and only rows beyond List.Count are
                // instantiated; each row waits for the end of the frame, so a long list fills in
                // over several frames.
                if ( i < List.Count )
                {
                    List[i].Set(Type_, SubType_, GameManager.Instance.UserData.RankList[i]);
                    // Rows are stacked downward by cell height, e.g. with cellHeight 80 the row at
                    // index 3 sits at y = -240.
                    List[i].transform.localPosition = new Vector3(0, _uiGrid.cellHeight * -i, 0);
                }
                else
                {
                    GameObject l_go = Instantiate(ItemPrefab) as GameObject;
                    // The prefab is deactivated at the end of InitList, so clones start inactive
                    // and must be switched on.
                    l_go.SetActive( true );
                    
                    l_go.transform.parent           = List_Parent;
                    l_go.transform.localPosition    = new Vector3(0, _uiGrid.cellHeight * -i, 0);
                    l_go.transform.localScale       = Constants.Vec3.One;

                    Item l_Item = l_go.GetComponent<Item>();
                    if (l_Item != null)
                    {
                        l_Item.Set(Type_, SubType_, GameManager.Instance.UserData.RankList[i]);
                        List.Add(l_Item);
                    }
                }
                yield return new WaitForEndOfFrame();
            }
            
            // Slots left over from a longer earlier list are hidden rather than destroyed.
            for (int i = GameManager.Instance.UserData.RankList.Count; i < List.Count; ++i)
            {
                List[i].Hide();
            }

            // Scrolls so the player's row sits about three rows below the top, e.g. cellHeight 80
            // and slot 10 give 560, while slots 0 to 3 give 0 or less and clamp to the top; with
            // no row marked IsMe, l_MySlot stays 0.
            float fY    = _uiGrid.cellHeight * ( l_MySlot - 3 );
            if( 0 > fY )
            {
                fY = 0f;
            }

            SpringPanel.Begin(Panel_List.gameObject, new Vector3(-7, fY, 0), 20);

        }

        public void ManualUpdate(bool bForceUpdate)
        {
            // Rebuilds only when Top's selection differs from the cached one or the caller forces
            // it, as a Top-period request does.
            if(Type_ != Revolt3.UI.Ranking.Top.Type || SubType_ != Revolt3.UI.Ranking.Top.SubType || bForceUpdate)
            {
                StartCoroutine(TryRefreshList());
            }
        }

        private void SetTitleLabel(eUI_Mode mode)
        {
            if (mode == eUI_Mode.WGP_SEASON)
            {
                transform.FindChild("Sprite_BG/group_today").gameObject.SetActive(false);
                transform.FindChild("Sprite_BG/group_season").gameObject.SetActive(true);
            }
            else if (mode == eUI_Mode.WGP_TODAY)
            {
                transform.FindChild("Sprite_BG/group_today").gameObject.SetActive(true);
                transform.FindChild("Sprite_BG/group_season").gameObject.SetActive(false);
            }
        }

        IEnumerator InitList()
        {
            // 一番最初に変な場所に出てたらしいので一時退避
            ItemPrefab.transform.localPosition = Vector3.up * 10000.0f;

            // Rows from a previous run are destroyed immediately; the list is cleared first so
            // nothing iterates over destroyed items.
            List<GameObject> goRemove = new List<GameObject> ();
            foreach (var listItem in List)
            {
                goRemove.Add (listItem.gameObject);
            }
            List.Clear ();
            foreach (var go in goRemove)
            {
                DestroyImmediate (go);
            }

            // Waits one frame between clearing the old slots and creating new ones.
            yield return null;

            // Seven slots are pre-made, one per frame, named Slot01 to Slot07; slots beyond
            // RankList's count are added without data.
            for (int i = 0; i < 7; i++)
            {
                GameObject l_go = Instantiate(ItemPrefab) as GameObject;
                l_go.SetActive( true );
                l_go.name = string.Format("Slot0{0}", i + 1);
                l_go.transform.parent = List_Parent;
                l_go.transform.localPosition = Vector3.zero;
                l_go.transform.localScale    = Constants.Vec3.One;

                Item l_Item = l_go.GetComponent<Item>();
                if (l_Item != null)
                {
                    if (i < GameManager.Instance.UserData.RankList.Count)
                    {
                        l_Item.Set(Type_, SubType_, GameManager.Instance.UserData.RankList[i]);
                    }
                    List.Add(l_Item);
                }

                yield return null;
            }

            ItemPrefab.SetActive(false);

            // Reposition lays out the new slots by the grid; MakeList later sets row positions
            // directly.
            List_Parent.GetComponent<UIGrid>().Reposition();

            bInitialized    = true;
        }

        IEnumerator TryRefreshList()
        {
            while (!bInitialized)
            {
                // Polls every 0.1 seconds; if InitList never finishes, the refresh never happens.
                yield return new WaitForSeconds (0.1f);
            }
            RefreshList();
        }
    }
}
