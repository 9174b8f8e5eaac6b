/*
 * Drives how a car body looks: the body mesh, its procedural material, decal and paint colors, a
 * short blink preview of one paint part, a collider child and fire animations. ChangeJointTable is
 * the usual entry point; it loads the decal group table and then calls SetBodyDecal before
 * SetBodyPaint, because painting needs the decal table and material that SetBodyDecal loads. Awake
 * and OnEnable find the body mesh and make it and all child renderers share one procedural
 * material in bodySubstance_, which every paint method edits. The preview coroutine and
 * StopBodyPaintPreview share previewPartsName_ and previewPartsColor_ so that an interrupted blink
 * can put the original color back.
 */
namespace Revolt3.Car
{
	using System.Collections;
	using System.Collections.Generic;
	using UnityEngine;
	using Revolt3.Library;

	using MyData.Data;
	using System.Linq;

	[System.Serializable]
	public class CarModelBody : MonoBehaviour
	{
		[SerializeField]
		private MeshRenderer bodyMesh = null;

		private GameObject objCollider_;
		private Animator bodyAni = null;

		private ProceduralMaterial bodySubstance_ = null;

		private Vector3 initBodyPos;
		private Quaternion initBodyRotation;
		private int carID;

		private int DecalGroup;
		private RV3_CarDecalGroupTable decalGruopTable;

		private RV3_CarDecalTable decalTable;
		private int decalSlot;
		private int DecalID;

		private string previewPartsName_;
		private Color previewPartsColor_;
		/// <summary>
		/// One paint choice per body color slot, in slot order; -1 means use the default color from
		/// the body paint table.
		/// </summary>
		public int[] paintInfo = {-1, -1, -1, -1};

		private void Awake()
		{
			bodyAni = GetComponentInParent<Animator>();

			if (bodyMesh == null)
			{
				// Searches inactive children too, but takes only the first renderer whose
				// component is enabled.
				MeshRenderer[] _body = GetComponentsInChildren<MeshRenderer>(true);
				for (int i = 0; i < _body.Length; ++i)
				{
					if (_body[i].enabled == true)
					{
						bodyMesh = _body[i];
						break;
					}
				}
			}

			SetCollider();
			
			if (bodyMesh != null)
			{
				// Saves the starting local pose so that ResetBodyPos can restore it after the mesh
				// has been moved.
				initBodyPos = bodyMesh.transform.localPosition;
				initBodyRotation = bodyMesh.transform.localRotation;

				if (bodyMesh.material is ProceduralMaterial)
				{
					bodySubstance_ = bodyMesh.material as ProceduralMaterial;

					// Giving every child renderer the same material instance means a single color
					// change repaints all body pieces.
					MeshRenderer[] render = bodyMesh.GetComponentsInChildren<MeshRenderer>();
					for (int i = 0; i < render.Length; ++i)
					{
						render[i].material = bodySubstance_;
					}
				}
			}
			else
			{
				Debug.LogError("CarModelBody : Awake : BodyMesh == null  : car Name(" + name + ")");
			}
		}

		public void SetMeshVisible(bool isVisible)
		{
			if (bodyMesh != null)
			{
				bodyMesh.gameObject.SetActive(isVisible);
			}
		}	

		private void SetCollider()
		{
			if (objCollider_ == null)
			{
				
				// Uses the deprecated FindChild, which looks only at direct children named
				// "Colliders"; if there is none, objCollider_ stays null.
				Transform trans = transform.FindChild("Colliders");
				if (trans != null)
				{
					objCollider_ = trans.gameObject;
				}
			}
		}


		private void OnEnable()
		{
			if (bodyMesh == null)
			{
				MeshRenderer[] _body = GetComponentsInChildren<MeshRenderer>(true);
				for (int i = 0; i < _body.Length; ++i)
				{
					if (_body[i].enabled == true)
					{
						bodyMesh = _body[i];
						break;
					}
				}
			}

			// Runs on every enable, so bodySubstance_ is read again from whatever material the
			// mesh has at that moment, which may be a material that SetBodyDecal loaded.
			if (bodyMesh != null)
			{
				bodySubstance_ = bodyMesh.material as ProceduralMaterial;

				MeshRenderer[] render = bodyMesh.GetComponentsInChildren<MeshRenderer>();
				for (int i = 0; i < render.Length; ++i)
				{
					render[i].material = bodySubstance_;
				}
			}
			else
			{
				Debug.LogError("CarModelBody : Awake : BodyMesh == null  : car Name(" + name + ")");
			}
		}

