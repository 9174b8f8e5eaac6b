// GamePadHandler imports Revolt3.Library.Audio and RaceUIHandler imports Revolt3.Library.Utility.Performance,
// but neither uses a type from them. A namespace exists in C# only while it holds a type, so each holds this one.
namespace Revolt3.Library.Audio
{
	internal static class NamespaceAnchor { }
}

namespace Revolt3.Library.Utility.Performance
{
	internal static class NamespaceAnchor { }
}
