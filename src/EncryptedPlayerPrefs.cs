/*
 * Encrypts strings on their way into PlayerPrefs and whole JSON documents on their way to disk,
 * using a serialized key string. SetString and GetString use TripleDES in ECB mode with an MD5
 * hash of the key, and store the result as Base64 text. FileSave and FileLoad run DES streams
 * whose key and IV are the key string's ASCII bytes. An in-memory JSONObject is built with AddKey
 * and AddArray, written by Save and replaced by Load. Scenario, purchase-record and login data go
 * to separate files.
 */
#define NO_DEBUG
using UnityEngine;
using System;
using System.IO;
using System.Text;
using System.Security;
using System.Security.Cryptography;

using Boomlagoon.JSON;

public class EncryptedPlayerPrefs : MonoBehaviour
{
    /// <summary>
    /// Replaced with a new provider on each file read or write; the field only keeps the most
    /// recent one.
    /// </summary>
    private DESCryptoServiceProvider mCryptoProvider = default(DESCryptoServiceProvider);
    /// <summary>
    /// Result of the scene search, cached so that later lookups skip the search.
    /// </summary>
    private static EncryptedPlayerPrefs s_Instance = null;

    /// <summary>
    /// Base file name. Save and Load use it directly; the scenario and record files add a prefix to
    /// it.
    /// </summary>
    public string fileName = default(string);
    
    [SerializeField]
    string SECRET_KEY = string.Empty;     // 암호키
 
    /// <summary>
    /// In-memory document. Load replaces it only when a file was read successfully.
    /// </summary>
    private JSONObject json = new JSONObject();

    public static EncryptedPlayerPrefs Instance
    {
      get
      {
            // The scene is searched only while no instance is cached. If none is found, an error
            // is logged and null is returned, so callers must handle null.
            if (s_Instance == null)
              s_Instance = FindObjectOfType(typeof(EncryptedPlayerPrefs)) as EncryptedPlayerPrefs;
            if (s_Instance == null)
                Debug.Log("Error");
            return s_Instance;
        }
    }
    //랜덤생성문자열로 암호화
    #region PlayerPrefs
    public void SetString(string key, string value)
    {
        // Empty values are stored unencrypted. GetString returns an empty string for them before
        // any decoding.
        if (value.Length < 1)
        {
            PlayerPrefs.SetString(key, value);
            return;
        }
        MD5 mMd5 = MD5.Create();
        // The 16-byte MD5 digest of the key text serves as the TripleDES key; 16 bytes is a key
        // length TripleDES accepts.
        var keys = mMd5.ComputeHash(UTF8Encoding.UTF8.GetBytes(SECRET_KEY)); // 암호키 만들기

        byte[] bytesToBeEncrypted = UTF8Encoding.UTF8.GetBytes(value);
        var mTdes3 = new TripleDESCryptoServiceProvider();
        mTdes3.Key = keys;              // Set the secret Key 

        // No IV is set. GetString has to use the same mode and the same derived key to read the
        // value back.
        mTdes3.Mode = CipherMode.ECB; // CTS, CFB, ECB, CBC, OFB
        ICryptoTransform cTransform = mTdes3.CreateEncryptor();
        byte[] data = cTransform.TransformFinalBlock(bytesToBeEncrypted, 0, bytesToBeEncrypted.Length);

        // Base64 turns the cipher bytes into text that can be stored as a string pref.
        string encryptedText = Convert.ToBase64String(data);
        PlayerPrefs.SetString(key, encryptedText);
    }
    // 랜덤생성문자열로 복호화
    public string GetString(string key, string _defaultValue = "")
    {
        MD5 mMd5 = MD5.Create();
        var keys = mMd5.ComputeHash(UTF8Encoding.UTF8.GetBytes(SECRET_KEY));
        
        // When the pref is missing, the default is read and then decoded as if it were ciphertext.
        // A non-empty default must therefore itself be output of SetString; an empty default gives
        // an empty result.
        string EncryptValue = PlayerPrefs.GetString(key, _defaultValue);

        if (EncryptValue.Length < 1)
        {
             return string.Empty;
        }

        byte[] bytesToBeDecrypted = Convert.FromBase64String(EncryptValue);

        var mTdes3 = new TripleDESCryptoServiceProvider();

        mTdes3.Key = keys;              // Set the secret Key 

        mTdes3.Mode = CipherMode.ECB; // CTS, CFB, ECB, CBC, OFB

        ICryptoTransform cTransform = mTdes3.CreateDecryptor();

        byte[] resultArray = cTransform.TransformFinalBlock(bytesToBeDecrypted, 0, bytesToBeDecrypted.Length);
        string decryptedText = Encoding.UTF8.GetString(resultArray);

        return decryptedText;
    }
    #endregion