		public void ChangeJointTable(CarInfo v_CarInfo)
		{
			carID = v_CarInfo.CarTableID;
			DecalGroup = v_CarInfo.BodyTable.DecalGroup;
			decalGruopTable = DataManager.GetRV3_CarDecalGroupTable(DecalGroup);

			// AI cars and tutorial races ignore the player's saved choices: slot DecalID - 1 is
			// used (the table ID seems to count from 1), and every paint is -1, so every slot
			// takes its table default.
			if (v_CarInfo.ControlType == CarInfo.Control.AI
				|| GameManager.Instance.TutorialRace)
			{
				SetBodyDecal(v_CarInfo.BodyTable.DecalID - 1);
				SetBodyPaint(new int[] { -1, -1, -1, -1 });
			}
			else
			{
				SetBodyDecal(v_CarInfo.BodyDecalSlot);
				SetBodyPaint(v_CarInfo.BodyPaintInfo);
			}
		}
		public void SetActiveCollider(bool _active)
		{
			objCollider_.SetActive(_active);
		}

		/// <summary>
		/// 보디 데칼 슬롯
		/// </summary>
		public void SetBodyDecal(int v_Slot)
		{
			// Only the upper bound is checked; with a group Count of 3, slot 3 is logged and
			// ignored.
			if(v_Slot >= decalGruopTable.Count)
			{
				Debug.LogError("CarModelBody : SetBodyDecal : Over Decal Slot : carID(" + carID + ") : Count = " + decalGruopTable.Count + ", Slot = " + v_Slot);
				return;
			}

			if(bodyMesh == null)
			{
				return;
			}

			StopBodyPaintPreview();

			// 해당 슬롯
			decalSlot = v_Slot;
			// 해당 데칼그룹테이블 ID
			int ID = GameManager.GetBodyDecalTableIndex(decalGruopTable, decalSlot);
			// The material is only replaced when the decal ID changes, and again only when the
			// resource name differs, so choosing the same decal twice keeps the current material
			// and its colors.
			if (DecalID != ID)
			{
				DecalID = ID;
				//해당 데칼테이블 ID
				decalTable = DataManager.GetRV3_CarDecalTable(DecalID);

				if (bodySubstance_ == null
				|| !bodySubstance_.name.Equals(decalTable.ResourceName))
				{
					bodyMesh.material = ResourceManager.Instance.LoadMaterial(decalTable.ResourceName);
					bodySubstance_ = bodyMesh.material as ProceduralMaterial;
					// Renaming the material to the resource name is what lets the name check above
					// find a match next time.
					bodySubstance_.name = decalTable.ResourceName;

					MeshRenderer[] render = bodyMesh.GetComponentsInChildren<MeshRenderer>();
					for (int i = 0; i < render.Length; ++i)
					{
						render[i].material = bodySubstance_;
					}
				}
			}
		}

		private void SubstanceRebuildTexture()
		{
			if(bodySubstance_ == null || bodySubstance_.mainTexture == null)
			{
				return;
			}

			// The texture's aniso level, wrap mode and filter mode are saved before
			// RebuildTextures and written back after it, so the rebuilt texture keeps these
			// settings.
			int anisoLevel = bodySubstance_.mainTexture.anisoLevel;
			TextureWrapMode wMode = bodySubstance_.mainTexture.wrapMode;
			FilterMode fMode = bodySubstance_.mainTexture.filterMode;
			bodySubstance_.RebuildTextures();

			bodySubstance_.mainTexture.wrapMode = wMode;
			bodySubstance_.mainTexture.filterMode = fMode;
			bodySubstance_.mainTexture.anisoLevel = anisoLevel;
		}

