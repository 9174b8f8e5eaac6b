/*
 * Runs one statement by stepping a new query once, then releasing it.
 */
using UnityEngine;

namespace MyData
{
    public class SQECreateTable : ASqliteQueryExecuter
    {
        protected override void Execute(SQLiteDB _db, string _strQuery)
        {
            SQLiteQuery query = new SQLiteQuery(_db, _strQuery);
            query.Step();
            query.Release();
        }
    }
}
