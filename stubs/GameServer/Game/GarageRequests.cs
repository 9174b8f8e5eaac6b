// Part of the game server stand-in: the garage (car choice, parts and steps, class-up, new cars, decals and paint).
using System.Linq;
using System.Text.Json.Nodes;

namespace Revolt3.GameServer
{
	public sealed partial class GameRequests
	{
		Car OwnedCar(Account _account, int _jointId)
		{
			return _account.Cars.FirstOrDefault(c => c.JointId == _jointId) ?? throw Fail(Err.NotFoundCarParts);
		}

		JsonObject CarSelect(Account _account)
		{
			_account.SelectCar = OwnedCar(_account, Int("joint_id")).JointId;
			return new JsonObject { ["selectCar"] = _account.SelectCar };
		}

		/// <summary>
		/// CarUpgrade(joint_id, index, slot, parts_type): ClassUp takes the car's pieces and the price of its RV3_CarUpgradeTable row;
		/// a part (Operation, Control, Tire) with slot 0..3 installs the step row's part (position slot + 1: its coins and material);
		/// slot -1 steps up once the parts are in (the base row's coins; JumpID when the jump part is in too).
		/// </summary>
		JsonObject CarUpgrade(Account _account)
		{
			Car car = OwnedCar(_account, Int("joint_id"));
			int part = Names.Value(Names.PartsType, Str("parts_type"));
			int slot = Int("slot");
			if (part == 3)
				ClassUp(_account, car);
			else if (part >= 0 && part < 3 && slot < 0)
				StepUp(_account, car, part);
			else if (part >= 0 && part < 3 && slot < 4)
				InstallPart(_account, car, part, slot);
			else
				throw Fail(Err.HttpError);

			var json = new JsonObject { ["inventory_cars_parts"] = CarsJson(new[] { car }) };
			AddWallet(json, _account);
			return json;
		}

		void ClassUp(Account _account, Car _car)
		{
			Row upgrade = m_Data.Find("RV3_CarUpgradeTable", "ID", _car.UpgradeLevel) ?? throw Fail(Err.ResourceCarBody);
			if (upgrade.I("NextLv") == 0)
				throw Fail(Err.NotStepUp);
			Row body = CarBody(_car.JointId);
			int pieces = body.I("CarKitID"), need = upgrade.I("CarUpgradeValue");
			if ((_account.Materials.TryGetValue(pieces, out int have) ? have : 0) < need)
				throw Fail(Err.NotEnoughCarKit);
			Pay(_account, upgrade.I("CarUpgradeCostType"), upgrade.I("CarUpgradeCostValue"));
			TakeMaterial(_account, pieces, need);
			_car.UpgradeLevel = upgrade.I("NextLv");
		}

		Row CarBody(int _jointId)
		{
			Row joint = m_Data.Find("RV3_CarJointTable", "ID", _jointId) ?? throw Fail(Err.ResourceCarJoint);
			return m_Data.Find("RV3_CarBodyTable", "ID", joint.I("BodyID")) ?? throw Fail(Err.ResourceCarBody);
		}

		static int[] Slots(Car _car, int _part) { return _part == 0 ? _car.OperationSlots : _part == 1 ? _car.ControlSlots : _car.TireSlots; }

		static int Level(Car _car, int _part) { return _part == 0 ? _car.OperationLevel : _part == 1 ? _car.ControlLevel : _car.TireLevel; }

		void InstallPart(Account _account, Car _car, int _part, int _slot)
		{
			int[] slots = Slots(_car, _part);
			if (slots[_slot] != 0)
				throw Fail(Err.SameCarPart);
			Row row = m_Data.Step(_part, Level(_car, _part), _slot + 1) ?? throw Fail(Err.ResourceCarStep);
			int material = row.I("MaterialType"), cost = row.I("MaterialCost");
			if (material != 0 && (_account.Materials.TryGetValue(material, out int have) ? have : 0) < cost)
				throw Fail(Err.NotEnoughMaterial);
			Pay(_account, Names.Coin, row.I("CoinCost"));
			TakeMaterial(_account, material, cost);
			slots[_slot] = 1;
		}

