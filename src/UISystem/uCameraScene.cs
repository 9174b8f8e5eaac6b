/*
 * Shows the pre-race camera flyover and, for non-tutorial campaign or limit stages, a mission
 * panel. OnOpen reads the tutorial flag from a UICameraSceneValue, fills the title and mission
 * labels from the current stage table, readies and restarts the race, switches to the spline race
 * camera and starts BeginCameraScene. That coroutine plays each camera path in turn with blind
 * fades between them, then EndCameraScene opens the stage UI with the same tutorial flag. Escape
 * calls SkipScene, which stops the coroutines, ends the camera scene and goes straight to the
 * stage UI.
 */
using Revolt3;
using MyData.Data;
using UnityEngine;
using System.Collections;

namespace UISystem
{
    public class uCameraScene : MainUIBase
    {

        #region Field
        [SerializeField]
        private GameObject objMissionInfo_;
        [SerializeField]
        private UILabel labTitle_;
        [SerializeField]
        private UILabel labMainMission_;
        [SerializeField]
        private UILabel labSubMission_;

        /// <summary>
        /// Only overwritten when OnOpen receives a value; EndCameraScene forwards it to the stage
        /// UI.
        /// </summary>
        bool m_IsTutorial = false;
        #endregion

        #region Action Methods

        #endregion

        public override eMainUI GetUIType()
        {
            return eMainUI.MU_CAMERA_SCENE;
        }

        public override IEnumerator OnOpen(UIValueBase _value)
        {
            if (_value != null)
            {
                // Any non-null value is cast to UICameraSceneValue, so another UIValueBase type
                // throws here.
                UICameraSceneValue objTutorialStage = (UICameraSceneValue)_value;
                m_IsTutorial = objTutorialStage.isTutorial_;
            }

            if (m_IsTutorial == false)
            {

                if (GameManager.Instance.CurrentGameMode == eGameMode.CAMPAIGN
                    || GameManager.Instance.CurrentGameMode == eGameMode.LIMIT)
                {
                    objMissionInfo_.SetActive(true);

                    RV3_CampaignModeTable stageTable = GameManager.Instance.CurrentStageTable;

                    if (GameManager.Instance.CurrentGameMode == eGameMode.CAMPAIGN)
                    {
                        // The title format gets chapter and stage numbers in campaign mode, group
                        // and stage numbers in limit mode.
                        labTitle_.text = string.Format(Constants.STR.Result_CampaignMode, GameManager.Instance.CurrentChapterNum, GameManager.Instance.CurrentStageNum);
                    }
                    else if (GameManager.Instance.CurrentGameMode == eGameMode.LIMIT)
                    {
                        labTitle_.text = string.Format(Constants.STR.Result_LimitMode, GameManager.Instance.CurrentGroupNum, GameManager.Instance.CurrentStageNum);
                    }

                    // The main mission text depends on the stage's clear base type; any other type
                    // leaves the label unchanged.
                    if (GameManager.Instance.CurrentStageTable.StageClearBaseType == eStageClearType.FirstPlace)
                    {
                        labMainMission_.text = Values.MakeString("- ", Constants.STR.Mission_BossTop3);
                    }
                    else if (stageTable.StageClearBaseType == eStageClearType.Boss)
                    {
                        labMainMission_.text = Values.MakeString("- ", Constants.STR.Mission_BossWin);
                    }

                    // Up to two bonus missions are listed, each formatted with its own value and
                    // prefixed "- ", the second on a new line; a sub type GetMissionType does not
                    // know returns null and adds no text.
                    string sub = GetMissionType(stageTable.StageClearSubType1);
                    if (sub != null)
                    {
                        labSubMission_.text = Values.MakeString("- ", string.Format(sub, stageTable.StageClearSubValue1));
                    }
                    else
                    {
                        labSubMission_.text = string.Empty;
                    }
                    sub = GetMissionType(stageTable.StageClearSubType2);
                    if (sub != null)
                    {
                        labSubMission_.text += Values.MakeString("\n- ", string.Format(sub, stageTable.StageClearSubValue2));
                    }
                    else
                    {
                        labSubMission_.text += string.Empty;
                    }
                }
                else
                {
                    objMissionInfo_.SetActive(false);
                }
            }
            else
            {
                objMissionInfo_.SetActive(false);
            }

            // The race is readied and restarted before the camera is switched and the flyover
            // begins.
            GameManager.Instance.ReadyRace();
            GameManager.Instance.Restart();

            CameraManager.Instance.ChangeCamera(eCameraType.CT_RACE_SPLINE);

            StartCoroutine(BeginCameraScene());
 
            // Returns the base enumerator; the flyover keeps running on its own coroutine.
            return base.OnOpen(_value);
        }

        public override void OnKeyEscape()
        {
            SkipScene();
        }


        IEnumerator BeginCameraScene() 
        {
            int iPathCount = MapManager.Instance.GetCamPathCount();
            // With no camera paths the coroutine ends here without calling EndCameraScene.
            if (0.Equals(iPathCount)) {
                yield break;
            }

            bool   isFade = false;
            int pathID = 0;
            // Paths are visited by ID from 0 and a null shape is skipped. Example with paths 0 and
            // 1: play 0, fade the blind in, start fading it out while 1 plays, fade in again, then
            // EndCameraScene runs with the blind still shown.
            while (iPathCount > pathID) 
            {
                MegaShapeArc ms = MapManager.Instance.GetCamPathMegaShape(pathID);
                if (ms != null) {
                    if (isFade) {
                        //Fade === OUT
                        StartCoroutine(uBlind.Instance.Hide_Coroutine(1f));
                        isFade = false;
                    }

                    ms.gameObject.SetActive(true);
                    yield return StartCoroutine(CameraManager.Instance.CameraSceneBegin(ms));
                    ms.gameObject.SetActive(false);

                    //Fade === IN
                    yield return StartCoroutine(uBlind.Instance.Show_Coroutine());
                    isFade = true;
                }

                ++pathID;
                yield return null;
            }
            EndCameraScene();
        }
        void EndCameraScene() {
            MapManager.Instance.SetActiveCamPathChild(false);
            UIStageValue value = new UIStageValue();
            value.isTutorial_ = m_IsTutorial;

            UIManager.Instance.OpenMainUI(eMainUI.MU_STAGE, value);
        }

        public void SkipScene() {
            // The flyover and any fades were started on this component, so all stop here and the
            // coroutine cannot reach EndCameraScene a second time.
            StopAllCoroutines();
            CameraManager.Instance.CameraSceneEnd();
            EndCameraScene();
        }

        /// <summary>
        /// Maps a bonus mission type to its format string; any other type returns null.
        /// </summary>
        string GetMissionType(eStageClearSubType _type)
        {
            if (_type == eStageClearSubType.PerfectRace)
            {
                return Constants.STR.BonusMission_PerfectRace;
            }
            else if (_type == eStageClearSubType.NearMiss)
            {
                return Constants.STR.BonusMission_NearMiss;
            }
            else if (_type == eStageClearSubType.NitroMaxUse)
            {
                return Constants.STR.BonusMission_Nitro;
            }
            else if (_type == eStageClearSubType.Jump)
            {
                return Constants.STR.BonusMission_Jump;
            }
            return null;
        }

    }
}

/// <summary>
/// Open value for the camera scene; its tutorial flag is handed on to the stage UI.
/// </summary>
public class UICameraSceneValue : UISystem.UIValueBase
{
    public bool isTutorial_ = false;
}
