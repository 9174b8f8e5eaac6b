/*
 * Shows one car entry for a limit group: the icon and the localized name of the car looked up by
 * its joint index, and a marker for whether its piece was obtained. An index of -1 marks an empty
 * slot, and the whole object is hidden for it.
 */
using UnityEngine;
using MyData.Data;
using MyData;

namespace Revolt3
{
    namespace UI
    {
        namespace Limit
        {
            //==================================================
            public class GroupCarItem : MonoBehaviour
            {
                [SerializeField]
                MyUITexture Tex_Icon = null;
                [SerializeField]
                UILabel Label_CarName = null;
                [SerializeField]
                GameObject objGetPiece = null;

                public void Set(int _jointIndex, bool _getPiece)
                {
                    // -1 hides the slot and returns before any lookup, so no car table is read for
                    // an empty slot. Any other value re-activates the object, which lets a reused
                    // item come back after being hidden.
                    if(_jointIndex == -1)
                    {
                        gameObject.SetActive(false);
                        return;
                    }
                    else
                        gameObject.SetActive(true);     

                    objGetPiece.SetActive(_getPiece);

                    // The car table is resolved from the user data by joint index. Both the icon
                    // name and the name string key come from its body table.
                    Car.CarTableData _CarTable = GameManager.Instance.UserData.GetCarTable(_jointIndex);

                    BundleMgr.Ins.LoadCarIcon(Tex_Icon, _CarTable.BodyTable.CarBodyIcon);
                    Label_CarName.text = GameManager.GetString(_CarTable.BodyTable.CarBodyName);
                }
            }
        }
    }
}
