/*
 * Holds one row of an item probability table: an ID, a Desc string, an ItemProbType code, a float
 * CurrentRankRate, ten per-item integer weights and a MaxWeight. GetInstance makes an empty
 * instance and OnSetData fills it from a SQLite query row, or the full constructor builds it in
 * one step. The setters are private, so only those two paths set values. GetKey1Type reports the
 * key as the type of ID.
 */
namespace MyData.Data
{
  using System;
  using System.Text;

  public class RV3_ItemProbTable : ASingleKeyData 
  {
	  /// <summary>
	  /// Leaves every property at its default (0, 0f or null) until OnSetData runs; GetInstance
	  /// relies on this.
	  /// </summary>
	  public RV3_ItemProbTable() 
	  {
	  }
	  public RV3_ItemProbTable(int ID,  string Desc,  int ItemProbType,  float CurrentRankRate,  int FireworkWeight,  int WaterBombWeight,  int StarWeight,  int PowerRocketWeight,  int ShockwaveWeight,  int ElectropulseWeight,  int IceBulletWeight,  int ButterWeight,  int ShieldWeight,  int NitroFuelWeight,  int MaxWeight) 
	  {
		  this.ID = ID;
		  this.Desc = Desc;
		  this.ItemProbType = ItemProbType;
		  this.CurrentRankRate = CurrentRankRate;
		  this.FireworkWeight = FireworkWeight;
		  this.WaterBombWeight = WaterBombWeight;
		  this.StarWeight = StarWeight;
		  this.PowerRocketWeight = PowerRocketWeight;
		  this.ShockwaveWeight = ShockwaveWeight;
		  this.ElectropulseWeight = ElectropulseWeight;
		  this.IceBulletWeight = IceBulletWeight;
		  this.ButterWeight = ButterWeight;
		  this.ShieldWeight = ShieldWeight;
		  this.NitroFuelWeight = NitroFuelWeight;
		  this.MaxWeight = MaxWeight;
	  }
	  public  int ID { get; private set; }
	  public  string Desc { get; private set; }
	  public  int ItemProbType { get; private set; }
	  public  float CurrentRankRate { get; private set; }
	  public  int FireworkWeight { get; private set; }
	  public  int WaterBombWeight { get; private set; }
	  public  int StarWeight { get; private set; }
	  public  int PowerRocketWeight { get; private set; }
	  public  int ShockwaveWeight { get; private set; }
	  public  int ElectropulseWeight { get; private set; }
	  public  int IceBulletWeight { get; private set; }
	  public  int ButterWeight { get; private set; }
	  public  int ShieldWeight { get; private set; }
	  public  int NitroFuelWeight { get; private set; }
	  public  int MaxWeight { get; private set; }

	  protected override void OnSetData(SQLiteQuery _query)
	  {
		  ID = _query.GetInteger("ID");
		  Desc = _query.GetString("Desc");
		  ItemProbType = _query.GetInteger("ItemProbType");
		  // The column is read as a double and narrowed to float, so precision beyond about seven
		  // significant digits is lost.
		  CurrentRankRate = (float)_query.GetDouble("CurrentRankRate");
		  FireworkWeight = _query.GetInteger("FireworkWeight");
		  WaterBombWeight = _query.GetInteger("WaterBombWeight");
		  StarWeight = _query.GetInteger("StarWeight");
		  PowerRocketWeight = _query.GetInteger("PowerRocketWeight");
		  ShockwaveWeight = _query.GetInteger("ShockwaveWeight");
		  ElectropulseWeight = _query.GetInteger("ElectropulseWeight");
		  IceBulletWeight = _query.GetInteger("IceBulletWeight");
		  ButterWeight = _query.GetInteger("ButterWeight");
		  ShieldWeight = _query.GetInteger("ShieldWeight");
		  NitroFuelWeight = _query.GetInteger("NitroFuelWeight");
		  // MaxWeight is read as a plain column; nothing here adds up the ten weights or checks
		  // them against it.
		  MaxWeight = _query.GetInteger("MaxWeight");
	  }

	  public static AData GetInstance()
	  {
		  return new RV3_ItemProbTable();
	  }

	  public override System.Type GetKey1Type()
	  {
		  // ID is an int, so this returns System.Int32 whatever the row holds, even on an empty
		  // instance.
		  return ID.GetType();
	  }
  }
}
