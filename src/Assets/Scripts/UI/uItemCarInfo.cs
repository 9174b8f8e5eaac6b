/*
 * Fills a car card with the kit count against the next requirement, a grade colour, a scrolling
 * car name, a class icon and an icon texture loaded from a bundle. Both SetCar overloads end in
 * the CarTableData one. It stores carTable_, which carName_, SetKit and SetCarTexture read;
 * subclasses may override the two virtual steps. SetUpdate resizes the name panel's clip region,
 * and Release nulls the serialized references on destroy.
 */
using UnityEngine;
using Revolt3;
using Revolt3.Car;

namespace UISystem
{
	public class uItemCarInfo : MonoBehaviour
	{
		[SerializeField]
		protected UILabel labKitState_;

		[SerializeField]
		protected UIPanel panelCarName_;

		[SerializeField]
		protected UISprite carGradeBg_;

		[SerializeField]
		protected UILabel labCarName_;

		[SerializeField]
		protected TweenPosition twPosCarName_;

		[SerializeField]
		protected UISprite iconClass_;

		[SerializeField]
		protected GameObject objUpdate_;

		[SerializeField]
		protected MyUITexture carTex_;

		protected CarTableData carTable_;

		public string carName_
		{
			get
			{
				// Reads carTable_, so it needs a SetCar call first.
				return Revolt3.GameManager.GetString(carTable_.BodyTable.CarBodyName);
			}
		}

		public void SetCar(MyData.Data.RV3_ItemTable _itemTable)
		{
			CarTableData tbl = Revolt3.GameManager.Instance.UserData.GetCarTable(_itemTable.CarConnect);
			SetCar(tbl);
		}
		/// <summary>
		/// 차량 정보를 셋팅한다.
		/// </summary>
		public void SetCar(CarTableData _carTable)
		{
			// cs우선 패널 depth 올려주기.
			int depth = NGUITools.FindInParents<UIPanel>(gameObject).depth;
			panelCarName_.depth = depth + 1;

			carTable_ = _carTable;

			SetKit();

			if (carGradeBg_ != null)
			{
				// CarGrade indexes Values.CarGradeBgColor; the grade background is optional and
				// skipped when unassigned.
				carGradeBg_.color = Values.CarGradeBgColor[_carTable.BodyTable.CarGrade];
			}

			// 차량 이름. car_class 태그에 대응하는 아이콘.
			string strName = Revolt3.GameManager.GetString(carTable_.BodyTable.CarBodyName);
			labCarName_.text = strName;
			labCarName_.MakePixelPerfect();

			// Marquee path: the label starts at the clip's right edge and moves left until its
			// right end passes the left edge. It uses the width from MakePixelPerfect. Example: a
			// 205-wide region and a 100-wide label tween x from 102.5 to -202.5.
			twPosCarName_.from.x = panelCarName_.baseClipRegion.z * 0.5f;
			twPosCarName_.to.x = ((panelCarName_.baseClipRegion.z * 0.5f + labCarName_.width) * -1.0f);
			twPosCarName_.ResetToBeginning();
			// The tween restarts at 30% of its path, not at the right edge.
			twPosCarName_.tweenFactor = 0.3f;
			twPosCarName_.PlayForward();

			iconClass_.spriteName = Constants.GetCarClassIcon(carTable_);


			SetCarTexture();
		}

		protected virtual void SetCarTexture()
		{
			// The texture stays hidden until the bundle load calls back.
			carTex_.cachedGameObject.SetActive(false);
			BundleMgr.Ins.LoadCarIcon(carTex_, carTable_.BodyTable.CarBodyIcon, () =>
			{
				carTex_.cachedGameObject.SetActive(true);
			}, false);
		}

		protected virtual void SetKit()
		{
			int mineCount = GameManager.Instance.UserData.GetInvenCount(carTable_.BodyTable.CarKitID);
			bool isMax;
			// At max the label shows the max string; otherwise it shows owned kits against the
			// count needed through CompareValue.
			int needCount = GameManager.Instance.UserData.GetNextPieceCount(carTable_, out isMax);
			if (isMax)
			{
				labKitState_.text = Constants.STR.Max;
			}
			else
			{
				labKitState_.text = string.Format(Constants.STR.CompareValue, mineCount, needCount);
			}
		}

		/// <summary>
		/// 위에 있는 차량 Update 태그
		/// </summary>
		public void SetUpdate(bool _update)
		{
			// Showing the tag narrows the clip from 205 to 165 and shifts its centre 17 left.
			// SetCar reads this width for the marquee endpoints, so it must run after SetUpdate
			// for them to match.
			if (_update)
			{
				objUpdate_.SetActive(true);
				Vector4 v = new Vector4(-17, 0, 165, 32);
				panelCarName_.baseClipRegion = v;
			}
			else
			{
				objUpdate_.SetActive(false);
				Vector4 v = new Vector4(0, 0, 205, 32);
				panelCarName_.baseClipRegion = v;
			}
		}

		public virtual void Release()
		{
			labKitState_ = null;
			panelCarName_ = null;
			labCarName_ = null;
			twPosCarName_ = null;
			iconClass_ = null;
			objUpdate_ = null;
			carTex_ = null;
		}

		void OnDestroy()
		{
			Release();
		}
	}
}
