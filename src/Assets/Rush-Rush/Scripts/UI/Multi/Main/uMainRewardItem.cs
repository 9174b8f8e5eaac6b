/*
 * Fills one reward slot on the multiplayer main board. It has two overloads: an LP reward row sets
 * the LP threshold and the reward, and a rank reward row sets only the reward. Each overload
 * writes the amounts with group separators, picks the reward-type icon, and then calls Set on the
 * matching widgets.
 */
using MyData.Data;
using Revolt3;
using UnityEngine;

namespace Revolt3
{
    namespace UI
    {
        namespace Multi
        {
            #region [uMainRewardItem]

            /// <summary>
            /// 멀티 메인보드 - 리워드 항목
            /// </summary>
            public class uMainRewardItem : MonoBehaviour
            {
                /// <summary>
                /// LP 양
                /// </summary>
                [SerializeField]
                public UILabel Label_LP = null;
                
                /// <summary>
                /// BP 양
                /// </summary>
                [SerializeField]
                public UILabel Label_BP = null;

                /// <summary>
                /// BP Sprite
                /// </summary>
                [SerializeField]
                public UISprite Sprite_BP = null;

                /// <summary>
                /// 리워드 LP 위젯
                /// </summary>
                [SerializeField]
                public uWidgetWithLabel Widget_LP = null;

                /// <summary>
                /// 리워드 BP 위젯
                /// </summary>
                [SerializeField]
                public uWidgetWithLabel Widget_BP = null;

                #region 기본 활성화/비활성화

                /// <summary>
                /// LP rows fill both labels. LPValue is the threshold, and LPRewardValue and
                /// LPRewardType describe what is paid out.
                /// </summary>
                public void SetInfo(RV3_MultiplayLPRewardTable _Table)
                {
                    Label_LP.text = _Table.LPValue.ToString("###,##0");
                    Label_BP.text = _Table.LPRewardValue.ToString("###,##0");
                    // The sprite name comes from the reward type, so the same slot can show
                    // different currencies.
                    Sprite_BP.spriteName = Constants.GetRewardTypeIcon(_Table.LPRewardType);

                    // Each widget's Set is called after its label text has been written.
                    Widget_LP.Set();
                    Widget_BP.Set();
                }

                /// <summary>
                /// Rank rows do not write Label_LP or Widget_LP; these keep whatever they held
                /// before.
                /// </summary>
                public void SetInfo(RV3_MultiplayRankRewardTable _Table)
                {
                    Label_BP.text = _Table.RankRewardValue.ToString("###,##0");
                    Sprite_BP.spriteName = Constants.GetRewardTypeIcon(_Table.RankRewardType);

                    Widget_BP.Set();
                }
                #endregion
            }

            #endregion
        }
    }
}