		public void SetBodyPaint(int[] _paintInfo)
		{
			if (decalTable == null)
			{
				Debug.LogError("CarModelBody : SetBodyPaint : carID(" + carID + ") : decalGruopTable ID = " + decalGruopTable.ID + ", Slot = " + decalSlot);
				return;
			}

			if (bodySubstance_ == null)
			{
				return;
			}

			/// 프리뷰 중이라면
			paintInfo = _paintInfo;
			previewPartsName_ = null;
			StopCoroutine("CorBodyPaintPreview");

			RV3_CarBodyDefaultPaintTable[] carDefaultColorTable = MyData.Data.DataManager.GetRV3_CarBodyDefaultPaintTables();
			RV3_CarBodyPaintTable bodyPaintTable = DataManager.GetRV3_CarBodyPaintTable(decalTable.Color);

			if (bodyPaintTable == null)
			{
				return;
			}
			
			if (bodyPaintTable.BodyColor1 > -1)
			{
				// A choice is used only when it is an index inside the default paint table;
				// otherwise the decal's own default index is used.
				if (_paintInfo[0] > -1 && carDefaultColorTable.Length > _paintInfo[0])
				{
					bodySubstance_.SetProceduralColor("Body_Color_01", carDefaultColorTable[_paintInfo[0]].DefalutBodyColor.ToColorARGB());
				}
				else
				{
					bodySubstance_.SetProceduralColor("Body_Color_01", carDefaultColorTable[bodyPaintTable.BodyColor1].DefalutBodyColor.ToColorARGB());
				}
			}

			SetSubstancePaint(1, bodyPaintTable.BodyColor1, _paintInfo[0]);
			SetSubstancePaint(2, bodyPaintTable.BodyColor2, _paintInfo[1]);
			SetSubstancePaint(3, bodyPaintTable.BodyColor3, _paintInfo[2]);
			SetSubstancePaint(4, bodyPaintTable.BodyColor4, _paintInfo[3]);

			SubstanceRebuildTexture();
		}

		private void SetSubstancePaint(int _index, int _defaultColor, int _selectColor)
		{
			// A default of -1 means the decal has no such color slot, so the slot is left as it
			// is.
			if (_defaultColor <= -1)
			{
				return;
			}

			RV3_CarBodyDefaultPaintTable[] carDefaultColorTable = MyData.Data.DataManager.GetRV3_CarBodyDefaultPaintTables();

			if (bodySubstance_ != null)
			{
				/// 기존 색상으로
				if (_selectColor > -1 && carDefaultColorTable.Length > _selectColor)
				{
					bodySubstance_.SetProceduralColor(Values.MakeString("Body_Color_0", _index.ToString()), carDefaultColorTable[_selectColor].DefalutBodyColor.ToColorARGB());
				}
				else
				{
					bodySubstance_.SetProceduralColor(Values.MakeString("Body_Color_0", _index.ToString()), carDefaultColorTable[_defaultColor].DefalutBodyColor.ToColorARGB());
				}
			}
		}

		public void SetBodyPaint(int _partsNumber, int _paintInfo)
		{
			// body 페인트 정보 파트번호를 주면 찾아서 올린다.

			if (decalTable == null)
			{
				Debug.LogError("CarModelBody : SetBodyPaint : carID(" + carID + ") : decalGruopTable ID = " + decalGruopTable.ID + ", Slot = " + decalSlot);
				return;
			}

			if (bodySubstance_ == null)
			{
				return;
			}

			/// 프리뷰 중이라면
			
			previewPartsName_ = null;
			StopCoroutine("CorBodyPaintPreview");

			// _partsNumber counts from zero and the property name counts from one: part 0 updates
			// "Body_Color_01".
			paintInfo[_partsNumber] = _paintInfo;

			// 적용

			bodySubstance_.ClearCache();
			
			Color _selectColor = DataManager.GetRV3_CarBodyDefaultPaintTable(_paintInfo).DefalutBodyColor.ToColorARGB();

			string _partsName = Values.MakeString("Body_Color_", (_partsNumber + 1).ToString("00"));
			bodySubstance_.SetProceduralColor(_partsName, _selectColor);

			SubstanceRebuildTexture();
		}

