/*
 * Runs coroutines on per-owner host components so that a whole group can be cancelled at once.
 * Each group gets its own CoroutinePlayer, added to the one GameObject recorded in Awake. A group
 * is keyed either by the sub UI that is current when StartCoroutine is called or by an object the
 * caller passes in. Stopping a group removes its entry and destroys that component, which ends its
 * coroutines; a later start for the same key creates a fresh player.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UISystem;

public class CoroutinePlayer : MonoBehaviour
{
    public string objectName;
}

public class CoroutineMgr : MonoBehaviour
{
    /// <summary>
    /// Both maps are static and are not cleared in OnDestroy.
    /// </summary>
    private static Dictionary<object, CoroutinePlayer> playerObjSet = new Dictionary<object, CoroutinePlayer>();
    private static Dictionary<eSubUI, CoroutinePlayer> playerSet = new Dictionary<eSubUI, CoroutinePlayer>();
    /// <summary>
    /// Every player is added to this object, so a start call before Awake or after OnDestroy has
    /// nothing to add the component to.
    /// </summary>
    private static GameObject myObj;

    void Awake()
    {
        myObj = gameObject;
    }

    void OnDestroy()
    {
        myObj = null;
    }

    private static CoroutinePlayer GetPlayer()
    {
        CoroutinePlayer player = null;
        // The key is the sub UI current at call time, so coroutines started from the same screen
        // share one player.
        eSubUI key = UIManager.Instance.GetCurSubUIType();
        if (playerSet.ContainsKey(key))
        {
            player = playerSet[key];
        }
        else
        {
            player = myObj.AddComponent<CoroutinePlayer>();
            player.objectName = key.ToString();
            playerSet.Add(key, player);
        }
        return player;
    }

    private static CoroutinePlayer GetPlayer(object _obj)
    {
        CoroutinePlayer player = null;
        if (playerObjSet.ContainsKey(_obj))
        {
            player = playerObjSet[_obj];
        }
        else
        {
            player = myObj.AddComponent<CoroutinePlayer>();
            player.objectName = _obj.ToString();
            playerObjSet.Add(_obj, player);
        }
        return player;
    }

    public static Coroutine StartCoroutine(IEnumerator _cor)
    {
        return GetPlayer().StartCoroutine(_cor);
    }

    public static Coroutine StartCoroutine(object _obj, IEnumerator _cor)
    {
        return GetPlayer(_obj).StartCoroutine(_cor);
    }

    public static void StopCoroutine(eSubUI _subUI)
    {
        if (playerSet.ContainsKey(_subUI))
        {
            CoroutinePlayer player = playerSet[_subUI];
            playerSet.Remove(_subUI);
            // Destroying the component stops all coroutines it started, not just one.
            Destroy(player);
        }
    }

    public static void StopCoroutine(object _obj)
    {
        if (playerObjSet.ContainsKey(_obj))
        {
            CoroutinePlayer player = playerObjSet[_obj];
            playerObjSet.Remove(_obj);
            Destroy(player);
        }
    }
}
