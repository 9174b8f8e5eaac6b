/*
 * Runs statements in two ways. The base path splits a script into lines and runs each non-empty
 * line as its own statement. The two-argument Execute formats one template per data line through
 * Values.MakeStringQueryFormat and reuses a single query object for all of them.
 */
using UnityEngine;
using MyData.Data;

namespace MyData
{
    public class SQEInsert : ASqliteQueryExecuter
    {
        SQLiteQuery query_;

        protected override void Execute(SQLiteDB _db, string _strQuery)
        {
            // Splitting on both CR and LF leaves an empty entry between each CRLF pair, so
            // "A\r\nB" gives A, empty, B; the empty entries are skipped.
            string[] stringArray = _strQuery.Split("\n\r".ToCharArray());
            for (int i = 0; i < stringArray.Length; ++i)
            {
                if (stringArray[i].Length == 0)
                {
                    continue;
                }

                SQLiteQuery query = new SQLiteQuery(_db, stringArray[i]);
                query.Step();
                query.Release();
            }
        }

        public void Execute(string _strQuery, string _data)
        {
            SQLiteDB dB = null;
            if (DataManager.IsUpdateDB == false)
            {
                dB = DataManager.OpenDB();
            }
            else
            {
                dB = DataManager.OpenUpdateDB();
            }

            // query_ is created once with an empty statement, then pointed at each formatted line
            // by SetQuery.
            if (query_ == null)
            {
                query_ = new SQLiteQuery(dB, string.Empty);
            }

            string[] datas = _data.Split("\n".ToCharArray());
            int i = 0;
            string lastString = string.Empty;
            string curString = string.Empty;
            try
            {
                for (i = 0; i < datas.Length; ++i)
                {
                    lastString = curString;
                    curString = Values.MakeStringQueryFormat(_strQuery, datas[i]);
                    query_.SetQuery(dB, curString);
                    query_.Step();
                    query_.Release();
                }
            }
            catch (System.Exception e)
            {
                Debug.LogError(Values.MakeString("Insert query fail. query : \n",
                    "Fail : ", curString, "(line : ", i.ToString(), ")\n",
                    "Succ : ", lastString, "(line : ", (i - 1).ToString(), ")"));

                Debug.LogError(e);
            }
        }
    }
}
