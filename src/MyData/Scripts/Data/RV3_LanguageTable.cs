/*
 * Holds one language row: an ID key, an Alpha2 value cast from an integer column to eLanguageType,
 * and a LanguageName string, filled from a SQLite query by OnSetData.
 */
namespace MyData.Data
{
  using System;
  using System.Text;

  public class RV3_LanguageTable : ASingleKeyData 
  {
	  public RV3_LanguageTable() 
	  {
	  }
	  public RV3_LanguageTable(int ID,  eLanguageType Alpha2,  string LanguageName) 
	  {
		  this.ID = ID;
		  this.Alpha2 = Alpha2;
		  this.LanguageName = LanguageName;
	  }
	  public  int ID { get; private set; }
	  public  eLanguageType Alpha2 { get; private set; }
	  public  string LanguageName { get; private set; }

	  protected override void OnSetData(SQLiteQuery _query)
	  {
		  ID = _query.GetInteger("ID");
		  // Alpha2 is stored as an integer in the table, not as text.
		  Alpha2 = (eLanguageType)_query.GetInteger("Alpha2");
		  LanguageName = _query.GetString("LanguageName");
	  }

	  public static AData GetInstance()
	  {
		  return new RV3_LanguageTable();
	  }

	  public override System.Type GetKey1Type()
	  {
		  return ID.GetType();
	  }
  }
}
