// The Community.CsharpSqlite types that Vdbe.cs's virtual-table delegates name (only as parameter types).
namespace Community.CsharpSqlite
{
	public partial class Sqlite3
	{
		/// <summary> A virtual table. </summary>
		public class sqlite3_vtab { }

		/// <summary> A cursor over a virtual table. </summary>
		public class sqlite3_vtab_cursor { }

		/// <summary> A value cell (an argument of a filter, update or SQL function). </summary>
		public class Mem { }

		/// <summary> The call of an SQL function: where its result goes. </summary>
		public class sqlite3_context { }

		/// <summary> An SQL function's body: its call context and its arguments. </summary>
		public delegate void dxFunc(sqlite3_context _ctx, int _argc, Mem[] _argv);
	}
}
