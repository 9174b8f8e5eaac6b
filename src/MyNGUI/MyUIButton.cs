/// <summary>The game's UIButton: turned on and off through enabled / isEnabled.</summary>
public class MyUIButton : UIButton
{
}
