/*
 * Shared colour palettes, vectors and static helpers for strings, vector math and physics raycasts
 * against the Terrain, Wall and Track layers. The helpers reuse static scratch fields (vectors,
 * rays, hit, layer masks, a helper GameObject) instead of allocating per call. Each call
 * overwrites that shared state, so the methods expect to run one at a time on Unity's main thread.
 * Vector results are returned by value, so a caller's copy is not changed by later calls.
 */
using System;
using UnityEngine;

public static class Values
{
    public static readonly Color	gray_					= Color.gray;
    public static readonly Color	white_					= Color.white;
    public static readonly Color	black_					= Color.black;
    public static readonly Color	defaultStatusColor_		= new Color(236/255f, 192/255f, 62/255f);
    public static readonly Color	increaseStatusColor_	= new Color(85/255f, 171/255f, 34/255f);
    public static readonly Color	decreaseStatusColor_	= new Color(199/255f, 49/255f, 31/255f);

    public static readonly Color	normalCardColor_		= Color.white;
    public static readonly Color	premiumCardColor_		= new Color32(255, 191, 41, 255);
    public static readonly Color	vipCardColor_			= new Color32(255, 72, 195, 255);

    public static readonly Color	menuBgOffColor_			= new Color32(68, 67, 67, 255);
    public static readonly Color	menuBgOnColor_			= new Color32(169, 169, 169, 255);
    public static readonly Color	menuInOffColor_			= new Color32(175, 173, 173, 255);
    public static readonly Color	menuInOnColor_			= new Color32(33, 33, 33, 255);

    public static readonly Color	statHighColor_			= new Color32(22, 169, 253, 255);
    public static readonly Color	statLowColor_			= new Color32(255, 23, 23, 255);

    public static readonly Color	iconUpgradeColor		= new Color32(255, 133, 0, 255);

    /// <summary>
    /// Six entries indexed by grade 0 to 5, with grade 0 black; any other grade throws
    /// IndexOutOfRangeException.
    /// </summary>
    public static readonly Color[]	CarGradeBgColor			//	=> _grade
                            = new Color[]	{
                                              Color.black
                                            , new Color32(108, 108, 108, 255)
                                            , new Color32(142, 170, 48, 255)
                                            , new Color32(65, 138, 190, 255)
                                            , new Color32(125, 84, 158, 255)
                                            , new Color32(225, 112, 10, 255)
                        };

    /// <summary>
    /// Five entries, so valid grades are 0 to 4, one fewer than CarGradeBgColor.
    /// </summary>
    public static readonly Color[]	LimitStepBgColor_		//	=> _grade
                            = new Color[]	{
                                              new Color32(108, 108, 108, 255)
                                            , new Color32(210, 255, 58, 255)
                                            , new Color32(75, 180, 255, 255)
                                            , new Color32(187, 103, 255, 255)
                                            , new Color32(255, 144, 43, 255)
                        };

    public static readonly Color32	assetCoinColor_			= Color.white;
    public static readonly Color32	assetBpColor_			= Color.white;
    public static readonly Color32	assetGemColor_			= Color.white;

    public static readonly Vector3	vector2Zero_			= Vector2.zero;
    public static readonly Vector3	vector3Zero_			= Vector3.zero;
    public static readonly Vector3	vector3One_				= Vector3.one;
    public static readonly Vector3	vector3Up_				= Vector3.up;
    public static readonly Vector3	vector3Down_			= Vector3.down;
    public static readonly Vector3	vector3Foward_			= Vector3.forward;

    public static readonly float	rayDistance_			= 100.0f;
    public static readonly Quaternion	rotateZero_		= Quaternion.identity;

    private static string			min_					= string.Empty;
    private static string			sec_					= string.Empty;

    private static Vector2			vector2Set_				= Vector2.zero;
    private static Vector3			vector3Set_				= Vector3.zero;
    private static Vector3			distanceVector_			= Vector3.zero;
    private static Vector3			tmpVector3_				= Vector3.zero;
    private static Vector3			crossVector3_			= Vector3.zero;

    private static float			angle_					= 0.0f;

    private static Ray				terrainRay_				= new Ray(vector3Zero_, vector3Down_);
    private static RaycastHit		hit_					= new RaycastHit();

    /// <summary>
    /// Masks start at 0 and are filled from LayerMask.GetMask on first use; if the layer is missing
    /// GetMask yields 0 and the lookup repeats next call.
    /// </summary>
    private static int				terrainLayerOnly_		= 0;
    private static Ray				wallRay_				= new Ray(vector3Zero_, Vector3.forward);
    private static int				wallLayerOnly_			= 0;
    private static int				trackLayerOnly_			= 0;

    private static GameObject		go_						= null;
    private static Vector3			centerPos_				= Vector3.zero;

    private static int				depth_					= 0;

    private static int				uiWidth_				= 1280;
    private static int				uiHeight_				= 0;

