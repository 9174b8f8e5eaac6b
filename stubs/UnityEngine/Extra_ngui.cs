// Engine members the NGUI stand-in's callers need: Font.fontNames (the OS font names a dynamic font asks for).
namespace UnityEngine
{
	public partial class Font
	{
		public string[] fontNames { get; set; } = new string[0];
	}
}
