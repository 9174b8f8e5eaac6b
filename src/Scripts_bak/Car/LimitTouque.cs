namespace Revolt3.Car
{
	/// <summary> Below LimitSpeed the wheels get TouqueRate of the full torque (CarInfo fills it from the car's tables). </summary>
	public class LimitTouque
	{
		public float LimitSpeed;
		public float TouqueRate;
	}
}
