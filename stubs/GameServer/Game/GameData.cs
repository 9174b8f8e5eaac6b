// Part of the game server stand-in: the game data DB (prices, costs, rewards, limits), read once at start.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Microsoft.Data.Sqlite;

namespace Revolt3.GameServer
{
	/// <summary>One table row: its columns by name.</summary>
	sealed class Row
	{
		readonly Dictionary<string, object> m_Values;

		public Row(Dictionary<string, object> _values) { m_Values = _values; }

		public int I(string _column) { return (int)Math.Round(F(_column)); }

		public double F(string _column)
		{
			return m_Values.TryGetValue(_column, out object v) && v != null && !(v is string) ? Convert.ToDouble(v, CultureInfo.InvariantCulture) : 0;
		}

		public string S(string _column)
		{
			return m_Values.TryGetValue(_column, out object v) && v != null ? Convert.ToString(v, CultureInfo.InvariantCulture) : string.Empty;
		}
	}

	/// <summary>The game data tables (schema: Data/schema.sql), each in its key order.</summary>
	sealed class GameData
	{
		readonly Dictionary<string, List<Row>> m_Tables = new Dictionary<string, List<Row>>(StringComparer.Ordinal);

		public GameData(string _dbPath)
		{
			using var connection = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = _dbPath, Mode = SqliteOpenMode.ReadOnly }.ToString());
			connection.Open();
			var names = new List<string>();
			using (var command = connection.CreateCommand())
			{
				command.CommandText = "SELECT name FROM sqlite_master WHERE type = 'table'";
				using var reader = command.ExecuteReader();
				while (reader.Read())
					names.Add(reader.GetString(0));
			}
			foreach (string name in names)
			{
				var rows = new List<Row>();
				using var command = connection.CreateCommand();
				command.CommandText = "SELECT * FROM \"" + name + "\" ORDER BY 1";
				using var reader = command.ExecuteReader();
				while (reader.Read())
				{
					var values = new Dictionary<string, object>(StringComparer.Ordinal);
					for (int i = 0; i < reader.FieldCount; ++i)
						values[reader.GetName(i)] = reader.IsDBNull(i) ? null : reader.GetValue(i);
					rows.Add(new Row(values));
				}
				m_Tables[name] = rows;
			}
		}

		#region Lookups
		public IReadOnlyList<Row> Rows(string _table)
		{
			return m_Tables.TryGetValue(_table, out List<Row> rows) ? rows : (IReadOnlyList<Row>)Array.Empty<Row>();
		}

		public Row Find(string _table, string _column, int _value)
		{
			return Rows(_table).FirstOrDefault(r => r.I(_column) == _value);
		}

		public int GlobalInt(int _id)
		{
			Row row = Find("RV3_GlobalWeightTable_INT", "ID", _id);
			return row == null ? 0 : row.I("Value");
		}

		public Row Vip(int _level)
		{
			return Find("RV3_VIPTable", "VIPLevel", Math.Max(1, _level)) ?? Rows("RV3_VIPTable").LastOrDefault();
		}

		public Row Item(int _id) { return Find("RV3_ItemTable", "ID", _id); }

		/// <summary>The step row of a part (0 Operation, 1 Control, 2 Tire) at a position (0 base, 1..4).</summary>
		public Row Step(int _part, int _id, int _position)
		{
			return Rows(StepTable(_part)).FirstOrDefault(r => r.I("ID") == _id && r.I("PartsPosition") == _position);
		}

		public static string StepTable(int _part)
		{
			return _part == 0 ? "RV3_CarOperationStepTable" : _part == 1 ? "RV3_CarControlStepTable" : "RV3_CarTireStepTable";
		}
		#endregion

		#region Global weights (Constants.GlobalWeight_INT ids)
		public int WgpPointPerRace { get { return GlobalInt(0); } }
		public int AccountCreateBonus { get { return GlobalInt(1); } }
		public int FreeCoinAdMax { get { return GlobalInt(3); } }
		public int FreeCoinReward { get { return GlobalInt(4); } }
		public int FreeGemAdMax { get { return GlobalInt(5); } }
		public int FreeGemReward { get { return GlobalInt(6); } }
		public int LimitRecharge { get { return GlobalInt(7); } }
		public int MailSaveMax { get { return GlobalInt(8); } }
		public int SecondLotteryCost { get { return GlobalInt(10); } }
		public int ThirdLotteryCost { get { return GlobalInt(12); } }
		public int NewAccountItemSet { get { return GlobalInt(14); } }
		#endregion
	}

	/// <summary>The client's enums the answers name (Enum.Parse needs the member names; a value without a member is sent as its number).</summary>
	static class Names
	{
		public static readonly string[] CostType = { "None", "Coin", "Gem", "BP", "Cash" };
		public static readonly string[] RewardType = { "None", "Coin", "Gem", "BP", "XP", "Item", "Battery", "Ticket", "Token", "LP", "VipCard1", "VipCard2", "VipCard3" };
		public static readonly string[] TicketType = { "Battery", "Ticket", "Token" };
		public static readonly string[] AttendanceRewardType = { "Coin", "Gem" };
		public static readonly string[] GoodsIcon = { "Red" };
		public static readonly string[] GoodsSubIcon = { };
		public static readonly string[] StageClearSubType = { "None", "Jump", "Drift", "NearMiss", "PerfectRace", "NitroMaxUse" };
		public static readonly string[] ShopType = { "GemShop", "CoinShop", "PackageShop", "Monthly", "BPShop", "AfterMarket" };
		public static readonly string[] PartsType = { "Operation", "Control", "Tire", "ClassUp" };
		public static readonly string[] CarRankType = { "None", "D", "C", "B" };

		// Enum members that share a value (ToString may give either name).
		static readonly Dictionary<string, string> s_Aliases = new Dictionary<string, string>(StringComparer.Ordinal)
		{
			{ "PlayPoint", "Battery" }, { "Oper", "Operation" }, { "Null", "None" }, { "NONE", "None" },
		};

		public const int Coin = 1, Gem = 2, BP = 3, XP = 4, Item = 5, BatteryReward = 6, TicketReward = 7, TokenReward = 8, LP = 9, VipCard1 = 10, VipCard3 = 12;
		public const int Cash = 4;
		public const int Battery = 0, Ticket = 1, Token = 2;

		public static string Name(string[] _names, int _value)
		{
			return _value >= 0 && _value < _names.Length ? _names[_value] : _value.ToString(CultureInfo.InvariantCulture);
		}

		/// <summary>The value of a member name (or number); -1 when unknown.</summary>
		public static int Value(string[] _names, string _name)
		{
			if (string.IsNullOrEmpty(_name))
				return -1;
			if (s_Aliases.TryGetValue(_name, out string alias))
				_name = alias;
			int i = Array.IndexOf(_names, _name);
			if (i >= 0)
				return i;
			return int.TryParse(_name, NumberStyles.Integer, CultureInfo.InvariantCulture, out int n) ? n : -1;
		}
	}
}
