using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;

namespace Revolt3
{
	/// <summary>
	/// The game's shared constants and small helpers.
	/// Members that read the game data or the user live in Constants.Game.cs.
	/// </summary>
	public static partial class Constants
	{
		#region Values
		// Cars in a race: uFinish shows up to 8 WGP ranks in MaxPlayer rows, SpeedRule ranks a missing boss 8th.
		public const int MaxPlayer = 8;
		public const int EffectCount = 8;
		public const int Total_Friends_Count = 50;
		public const string ValueFormat = "{0:#,0}";
		public const string StrProejctileParentObject = "Projectiles";

		public static readonly System.Random Random = new System.Random();
		#endregion

		#region Accounts (pid kinds; also the keys of the Connect answer)
		public const string facebook = "facebook";
		public const string dorsaren = "dorsaren";
		public const string guest = "guest";
		public const string firstaccount = "firstaccount";
		#endregion

		#region Versions
		public const int LocalGameVersion = 1;
		public const int LocalHighVersion = 1;
		public const int LocalLowVersion = 0;
		/// <summary> 1: patch files from Zip1 / 1, otherwise Zip2 / 2. </summary>
		public const int PatchPathType = 1;

		/// <summary> PatchManager callback codes. </summary>
		public enum ePatchState
		{
			Download,
			LoadError,
			GoToMarket,
			ChoiceMarket,
			ServerDown,
		}
		#endregion

		#region Scenario guides (RV3_ScenarioTable ids)
		public const int ScenarioID_Upgrade = 1001;
		public const int ScenarioID_DailyMission = 1002;
		public const int ScenarioID_FreeGacha = 1003;
		public const int ScenarioID_NewCar = 1004;
		#endregion

		/// <summary> Reward names of ValuePotion event campaigns. </summary>
		public enum eVPEventItem
		{
			coin, gem, token, ticket, battery,
			iron1, iron2, plastic1, plastic2, rubber1, rubber2, carbon1, carbon2, titanium1, titanium2,
			vipcard1, vipcard2, vipcard3,
		}

		#region Nested tables
		public static class PlayerPrefs
		{
			public const string PID = "PID";
			public const string WGID = "WGID";
			public const string FBID = "FBID";
			public const string GUESTID = "GUESTID";
			public const string FirstLoginPID = "FirstLoginPID";
			public const string Password = "Password";
			public const string user_name = "user_name";
			public const string MyLanguage = "MyLanguage";
			public const string Control_Type = "Control_Type";
			public const string Control_IsAccHold = "Control_IsAccHold";
			public const string Control_IsAssistance = "Control_IsAssistance";
			public const string RaceItemCamera = "RaceItemCamera";
			public const string InGameCamera = "InGameCamera";
			public const string GameSound = "GameSound";
			public const string BgmSound = "BgmSound";
			public const string CarSound = "CarSound";
		}

		public static class Tag
		{
			public const string Player = "Player";
			public const string AICar = "AICar";
			public const string OtherPlayer = "OtherPlayer";
			public const string RaceItemBox = "RaceItemBox";
			public const string UserData = "UserData";
			public const string MainCamera = "MainCamera";
			public const string PopupCam = "PopupCam";
			public const string RaceUI = "RaceUI";
			public const string NitroMe = "NitroMe";
			public const string NitroRearMissTarget = "NitroRearMissTarget";
			public const string NitroPerfectRace = "NitroPerfectRace";
		}

		public static class Layer
		{
			public const int Default = 0;
			public const int Track = 8;
			public const int Wall = 9;
			public const int CarBody = 10;
			public const int CarColliderBox = 11;
			public const int ItemBox = 12;
			public const int ItemController = 13;
			public const int NitroTrigger = 14;
			public const int SuperBooster = 15;
		}

		public static class LayerMask
		{
			public const int Default = 1 << Layer.Default;
			public const int Track = 1 << Layer.Track;
			public const int Wall = 1 << Layer.Wall;
			public const int CarBody = 1 << Layer.CarBody;
			public const int WallTrack = Wall | Track;
			public const int WallTrackCarColliderBox = WallTrack | 1 << Layer.CarColliderBox;
		}

		/// <summary> Names of the virtual buttons and axes (Library.Input.CrossPlatformInputManager). </summary>
		public static class Input
		{
			public const string Accel = "Accel";
			public const string Brake = "Brake";
			public const string Horizontal = "Horizontal";
			public const string Nitro = "Nitro";
			public const string RaceItem = "RaceItem";
			public const string Flip = "Flip";
			public const string Camera = "Camera";
			public const string AutoRace = "AutoRace";
			public const string StartBooster = "StartBooster";
			public const string Cancel = "Cancel";
		}