    /// <summary>
    /// Returns the object held in json itself, so changes made through it are written by Save. Load
    /// swaps the reference, so a reference taken before Load is no longer the one saved.
    /// </summary>
    public JSONObject JSON
    {
        get { return json; }
    }

    public void AddKey(string key, long value)
    {
        json.Add(key, value);
    }

    public void AddKey(string key, int value)
    {
        json.Add(key, value);
    }

    public void AddKey(string key, string value)
    {
        json.Add(key, value);
    }

    public void AddKey(string key, JSONObject value)
    {
        json.Add(key, value);
    }

    public void AddKey(string key, JSONArray value)
    {
        json.Add(key, value);
    }

    /// <summary>
    /// Each element is copied into a new JSONArray stored under key. For example, {3, 5} becomes
    /// [3,5].
    /// </summary>
    public void AddArray(string key, int[] value)
    {
        JSONArray jsonRecord = new JSONArray();
        for (int i = 0; i < value.Length; i++)
        {
            jsonRecord.Add(value[i]);
        }
        json.Add(key, jsonRecord);
    }

    public void AddArray(string key, JSONObject[] value)
    {
        JSONArray jsonRecord = new JSONArray();
        for (int i = 0; i < value.Length; i++)
        {
            jsonRecord.Add(value[i]);
        }
        json.Add(key, jsonRecord);
    }

    string ToJson()
    {
        return json.ToString();
    }

    /// <summary>
    /// On iOS, everything from the last '/' is cut off and Documents is appended, so a/b/c becomes
    /// a/b/Documents/filename. On Android the same cut puts the file in the parent folder, so a/b/c
    /// becomes a/b/filename. On other platforms the file goes directly into persistentDataPath.
    /// </summary>
    private string pathForDocumentsFile( string filename )
    {
        if ( Application.platform == RuntimePlatform.IPhonePlayer )
        {
            string path = Application.persistentDataPath;
            path = path.Substring( 0, path.LastIndexOf( '/' ) );
            return Revolt3.Constants.Combine(Revolt3.Constants.Combine(path, "Documents"), filename);
        }
        else if ( Application.platform == RuntimePlatform.Android )
        {
            string path = Application.persistentDataPath;
            path = path.Substring(0, path.LastIndexOf( '/' ) );
            return Revolt3.Constants.Combine(path, filename);
        }
        else
        {
            string path = Application.persistentDataPath;
            return Revolt3.Constants.Combine(path, filename);
        }
    }

    public bool Save()
    {
        var path = pathForDocumentsFile(fileName);
        FileSave(path, json.ToString());

        return false;
    }

    public bool Load()
    {
        var path = pathForDocumentsFile(fileName);
        // FileLoad returns null both for a missing file and when reading threw. False from Load
        // covers both cases and leaves json unchanged.
        string fileText = FileLoad(path);
        
        if (fileText != null)
        {
            json = JSONObject.Parse(fileText);
        }
        else
        {
            return false;
        }

        return true;
    }

    public JSONObject LoadScenarioRecord()
    {
        JSONObject jsonRecord = null;
        // The scenario file's name is built from "Scenario_" and fileName, so it sits beside the
        // main file.
        string path = pathForDocumentsFile(Values.MakeString(new string[] { "Scenario_", fileName }));
        string filereText = FileLoad(path);

        // Returns null when there is no file, so callers must check for null before use.
        if (filereText != null)
        {
            jsonRecord = JSONObject.Parse(filereText);
        }
        return jsonRecord;
    }

