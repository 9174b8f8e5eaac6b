/*
 * Draws a jagged lightning bolt with the LineRenderer from this object to a randomly jittered
 * point near a target, and rebuilds every vertex each frame in LateUpdate. SetTarget turns the
 * object on or off with the target, and an optional light follows the bolt's end.
 */
using UnityEngine;

public class Lightning : MonoBehaviour {

	[SerializeField] Light   endLight;
	[SerializeField] Transform target_;
	[SerializeField] float   maxDeviate_ = 2.0f;
	[SerializeField] float   miterPerVertices_ = 1.0f;
	[System.NonSerialized] Vector3 endPoint_ = Vector3.zero;
	[SerializeField] float   endPointRangeMinMax_ = 5.0f;
	[SerializeField] float   lightningStartWidthMin_ = 1.0f;
	[SerializeField] float   lightningStartWidthMax_ = 1.0f;
	[SerializeField] float   lightningEndWidthMin_ = 1.0f;
	[SerializeField] float   lightningEndWidthMax_ = 1.0f;

	[System.NonSerialized] LineRenderer lineRenderer_;

	public void Start() {
		lineRenderer_ = GetComponent<LineRenderer>();
		if( lineRenderer_ == null ) return;
	}

	/// <summary>
	/// Passing null deactivates the object, so LateUpdate stops running until a non-null target is
	/// set again.
	/// </summary>
	public void SetTarget( Transform _Target ) {
		target_ = _Target;
		if( target_ != null ) {
			gameObject.SetActive( true );
		} else {
			gameObject.SetActive( false );
		}
	}

	void LateUpdate() {
		if( target_ == null ) {
			gameObject.SetActive( false );
			return;
		}

		Vector3 StartPos = transform.position;
		endPoint_ = this.target_.transform.position;
		// Each axis is jittered on its own every frame: with a range of 5 and a target x of 10, x
		// lands anywhere in 5 to 15.
		endPoint_.x = UnityEngine.Random.Range( endPoint_.x - endPointRangeMinMax_, endPoint_.x + endPointRangeMinMax_ );
		endPoint_.y = UnityEngine.Random.Range( endPoint_.y - endPointRangeMinMax_, endPoint_.y + endPointRangeMinMax_ );
		endPoint_.z = UnityEngine.Random.Range( endPoint_.z - endPointRangeMinMax_, endPoint_.z + endPointRangeMinMax_ );

		float EndPosDistance_ = Vector3.Distance( endPoint_, StartPos );
		// The vertex count scales with length: a 10-unit bolt at 1.0 gets 10 vertices, and very
		// short bolts still get 2.
		int Verkices_ = Mathf.Max( 2, (int)(EndPosDistance_ * miterPerVertices_) );

		float startWidth = UnityEngine.Random.Range( lightningStartWidthMin_, lightningStartWidthMax_ );
		float endWidth   = UnityEngine.Random.Range( lightningEndWidthMin_, lightningEndWidthMax_ );

		lineRenderer_.SetVertexCount( Verkices_ );
		lineRenderer_.SetWidth      ( startWidth, endWidth );

		Vector3 cur = StartPos;
		Vector3 next = Vector3.zero;

		// Each step is the distance divided by the vertex count, so the random walk drifts toward
		// the end, and the last vertex is then pinned to endPoint_.
		float xInc = (endPoint_.x - StartPos.x) / (float)Verkices_;
		float yInc = (endPoint_.y - StartPos.y) / (float)Verkices_;
		float zInc = (endPoint_.z - StartPos.z) / (float)Verkices_;

		lineRenderer_.SetPosition( 0, StartPos );

		for( int i = 1; i < Verkices_; ++i ) {
			next.x = UnityEngine.Random.Range( cur.x - maxDeviate_ + xInc, cur.x + maxDeviate_ + xInc );
			next.y = UnityEngine.Random.Range( cur.y - maxDeviate_ + yInc, cur.y + maxDeviate_ + yInc );
			next.z = UnityEngine.Random.Range( cur.z - maxDeviate_ + zInc, cur.z + maxDeviate_ + zInc );

			lineRenderer_.SetPosition( i, next );
			cur = next;
		}

		lineRenderer_.SetPosition( Verkices_ - 1, endPoint_ );

		if( endLight ) {
			endLight.transform.position = endPoint_;
		}
	}
}
