/*
 * Fetches a single record keyed by three values. RefineKey turns each key into SQL text, and the
 * results go into slots {0}, {1} and {2} of the template. The first result row fills an
 * ATripleKeyData, and null is returned when the query gives no column names. The base path dumps
 * rows as in SQESelect.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using System.Text;
using MyData.Data;

namespace MyData
{
    public class SQESelectTripleKey : ASqliteQueryExecuter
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

        public ATripleKeyData Execute(string _strQuery, GetDataInstanceDelegate _getDataInstanceDelegate, object _key1, object _key2, object _key3)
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

            string key1 = this.RefineKey(_key1);
            string key2 = this.RefineKey(_key2);
            string key3 = this.RefineKey(_key3);

            // Example: the keys 7, an int-backed enum of value 2, and "k" turn "... a={0} AND
            // b={1} AND c={2}" into "... a=7 AND b=2 AND c="k"".
            _strQuery = string.Format(_strQuery, key1, key2, key3);

            SQLiteQuery query = new SQLiteQuery(dB, _strQuery);
            // Only one Step is made, so extra rows are ignored; exceptions from the query are not
            // caught here.
            query.Step();

            ATripleKeyData data = null;
            if (query.Names != null)
            {
                // The delegate must return an ATripleKeyData; any other type leaves data null.
                data = _getDataInstanceDelegate() as ATripleKeyData;
                data.SetData(query);
            }

            query.Release();

            return data;
        }

        /// <summary>
        /// Uses the same conversion as the double-key version. Int-backed enums become their
        /// number, strings are quoted with inner double quotes doubled, and other values use
        /// ToString. Failures, including a null key, are logged and give null, which string.Format
        /// prints as empty.
        /// </summary>
        private string RefineKey(object _key)
        {
            string key = null;
            try
            {
                if (_key is Enum)
                {
                    int intKey = (int)_key;
                    key = intKey.ToString();
                }
                else if (_key is string)
                {
                    key = string.Format("\"{0}\"", ((string)_key).Replace("\"", "\"\""));
                }
                else
                {
                    key = _key.ToString();
                }
            }
            catch (System.Exception e)
            {
                Debug.LogError(e);
            }
            return key;
        }
    }
}
