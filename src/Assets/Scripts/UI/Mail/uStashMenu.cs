/*
 * Runs the mail stash screen. Set requests the mail list, and MakeItem builds one uPostItem row
 * per entry in UserData.mailList_, kept in a dictionary keyed by mail index. Rows reach this menu
 * through the static Instance, set in Awake and cleared in OnDestroy, to accept or remove
 * themselves. Accept requests remove each index the server reports back, then copy the remaining
 * row count into UserData.newMailCount_.
 */
using System.Collections.Generic;
using UnityEngine;
using Revolt3;
using Boomlagoon.JSON;
using MyData.Data;

namespace UISystem.Mail
{
    public class uStashMenu : MonoBehaviour
    {
        #region UI
        [SerializeField] UILabel labTopMsg_;
        [SerializeField] UIScrollView scrollView_;
        [SerializeField] UIGrid grid_;
        [SerializeField] UIPanel panelArrow_;
        [SerializeField] UIPanel panelScroll_;
        [SerializeField] GameObject objPrefab_;
        #endregion

        #region static
        public static uStashMenu Instance = null;
        #endregion

        #region vars
        /// <summary>
        /// Keyed by MailItem.index_. Dictionary.Add throws on a repeated key, so the indices in the
        /// list must be unique.
        /// </summary>
        Dictionary<int, uPostItem> item_ = new Dictionary<int, uPostItem>();
        #endregion

        #region methods
        void Awake()
        {
            Instance = this;
        }

        void OnDestroy()
        {
            Instance = null;
        }

        public void Set()
        {
            labTopMsg_.text = string.Format(Constants.STR.Mail_SaveTime, Constants.GlobalWeight_INT.MailSaveMax);
            // MakeItem runs as the completion callback and reads the list from UserData rather
            // than from a parameter.
            NetworkManager.Instance.GetMailList(MakeItem);
        }

        void MakeItem()
        {
            List<Revolt3.User.Data.MailItem> mailList = GameManager.Instance.UserData.mailList_;
            for (int i = 0; i < mailList.Count; i++)
            {
                Transform traNewItem = ((GameObject)Instantiate(objPrefab_)).transform;
                traNewItem.parent = grid_.transform;
                traNewItem.localScale = Values.vector3One_;
                // Rows are placed one cell height apart by hand; the third row (i = 2) with
                // cellHeight 90 sits at y = -180.
                traNewItem.localPosition = new Vector3(0f, -i * grid_.cellHeight, 0f);
                traNewItem.name = Values.MakeString("PostItem ", i.ToString());
                traNewItem.gameObject.SetActive(true);

                uPostItem postItem = traNewItem.GetComponent<uPostItem>();
                postItem.Set(mailList[i]);

                item_.Add(mailList[i].index_, postItem);
            }
        }
        #endregion

        #region UI_Events
        public void OnClick_AcceptAll()
        {
            // Sends index 0 whenever at least one mail exists. The rows that get removed come from
            // the array the server returns.
            if (GameManager.Instance.UserData.mailList_.Count > 0)
                AcceptMail(0);
        }
        #endregion

        #region release vars
        public void AcceptMail(int _index)
        {
            NetworkManager.Instance.AcceptMail(_index, delegate(int[] _indexArray) {

                Debug.Log("AcceptMail Count : " + _indexArray.Length);
                for (int i = 0; i < _indexArray.Length; i++)
                    DestroyMail(_indexArray[i]);
                // Uses the remaining row count: 5 rows minus 2 accepted leaves newMailCount_ at 3.
                GameManager.Instance.UserData.newMailCount_ = item_.Count;
            });
        }

        public void AcceptMail_Gift(int _index, eRewardType _rewardType)
        {
            NetworkManager.Instance.GetExclusiveItem_Gift(_index, (JSONObject _result) =>
            {
                JSONArray reward = _result.GetArray("reward");

				// "message_read" is optional. Each entry is an object whose "index" number names a
				// row to remove.
				if(_result.ContainsKey("message_read"))
				{
					JSONArray readMessage = _result.GetArray ("message_read");
					foreach(JSONValue json in readMessage)
					DestroyMail ((int)json.Obj.GetNumber ("index"));
				}
                GameManager.Instance.UserData.newMailCount_ = item_.Count;

				eDrawingType type;
				// VipCard1 maps to Normal, VipCard2 to Premium, and any other type to VIP.
				if(_rewardType == eRewardType.VipCard1)
					type = eDrawingType.Normal;
				else if(_rewardType == eRewardType.VipCard2)
					type = eDrawingType.Premium;
				else
					type = eDrawingType.VIP;
				uPopupExclusiveItems_Result.Value param = new uPopupExclusiveItems_Result.Value (reward.ToString (), type);
                UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_EXCLUSIVE_ITEMS_RESULT, param);
            });
		}

        public void DestroyMail(int _index)
        {
            // An index with no row, such as one already removed by its own countdown, only writes
            // a log line.
            if (!item_.ContainsKey(_index))
            {
                Debug.Log("ERROR : Key not found " + _index);
                return;
            }

            uPostItem postItem = item_[_index];
            // Unity's Destroy takes effect at the end of the frame, so the row is hidden and taken
            // out of the grid first.
            postItem.gameObject.SetActive(false);
            item_.Remove(_index);
            grid_.RemoveChild(postItem.transform);
            Destroy(postItem.gameObject);
            grid_.ConstrainWithinPanel();
        }

        /// <summary>
        /// Maps the three VIP card types to a drawing type and an analytics action. Any other type
        /// leaves drawType at None and sends no event. Set runs again to request a fresh mail list
        /// before the result popup opens.
        /// </summary>
        void OpenResult(string _jsonString, eRewardType _type)
        {
            eDrawingType drawType = eDrawingType.None;
            switch (_type)
            {
                case eRewardType.VipCard1:
                    drawType = eDrawingType.Normal;
                    break;
                case eRewardType.VipCard2:
                    drawType = eDrawingType.Premium;
                    break;
                case eRewardType.VipCard3:
                    drawType = eDrawingType.VIP;
                    break;
            }

			string Action = string.Empty;
			switch(_type)
			{
			case eRewardType.VipCard1:
				Action = Constants.Ananlytics.Action_Standard;
				break;
			case eRewardType.VipCard2:
				Action =  Constants.Ananlytics.Action_Premium;
				break;
			case eRewardType.VipCard3:
				Action = Constants.Ananlytics.Action_Vip;
				break;
			}
				
			if (Action.Length.Equals (0) == false)
				AnalyticsManager.Instance.SendEvent (Constants.Ananlytics.Category_ExclusiveItem, Action, Constants.Ananlytics.Label_Free, Constants.Ananlytics.Value_Count);

            Set();
            uPopupExclusiveItems_Result.Value param = new uPopupExclusiveItems_Result.Value(_jsonString, drawType);
            UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_EXCLUSIVE_ITEMS_RESULT, param);
        }
        #endregion
    }
}
