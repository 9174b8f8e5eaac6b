/*
 * Holds one multiplayer season row: SeasonNum and TrackNum, SeasonEnd and TrackStart as raw
 * strings, the TrackTime, Track and Lab integers and a float MaxTime. OnSetData fills it from a
 * SQLite query. It is keyed by the string TrackStart rather than by SeasonNum.
 */
namespace MyData.Data
{
  using System;
  using System.Text;

  public class RV3_MultiplaySeasonTable : ASingleKeyData 
  {
	  public RV3_MultiplaySeasonTable() 
	  {
	  }
	  public RV3_MultiplaySeasonTable(int SeasonNum,  string SeasonEnd,  int TrackNum,  string TrackStart,  int TrackTime,  int Track,  int Lab,  float MaxTime) 
	  {
		  this.SeasonNum = SeasonNum;
		  this.SeasonEnd = SeasonEnd;
		  this.TrackNum = TrackNum;
		  this.TrackStart = TrackStart;
		  this.TrackTime = TrackTime;
		  this.Track = Track;
		  this.Lab = Lab;
		  this.MaxTime = MaxTime;
	  }
	  public  int SeasonNum { get; private set; }
	  public  string SeasonEnd { get; private set; }
	  public  int TrackNum { get; private set; }
	  public  string TrackStart { get; private set; }
	  public  int TrackTime { get; private set; }
	  public  int Track { get; private set; }
	  public  int Lab { get; private set; }
	  public  float MaxTime { get; private set; }

	  protected override void OnSetData(SQLiteQuery _query)
	  {
		  SeasonNum = _query.GetInteger("SeasonNum");
		  // No parsing happens here; both string columns keep the text GetString returns.
		  SeasonEnd = _query.GetString("SeasonEnd");
		  TrackNum = _query.GetInteger("TrackNum");
		  TrackStart = _query.GetString("TrackStart");
		  TrackTime = _query.GetInteger("TrackTime");
		  Track = _query.GetInteger("Track");
		  Lab = _query.GetInteger("Lab");
		  MaxTime = (float)_query.GetDouble("MaxTime");
	  }

	  public static AData GetInstance()
	  {
		  return new RV3_MultiplaySeasonTable();
	  }

	  public override System.Type GetKey1Type()
	  {
		  // GetType needs a non-null TrackStart, so on a row not yet filled by OnSetData, such as
		  // a fresh GetInstance result, this throws NullReferenceException; once the value is set
		  // it returns System.String.
		  return TrackStart.GetType();
	  }
  }
}