		public static class Col
		{
			public static readonly Color White = Color.white;
			public static readonly Color Gray = new Color32(128, 128, 128, 255);
			public static readonly Color StringTimeD = new Color32(255, 144, 43, 255);
			public static readonly Color StringTimeH = new Color32(255, 210, 60, 255);
			public static readonly Color StringTimeM = new Color32(120, 220, 255, 255);
			public static readonly Color StringTimeS = new Color32(200, 200, 200, 255);
			public static readonly Color OrangeSlotBG = new Color32(255, 144, 43, 255);
			public static readonly Color BlueSlotBG = new Color32(75, 180, 255, 255);
			public static readonly Color GpIn3rdSlotBG = new Color32(210, 255, 58, 255);
			public static readonly Color OnPessBG = new Color32(255, 191, 41, 255);
			public static readonly Color OnPessTitle = new Color32(40, 40, 40, 255);
			public static readonly Color OnReleaseBG = new Color32(60, 60, 60, 255);
			public static readonly Color OnReleaseTitle = new Color32(200, 200, 200, 255);
			/// <summary> By Revolt3.UI.Card.eTYPE: Standard, Premium, Vip. </summary>
			public static readonly Color[] CardBackBG = { new Color32(90, 90, 90, 255), new Color32(120, 86, 10, 255), new Color32(110, 20, 80, 255) };
			public static readonly Color[] CardBackOutLineBG = { Color.white, new Color32(255, 191, 41, 255), new Color32(255, 72, 195, 255) };
		}

		public static class Vec3
		{
			public static readonly Vector3 Zero = Vector3.zero;
			public static readonly Vector3 One = Vector3.one;
			public static readonly Vector3 Up = Vector3.up;
			public static readonly Vector3 Down = Vector3.down;
			/// <summary> Lift over a ground hit point, so that what is put there does not sink into the track. </summary>
			public static readonly Vector3 AddGroundPos = new Vector3(0f, 0.1f, 0f);
		}

		public static class Limit
		{
			/// <summary> Stages of a limit-mode group (StartID + 0 ... StartID + MaxStageCount - 1). </summary>
			public const int MaxStageCount = 10;
		}

		public static class Multi
		{
			public const int MaxUserCount = 4;
			/// <summary> The NOTI_RACE_START count at which the countdown is over. </summary>
			public const int MaxReceiveRaceStartCount = 5;
		}

		public static class Table
		{
			public const int MaxReinforceMaterial = 3;
		}

		/// <summary> Paths of Resources (ResourceManager.LoadRes) and of asset bundles (BundleMgr). </summary>
		public static class ResourcePath
		{
			// Resources
			public const string ShopItem = "UI/Shop/ShopItem";
			public const string BpShopItem = "UI/Shop/BpShopItem";
			public const string OptionControl = "UI/Option/Control_";
			public const string UI3DShowroomCar = "UI/UI3DShowroomCar";
			// bundle/asset paths (the bundle is the path, the asset its last part)
			public const string UI3DMainCar = "lobby/UI3DMainCar";
			public const string LobbyBG = "lobby/LobbyBG";
			public const string RaceUI = "race/RaceUI";
			public const string ReplayMgr = "race/ReplayMgr";
			// bundle files and the asset names in them
			public const string String = "string.dat";
			public const string CarBooster = "carbooster.dat";
			public const string CarRaceItem = "carraceitem.dat";
			public const string CarRaceItemStar = "CarRaceItem_Star";
			public const string CarRaceItemShield = "CarRaceItem_Shield";
			public const string CarRaceItemElectroPulse = "CarRaceItem_ElectroPulse";
			public const string Effect = "effect.dat";
			public const string EF_CarState = "EF_CarState";
			public const string EF_Reward_ItemBox_Open = "EF_Reward_ItemBox_Open";
			public const string EF_Race_ItemBox_Open = "EF_Race_ItemBox_Open";
			public const string UI_NitroItem = "UI_NitroItem";
			public const string FireworkReady = "FireworkReady";
			public const string FireElectroPulse = "FireElectroPulse";
			public const string WaterPrison = "WaterPrison";
			public const string ExplosionSpark = "ExplosionSpark";
			public const string ExplosionNitro = "ExplosionNitro";
			public const string ExplosionFireWork = "ExplosionFireWork";
			public const string ExplosionFireWorkNoneTarget = "ExplosionFireWorkNoneTarget";
			public const string ExplosionWaterBomb = "ExplosionWaterBomb";
			public const string ExplosionElectroPulse = "ExplosionElectroPulse";
			public const string ExplosionIceBullet = "ExplosionIceBullet";
			public const string ExplosionPowerRocket = "ExplosionPowerRocket";
			public const string ExplosionStar = "ExplosionStar";
			public const string ExplosionShield = "ExplosionShield";
		}

