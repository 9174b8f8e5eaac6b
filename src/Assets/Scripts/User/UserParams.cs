namespace Revolt3.User
{
	/// <summary> A car's make-up (decal and paint slots) to send to the server, by car index (Data.send_CarMakeUp); nothing fills it yet. </summary>
	public class MakeUpParam { }

	/// <summary> A material an upgrade spends (Data.CarUpgradeData.Materials); nothing fills it yet. </summary>
	public class MaterialsParam { }
}