		public void SetBodyPaintPreview(int _partsNumber)
		{
			StopBodyPaintPreview();

			if (decalTable == null)
			{
				Debug.LogError("CarModelBody : SetBodyPaint : carID(" + carID + ") : decalGruopTable ID = " + decalGruopTable.ID + ", Slot = " + decalSlot);
				return;
			}

			if (bodySubstance_ == null)
			{
				return;
			}

			// 적용

			bodySubstance_.ClearCache();

			// Same naming as SetBodyPaint: part 2 previews "Body_Color_03".
			string _partsName = Values.MakeString("Body_Color_", (_partsNumber + 1).ToString("00"));
			StartCoroutine("CorBodyPaintPreview", _partsName);
		}

		private IEnumerator CorBodyPaintPreview(string _name)
		{
			if (bodySubstance_ == null)
			{
				yield break;
			}

			previewPartsName_ = _name;

			// The current color is kept in previewPartsColor_ so that StopBodyPaintPreview can put
			// it back if the blink is cut short.
			Color _color = previewPartsColor_ = bodySubstance_.GetProceduralColor(_name);
			Color _blinkColor = _color;

			// 그레이 값 검사 후 고정
			float _graySet = (_color.r + _color.g + _color.b) / 3f;
			if (_graySet > 0.5f)
			{
				_graySet -= 0.3f;
			}
			else
			{
				_graySet += 0.3f;
			}
			_blinkColor.r = _blinkColor.g = _blinkColor.b = _graySet;

			int _cnt = 0;
			// Two blink cycles of 0.3 s on and 0.3 s off, about 1.2 s in total, and each step
			// rebuilds the texture.
			while (_cnt < 2)
			{
				// 설정
				bodySubstance_.SetProceduralColor(_name, _blinkColor);
				SubstanceRebuildTexture();
				yield return new WaitForSeconds(0.3f);

				bodySubstance_.SetProceduralColor(_name, _color);
				SubstanceRebuildTexture();
				yield return new WaitForSeconds(0.3f);

				++_cnt;
			}
			
			previewPartsName_ = null;
		}

		private void StopBodyPaintPreview()
		{
			if (previewPartsName_ != null)
			{
				StopCoroutine("CorBodyPaintPreview");

				if (bodySubstance_ != null)
				{
					Color _color = bodySubstance_.GetProceduralColor(previewPartsName_);
					// Only restores and rebuilds when the blink left a different color showing.
					if (_color != previewPartsColor_)
					{
						bodySubstance_.SetProceduralColor(previewPartsName_, previewPartsColor_);
						SubstanceRebuildTexture();
					}
				}

				previewPartsName_ = null;
			}
		}

		public void Release()
		{
			if (bodySubstance_ != null)
			{
				bodySubstance_ = null;
			}
		}

		public MeshFilter GetMeshFilter()
		{
			return bodyMesh.GetComponent<MeshFilter>();
		}

		public void ResetBodyPos()
		{
			// Reparents the mesh back under this object before restoring the pose saved in Awake,
			// with unit scale.
			bodyMesh.transform.parent = transform;
			bodyMesh.transform.localPosition = initBodyPos;
			bodyMesh.transform.localRotation = initBodyRotation;
			bodyMesh.transform.localScale = Vector3.one;
		}


		public void SetSetActive(bool v_Visible)
		{
			if (bodyMesh != null)
			{
				bodyMesh.gameObject.SetActive(v_Visible);
			}
		}

		public void SetEnableAni(bool v_Enable)
		{
			if(bodyAni != null)
			{

				bodyAni.enabled = v_Enable;
			}
		}

		public void PlayFire1(bool v_IsFire)
		{
			if(bodyAni != null)
			{
				// Sets the Animator bool parameter "IsFire1"; the Animator is found on this object
				// or on one of its parents.
				bodyAni.SetBool("IsFire1", v_IsFire);
			}
		}

		public void PlayFire2(bool v_IsFire)
		{
			if (bodyAni != null)
			{
				bodyAni.SetBool("IsFire2", v_IsFire);
			}
		}
	}
}
