/*
 * Runs one statement per call. It keeps a single SQLiteQuery in a field and points it at each new
 * statement with SetQuery after the first call.
 */
using UnityEngine;

namespace MyData
{
    public class SQEDropTable : ASqliteQueryExecuter
    {
        SQLiteQuery query;
        protected override void Execute(SQLiteDB _db, string _strQuery)
        {
            if (query == null)
            {
                query = new SQLiteQuery(_db, _strQuery);
            }
            else
            {
                query.SetQuery(_db, _strQuery);
            }

            query.Step();
            query.Release();
        }
    }
}
