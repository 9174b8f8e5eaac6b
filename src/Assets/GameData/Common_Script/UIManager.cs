/*
 * Runs a persistent UI layer that keeps a stack of main screens and a stack of popup sub screens,
 * driving every open and close through coroutines. In each list the last entry is the current
 * screen. Opening a main screen fades out, closes all sub screens, discards preloaded ones, closes
 * the current main screen, then reuses or loads the next one and opens any requested sub screens
 * on top. Sub screens are parented to layered root transforms, and a new root is created with a
 * higher panel depth when all existing roots are in use. Two lock flags make public open and close
 * calls return early while a transition runs, and static helpers turn network results into
 * message-box popups.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace UISystem
{
    public class UIManager : MonoBehaviour
    {
        /// <summary>
        /// Fetched in Awake from this same GameObject; its manual width and height also set the
        /// screen resolution.
        /// </summary>
        UIRoot uiRoot_;
        [SerializeField]
        UICamera uiCamera_;
        [SerializeField]
        OutputText outputText_;
        [SerializeField]
        private Transform mainUIRoot_;
        [SerializeField]
        private List<Transform> m_SubUIRootList;
        /// <summary>
        /// Added to the depth of the current top sub UI's root when a new root is created, so each
        /// newer root draws above it; for example, a previous depth of 200 gives the new root 300.
        /// </summary>
        readonly int ROOT_INC_DEPTH = 100;            // MainUIを基準にSubUIのDepth設定値
        [SerializeField]
        private Transform toolTipUIRoot_;
        [SerializeField]
        private Transform screenOutPanel_;            // EtceteraAndroidのクリックROOT.
        [SerializeField]
        private UISprite subUIBg_;

        /// <summary>
        /// Main UI stack, where the last entry is current and earlier entries are kept instances
        /// that FindMainUI can reuse.
        /// </summary>
        private List<MainUIBase> m_MainUIList = new List<MainUIBase>();
        /// <summary>
        /// Open sub UIs in opening order; the last entry is the topmost popup.
        /// </summary>
        private List<SubUIBase> m_SubUIList = new List<SubUIBase>();

        /// <summary>
        /// Sub UIs loaded early and held disabled, keyed by type. OpenSubUI_Coroutine takes an
        /// entry out instead of loading, and each main UI change destroys whatever is left.
        /// </summary>
        private Dictionary<eSubUI, SubUIBase> m_PreLoadSubUIDic = new Dictionary<eSubUI, SubUIBase>();

        /// <summary>
        /// Set for the whole of a main UI transition; while it is set, OpenMainUI and CloseMainUI
        /// return without doing anything.
        /// </summary>
        bool m_IsMainUILock;
        bool m_IsSubUILock;

        // 言語変更
        [SerializeField]
        public MyData.Data.eLanguageType langaugeType_ = MyData.Data.eLanguageType.EN;

        /// <summary>
        /// Assigned in Awake, so if a second instance awakes, it replaces the first as Instance.
        /// </summary>
        private static UIManager instance_ = null;
        public static UIManager Instance
        {
            get { return instance_; }
        }
        /// <summary>
        /// Registers the singleton, keeps the object across scene loads and sizes the UIRoot from
        /// Values, then switches the screen to that resolution in full screen. It requires a UIRoot
        /// component on the same GameObject.
        /// </summary>
        void Awake()
        {
            instance_ = this;
            GameObject.DontDestroyOnLoad(this.gameObject);     // シーンを跨いでも存在
            uiRoot_ = this.GetComponent<UIRoot>();
            uiRoot_.manualWidth = Values.GetUIWidth();
            uiRoot_.manualHeight = Values.GetUIHeight();
            Screen.SetResolution(uiRoot_.manualWidth, uiRoot_.manualHeight, true);
        }

        public Camera GetMainUICamera() { return uiCamera_.cachedCamera; }
        public void SetAllowMultiTouch(bool _set) { uiCamera_.allowMultiTouch = _set; }

        /// <summary>
        /// Writes only when an output text is assigned, because a missing or destroyed Unity object
        /// tests false.
        /// </summary>
        public void SetDbgCode(int id)
        {
            if (outputText_)
                outputText_.SetText(id.ToString());
        }
        public void SetDbgCode(string msg)
        {
            if (outputText_)
                outputText_.SetText(msg);
        }
        public Transform GetMainUIRoot() { return mainUIRoot_; }

        /// <summary>
        /// 適当なSubUIRootを突っ込む
        /// </summary>
        private int GetCurSubUIRootIndex()
        {
            // Picks the root slot for the next sub UI: one above the slot of the current top sub
            // UI, or slot 0 when none is open. For example, with the top in slot 1 and only two
            // roots, a new root is loaded and appended, its depth becomes slot 1's depth plus 100,
            // and 2 is returned.
            int iIndex = 0;
            SubUIBase cCurSubUI = GetCurSubUI();
            if (cCurSubUI != null)
            {
                iIndex = cCurSubUI.SubUIIndex_ + 1;
            }

            if (m_SubUIRootList.Count <= iIndex)     // 全部SubUIが使われてる状態だったら
            {
                Transform cNewSubUIRoot = ResourceManager.Instance.LoadSubUIRoot();
                // The new root joins the same parent as the existing roots, with an identity local
                // transform so it lines up with them.
                cNewSubUIRoot.parent = m_SubUIRootList[0].parent;
                cNewSubUIRoot.localPosition = Values.vector3Zero_;
                cNewSubUIRoot.localScale = Values.vector3One_;
                cNewSubUIRoot.localRotation = Values.rotateZero_;
                UIPanel cUIPanel = cNewSubUIRoot.GetComponent<UIPanel>();
                // The depth is based on the root that the current top sub UI uses, so the new
                // layer always sits directly above it.
                int param = m_SubUIRootList[cCurSubUI.SubUIIndex_].GetComponent<UIPanel>().depth;
                cUIPanel.depth = param + ROOT_INC_DEPTH;
                m_SubUIRootList.Add(cNewSubUIRoot);
                iIndex = m_SubUIRootList.Count - 1;
            }
            return iIndex;
        }
        public Transform GetToolTipUIRoot() { return toolTipUIRoot_; }
        public Transform GetScreenOutPanel() { return screenOutPanel_; }

        /// <summary>
        /// Moves the shared popup background back under the tooltip root's parent and hides it; it
        /// runs when the last sub UI closes and the main UI reopens.
        /// </summary>
        public void ResetSubUIBg()
        {
            subUIBg_.cachedTransform.parent = toolTipUIRoot_.parent;
            subUIBg_.cachedGameObject.SetActive(false);
        }
        public void SetActive_SubUIBg(bool _active) { subUIBg_.cachedGameObject.SetActive(_active); }

        #region MainUI関係
        /// <summary>
        /// True only during an OpenMainUI transition that was also given sub UIs to open; it is
        /// cleared together with the main lock.
        /// </summary>
        public bool IsMainUILockWithSubUI { get; private set; }
        public bool IsMainUILock { get { return m_IsMainUILock; } }
        /// <summary>
        /// MainUI オープン
        /// </summary>
        public bool OpenMainUI(eMainUI _mainUI, UIValueBase _uiValue = null, bool _useFade = true, params OpenSubUIValue[] subUIs_)
        {
            // A true result means only that the coroutine started; if loading fails later, it is
            // only logged.
            if (m_IsMainUILock) return false;       // アニメーション途中には呼び出せないようにする
            StartCoroutine(OpenMainUI_Coroutine(_mainUI, _uiValue, _useFade, subUIs_));
            return true;
        }

        private IEnumerator OpenMainUI_Coroutine(eMainUI eUI, UIValueBase cValue, bool IsFade, params OpenSubUIValue[] cOpenSubUI)
        {
            // The lock is set before the first yield, so a second call in the same frame is
            // rejected.
            m_IsMainUILock = true;
            if (cOpenSubUI.Length >= 1)
            {
                IsMainUILockWithSubUI = true;
            }

            // Fade開始
            if (IsFade)
                yield return StartCoroutine(uBlind.Instance.Show_Coroutine());  // 画面を暗転

            yield return null;
            // 現在開いているSubUIをすべて閉じる
            yield return StartCoroutine(CloseSubUI_Coroutine(m_SubUIList.Count));
            // Preloaded sub UIs never survive a main UI change.
            DestroyPreLoadSubUI();

            // 現在のMainUIの閉じる処理を呼ぶ
            MainUIBase cCurrMainUI = GetCurMainUI();
            if (cCurrMainUI != null)
            {
                yield return StartCoroutine(cCurrMainUI.OnClose());
                // A main UI not marked for destruction is disabled but stays in m_MainUIList, so
                // FindMainUI can return it later.
                cCurrMainUI.DisableUI();
                // このUIを削除する
                if (cCurrMainUI.IsDestroyAtClose()) DestroyMainUI(cCurrMainUI);
            }

            // NextMainUIでUN_Loadを行うMainUI一覧
            switch (eUI)
            {
                // Only these target screens release loaded resources, and they do it before the
                // next UI is found or loaded.
                case eMainUI.MU_LOBBY_TO_RACE:
                case eMainUI.MU_RACE_TO_LOBBY:
                case eMainUI.MU_LOAD_TUTORIAL_RACE:
                case eMainUI.MU_LOADLOBBY:
                    ResourceManager.Instance.UnLoadRes();
                    break;
            }

            // 次のUIをFind
            MainUIBase cNextMainUI = FindMainUI(eUI);
            // Findできなかったら、Loadして生成する
            if (cNextMainUI == null)
            {
                // A freshly loaded UI is parented under the main root and appended, so it becomes
                // current.
                cNextMainUI = ResourceManager.Instance.LoadMainUI(eUI);
                if (cNextMainUI != null)
                {
                    cNextMainUI.SetParent(mainUIRoot_);
                    m_MainUIList.Add(cNextMainUI);
                }
            }
            // On failure, the fade is cleared and both lock flags are reset, so later open and
            // close calls are not blocked.
            if (cNextMainUI == null)
            {
                Debug.LogError("Failed loading MainUI = " + eUI);
                if (IsFade)
                    uBlind.Instance.Hide();   // 画面明転
                IsMainUILockWithSubUI = false;
                m_IsMainUILock = false;
                yield break;
            }
            cNextMainUI.EnableUI();
            // 「OnOpen」呼び出し
            yield return StartCoroutine(cNextMainUI.OnOpen(cValue));

            yield return null;
            // Requested sub UIs open one after another, each finishing OnOpen before the next
            // starts, while the screen is still faded.
            for (int i = 0; i < cOpenSubUI.Length; ++i)
            {
                yield return StartCoroutine(OpenSubUI_Coroutine(cOpenSubUI[i].subUI_, cOpenSubUI[i].subUIValue_));
            }

            // Fade終了
            if (IsFade)
                yield return StartCoroutine(uBlind.Instance.Hide_Coroutine());  // 画面明転
            // The locks are released before the analytics send, so waiting on analytics does not
            // block further UI calls.
            IsMainUILockWithSubUI = false;
            m_IsMainUILock = false;

            yield return StartCoroutine(AnalyticsManager.Instance.SendCampain(eUI, eSubUI.SU_NONE, cValue));
            AnalyticsManager.Instance.CacheCampain(eUI, eSubUI.SU_NONE);
        }

        /// <summary>
        /// Returns the last list entry, or null when no main UI has been opened.
        /// </summary>
        public MainUIBase GetCurMainUI()
        {
            MainUIBase cMainUI = null;
            int iCount = m_MainUIList.Count - 1;
            if (iCount >= 0)
            {
                cMainUI = m_MainUIList[iCount];
            }
            return cMainUI;
        }

        /// <summary>
        /// Linear search that returns the first entry whose type matches, or null.
        /// </summary>
        private MainUIBase FindMainUI(eMainUI eUI)
        {
            MainUIBase cMainUI = null;

            for (int i = 0; i < m_MainUIList.Count; ++i)
            {
                if (m_MainUIList[i].GetUIType().Equals(eUI) == true)
                {
                    cMainUI = m_MainUIList[i];
                    break;
                }
            }
            return cMainUI;
        }

        public eMainUI GetCurMainUIType()
        {
            eMainUI eUI = eMainUI.MU_NONE;

            MainUIBase cMainUI = GetCurMainUI();
            if (cMainUI != null)
            {
                eUI = cMainUI.GetUIType();
            }
            return eUI;
        }

        /// <summary>
        /// Runs synchronously, so the lock is set and cleared within this call. The preloaded UI is
        /// inserted before the last entry so the current main UI stays last; for example,
        /// preloading C into [A, B] gives [A, C, B]. On an empty list, the index is clamped to 0.
        /// </summary>
        public void PreLoadMainUI(eMainUI eUI)
        {
            m_IsMainUILock = true;
            MainUIBase cNextMainUI = FindMainUI(eUI);
            if (cNextMainUI == null)
            {
                cNextMainUI = ResourceManager.Instance.LoadMainUI(eUI);
                if (cNextMainUI != null)
                {
                    cNextMainUI.SetParent(mainUIRoot_);
                    cNextMainUI.DisableUI();
                    // MainUI（次MainUI利用を想定して、控えメインUIはリスト上の高い後ろ）
                    int iCount = m_MainUIList.Count - 1;
                    if (iCount < 0) iCount = 0;
                    m_MainUIList.Insert(iCount, cNextMainUI);
                }
            }
            m_IsMainUILock = false;
        }

        /// <summary>
        /// Removes the first matching entry and destroys its GameObject. A forced garbage
        /// collection runs only on frames whose count is a multiple of 30.
        /// </summary>
        private void DestroyMainUI(MainUIBase cMainUI)
        {
            for (int i = 0; i < m_MainUIList.Count; ++i)
            {
                if (m_MainUIList[i].Equals(cMainUI) == true)
                {
                    Destroy(m_MainUIList[i].gameObject);
                    m_MainUIList.RemoveAt(i);
                    break;
                }
            }
            // ここでガベコレきK
            if (Time.frameCount % 30 == 0) System.GC.Collect();
        }

        /// <summary>
        /// Closes iCount main UIs from the top, then reopens whichever is now on top; the call is
        /// ignored while a main transition runs.
        /// </summary>
        public void CloseMainUI(int iCount = 1)
        {
            if (m_IsMainUILock) return;       // アニメーション途中には呼び出せないようにする
            StartCoroutine(CloseMainUI_Coroutine(iCount));
        }

        /// <summary>
        /// Unlike OpenMainUI, this path always fades, and it ends with an instant Hide instead of
        /// the fade-out coroutine.
        /// </summary>
        private IEnumerator CloseMainUI_Coroutine(int iCount)
        {
            m_IsMainUILock = true;

            // Fade開始
            yield return StartCoroutine(uBlind.Instance.Show_Coroutine());  // 画面を暗転

            yield return null;
            yield return StartCoroutine(CloseSubUI_Coroutine(m_SubUIList.Count));

            yield return null;

            // 指定回数MainUIを閉じる
            MainUIBase cMainUI = null;
            // Each pass takes the current top. A kept UI is moved to index 0 so it is no longer
            // current but can still be reused. For example, with iCount 2 on [A, B, C], where C is
            // kept and B is destroyed: the first pass gives [C, A, B], the second gives [C, A],
            // and A reopens.
            for (int i = 0; i < iCount; ++i)
            {
                cMainUI = GetCurMainUI();
                if (cMainUI != null)
                {
                    yield return StartCoroutine(cMainUI.OnClose());
                    cMainUI.DisableUI();
                    // このUIを削除する
                    if (cMainUI.IsDestroyAtClose())
                        DestroyMainUI(cMainUI);
                    else
                    {
                        // 残すUIは現在のUIから外す（次はFindMainUIで再利用）
                        m_MainUIList.Remove(cMainUI);
                        m_MainUIList.Insert(0, cMainUI);
                    }
                }
            }

            // The surviving top is enabled and given OnReopen; with none left, only the fade is
            // cleared.
            cMainUI = GetCurMainUI();
            if (cMainUI != null)
            {
                cMainUI.EnableUI();
                yield return StartCoroutine(cMainUI.OnReopen());
            }

            uBlind.Instance.Hide();   // 画面明転
            m_IsMainUILock = false;
        }

        /// <summary>
        /// Only toggles visibility of the current main UI; no OnClose or OnReopen callbacks run.
        /// </summary>
        public void HideMainUI()
        {
            MainUIBase cMainUI = GetCurMainUI();
            if (cMainUI != null) cMainUI.DisableUI();
        }

        public void ShowMainUI()
        {
            MainUIBase cMainUI = GetCurMainUI();
            if (cMainUI != null) cMainUI.EnableUI();
        }
        #endregion

        #region  SubUI関係
        public bool IsSubUILock { get { return m_IsSubUILock; } }
        /// <summary>
        /// While unlocked, it first tells LobbyManager to release its closed top-bar state, then
        /// starts the open. A false result means the call was dropped during a sub UI transition.
        /// </summary>
        public bool OpenSubUI(eSubUI eUI, UIValueBase cValue = null)
        {
            if (m_IsSubUILock) return false;       // アニメーション途中には呼び出せないようにする
                                                   // CloseTopBarの解除する(動画広告後の処理)
            LobbyManager.Instance.SetCloseTopBar_AD();
            StartCoroutine(OpenSubUI_Coroutine(eUI, cValue));
            return true;
        }

        public int GetSubUICount()
        {
            return m_SubUIList.Count;
        }

        public eSubUI GetCurSubUIType()
        {
            eSubUI eUI = eSubUI.SU_NONE;

            SubUIBase cSubUI = GetCurSubUI();
            if (cSubUI != null)
            {
                eUI = cSubUI.GetUIType();
            }
            return eUI;
        }

        /// <summary>
        /// Loads each type at most once; repeat calls are ignored, and nothing is stored if loading
        /// fails.
        /// </summary>
        public void PreLoadSubUI(eSubUI eUI)
        {
            if (m_PreLoadSubUIDic.ContainsKey(eUI) == false)
            {
                SubUIBase cSubUI = ResourceManager.Instance.LoadSubUI(eUI);
                if (cSubUI != null)
                {
                    cSubUI.DisableUI();
                    m_PreLoadSubUIDic.Add(eUI, cSubUI);
                }
            }
        }

        /// <summary>
        /// Destroys every held preload GameObject, then empties the dictionary.
        /// </summary>
        private void DestroyPreLoadSubUI()
        {
            var iter = m_PreLoadSubUIDic.GetEnumerator();
            while (iter.MoveNext())
            {
                Destroy(iter.Current.Value.gameObject);
            }
            m_PreLoadSubUIDic.Clear();
        }

        private IEnumerator OpenSubUI_Coroutine(eSubUI eUI, UIValueBase cValue)
        {
            m_IsSubUILock = true;
            SubUIBase cCurrSubUI = GetCurSubUI();
            SubUIBase cNextSubUI = null;
            // A preloaded instance is removed from the dictionary when used, so it cannot be
            // handed out twice.
            if (m_PreLoadSubUIDic.ContainsKey(eUI) == true)
            {
                cNextSubUI = m_PreLoadSubUIDic[eUI];
                m_PreLoadSubUIDic.Remove(eUI);
            }
            if (cNextSubUI == null)
            {
                cNextSubUI = ResourceManager.Instance.LoadSubUI(eUI);
            }
            if (cNextSubUI == null)
            {
                Debug.LogError("Failed loading SubUI = " + eUI);
                m_IsSubUILock = false;
                yield break;
            }

            // The root index is computed before the new UI is added to m_SubUIList, so GetCurSubUI
            // still returns the previous top.
            int iSubUIRootID = GetCurSubUIRootIndex();
            cNextSubUI.DisableUI();
            // The stored slot index lets the next GetCurSubUIRootIndex call place the following
            // popup one layer higher.
            cNextSubUI.SubUIIndex_ = iSubUIRootID;
            cNextSubUI.SetParent(m_SubUIRootList[iSubUIRootID]);
            m_SubUIList.Add(cNextSubUI);

            // 背景を出す
            cNextSubUI.SetPopupBg(subUIBg_);

            cNextSubUI.EnableUI();
            yield return StartCoroutine(cNextSubUI.OnOpen(cValue));

            // ChildUIなので、閉じる処理とタイミングをずらす
            if (cCurrSubUI != null)
            {
                if (cNextSubUI.IsHideParentUI()) cCurrSubUI.DisableUI();
            }
            // As in the main path, the lock is released before the analytics send.
            m_IsSubUILock = false;

            yield return StartCoroutine(AnalyticsManager.Instance.SendCampain(eMainUI.MU_NONE, eUI, cValue));
            AnalyticsManager.Instance.CacheCampain(eMainUI.MU_NONE, eUI);
        }

        /// <summary>
        /// Returns the first open sub UI of the given type in opening order, not necessarily the
        /// topmost.
        /// </summary>
        public SubUIBase FindSubUI(eSubUI eUI)
        {
            SubUIBase cSubUI = null;
            for (int i = 0; i < m_SubUIList.Count; ++i)
            {
                if (m_SubUIList[i].GetUIType().Equals(eUI) == true)
                {
                    cSubUI = m_SubUIList[i];
                    break;
                }
            }
            return cSubUI;
        }

        public SubUIBase GetCurSubUI()
        {
            SubUIBase cSubUI = null;
            if (m_SubUIList.Count > 0)
            {
                cSubUI = m_SubUIList[m_SubUIList.Count - 1];
            }
            return cSubUI;
        }

        /// <summary>
        /// Removes the first matching entry and destroys it, with the same every-30-frames
        /// collection as DestroyMainUI.
        /// </summary>
        private void DestroySubUI(SubUIBase cSubUI)
        {
            for (int i = 0; i < m_SubUIList.Count; ++i)
            {
                if (m_SubUIList[i].Equals(cSubUI) == true)
                {
                    Destroy(m_SubUIList[i].gameObject);
                    m_SubUIList.RemoveAt(i);
                    break;
                }
            }
            // ここでガベコレきK
            if (Time.frameCount % 30 == 0) System.GC.Collect();
        }

        /// <summary>
        /// Closes iCount sub UIs from the top. When cNextSubUI is given, that UI is opened
        /// afterwards instead of reopening the UI underneath.
        /// </summary>
        public bool CloseSubUI(int iCount = 1, OpenSubUIValue cNextSubUI = null)
        {
            if (m_IsSubUILock) return false;       // アニメーション途中には呼び出せないようにする
            StartCoroutine(CloseSubUI_Coroutine(iCount, cNextSubUI));
            return true;
        }

        private IEnumerator CloseSubUI_Coroutine(int iCount = 1, OpenSubUIValue cNextSubUI = null)
        {
            m_IsSubUILock = true;
            // When the count exceeds the number of open sub UIs, the extra passes find null and do
            // nothing.
            for (int i = 0; i < iCount; ++i)
            {
                SubUIBase cSubUI = GetCurSubUI();
                if (cSubUI != null)
                {
                    // Re-enabled before OnClose, because a child opened over it may have disabled
                    // it through IsHideParentUI.
                    cSubUI.EnableUI();

                    // すでにカウントダウン時刻をすぎてるコルーチンを止める
                    CoroutineMgr.StopCoroutine(cSubUI.GetUIType());

                    yield return (StartCoroutine(cSubUI.OnClose()));
                    cSubUI.DisableUI();
                    if (cSubUI.IsDestroyAtClose() == true)
                        DestroySubUI(cSubUI);
                }
            }

            // With no replacement, the sub UI now on top is reopened with the background. If none
            // remains, the background is reset and the main UI reopens; for example, closing the
            // only popup over a screen calls that screen's OnReopen.
            if (cNextSubUI == null)
            {
                var cSubUI = GetCurSubUI();
                if (cSubUI != null)
                {
                    // SubUIを再オープン
                    // 背景を出す
                    cSubUI.SetPopupBg(subUIBg_);
                    cSubUI.EnableUI();
                    yield return StartCoroutine(cSubUI.OnReopen());
                }
                else
                {
                    MainUIBase cMainUI = GetCurMainUI();
                    if (cMainUI)
                    {
                        ResetSubUIBg();
                        // MainUIを再オープン
                        cMainUI.EnableUI();
                        yield return StartCoroutine(cMainUI.OnReopen());
                    }
                }
            }
            else
            {
                // The replacement opens through OpenSubUI_Coroutine, which sets and clears the
                // same lock itself before this method clears it again.
                yield return StartCoroutine(OpenSubUI_Coroutine(cNextSubUI.subUI_, cNextSubUI.subUIValue_));
            }
            m_IsSubUILock = false;
        }

        /// <summary>
        /// The callback runs only after closing and reopening have both finished; a false result
        /// means nothing was started.
        /// </summary>
        public bool CloseSubUI(DelegateDefault dCallBack, int iCount = 1)
        {
            if (m_IsSubUILock) return false;       // アニメーション途中には呼び出せないようにする
            StartCoroutine(CloseSubUI_Coroutine(dCallBack, iCount));
            return true;
        }

        private IEnumerator CloseSubUI_Coroutine(DelegateDefault dCallBack, int iCount = 1)
        {
            yield return StartCoroutine(CloseSubUI_Coroutine(iCount));
            if (dCallBack != null)
                dCallBack();
        }

        /// <summary>
        /// Same as the other overload, but passes isValue to the callback after the close finishes.
        /// </summary>
        public bool CloseSubUI(DelegateBool dCallBack, bool isValue, int iCount = 1)
        {
            if (m_IsSubUILock) return false;       // アニメーション途中には呼び出せないようにする
            StartCoroutine(CloseSubUI_Coroutine(dCallBack, isValue, iCount));
            return true;
        }

        private IEnumerator CloseSubUI_Coroutine(DelegateBool dCallBack, bool isValue, int iCount = 1)
        {
            yield return StartCoroutine(CloseSubUI_Coroutine(iCount));
            if (dCallBack != null)
                dCallBack(isValue);
        }

        /// <summary>
        /// The count is read when the call is made, so every sub UI open at that moment is closed.
        /// </summary>
        public void CloseSubUIAll()
        {
            if (m_IsSubUILock) return;    // アニメーション途中には呼び出せないようにする
            StartCoroutine(CloseSubUI_Coroutine(m_SubUIList.Count));
        }

        #endregion

        /// <summary>
        /// Does nothing without an instance. Otherwise it hides the loading indicator, logs the
        /// result's name and number, and picks a message box by result. _CallBack is passed only in
        /// the final fallback branch. The popup is dropped if a sub UI transition holds the lock.
        /// </summary>
        public static void OpenErrorPopup(Revolt3.NetworkManager.HttpResult _err,DelegateDefault _CallBack = null)
        {
            if (Instance == null)
                return;

            Revolt3.GameManager.Instance.ShowLoading(false);
            Debug.Log("OpenErrorPopup : " + _err.ToString() + ", " + (int)_err);

            if (_err == Revolt3.NetworkManager.HttpResult.ERR_NOT_ENOUGH_BP)
            {
                // The message text is looked up through GameManager.GetEnumString using the
                // result's enum name.
                var value = new uMsgBox_Ok.Value(Revolt3.Constants.STR.NeedMore_Bp, Revolt3.GameManager.GetEnumString(_err.ToString()), null);
                Instance.OpenSubUI(eSubUI.SU_MSGBOX_OK, value);
            }
            else if (_err == Revolt3.NetworkManager.HttpResult.ERR_NOT_ENOUGH_GEM)
            {
                // On confirm, the delegate switches an already open shop popup to the gem tab, or
                // opens the shop popup on that tab.
                var value = new uMsgBox_YesNo.Value(
                    Revolt3.Constants.STR.NeedMore_Gem,
                    Revolt3.Constants.STR.NeedMoreMsg_Gem,
                    eCautionButtonType.CONFIRM_CANCLE,
                    delegate
                    {
                        if (uPopupShop_Main.Instance != null)
                        {
                            uPopupShop_Main.Instance.SetButton(eShopMainType.GemShop);
                        }
                        else
                        {
                            var cValue = new uPopupShop_Main.Value(eShopMainType.GemShop);
                            Instance.OpenSubUI(eSubUI.SU_POPUP_SHOP_MAIN, cValue);
                        }
                    }, null);
                Instance.OpenSubUI(eSubUI.SU_MSGBOX_YESNO, value);
            }
            else if (_err == Revolt3.NetworkManager.HttpResult.ERR_NOT_ENOUGH_GOLD)
            {
                // Same flow as the gem case, but it targets the coin shop tab.
                var value = new uMsgBox_YesNo.Value(
                    Revolt3.Constants.STR.NeedMore_Coin,
                    Revolt3.Constants.STR.NeedMoreMsg_Coin,
                    eCautionButtonType.CONFIRM_CANCLE,
                    delegate
                    {
                        if (uPopupShop_Main.Instance != null)
                        {
                            uPopupShop_Main.Instance.SetButton(eShopMainType.CoinShop);
                        }
                        else
                        {
                            var cValue = new uPopupShop_Main.Value(eShopMainType.CoinShop);
                            Instance.OpenSubUI(eSubUI.SU_POPUP_SHOP_MAIN, cValue);
                        }
                    },
                    null);
                Instance.OpenSubUI(eSubUI.SU_MSGBOX_YESNO, value);
            }
            else if (_err == Revolt3.NetworkManager.HttpResult.ERR_PASSWORD_FAIL)
            {
                // The password failure uses fixed strings and no callback.
                var value = new uMsgBox_Ok.Value(
                    Revolt3.Constants.STR.Error,
                    Revolt3.Constants.STR.Invalid_Password,
                    null);
                Instance.OpenSubUI(eSubUI.SU_MSGBOX_OK, value);
            }
            else
            {
                // Any other result gets the generic error title, text looked up from its enum
                // name, and the caller's callback on OK.
                var value = new uMsgBox_Ok.Value(Revolt3.Constants.STR.Error, Revolt3.GameManager.GetEnumString(_err.ToString()), _CallBack);
                Instance.OpenSubUI(eSubUI.SU_MSGBOX_OK, value);
            }
        }

        /// <summary>
        /// Shows caller-supplied text under the generic error title, and the callback runs from the
        /// OK box.
        /// </summary>
        public static void OpenErrorPopup(string _err,DelegateDefault _CallBack = null)
        {
            var value = new uMsgBox_Ok.Value(Revolt3.Constants.STR.Error, _err, _CallBack);
            Instance.OpenSubUI(eSubUI.SU_MSGBOX_OK, value);
        }

        /// <summary>
        /// Like the string overload, but with a caller-chosen title.
        /// </summary>
        public static void OpenPopup(string _title,string _msg,DelegateDefault _CallBack = null)
        {
            var value = new uMsgBox_Ok.Value(_title, _msg, _CallBack);
            Instance.OpenSubUI(eSubUI.SU_MSGBOX_OK, value);
        }


    }
}