		/// <summary> Folders of bundle assets; the asset name is appended. </summary>
		public static class PrefabPath
		{
			public const string CarIcon = "ui/caricon/";
			public const string TrackImg = "ui/trackimg/";
			public const string NationFlag = "ui/nationflag/";
			public const string FrameInGame = "car/frame/ingame/";
			public const string FrameOutGame = "car/frame/outgame/";
			public const string OperationInGame = "car/operation/ingame/";
			public const string OperationOutGame = "car/operation/outgame/";
			public const string ControlInGame = "car/control/ingame/";
			public const string ControlOutGame = "car/control/outgame/";
		}
		#endregion

		#region Helpers
		/// <summary> Joins a folder and a file name with one '/'. </summary>
		public static string Combine(string _path, string _fileName)
		{
			if (string.IsNullOrEmpty(_path)) return _fileName;
			return _path.TrimEnd('/', '\\') + "/" + _fileName.TrimStart('/', '\\');
		}

		/// <summary> _index kept inside an array of _length. </summary>
		public static int GetIndex(int _index, int _length)
		{
			return Mathf.Clamp(_index, 0, _length - 1);
		}

		public static bool CheckEmail(string _email)
		{
			return !string.IsNullOrEmpty(_email) && _email.Length <= 64
				&& Regex.IsMatch(_email, @"^[A-Za-z0-9._%+\-]+@[A-Za-z0-9\-]+(\.[A-Za-z0-9\-]+)*\.[A-Za-z]{2,}$");
		}

		/// <summary> 6 to 16 letters, digits or ASCII symbols. </summary>
		public static bool CheckPassword(string _password)
		{
			return !string.IsNullOrEmpty(_password) && Regex.IsMatch(_password, @"^[\x21-\x7E]{6,16}$");
		}

		/// <summary> Turns \uXXXX escapes (as in Facebook's answers) into their characters. </summary>
		public static string DecodeEncodedNonAsciiCharacters(string _value)
		{
			if (string.IsNullOrEmpty(_value)) return _value;
			return Regex.Replace(_value, @"\\u(?<v>[0-9a-fA-F]{4})",
				m => ((char)int.Parse(m.Groups["v"].Value, System.Globalization.NumberStyles.HexNumber)).ToString());
		}

		/// <summary> Factor from rigidbody speed (m/s) to the shown speed (km/h). </summary>
		public static float GetSpeedFactor()
		{
			return 3.6f;
		}

		/// <summary>
		/// Start booster grade from the press timing (1 - time left of the countdown; 1 = the start):
		/// 0 excellent, 1 good, 2 too early.
		/// </summary>
		public static int GetStartBoosterResult(float _timing)
		{
			if (_timing >= 0.7f) return 0;
			if (_timing >= 0f) return 1;
			return 2;
		}

		public static string GetRewardIconName(MyData.Data.eRewardType _type)
		{
			switch (_type)
			{
			case MyData.Data.eRewardType.Coin: return "icon-coin";
			case MyData.Data.eRewardType.Gem: return "icon-jem";
			case MyData.Data.eRewardType.BP: return "icon-bp";
			case MyData.Data.eRewardType.XP: return "icon_xp";
			case MyData.Data.eRewardType.Item: return "icon_piece";
			case MyData.Data.eRewardType.Battery: return "icon_thunder_white";
			case MyData.Data.eRewardType.Ticket: return "ticket_white";
			case MyData.Data.eRewardType.Token: return "token_white";
			case MyData.Data.eRewardType.LP: return "icon_lp_big";
			case MyData.Data.eRewardType.None: return string.Empty;
			}
			return "icon-" + _type;
		}

		/// <summary> The large reward icons of the multiplayer reward lists. </summary>
		public static string GetRewardTypeIcon(MyData.Data.eRewardType _type)
		{
			switch (_type)
			{
			case MyData.Data.eRewardType.Coin: return "icon_big-coins";
			case MyData.Data.eRewardType.Gem: return "icon_big-gems";
			case MyData.Data.eRewardType.BP: return "icon_battle-points";
			case MyData.Data.eRewardType.LP: return "icon_lp_big";
			}
			return GetRewardIconName(_type);
		}

		public static Texture2D GetCaptureTexture(Camera _camera, int _width, int _height)
		{
			RenderTexture renderTexture = new RenderTexture(_width, _height, 24);
			RenderTexture oldTarget = _camera.targetTexture;
			RenderTexture oldActive = RenderTexture.active;
			_camera.targetTexture = renderTexture;
			_camera.Render();
			RenderTexture.active = renderTexture;
			Texture2D texture = new Texture2D(_width, _height, TextureFormat.RGB24, false);
			texture.ReadPixels(new Rect(0f, 0f, _width, _height), 0, 0);
			texture.Apply();
			_camera.targetTexture = oldTarget;
			RenderTexture.active = oldActive;
			Object.Destroy(renderTexture);
			return texture;
		}

		/// <summary> Writes the texture as a PNG file. </summary>
		public static void TextureToFile(Texture2D _texture, string _path)
		{
			File.WriteAllBytes(_path, _texture.EncodeToPNG());
		}
		#endregion
	}
}