    /// <summary>
    /// Concatenates all arguments in order through one StringBuilder seeded with the first, so
    /// ("a","b","c") gives "abc"; zero arguments return null, not an empty string.
    /// </summary>
    public static string MakeString(params string[] _stringArray)
    {
        if (1 > _stringArray.Length)    { return null; }

        System.Text.StringBuilder _strBuilder = new System.Text.StringBuilder(_stringArray[0]);
        for (int _i = 1; _i < _stringArray.Length; ++_i)
        {
            _strBuilder.Append(_stringArray[_i]);
        }
        return _strBuilder.ToString();
    }

    /// <summary>
    /// Drops the last five characters of _queryBase, then appends _value and ");"; a base shorter
    /// than five characters makes Remove throw ArgumentOutOfRangeException.
    /// </summary>
    public static string MakeStringQueryFormat(string _queryBase, string _value)
    {
        return MakeString(_queryBase.Remove(_queryBase.Length - 5, 5), _value, ");");
    }

    /// <summary>
    /// Whole minutes and leftover seconds, each at least two digits: 125.7 gives "02:05", and 6000
    /// gives "100:00".
    /// </summary>
    public static string MakeStringMinSec(float _time)
    {
        min_ = ((int)(_time / 60.0f)).ToString("00");
        sec_ = ((int)(_time % 60.0f)).ToString("00");

        return MakeString(min_, ":", sec_);
    }

    /// <summary>
    /// Writes a shared static vector and returns it; as Vector2 is a struct, the caller gets a
    /// copy.
    /// </summary>
    public static Vector2 Vector2Set(float _x, float _y)
    {
        vector2Set_.Set(_x, _y);
        return vector2Set_;
    }

    public static Vector3 Vector3Set(float _x, float _y, float _z)
    {
        vector3Set_.Set(_x, _y, _z);
        return vector3Set_;
    }

    public static Vector3 Vector3Cross(Vector3 _lhs, Vector3 _rhs)
    {
        vector3Set_.Set(_lhs.y * _rhs.z - _lhs.z * _rhs.y, _lhs.z * _rhs.x - _lhs.x * _rhs.z, _lhs.x * _rhs.y - _lhs.y * _rhs.x);
        return vector3Set_;
    }

    /// <summary>
    /// Clamps t to 0..1 first, so t = 1.5 returns _to and t = -1 returns _from.
    /// </summary>
    public static Vector3 Vector3Lerp(Vector3 _from, Vector3 _to, float _t)
    {
        _t = Mathf.Clamp01(_t);
        return Vector3Set(_from.x + (_to.x - _from.x) * _t, _from.y + (_to.y - _from.y) * _t, _from.z + (_to.z - _from.z) * _t);
    }

    /// <summary>
    /// Horizontal distance: copying _to.y into _from removes height, so (0,5,0) to (3,0,4) gives 5,
    /// where Distance3D gives about 7.07.
    /// </summary>
    public static float Distance(Vector3 _from, Vector3 _to)
    {
        _from.y = _to.y;

        distanceVector_.Set(_from.x - _to.x, _from.y - _to.y, _from.z - _to.z);
        return Mathf.Sqrt(distanceVector_.x * distanceVector_.x + distanceVector_.y * distanceVector_.y + distanceVector_.z * distanceVector_.z);
    }

    public static float Distance3D(Vector3 _from, Vector3 _to)
    {
        distanceVector_.Set(_from.x - _to.x, _from.y - _to.y, _from.z - _to.z);
        return Mathf.Sqrt(distanceVector_.x * distanceVector_.x + distanceVector_.y * distanceVector_.y + distanceVector_.z * distanceVector_.z);
    }

    /// <summary>
    /// Signed horizontal angle in degrees, -180 to 180, from _transForward to the direction toward
    /// _to after _to is flattened to _from's height.
    /// </summary>
    public static float Angle_InPos(Vector3 _from, Vector3 _to, Vector3 _transForward)
    {
        _to.y = _from.y;

        tmpVector3_     = _to - _from;
        crossVector3_   = Vector3Cross(tmpVector3_.normalized, _transForward.normalized);
        // Clamping the dot product keeps rounding error from pushing Acos out of its domain and
        // returning NaN; the angle here is unsigned, 0 to 180.
        angle_          = Mathf.Acos(Mathf.Clamp(Vector3.Dot(tmpVector3_.normalized, _transForward.normalized), -1.0f, 1.0f)) * Mathf.Rad2Deg;        //  ABS.

        // The cross product's y picks the side: with forward (0,0,1) and a target along (1,0,0),
        // cross.y is -1, so the result is +90 (right); a left target gives -90. Mathf.Sign(0) is
        // 1, so a target directly behind reads -180.
        angle_ *= Mathf.Sign(crossVector3_.y) * -1.0f;

        return angle_;
    }

    public static float Angle_InDir(Quaternion _from, Quaternion _to)
    {
        angle_ = Quaternion.Angle(_from, _to);
        return angle_;
    }

