/*
 * Shows one selectable item per control type in a horizontal scroll row and keeps the stored
 * control options in step with it. Init wires the two toggles, layers the scroll panels above
 * their parent and starts a coroutine that builds the row one frame per item. Once the row is
 * built, the stored type is selected and scrolled to the panel centre. SelectType updates the
 * stored type, the highlight and both toggles together.
 */
using UnityEngine;
using System.Collections;
using Revolt3;

namespace UISystem.Option
{
	public class uControlMenu : MonoBehaviour
	{
		[SerializeField]
		UIPanel panelScroll_;
		[SerializeField]
		UIPanel panelArrow_;
		[SerializeField]
		UIScrollView scrollView_;
		[SerializeField]
		Transform itemParent_;
		[SerializeField]
		GameObject objPrefab_;

		[SerializeField]
		uBarToggle btnAccHold_;
		[SerializeField]
		uBarToggle btnAssist_;

		[SerializeField]
		GameObject goMobile;
		[SerializeField]
		GameObject goTV;
		[SerializeField]
		GameObject goWeb;

		/// <summary>
		/// Indexed by the control type's integer value, so that value must lie in 0 to 10; slots
		/// stay null until the build coroutine reaches them.
		/// </summary>
		uControlItem[] item_ = new uControlItem[ 11 ];

		public void Init()
		{
            btnAccHold_.Init ( SetAccHold );
            btnAssist_.Init ( SetAssist );
			{
				// Scroll and arrow panels sit one and two depths above the enclosing panel.
				int		depth = GetComponentInParent<UIPanel>().depth;
				panelScroll_.depth = depth + 1;
				panelArrow_.depth = depth + 2;
			}
            CoroutineMgr.StartCoroutine ( MakeMobileSetItem () );
			goMobile.SetActive(true);
			goTV.SetActive(false);
			goWeb.SetActive(false);
		}

        IEnumerator MakeMobileSetItem ()
		{
            yield return new WaitForEndOfFrame ();

		    for ( int i = 0; i < item_.Length; ++i )
            {
				Transform	_objItem = (UnityEngine.Object.Instantiate(objPrefab_) as GameObject).transform;
				_objItem.parent = itemParent_;
				_objItem.localScale = Values.vector3One_;
                // Items are spaced 260 units apart on x, so item 3 sits at 780.
                _objItem.localPosition = new Vector3 ( i * 260, 0.0f, 0.0f );
				_objItem.gameObject.SetActive ( true );
				item_[i] = _objItem.GetComponent<uControlItem> ();
                item_[i].Set ( ( Revolt3.User.ControlInfo.TYPE )i, scrollView_, this );

                yield return new WaitForEndOfFrame ();
            }
            // An OnEnable that ran before the row existed returned at the null check, so selection
            // and centring are done here.
            OnEnable ();
        }

        void OnEnable ()
        {
            if ( item_[ ( int )GameManager.Instance.OptionInfo.Control.Type ] == null )
            {
                return;
            }

            SelectType ( GameManager.Instance.OptionInfo.Control.Type );

            CoroutineMgr.StartCoroutine ( CenterOn ( item_[ ( int )GameManager.Instance.OptionInfo.Control.Type ].transform_ ) );
        }

        //---------------------------------------------------------------------------------------
        // 누적 기울이기
        //---------------------------------------------------------------------------------------
        void SetAccHold ( bool _state )
        {
            GameManager.Instance.OptionInfo.Control.IsAccHold = _state;
        }

        void SetAssist ( bool _state )
        {
            GameManager.Instance.OptionInfo.Control.IsAssistance = _state;
        }

        IEnumerator CenterOn(Transform target)
	    {
		    yield return new WaitForEndOfFrame();
		
		    // Corners 0 and 2 are opposite corners, so their midpoint is the panel centre in world
		    // space.
		    Vector3[]	corners			= panelScroll_.worldCorners;
		    Vector3		panelCenter		= (corners[2] + corners[0]) * 0.5f;
		    Transform	panelTrans		= panelScroll_.cachedTransform;
			Vector3		cp				= panelTrans.InverseTransformPoint(target.position);
		    Vector3		cc				= panelTrans.InverseTransformPoint(panelCenter);
			Vector3		localOffset		= cp - cc;
		
		    if (!scrollView_.canMoveHorizontally)
                localOffset.x = 0.0f;
		    if (!scrollView_.canMoveVertically)
                localOffset.y = 0.0f;
            localOffset.z = 0.0f;
		
		    // The panel moves by minus the offset while clipOffset moves by plus it, which scrolls
		    // the content under a fixed clip area; an item at local x 520 with the centre at 0
		    // gives -520 and +520. ConstrainTargetToBounds then stops overscroll.
		    Vector3	pos				= panelTrans.localPosition - localOffset;
		    panelTrans.localPosition		= pos;
            panelScroll_.clipOffset		    = pos * -1.0f;
            panelScroll_.ConstrainTargetToBounds(itemParent_, true );
            scrollView_.UpdateScrollbars();
        }

        public void SelectType ( Revolt3.User.ControlInfo.TYPE _type )
	    {
		    // Clears the old highlight before the stored type is overwritten.
		    item_[ ( int )GameManager.Instance.OptionInfo.Control.Type ].Select ( false );
		    GameManager.Instance.OptionInfo.Control.Type = _type;
		    item_[ ( int )_type ].Select ( true );

			btnAccHold_.SetAuto(item_[(int)_type].autoAccHold_);
		    btnAssist_.Set ( GameManager.Instance.OptionInfo.Control.IsAssistance, false );
	    }
	}
}