    // 시나리오 배열 저장
    public void SaveScenarioRecord(JSONObject _json)
    {
        var path = pathForDocumentsFile(Values.MakeString(new string[] { "Scenario_", fileName }));
        FileSave(path, _json.ToString());
    }

    public JSONArray LoadBuyRecord()
    {
        JSONArray jsonRecord = null;
        // The purchase record is a JSON array, not an object, and is parsed with JSONArray.Parse.
        string path = pathForDocumentsFile(Values.MakeString(new string[] { "Record_", fileName }));
        string filereText = FileLoad(path);
        Debug.Log("LOAD BUY RECORD : " + filereText);

        if (filereText != null)
        {
            jsonRecord = JSONArray.Parse(filereText);
        }
        return jsonRecord;
    }

    public bool SaveBuyRecord(JSONArray jsonBuyRecord)
    {
        var path = pathForDocumentsFile(Values.MakeString(new string[] { "Record_", fileName }));
        FileSave(path, jsonBuyRecord.ToString());

        return false;
    }

    // Login 정보 저장
    public void SaveLoginData(JSONObject _json)
    {
        // Login data uses a fixed file name whatever fileName is set to.
        var path = pathForDocumentsFile("Login.dat");
        FileSave(path, _json.ToString());
    }

    public JSONObject LoadLoginData()
    {
        JSONObject jsonRecord = null;
        string path = pathForDocumentsFile("Login.dat");
        string filereText = FileLoad(path);
        if (filereText != null)
        {
            jsonRecord = JSONObject.Parse(filereText);
        }
        return jsonRecord;
    }

    string FileLoad(string _fileName)
    {
        // A missing file gives a warning and null, not an exception.
        if (!File.Exists(_fileName))
        {
            Debug.LogWarning(string.Format("File({0}) does not exists", _fileName));
            return null;
        }

        // Key and IV are both taken from the key string's ASCII bytes. FileSave sets up the
        // provider in the same way, which is what lets it read its own files back.
        mCryptoProvider = new DESCryptoServiceProvider();
        mCryptoProvider.Key = System.Text.Encoding.ASCII.GetBytes(SECRET_KEY);
        mCryptoProvider.IV = System.Text.Encoding.ASCII.GetBytes(SECRET_KEY);

        // The streams are opened outside the try, so only errors from ReadToEnd are caught and
        // logged. The finally block closes reader, crypto stream and file in that order.
        FileStream fs = File.Open(_fileName, FileMode.Open);
        CryptoStream cs = new CryptoStream(fs, mCryptoProvider.CreateDecryptor(), CryptoStreamMode.Read);
        StreamReader sr = new StreamReader(cs, System.Text.Encoding.UTF8);
        string text = null;
        try
        {
            text = sr.ReadToEnd();
        }
        catch (Exception ex)
        {
            Debug.LogWarning(ex.ToString());
        }
        finally
        {
            sr.Close();
            cs.Close();
            fs.Close();
        }
        
        // Logged even when reading failed and null is returned.
        Debug.LogWarning("File Load : " + _fileName);
        
        return text;
    }

    void FileSave(string _fileName, string _value)
    {
        Debug.LogWarning("File Save : " + _fileName);
        mCryptoProvider = new DESCryptoServiceProvider();
        mCryptoProvider.Key = Encoding.ASCII.GetBytes(SECRET_KEY);
        mCryptoProvider.IV = Encoding.ASCII.GetBytes(SECRET_KEY);

        // FileMode.Create truncates an existing file, and FileShare.None blocks other opens while
        // it is written.
        FileStream fs = File.Open(_fileName, FileMode.Create, FileAccess.Write, FileShare.None);
        CryptoStream cs = new CryptoStream(fs, mCryptoProvider.CreateEncryptor(), CryptoStreamMode.Write);
        StreamWriter sr = new StreamWriter(cs, Encoding.UTF8);
        sr.Write(_value);
        // Closing the writer flushes it and closes the crypto stream beneath it, which writes the
        // final padded block. The later Close calls then reach streams that are already closed.
        sr.Close();
        cs.Close();
        fs.Close();
    }
}
