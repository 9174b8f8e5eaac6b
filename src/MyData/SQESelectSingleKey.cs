/*
 * Looks up records by one key. Both public methods format the key into the {0} slot of the
 * caller's template, then strip every double quote from the finished query. Execute returns the
 * first row as an ASingleKeyData, or null. ExecuteForMulti returns all rows, and on an exception
 * it logs the error and keeps what it gathered. The base path dumps rows as in SQESelect.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using System.Text;
using MyData.Data;

namespace MyData
{
    public class SQESelectSingleKey : ASqliteQueryExecuter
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

        public delegate AData GetDataInstanceDelegate();

        public ASingleKeyData Execute(string _strQuery, GetDataInstanceDelegate _getDataInstanceDelegate, object _key)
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

            string key = null;
            // Key conversion works as follows. Enums are unboxed to int, so they must be
            // int-backed. Strings are wrapped in double quotes without escaping. Other values use
            // ToString, which needs a non-null key because this method has no catch.
            if (_key is Enum)
            {
                int intKey = (int)_key;
                key = intKey.ToString();
            }
            else if (_key is string)
            {
                key = string.Format("\"{0}\"", _key);
            }
            else
            {
                key = _key.ToString();
            }

            _strQuery = string.Format(_strQuery, key);
            // Every double quote is removed, including the ones just added around a string key.
            // For example, the template "... WHERE id={0}" with key abc becomes "... WHERE
            // id="abc"" and then "... WHERE id=abc". Quotes written in the template itself
            // disappear too.
            _strQuery = _strQuery.Replace("\"", string.Empty);

            SQLiteQuery query = new SQLiteQuery(dB, _strQuery);
            // Only the first row is read, and null Names means no object and a null result. The
            // delegate must return an ASingleKeyData, or the as-cast leaves null.
            query.Step();

            ASingleKeyData data = null;
            if (query.Names != null)
            {
                data = _getDataInstanceDelegate() as ASingleKeyData;
                data.SetData(query);
            }

            query.Release();

            return data;
        }

        public AData[] ExecuteForMulti(string _strQuery, GetDataInstanceDelegate _getDataInstanceDelegate, object _key)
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
                string key = null;
                if (_key is Enum)
                {
                    int intKey = (int)_key;
                    key = intKey.ToString();
                }
                else if (_key is string)
                {
                    key = string.Format("\"{0}\"", _key);
                }
                else
                {
                    key = _key.ToString();
                }

                _strQuery = string.Format(_strQuery, key);
                _strQuery = _strQuery.Replace("\"", string.Empty);

                SQLiteQuery query = new SQLiteQuery(dB, _strQuery);

                // Unlike the other select paths, rows here are built without checking Names.
                while (query.Step() == true)
                {
                    AData data = _getDataInstanceDelegate();
                    data.SetData(query);
                    dataList.Add(data);
                }

                query.Release();
            }
            catch (System.Exception e)
            {
                // An exception here, such as from a null key or a failing query, is logged and the
                // rows collected so far are returned.
                Debug.LogError(e);
            }

            return dataList.ToArray();
        }
    }
}
