/// <summary>The game's UICenterOnChild: pages of a scroll view centred with CenterOn, reported through onCenter.</summary>
public class MyUICenterOnChild : UICenterOnChild
{
}
