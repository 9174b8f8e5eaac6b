/// <summary>The game's UITexture: car icons, flags, maps and photos set through mainTexture.</summary>
public class MyUITexture : UITexture
{
}
