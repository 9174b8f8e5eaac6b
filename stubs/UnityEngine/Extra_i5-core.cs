// Stand-in for Unity's engine: members the core files (FaceBookMgr) call.
namespace UnityEngine
{
	public partial class WWWForm
	{
		public void AddBinaryData(string fieldName, byte[] contents, string fileName) { AddBinaryData(fieldName, contents, fileName, "application/octet-stream"); }
	}
}