		void StepUp(Account _account, Car _car, int _part)
		{
			int level = Level(_car, _part);
			Row base_ = m_Data.Step(_part, level, 0) ?? throw Fail(Err.ResourceCarStep);
			int[] slots = Slots(_car, _part);
			int needed = Enumerable.Range(1, 3).Count(p => (m_Data.Step(_part, level, p)?.I("MaterialType") ?? 0) > 0);
			int installed = slots[0] + slots[1] + slots[2];
			if (installed < needed)
				throw Fail(Err.NotStepUp);
			int next = slots[3] == 1 && base_.I("JumpID") != 0 ? base_.I("JumpID") : base_.I("NextID");
			if (next == 0)
				throw Fail(Err.NotStepUp);
			Pay(_account, Names.Coin, base_.I("CoinCost"));
			if (_part == 0) _car.OperationLevel = next;
			else if (_part == 1) _car.ControlLevel = next;
			else _car.TireLevel = next;
			for (int i = 0; i < slots.Length; ++i)
				slots[i] = 0;
		}

		/// <summary>CarBuy(body_id): the body's pieces (CarKitID x CarKitValue) make the car.</summary>
		JsonObject CarBuy(Account _account)
		{
			Row body = m_Data.Find("RV3_CarBodyTable", "ID", Int("body_id")) ?? throw Fail(Err.ResourceCarBody);
			Row joint = m_Data.Find("RV3_CarJointTable", "ID", body.I("CarJointID")) ?? throw Fail(Err.ResourceCarJoint);
			if (_account.Cars.Any(c => c.JointId == joint.I("ID")))
				throw Fail(Err.LogicError);
			int pieces = body.I("CarKitID"), need = body.I("CarKitValue");
			if ((_account.Materials.TryGetValue(pieces, out int have) ? have : 0) < need)
				throw Fail(Err.NotEnoughCarKit);
			TakeMaterial(_account, pieces, need);
			Car car = NewCar(_account, joint);
			return new JsonObject
			{
				["inventory_cars_parts"] = CarsJson(new[] { car }),
				["inventory_materials"] = MaterialsJson(_account),
			};
		}

		/// <summary>ChoiceDecal(joint_id, slot, color_1..4): puts on an owned decal (slot 0..2) with its four colours.</summary>
		JsonObject ChoiceDecal(Account _account)
		{
			Car car = OwnedCar(_account, Int("joint_id"));
			int slot = Int("slot");
			if (slot < 0 || slot >= car.DecalBuy.Length)
				throw Fail(Err.LogicError);
			Row decal = DecalOf(car, slot);
			if (car.DecalBuy[slot] == 0 && decal != null && decal.I("CostType") != 0 && decal.I("CostValue") > 0)
				throw Fail(Err.LogicError);
			car.DecalSlot = slot;
			for (int i = 0; i < 4; ++i)
				car.Paint[slot][i] = Int("color_" + (i + 1));
			return new JsonObject { ["inventory_cars_parts"] = CarsJson(new[] { car }) };
		}

		/// <summary>BuyDecal(joint_id, slot, decal_group_id): pays the decal's RV3_CarDecalTable price.</summary>
		JsonObject BuyDecal(Account _account)
		{
			Car car = OwnedCar(_account, Int("joint_id"));
			int slot = Int("slot");
			if (slot < 0 || slot >= car.DecalBuy.Length)
				throw Fail(Err.LogicError);
			if (car.DecalBuy[slot] != 0)
				throw Fail(Err.AlreadyBuyDecal);
			Row decal = DecalOf(car, slot) ?? throw Fail(Err.LogicError);
			Pay(_account, decal.I("CostType"), decal.I("CostValue"));
			car.DecalBuy[slot] = 1;
			return new JsonObject
			{
				["change_money"] = ChangeMoney(_account),
				["inventory_cars_parts"] = CarsJson(new[] { car }),
			};
		}

		/// <summary>The decal of a slot in the car's RV3_CarDecalGroupTable row (Index1..5).</summary>
		Row DecalOf(Car _car, int _slot)
		{
			Row group = m_Data.Find("RV3_CarDecalGroupTable", "ID", CarBody(_car.JointId).I("DecalGroup"));
			return group == null ? null : m_Data.Find("RV3_CarDecalTable", "ID", group.I("Index" + (_slot + 1)));
		}
	}
}
