/*
 * Writes an object as XML to _saveName plus ".xml" under Application.dataPath, replacing any
 * existing file, using EUC-KR encoding.
 */
using UnityEngine;
using System.IO;
using System.Xml.Serialization;

public static class SaveData
{
    private static FileStream       fs_             = null;
    private static StreamWriter     sw_             = null;
    private static XmlSerializer    serializer_     = null;

    private static System.Text.Encoding encoding_   = System.Text.Encoding.GetEncoding("euc-kr");

    private static string           basePath_       = Application.dataPath + "/";

    public static void SaveClassToXml<T>(string _saveName, object _classData) where T : class
    {
        fs_             = new FileStream(Values.MakeString(basePath_, _saveName, ".xml"), FileMode.Create, FileAccess.Write);
        sw_             = new StreamWriter(fs_, encoding_);

        // The serializer is built for T, so _classData must be a T.
        serializer_     = new XmlSerializer(typeof(T));

        serializer_.Serialize(sw_, _classData);
        serializer_     = null;

        sw_.Close();
        fs_.Close();
    }
}
