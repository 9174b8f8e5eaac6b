/*
 * Shows a chapter's first-clear reward from the item table. Pieces show the linked car's name and
 * icon texture; other materials show their own name and sprite. The object is hidden if the table
 * has no entry. A cleared reward shows the complete mark on a gray background with its tweens
 * stopped at their start. An uncleared one plays the highlight and background tweens from the
 * start on a white background.
 */
using UnityEngine;
using MyData.Data;
using Revolt3;
using Revolt3.Car;

namespace UISystem.ChapterSelect
{
    public class uChapterReward : MonoBehaviour
    {
        [SerializeField] private GameObject objEff_ = null;
        [SerializeField] private TweenAlpha twnEff_ = null;

        [SerializeField] private UISprite bg_ = null;
        [SerializeField] private TweenPosition twnBg_ = null;
        [SerializeField] private GameObject objComplate_ = null;

        [SerializeField] private UISprite iconMaterial_ = null;
        [SerializeField] private MyUITexture texCar_ = null;

        [SerializeField] private UILabel labName_ = null;


        public void Set(RV3_CampaignModeTable _table, bool _isClear)
        {
            RV3_ItemTable itemTable = DataManager.GetRV3_ItemTable(_table.ClearRewardFirstIcon2);
            if (itemTable == null)
            {
                gameObject.SetActive(false);
                return;
            }

            if (itemTable.MaterialType == eMaterialType.Piece)
            {
                // For pieces, the name and icon come from the car the item is connected to, not
                // from the item itself.
                CarTableData carTable = GameManager.Instance.UserData.GetCarTable(itemTable.CarConnect);
                labName_.text = GameManager.GetString(carTable.BodyTable.CarBodyName);
                SetIcon_Texture(carTable.BodyTable.CarBodyIcon);
            }
            else
            {
                labName_.text = GameManager.GetString(itemTable.MaterialName);
                SetIcon_Material(itemTable.MaterialIcon);
            }
            
            objComplate_.SetActive(_isClear);
            
            if (_isClear)
            {
                // Resetting before disabling leaves the tweened objects in their starting state
                // rather than mid-animation.
                twnEff_.ResetToBeginning();
                twnBg_.ResetToBeginning();
                twnEff_.enabled = twnBg_.enabled = false;
                bg_.color = new Color32(131, 131, 131, 255);
            }
            else
            {
                twnEff_.enabled = twnBg_.enabled = true;
                twnEff_.ResetToBeginning();
                twnEff_.PlayForward();
                twnBg_.ResetToBeginning();
                twnBg_.PlayForward();
                bg_.color = Values.white_;
            }
        }

        private void SetIcon_Material(string _name)
        {
            iconMaterial_.spriteName = _name;
            iconMaterial_.cachedGameObject.SetActive(true);
            texCar_.cachedGameObject.SetActive(false);
        }

        private void SetIcon_Texture(string _name)
        {
            // The texture object is shown only when the load callback runs, while the sprite is
            // hidden at once.
            BundleMgr.Ins.LoadCarIcon(texCar_, _name, ()=>{
                texCar_.cachedGameObject.SetActive(true);
            }, true);

            iconMaterial_.cachedGameObject.SetActive(false);
        }
    }
}
