/// <summary>The game's UIGrid: its cellWidth spaces the items a list places by hand.</summary>
public class MyUIGrid : UIGrid
{
}
