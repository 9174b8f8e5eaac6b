/*
 * Reads rows from the database chosen by DataManager.IsUpdateDB. The typed Execute steps through
 * every result row, asks the caller's delegate for a fresh AData per row, and lets that object
 * fill itself from the query's current row via SetData. The base path steps the rows and formats
 * each column as "name : value".
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using System.Text;
using MyData.Data;

namespace MyData
{
    public class SQESelect : ASqliteQueryExecuter
    {
        protected override void Execute(SQLiteDB _db, string _strQuery)
        {
            SQLiteQuery query = new SQLiteQuery(_db, _strQuery);

            while (query.Step() == true)
            {
                StringBuilder strBuilder = new StringBuilder();

                System.Collections.IEnumerator enumerator = query.Names.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    string columnName = enumerator.Current as string;
                    int fieldType = query.GetFieldType(columnName);

                    string str = null;
                    // Field type 1 is read with GetInteger, 2 with GetDouble and 3 with GetString;
                    // 4 leaves the value null and 5 becomes a single space.
                    switch (fieldType)
                    {
                        case 1:
                            str = query.GetInteger(columnName).ToString();
                            break;
                        case 2:
                            str = query.GetDouble(columnName).ToString();
                            break;
                        case 3:
                            str = query.GetString(columnName);
                            break;
                        case 4:
                            break;
                        case 5:
                            str = " ";
                            break;
                    }

                    string strTmp = string.Format("{0} : {1}", columnName, str);
                    strBuilder.Append(strTmp);
                    strBuilder.Append("\n");
                }
            }

            query.Release();
        }

        /// <summary>
        /// Factory supplied by the caller. It must return a new instance on each call, since every
        /// row keeps the object it was given.
        /// </summary>
        public delegate AData GetDataInstanceDelegate();

        public AData[] Execute(string _strQuery, GetDataInstanceDelegate _getDataInstanceDelegate)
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

            List<AData> dataList = new List<AData>();
            try
            {
                SQLiteQuery query = new SQLiteQuery(dB, _strQuery);

                AData instance = null;
                while (query.Step() == true)
                {
                    // A row is only turned into an object when the query exposes column names.
                    if (query.Names != null)
                    {
                        instance = _getDataInstanceDelegate.Invoke();
                        instance.SetData(query);
                        dataList.Add(instance);
                    }
                }

                query.Release();
            }
            catch (System.Exception e)
            {
                // On an exception the rows built so far are still returned; the error only goes to
                // the log.
                Debug.LogError(e);
            }

            return dataList.ToArray();
        }
    }
}
