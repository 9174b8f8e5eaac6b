/*
 * Registers itself with MapManager whenever enabled and, on request, shows only the map object
 * that matches a track length type.
 */
using UnityEngine;

public class BaseTerrain : MonoBehaviour
{
    [SerializeField]
    private GameObject[] mapObjArray_;

    private MyData.Data.eTrackLengthType lengthType_ = MyData.Data.eTrackLengthType.none;



    private void OnEnable()
    {
        MapManager.Instance.SetBaseTerrain(this);
    }

	/// <summary>
	/// 트랙 길이 타입에 맞는 오브젝트만 활성화한다.
	/// </summary>
    public void SetTerrainObject(MyData.Data.eTrackLengthType _type)
    {
        lengthType_ = _type;

        if( lengthType_ == MyData.Data.eTrackLengthType.none)
        {
			//끈다
			for( int i = 0; i < mapObjArray_.Length; i++)
			{
				mapObjArray_[i].SetActive(false);
			}
		}
        else
        {
            for (int i = 0; i < mapObjArray_.Length; i++)
            {
				Debug.Log("type == " + (i == (int)(lengthType_ - 1)) + " :: " + (int)(lengthType_ - 1));
				// Element i is active only when i equals the type's integer value minus one, so a
				// type with value 2 shows element 1 alone; the none branch above hides every
				// element.
				mapObjArray_[i].SetActive( i == (int)( lengthType_) - 1 );
            }
        }
    }
}