    /// <summary>
    /// Casts straight down up to rayDistance_ (100) on the Terrain layer; a miss also returns 0,
    /// the same value as standing right on the surface.
    /// </summary>
    public static float HeightFromTerrain(Vector3 _actorPos)
    {
        if (0 == terrainLayerOnly_)	{ terrainLayerOnly_ = LayerMask.GetMask("Terrain"); }

        terrainRay_.origin = _actorPos;
        if (true == Physics.Raycast(terrainRay_, out hit_, rayDistance_, terrainLayerOnly_))
        {
            return hit_.distance;
        }

        return 0.0f;
    }

    /// <summary>
    /// Returns the ground point under the actor; a miss returns Vector3.zero, which looks like a
    /// hit at the world origin.
    /// </summary>
    public static Vector3 UnderTerrainPosition(Vector3 _actorPos)
    {
        if (0 == terrainLayerOnly_)	{ terrainLayerOnly_ = LayerMask.GetMask("Terrain"); }

        terrainRay_.origin = _actorPos;
        if (true == Physics.Raycast(terrainRay_, out hit_, rayDistance_, terrainLayerOnly_))
        {
            return hit_.point;
        }

        return Vector3.zero;
    }

    public static float DistanceFrontWall(Vector3 _actorPos, Vector3 _dir)
    {
        if (0 == wallLayerOnly_)	{ wallLayerOnly_ = LayerMask.GetMask("Wall"); }

        if (true == Physics.Raycast(_actorPos, _dir, out hit_, rayDistance_, wallLayerOnly_))
        {
            return hit_.distance;
        }

        return 0.0f;
    }

    /// <summary>
    /// True when a wall lies within _distance along _dir; _colPos gets the hit point, or
    /// Vector3.zero when nothing is hit.
    /// </summary>
    public static bool ColliderWall(Vector3 _pos, Vector3 _dir, float _distance, out Vector3 _colPos)
    {
        if (0 == wallLayerOnly_)	{ wallLayerOnly_ = LayerMask.GetMask("Wall"); }

        wallRay_.origin     = _pos;
        wallRay_.direction  = _dir;

        _colPos             = Vector3.zero;

        if (true == Physics.Raycast(wallRay_, out hit_, _distance, wallLayerOnly_))
        {
            _colPos = hit_.point;

            if (null != hit_.collider)
            {
                return true;
            }
        }

        return false;
    }

    public static Vector3 ColliderTrack(Vector3 _pos, Vector3 _dir, float _distance)
    {
        // CompareTo(0) returns 0 only when the mask equals 0, so this is the same first-use lookup
        // as the other layers.
        if (0 == trackLayerOnly_.CompareTo(0))   { trackLayerOnly_ = LayerMask.GetMask("Track"); }

        Vector3 _origin = _pos;
        // The ray starts a fifth of _distance above _pos but still reaches only _distance: for 10,
        // a downward ray starts 2 higher and ends 8 below _pos.
        _origin.y += _distance * 0.2f;
        if (true == Physics.Raycast(_origin, _dir, out hit_, _distance, trackLayerOnly_))
        {
            if (null != hit_.collider)
            {
                return hit_.point;
            }
        }

        return Vector3.zero;
    }

    /// <summary>
    /// Converts a local force to world space, with local forward pointing horizontally from _from
    /// toward _to, so (0,0,5) returns 5 units along that direction. The Vector3Go object is created
    /// on first call and reused.
    /// </summary>
    public static Vector3 RotateHitForce(Vector3 _from, Vector3 _to, Vector3 _force)
    {
        if (null == go_)
        {
            go_ = new GameObject("Vector3Go");
        }

        _to.y = _from.y;

        go_.transform.position  = _from;
        go_.transform.LookAt(_to);

        return go_.transform.TransformDirection(_force);
    }

    public static Vector3 GetCenterPos(Vector3 _root, float _height)
    {
        centerPos_      = _root;
        centerPos_.y   += _height;

        return centerPos_;
    }

    /// <summary>
    /// Each call returns the next depth, so later damage labels get higher values; at int.MaxValue
    /// it wraps to 0 instead of overflowing.
    /// </summary>
    public static int GetDamageLabelDepth()
    {
        if (int.MaxValue != depth_)
        {
            ++depth_;
        }
        else
        {
            depth_ = 0;
        }

        return depth_;
    }

    public static int GetUIWidth()
    {
        return uiWidth_;
    }

    /// <summary>
    /// Cached after the first nonzero result; the expression reduces to uiWidth_ × Screen.height /
    /// Screen.width, so 1920×1080 gives 720.
    /// </summary>
    public static int GetUIHeight()
    {
        if (0 == uiHeight_)
        {
            uiHeight_ = (int)((float)uiWidth_ / ((float)Screen.width / (float)uiWidth_) * ((float)Screen.height / (float)uiWidth_));
        }

        return uiHeight_;
    }

    /// <summary>
    /// Chapter 2, stage 3 gives 2 × 10000 + 3 + 100 = 20103.
    /// </summary>
    public static int MakeCampaignModeIndex(int _chapter, int _stage)
    {
        return (_chapter * 10000 + _stage + 100);
    }
}
