/*
 * Base class for the SQLite statement runners. The public Execute picks a database using
 * DataManager.IsUpdateDB, then passes it to the subclass's Execute.
 */
using UnityEngine;
using System;
using MyData.Data;

namespace MyData
{
    public abstract class ASqliteQueryExecuter
    {
        public void Execute(string _strQuery)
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

            // Exceptions from the subclass are logged and swallowed, so callers get no failure
            // signal.
            try
            {
                this.Execute(dB, _strQuery);
            }
            catch (System.Exception e)
            {
                Debug.LogError(e);
            }
        }

        protected abstract void Execute(SQLiteDB _db, string _strQuery);
    }
}
