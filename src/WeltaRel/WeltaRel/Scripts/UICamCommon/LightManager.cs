/*
 * Keeps one child light object per light type. Each is loaded from ResourceManager the first time
 * its type is requested, parented under this object and cached, so later switches only toggle
 * which cached object is active.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Revolt3;

public class LightManager : MonoBehaviour
{
    private static LightManager instance_ = null;
    /// <summary>
    /// Assigned in Awake; null before then.
    /// </summary>
    public static LightManager Intance
    {
        get { return instance_; }
    }

    private eLightType curLight_;
    private GameObject curLightObj_;
    /// <summary>
    /// Holds every light loaded so far; entries are never removed.
    /// </summary>
    private Dictionary<eLightType, GameObject> lightDic_ = new Dictionary<eLightType, GameObject>();
    void Awake()
    {
        instance_ = this;
    }

    /// <summary>
    /// Requesting the current type again just re-activates its object. None deactivates every
    /// cached light but leaves curLight_ and curLightObj_ unchanged, so asking for that type again
    /// takes the early path. Any other type is loaded if missing, then it becomes the only active
    /// light.
    /// </summary>
    public void ChangeLight(eLightType _type)
    {
        if (curLight_.Equals(_type) && curLightObj_ != null)
        {
            curLightObj_.SetActive(true);
            return;
        }
                    
        switch (_type)
        {
            case eLightType.None:
                foreach (var value in lightDic_)
                {
                    value.Value.SetActive(false);
                }
                break;

            default:
                if (!lightDic_.ContainsKey(_type))
                {
                    GameObject lightObj = ResourceManager.Instance.LoadLight(_type);
                    // Parenting under this transform ties the loaded light to this object's
                    // hierarchy.
                    lightObj.transform.parent = this.transform;
                    lightDic_.Add(_type, lightObj);
                }

                foreach ( var item in lightDic_)
                {
                    item.Value.SetActive(item.Key == _type);
                }

                curLightObj_ = lightDic_[_type];
                curLight_ = _type;
                break;
        }
    }
}
