-- Game data: cars, materials and pieces, tracks, AI and race rules.

-- RV3_CarBodyTable: car bodies: one per body type (BodyType 1 Onroad, 2 Buggy, 3 Monster); CarKitID = the car's piece
INSERT INTO RV3_CarBodyTable VALUES(1001, 1, 1, 3, 1, 1001, 1001, 'icon_car_onroad_01', 40.0, 1001, 1, 'Wheel_Onroad_01', 'Booster_Onroad_01', 0.35, 1.0, 21001, 10, 0.0, 1.2, -3.5, 15.0, 180.0, 0.0, 5.0);
INSERT INTO RV3_CarBodyTable VALUES(2001, 2, 1, 3, 1, 2001, 1002, 'icon_car_buggy_01', 50.0, 2001, 1, 'Wheel_Buggy_01', 'Booster_Buggy_01', 0.45, 1.2, 22001, 20, 0.0, 1.2, -3.5, 15.0, 180.0, 0.0, 5.0);
INSERT INTO RV3_CarBodyTable VALUES(3001, 3, 2, 4, 2, 3001, 1003, 'icon_car_monster_01', 60.0, 3001, 1, 'Wheel_Monster_01', 'Booster_Monster_01', 0.55, 1.4, 23001, 30, 0.0, 1.2, -3.5, 15.0, 180.0, 0.0, 5.0);

-- RV3_CarJointTable: one joint per car: part tables, first step ids (x101) and first class-up level
INSERT INTO RV3_CarJointTable VALUES(1001, 1001, 1101, 1001, 1101, 1001, 1101, 1001, 1001);
INSERT INTO RV3_CarJointTable VALUES(2001, 2001, 2101, 2001, 2101, 2001, 2101, 2001, 2001);
INSERT INTO RV3_CarJointTable VALUES(3001, 3001, 3101, 3001, 3101, 3001, 3101, 3001, 3001);

-- RV3_CarOperationTable: operation (engine) base stats
INSERT INTO RV3_CarOperationTable VALUES(1001, 80.0, 400.0, 20.0, 0.6, 600.0, 1.0, 0.02, 10.0, 15.0, 10000.0, 100.0, 60.0, 20.0, 10.0, 8.0, 100.0);
INSERT INTO RV3_CarOperationTable VALUES(2001, 72.0, 450.0, 18.0, 0.6, 650.0, 1.0, 0.03, 12.0, 16.0, 12000.0, 110.0, 55.0, 24.0, 12.0, 9.0, 105.0);
INSERT INTO RV3_CarOperationTable VALUES(3001, 68.0, 550.0, 16.0, 0.6, 700.0, 1.0, 0.05, 10.0, 20.0, 14000.0, 120.0, 52.0, 28.0, 8.0, 10.0, 115.0);

-- RV3_CarControlTable: control (suspension) base stats
INSERT INTO RV3_CarControlTable VALUES(1001, 0.3, 0.02, 12.0, 0.05, 0.0, 3500.0, 450.0, 0.5, 0.0, 5.0, 25.0, 0.0, 40.0);
INSERT INTO RV3_CarControlTable VALUES(2001, 0.3, 0.02, 12.0, 0.12, 0.0, 3000.0, 400.0, 0.5, 0.0, 6.0, 22.0, 0.0, 40.0);
INSERT INTO RV3_CarControlTable VALUES(3001, 0.3, 0.03, 11.0, 0.2, 0.0, 2500.0, 350.0, 0.5, 0.0, 8.0, 18.0, 0.0, 45.0);

-- RV3_CarTireTable: tire base stats and friction curves
INSERT INTO RV3_CarTireTable VALUES(1001, 0.3, 0.02, 6.0, 150.0, 300.0, 1.0, 0.25, 0.4, 1.1, 0.8, 0.55, 0.2, 1.1, 0.5, 0.825, 0.4, 1.1, 0.8, 0.55, 0.2, 1.1, 0.5, 0.825, 30.0, 20.0, 0.1, 20.0, 2.5, 1.0, 7.0, 6.0, 15, 50, 80, 0.9, 0.5, 0.6, 0.8, 30.0, 0.5, 10000.0, 50.0, 0.0, 5.0, 10.0, 7.0, 40.0);
INSERT INTO RV3_CarTireTable VALUES(2001, 0.3, 0.02, 6.0, 160.0, 320.0, 1.2, 0.25, 0.4, 1.0, 0.8, 0.5, 0.2, 1.0, 0.5, 0.75, 0.4, 1.0, 0.8, 0.5, 0.2, 1.0, 0.5, 0.75, 30.0, 20.0, 0.1, 20.0, 2.5, 1.0, 7.0, 6.0, 15, 50, 80, 0.9, 0.5, 0.6, 0.8, 30.0, 0.5, 10000.0, 50.0, 0.0, 5.0, 10.0, 7.0, 40.0);
INSERT INTO RV3_CarTireTable VALUES(3001, 0.3, 0.03, 5.0, 200.0, 400.0, 1.6, 0.3, 0.4, 0.95, 0.8, 0.475, 0.2, 0.95, 0.5, 0.712, 0.4, 0.95, 0.8, 0.475, 0.2, 0.95, 0.5, 0.712, 30.0, 20.0, 0.1, 20.0, 2.5, 1.0, 7.0, 6.0, 15, 50, 80, 0.9, 0.5, 0.6, 0.8, 30.0, 0.5, 10000.0, 50.0, 0.0, 5.0, 10.0, 7.0, 40.0);

-- RV3_CarOperationStepTable: operation steps: 5 per car (x101..x105, NextID/JumpID chain), rows per PartsPosition 0 Base, 1-3 parts, 4 JumpParts; MaterialType = RV3_ItemTable id
INSERT INTO RV3_CarOperationStepTable VALUES(1101, 1, 1102, 1103, 0, 1000, 0, 0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 11);
INSERT INTO RV3_CarOperationStepTable VALUES(1101, 1, 1102, 1103, 1, 200, 11001, 3, 0.25, 5.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.25, 0.25, 0.0, 0.0, 0.5, 11);
INSERT INTO RV3_CarOperationStepTable VALUES(1101, 1, 1102, 1103, 2, 200, 12001, 3, 0.25, 5.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.25, 0.25, 0.0, 0.0, 0.5, 11);
INSERT INTO RV3_CarOperationStepTable VALUES(1101, 1, 1102, 1103, 3, 200, 13001, 3, 0.25, 5.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.25, 0.25, 0.0, 0.0, 0.5, 11);
INSERT INTO RV3_CarOperationStepTable VALUES(1101, 1, 1102, 1103, 4, 200, 14001, 4, 0.5, 10.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.5, 0.5, 0.0, 0.0, 1.0, 11);
INSERT INTO RV3_CarOperationStepTable VALUES(1102, 2, 1103, 1104, 0, 2000, 0, 0, 1.0, 10.0, 0.0, 5.0, 0.0, 0.0, 0.0, 0.0, 1.0, 0.5, 0.0, 0.0, 2.0, 11);
INSERT INTO RV3_CarOperationStepTable VALUES(1102, 2, 1103, 1104, 1, 400, 11001, 5, 0.25, 5.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.25, 0.25, 0.0, 0.0, 0.5, 11);
INSERT INTO RV3_CarOperationStepTable VALUES(1102, 2, 1103, 1104, 2, 400, 12001, 5, 0.25, 5.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.25, 0.25, 0.0, 0.0, 0.5, 11);
INSERT INTO RV3_CarOperationStepTable VALUES(1102, 2, 1103, 1104, 3, 400, 13001, 5, 0.25, 5.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.25, 0.25, 0.0, 0.0, 0.5, 11);
INSERT INTO RV3_CarOperationStepTable VALUES(1102, 2, 1103, 1104, 4, 400, 14001, 6, 0.5, 10.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.5, 0.5, 0.0, 0.0, 1.0, 11);
INSERT INTO RV3_CarOperationStepTable VALUES(1103, 3, 1104, 1105, 0, 3000, 0, 0, 2.0, 20.0, 0.0, 10.0, 0.0, 0.0, 0.0, 0.0, 2.0, 1.0, 0.0, 0.0, 4.0, 12);
INSERT INTO RV3_CarOperationStepTable VALUES(1103, 3, 1104, 1105, 1, 600, 11002, 7, 0.25, 5.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.25, 0.25, 0.0, 0.0, 0.5, 12);
INSERT INTO RV3_CarOperationStepTable VALUES(1103, 3, 1104, 1105, 2, 600, 12002, 7, 0.25, 5.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.25, 0.25, 0.0, 0.0, 0.5, 12);
INSERT INTO RV3_CarOperationStepTable VALUES(1103, 3, 1104, 1105, 3, 600, 13002, 7, 0.25, 5.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.25, 0.25, 0.0, 0.0, 0.5, 12);
INSERT INTO RV3_CarOperationStepTable VALUES(1103, 3, 1104, 1105, 4, 600, 14002, 8, 0.5, 10.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.5, 0.5, 0.0, 0.0, 1.0, 12);
INSERT INTO RV3_CarOperationStepTable VALUES(1104, 4, 1105, 1105, 0, 4000, 0, 0, 3.0, 30.0, 0.0, 15.0, 0.0, 0.0, 0.0, 0.0, 3.0, 1.5, 0.0, 0.0, 6.0, 12);
INSERT INTO RV3_CarOperationStepTable VALUES(1104, 4, 1105, 1105, 1, 800, 11002, 9, 0.25, 5.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.25, 0.25, 0.0, 0.0, 0.5, 12);
INSERT INTO RV3_CarOperationStepTable VALUES(1104, 4, 1105, 1105, 2, 800, 12002, 9, 0.25, 5.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.25, 0.25, 0.0, 0.0, 0.5, 12);
INSERT INTO RV3_CarOperationStepTable VALUES(1104, 4, 1105, 1105, 3, 800, 13002, 9, 0.25, 5.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.25, 0.25, 0.0, 0.0, 0.5, 12);
INSERT INTO RV3_CarOperationStepTable VALUES(1104, 4, 1105, 1105, 4, 800, 14002, 10, 0.5, 10.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.5, 0.5, 0.0, 0.0, 1.0, 12);
INSERT INTO RV3_CarOperationStepTable VALUES(1105, 5, 0, 0, 0, 5000, 0, 0, 4.0, 40.0, 0.0, 20.0, 0.0, 0.0, 0.0, 0.0, 4.0, 2.0, 0.0, 0.0, 8.0, 12);
INSERT INTO RV3_CarOperationStepTable VALUES(1105, 5, 0, 0, 1, 1000, 11002, 11, 0.25, 5.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.25, 0.25, 0.0, 0.0, 0.5, 12);
INSERT INTO RV3_CarOperationStepTable VALUES(1105, 5, 0, 0, 2, 1000, 12002, 11, 0.25, 5.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.25, 0.25, 0.0, 0.0, 0.5, 12);
INSERT INTO RV3_CarOperationStepTable VALUES(1105, 5, 0, 0, 3, 1000, 13002, 11, 0.25, 5.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.25, 0.25, 0.0, 0.0, 0.5, 12);
INSERT INTO RV3_CarOperationStepTable VALUES(1105, 5, 0, 0, 4, 1000, 14002, 12, 0.5, 10.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.5, 0.5, 0.0, 0.0, 1.0, 12);
INSERT INTO RV3_CarOperationStepTable VALUES(2101, 1, 2102, 2103, 0, 1000, 0, 0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 21);
INSERT INTO RV3_CarOperationStepTable VALUES(2101, 1, 2102, 2103, 1, 200, 11001, 3, 0.25, 5.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.25, 0.25, 0.0, 0.0, 0.5, 21);
INSERT INTO RV3_CarOperationStepTable VALUES(2101, 1, 2102, 2103, 2, 200, 12001, 3, 0.25, 5.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.25, 0.25, 0.0, 0.0, 0.5, 21);
INSERT INTO RV3_CarOperationStepTable VALUES(2101, 1, 2102, 2103, 3, 200, 13001, 3, 0.25, 5.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.25, 0.25, 0.0, 0.0, 0.5, 21);
INSERT INTO RV3_CarOperationStepTable VALUES(2101, 1, 2102, 2103, 4, 200, 14001, 4, 0.5, 10.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.5, 0.5, 0.0, 0.0, 1.0, 21);
INSERT INTO RV3_CarOperationStepTable VALUES(2102, 2, 2103, 2104, 0, 2000, 0, 0, 1.0, 10.0, 0.0, 5.0, 0.0, 0.0, 0.0, 0.0, 1.0, 0.5, 0.0, 0.0, 2.0, 21);
INSERT INTO RV3_CarOperationStepTable VALUES(2102, 2, 2103, 2104, 1, 400, 11001, 5, 0.25, 5.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.25, 0.25, 0.0, 0.0, 0.5, 21);
INSERT INTO RV3_CarOperationStepTable VALUES(2102, 2, 2103, 2104, 2, 400, 12001, 5, 0.25, 5.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.25, 0.25, 0.0, 0.0, 0.5, 21);
INSERT INTO RV3_CarOperationStepTable VALUES(2102, 2, 2103, 2104, 3, 400, 13001, 5, 0.25, 5.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.25, 0.25, 0.0, 0.0, 0.5, 21);
INSERT INTO RV3_CarOperationStepTable VALUES(2102, 2, 2103, 2104, 4, 400, 14001, 6, 0.5, 10.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.5, 0.5, 0.0, 0.0, 1.0, 21);
INSERT INTO RV3_CarOperationStepTable VALUES(2103, 3, 2104, 2105, 0, 3000, 0, 0, 2.0, 20.0, 0.0, 10.0, 0.0, 0.0, 0.0, 0.0, 2.0, 1.0, 0.0, 0.0, 4.0, 22);
INSERT INTO RV3_CarOperationStepTable VALUES(2103, 3, 2104, 2105, 1, 600, 11002, 7, 0.25, 5.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.25, 0.25, 0.0, 0.0, 0.5, 22);
INSERT INTO RV3_CarOperationStepTable VALUES(2103, 3, 2104, 2105, 2, 600, 12002, 7, 0.25, 5.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.25, 0.25, 0.0, 0.0, 0.5, 22);
INSERT INTO RV3_CarOperationStepTable VALUES(2103, 3, 2104, 2105, 3, 600, 13002, 7, 0.25, 5.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.25, 0.25, 0.0, 0.0, 0.5, 22);
INSERT INTO RV3_CarOperationStepTable VALUES(2103, 3, 2104, 2105, 4, 600, 14002, 8, 0.5, 10.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.5, 0.5, 0.0, 0.0, 1.0, 22);
INSERT INTO RV3_CarOperationStepTable VALUES(2104, 4, 2105, 2105, 0, 4000, 0, 0, 3.0, 30.0, 0.0, 15.0, 0.0, 0.0, 0.0, 0.0, 3.0, 1.5, 0.0, 0.0, 6.0, 22);
INSERT INTO RV3_CarOperationStepTable VALUES(2104, 4, 2105, 2105, 1, 800, 11002, 9, 0.25, 5.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.25, 0.25, 0.0, 0.0, 0.5, 22);
INSERT INTO RV3_CarOperationStepTable VALUES(2104, 4, 2105, 2105, 2, 800, 12002, 9, 0.25, 5.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.25, 0.25, 0.0, 0.0, 0.5, 22);
INSERT INTO RV3_CarOperationStepTable VALUES(2104, 4, 2105, 2105, 3, 800, 13002, 9, 0.25, 5.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.25, 0.25, 0.0, 0.0, 0.5, 22);
INSERT INTO RV3_CarOperationStepTable VALUES(2104, 4, 2105, 2105, 4, 800, 14002, 10, 0.5, 10.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.5, 0.5, 0.0, 0.0, 1.0, 22);
INSERT INTO RV3_CarOperationStepTable VALUES(2105, 5, 0, 0, 0, 5000, 0, 0, 4.0, 40.0, 0.0, 20.0, 0.0, 0.0, 0.0, 0.0, 4.0, 2.0, 0.0, 0.0, 8.0, 22);
INSERT INTO RV3_CarOperationStepTable VALUES(2105, 5, 0, 0, 1, 1000, 11002, 11, 0.25, 5.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.25, 0.25, 0.0, 0.0, 0.5, 22);
INSERT INTO RV3_CarOperationStepTable VALUES(2105, 5, 0, 0, 2, 1000, 12002, 11, 0.25, 5.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.25, 0.25, 0.0, 0.0, 0.5, 22);
INSERT INTO RV3_CarOperationStepTable VALUES(2105, 5, 0, 0, 3, 1000, 13002, 11, 0.25, 5.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.25, 0.25, 0.0, 0.0, 0.5, 22);
INSERT INTO RV3_CarOperationStepTable VALUES(2105, 5, 0, 0, 4, 1000, 14002, 12, 0.5, 10.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.5, 0.5, 0.0, 0.0, 1.0, 22);
INSERT INTO RV3_CarOperationStepTable VALUES(3101, 1, 3102, 3103, 0, 1000, 0, 0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 31);
INSERT INTO RV3_CarOperationStepTable VALUES(3101, 1, 3102, 3103, 1, 200, 11001, 3, 0.25, 5.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.25, 0.25, 0.0, 0.0, 0.5, 31);
INSERT INTO RV3_CarOperationStepTable VALUES(3101, 1, 3102, 3103, 2, 200, 12001, 3, 0.25, 5.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.25, 0.25, 0.0, 0.0, 0.5, 31);
INSERT INTO RV3_CarOperationStepTable VALUES(3101, 1, 3102, 3103, 3, 200, 13001, 3, 0.25, 5.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.25, 0.25, 0.0, 0.0, 0.5, 31);
INSERT INTO RV3_CarOperationStepTable VALUES(3101, 1, 3102, 3103, 4, 200, 14001, 4, 0.5, 10.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.5, 0.5, 0.0, 0.0, 1.0, 31);
INSERT INTO RV3_CarOperationStepTable VALUES(3102, 2, 3103, 3104, 0, 2000, 0, 0, 1.0, 10.0, 0.0, 5.0, 0.0, 0.0, 0.0, 0.0, 1.0, 0.5, 0.0, 0.0, 2.0, 31);
INSERT INTO RV3_CarOperationStepTable VALUES(3102, 2, 3103, 3104, 1, 400, 11001, 5, 0.25, 5.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.25, 0.25, 0.0, 0.0, 0.5, 31);
INSERT INTO RV3_CarOperationStepTable VALUES(3102, 2, 3103, 3104, 2, 400, 12001, 5, 0.25, 5.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.25, 0.25, 0.0, 0.0, 0.5, 31);
INSERT INTO RV3_CarOperationStepTable VALUES(3102, 2, 3103, 3104, 3, 400, 13001, 5, 0.25, 5.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.25, 0.25, 0.0, 0.0, 0.5, 31);
INSERT INTO RV3_CarOperationStepTable VALUES(3102, 2, 3103, 3104, 4, 400, 14001, 6, 0.5, 10.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.5, 0.5, 0.0, 0.0, 1.0, 31);
INSERT INTO RV3_CarOperationStepTable VALUES(3103, 3, 3104, 3105, 0, 3000, 0, 0, 2.0, 20.0, 0.0, 10.0, 0.0, 0.0, 0.0, 0.0, 2.0, 1.0, 0.0, 0.0, 4.0, 32);
INSERT INTO RV3_CarOperationStepTable VALUES(3103, 3, 3104, 3105, 1, 600, 11002, 7, 0.25, 5.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.25, 0.25, 0.0, 0.0, 0.5, 32);
INSERT INTO RV3_CarOperationStepTable VALUES(3103, 3, 3104, 3105, 2, 600, 12002, 7, 0.25, 5.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.25, 0.25, 0.0, 0.0, 0.5, 32);
INSERT INTO RV3_CarOperationStepTable VALUES(3103, 3, 3104, 3105, 3, 600, 13002, 7, 0.25, 5.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.25, 0.25, 0.0, 0.0, 0.5, 32);
INSERT INTO RV3_CarOperationStepTable VALUES(3103, 3, 3104, 3105, 4, 600, 14002, 8, 0.5, 10.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.5, 0.5, 0.0, 0.0, 1.0, 32);
INSERT INTO RV3_CarOperationStepTable VALUES(3104, 4, 3105, 3105, 0, 4000, 0, 0, 3.0, 30.0, 0.0, 15.0, 0.0, 0.0, 0.0, 0.0, 3.0, 1.5, 0.0, 0.0, 6.0, 32);
INSERT INTO RV3_CarOperationStepTable VALUES(3104, 4, 3105, 3105, 1, 800, 11002, 9, 0.25, 5.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.25, 0.25, 0.0, 0.0, 0.5, 32);
INSERT INTO RV3_CarOperationStepTable VALUES(3104, 4, 3105, 3105, 2, 800, 12002, 9, 0.25, 5.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.25, 0.25, 0.0, 0.0, 0.5, 32);
INSERT INTO RV3_CarOperationStepTable VALUES(3104, 4, 3105, 3105, 3, 800, 13002, 9, 0.25, 5.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.25, 0.25, 0.0, 0.0, 0.5, 32);
INSERT INTO RV3_CarOperationStepTable VALUES(3104, 4, 3105, 3105, 4, 800, 14002, 10, 0.5, 10.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.5, 0.5, 0.0, 0.0, 1.0, 32);
INSERT INTO RV3_CarOperationStepTable VALUES(3105, 5, 0, 0, 0, 5000, 0, 0, 4.0, 40.0, 0.0, 20.0, 0.0, 0.0, 0.0, 0.0, 4.0, 2.0, 0.0, 0.0, 8.0, 32);
INSERT INTO RV3_CarOperationStepTable VALUES(3105, 5, 0, 0, 1, 1000, 11002, 11, 0.25, 5.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.25, 0.25, 0.0, 0.0, 0.5, 32);
INSERT INTO RV3_CarOperationStepTable VALUES(3105, 5, 0, 0, 2, 1000, 12002, 11, 0.25, 5.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.25, 0.25, 0.0, 0.0, 0.5, 32);
INSERT INTO RV3_CarOperationStepTable VALUES(3105, 5, 0, 0, 3, 1000, 13002, 11, 0.25, 5.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.25, 0.25, 0.0, 0.0, 0.5, 32);
INSERT INTO RV3_CarOperationStepTable VALUES(3105, 5, 0, 0, 4, 1000, 14002, 12, 0.5, 10.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.5, 0.5, 0.0, 0.0, 1.0, 32);

-- RV3_CarControlStepTable: control steps, same layout
INSERT INTO RV3_CarControlStepTable VALUES(1101, 1, 1102, 1103, 0, 1000, 0, 0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 11);
INSERT INTO RV3_CarControlStepTable VALUES(1101, 1, 1102, 1103, 1, 200, 12001, 3, 0.0, 0.0, 0.1, 0.1, 0.25, 0.5, 11);
INSERT INTO RV3_CarControlStepTable VALUES(1101, 1, 1102, 1103, 2, 200, 11001, 3, 0.0, 0.0, 0.1, 0.1, 0.25, 0.5, 11);
INSERT INTO RV3_CarControlStepTable VALUES(1101, 1, 1102, 1103, 3, 200, 13001, 3, 0.0, 0.0, 0.1, 0.1, 0.25, 0.5, 11);
INSERT INTO RV3_CarControlStepTable VALUES(1101, 1, 1102, 1103, 4, 200, 15001, 4, 0.0, 0.0, 0.2, 0.2, 0.5, 1.0, 11);
INSERT INTO RV3_CarControlStepTable VALUES(1102, 2, 1103, 1104, 0, 2000, 0, 0, 0.0, 0.0, 0.2, 0.25, 1.0, 2.0, 11);
INSERT INTO RV3_CarControlStepTable VALUES(1102, 2, 1103, 1104, 1, 400, 12001, 5, 0.0, 0.0, 0.1, 0.1, 0.25, 0.5, 11);
INSERT INTO RV3_CarControlStepTable VALUES(1102, 2, 1103, 1104, 2, 400, 11001, 5, 0.0, 0.0, 0.1, 0.1, 0.25, 0.5, 11);
INSERT INTO RV3_CarControlStepTable VALUES(1102, 2, 1103, 1104, 3, 400, 13001, 5, 0.0, 0.0, 0.1, 0.1, 0.25, 0.5, 11);
INSERT INTO RV3_CarControlStepTable VALUES(1102, 2, 1103, 1104, 4, 400, 15001, 6, 0.0, 0.0, 0.2, 0.2, 0.5, 1.0, 11);
INSERT INTO RV3_CarControlStepTable VALUES(1103, 3, 1104, 1105, 0, 3000, 0, 0, 0.0, 0.0, 0.4, 0.5, 2.0, 4.0, 12);
INSERT INTO RV3_CarControlStepTable VALUES(1103, 3, 1104, 1105, 1, 600, 12002, 7, 0.0, 0.0, 0.1, 0.1, 0.25, 0.5, 12);
INSERT INTO RV3_CarControlStepTable VALUES(1103, 3, 1104, 1105, 2, 600, 11002, 7, 0.0, 0.0, 0.1, 0.1, 0.25, 0.5, 12);
INSERT INTO RV3_CarControlStepTable VALUES(1103, 3, 1104, 1105, 3, 600, 13002, 7, 0.0, 0.0, 0.1, 0.1, 0.25, 0.5, 12);
INSERT INTO RV3_CarControlStepTable VALUES(1103, 3, 1104, 1105, 4, 600, 15002, 8, 0.0, 0.0, 0.2, 0.2, 0.5, 1.0, 12);
INSERT INTO RV3_CarControlStepTable VALUES(1104, 4, 1105, 1105, 0, 4000, 0, 0, 0.0, 0.0, 0.6, 0.75, 3.0, 6.0, 12);
INSERT INTO RV3_CarControlStepTable VALUES(1104, 4, 1105, 1105, 1, 800, 12002, 9, 0.0, 0.0, 0.1, 0.1, 0.25, 0.5, 12);
INSERT INTO RV3_CarControlStepTable VALUES(1104, 4, 1105, 1105, 2, 800, 11002, 9, 0.0, 0.0, 0.1, 0.1, 0.25, 0.5, 12);
INSERT INTO RV3_CarControlStepTable VALUES(1104, 4, 1105, 1105, 3, 800, 13002, 9, 0.0, 0.0, 0.1, 0.1, 0.25, 0.5, 12);
INSERT INTO RV3_CarControlStepTable VALUES(1104, 4, 1105, 1105, 4, 800, 15002, 10, 0.0, 0.0, 0.2, 0.2, 0.5, 1.0, 12);
INSERT INTO RV3_CarControlStepTable VALUES(1105, 5, 0, 0, 0, 5000, 0, 0, 0.0, 0.0, 0.8, 1.0, 4.0, 8.0, 12);
INSERT INTO RV3_CarControlStepTable VALUES(1105, 5, 0, 0, 1, 1000, 12002, 11, 0.0, 0.0, 0.1, 0.1, 0.25, 0.5, 12);
INSERT INTO RV3_CarControlStepTable VALUES(1105, 5, 0, 0, 2, 1000, 11002, 11, 0.0, 0.0, 0.1, 0.1, 0.25, 0.5, 12);
INSERT INTO RV3_CarControlStepTable VALUES(1105, 5, 0, 0, 3, 1000, 13002, 11, 0.0, 0.0, 0.1, 0.1, 0.25, 0.5, 12);
INSERT INTO RV3_CarControlStepTable VALUES(1105, 5, 0, 0, 4, 1000, 15002, 12, 0.0, 0.0, 0.2, 0.2, 0.5, 1.0, 12);
INSERT INTO RV3_CarControlStepTable VALUES(2101, 1, 2102, 2103, 0, 1000, 0, 0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 21);
INSERT INTO RV3_CarControlStepTable VALUES(2101, 1, 2102, 2103, 1, 200, 12001, 3, 0.0, 0.0, 0.1, 0.1, 0.25, 0.5, 21);
INSERT INTO RV3_CarControlStepTable VALUES(2101, 1, 2102, 2103, 2, 200, 11001, 3, 0.0, 0.0, 0.1, 0.1, 0.25, 0.5, 21);
INSERT INTO RV3_CarControlStepTable VALUES(2101, 1, 2102, 2103, 3, 200, 13001, 3, 0.0, 0.0, 0.1, 0.1, 0.25, 0.5, 21);
INSERT INTO RV3_CarControlStepTable VALUES(2101, 1, 2102, 2103, 4, 200, 15001, 4, 0.0, 0.0, 0.2, 0.2, 0.5, 1.0, 21);
INSERT INTO RV3_CarControlStepTable VALUES(2102, 2, 2103, 2104, 0, 2000, 0, 0, 0.0, 0.0, 0.2, 0.25, 1.0, 2.0, 21);
INSERT INTO RV3_CarControlStepTable VALUES(2102, 2, 2103, 2104, 1, 400, 12001, 5, 0.0, 0.0, 0.1, 0.1, 0.25, 0.5, 21);
INSERT INTO RV3_CarControlStepTable VALUES(2102, 2, 2103, 2104, 2, 400, 11001, 5, 0.0, 0.0, 0.1, 0.1, 0.25, 0.5, 21);
INSERT INTO RV3_CarControlStepTable VALUES(2102, 2, 2103, 2104, 3, 400, 13001, 5, 0.0, 0.0, 0.1, 0.1, 0.25, 0.5, 21);
INSERT INTO RV3_CarControlStepTable VALUES(2102, 2, 2103, 2104, 4, 400, 15001, 6, 0.0, 0.0, 0.2, 0.2, 0.5, 1.0, 21);
INSERT INTO RV3_CarControlStepTable VALUES(2103, 3, 2104, 2105, 0, 3000, 0, 0, 0.0, 0.0, 0.4, 0.5, 2.0, 4.0, 22);
INSERT INTO RV3_CarControlStepTable VALUES(2103, 3, 2104, 2105, 1, 600, 12002, 7, 0.0, 0.0, 0.1, 0.1, 0.25, 0.5, 22);
INSERT INTO RV3_CarControlStepTable VALUES(2103, 3, 2104, 2105, 2, 600, 11002, 7, 0.0, 0.0, 0.1, 0.1, 0.25, 0.5, 22);
INSERT INTO RV3_CarControlStepTable VALUES(2103, 3, 2104, 2105, 3, 600, 13002, 7, 0.0, 0.0, 0.1, 0.1, 0.25, 0.5, 22);
INSERT INTO RV3_CarControlStepTable VALUES(2103, 3, 2104, 2105, 4, 600, 15002, 8, 0.0, 0.0, 0.2, 0.2, 0.5, 1.0, 22);
INSERT INTO RV3_CarControlStepTable VALUES(2104, 4, 2105, 2105, 0, 4000, 0, 0, 0.0, 0.0, 0.6, 0.75, 3.0, 6.0, 22);
INSERT INTO RV3_CarControlStepTable VALUES(2104, 4, 2105, 2105, 1, 800, 12002, 9, 0.0, 0.0, 0.1, 0.1, 0.25, 0.5, 22);
INSERT INTO RV3_CarControlStepTable VALUES(2104, 4, 2105, 2105, 2, 800, 11002, 9, 0.0, 0.0, 0.1, 0.1, 0.25, 0.5, 22);
INSERT INTO RV3_CarControlStepTable VALUES(2104, 4, 2105, 2105, 3, 800, 13002, 9, 0.0, 0.0, 0.1, 0.1, 0.25, 0.5, 22);
INSERT INTO RV3_CarControlStepTable VALUES(2104, 4, 2105, 2105, 4, 800, 15002, 10, 0.0, 0.0, 0.2, 0.2, 0.5, 1.0, 22);
INSERT INTO RV3_CarControlStepTable VALUES(2105, 5, 0, 0, 0, 5000, 0, 0, 0.0, 0.0, 0.8, 1.0, 4.0, 8.0, 22);
INSERT INTO RV3_CarControlStepTable VALUES(2105, 5, 0, 0, 1, 1000, 12002, 11, 0.0, 0.0, 0.1, 0.1, 0.25, 0.5, 22);
INSERT INTO RV3_CarControlStepTable VALUES(2105, 5, 0, 0, 2, 1000, 11002, 11, 0.0, 0.0, 0.1, 0.1, 0.25, 0.5, 22);
INSERT INTO RV3_CarControlStepTable VALUES(2105, 5, 0, 0, 3, 1000, 13002, 11, 0.0, 0.0, 0.1, 0.1, 0.25, 0.5, 22);
INSERT INTO RV3_CarControlStepTable VALUES(2105, 5, 0, 0, 4, 1000, 15002, 12, 0.0, 0.0, 0.2, 0.2, 0.5, 1.0, 22);
INSERT INTO RV3_CarControlStepTable VALUES(3101, 1, 3102, 3103, 0, 1000, 0, 0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 31);
INSERT INTO RV3_CarControlStepTable VALUES(3101, 1, 3102, 3103, 1, 200, 12001, 3, 0.0, 0.0, 0.1, 0.1, 0.25, 0.5, 31);
INSERT INTO RV3_CarControlStepTable VALUES(3101, 1, 3102, 3103, 2, 200, 11001, 3, 0.0, 0.0, 0.1, 0.1, 0.25, 0.5, 31);
INSERT INTO RV3_CarControlStepTable VALUES(3101, 1, 3102, 3103, 3, 200, 13001, 3, 0.0, 0.0, 0.1, 0.1, 0.25, 0.5, 31);
INSERT INTO RV3_CarControlStepTable VALUES(3101, 1, 3102, 3103, 4, 200, 15001, 4, 0.0, 0.0, 0.2, 0.2, 0.5, 1.0, 31);
INSERT INTO RV3_CarControlStepTable VALUES(3102, 2, 3103, 3104, 0, 2000, 0, 0, 0.0, 0.0, 0.2, 0.25, 1.0, 2.0, 31);
INSERT INTO RV3_CarControlStepTable VALUES(3102, 2, 3103, 3104, 1, 400, 12001, 5, 0.0, 0.0, 0.1, 0.1, 0.25, 0.5, 31);
INSERT INTO RV3_CarControlStepTable VALUES(3102, 2, 3103, 3104, 2, 400, 11001, 5, 0.0, 0.0, 0.1, 0.1, 0.25, 0.5, 31);
INSERT INTO RV3_CarControlStepTable VALUES(3102, 2, 3103, 3104, 3, 400, 13001, 5, 0.0, 0.0, 0.1, 0.1, 0.25, 0.5, 31);
INSERT INTO RV3_CarControlStepTable VALUES(3102, 2, 3103, 3104, 4, 400, 15001, 6, 0.0, 0.0, 0.2, 0.2, 0.5, 1.0, 31);
INSERT INTO RV3_CarControlStepTable VALUES(3103, 3, 3104, 3105, 0, 3000, 0, 0, 0.0, 0.0, 0.4, 0.5, 2.0, 4.0, 32);
INSERT INTO RV3_CarControlStepTable VALUES(3103, 3, 3104, 3105, 1, 600, 12002, 7, 0.0, 0.0, 0.1, 0.1, 0.25, 0.5, 32);
INSERT INTO RV3_CarControlStepTable VALUES(3103, 3, 3104, 3105, 2, 600, 11002, 7, 0.0, 0.0, 0.1, 0.1, 0.25, 0.5, 32);
INSERT INTO RV3_CarControlStepTable VALUES(3103, 3, 3104, 3105, 3, 600, 13002, 7, 0.0, 0.0, 0.1, 0.1, 0.25, 0.5, 32);
INSERT INTO RV3_CarControlStepTable VALUES(3103, 3, 3104, 3105, 4, 600, 15002, 8, 0.0, 0.0, 0.2, 0.2, 0.5, 1.0, 32);
INSERT INTO RV3_CarControlStepTable VALUES(3104, 4, 3105, 3105, 0, 4000, 0, 0, 0.0, 0.0, 0.6, 0.75, 3.0, 6.0, 32);
INSERT INTO RV3_CarControlStepTable VALUES(3104, 4, 3105, 3105, 1, 800, 12002, 9, 0.0, 0.0, 0.1, 0.1, 0.25, 0.5, 32);
INSERT INTO RV3_CarControlStepTable VALUES(3104, 4, 3105, 3105, 2, 800, 11002, 9, 0.0, 0.0, 0.1, 0.1, 0.25, 0.5, 32);
INSERT INTO RV3_CarControlStepTable VALUES(3104, 4, 3105, 3105, 3, 800, 13002, 9, 0.0, 0.0, 0.1, 0.1, 0.25, 0.5, 32);
INSERT INTO RV3_CarControlStepTable VALUES(3104, 4, 3105, 3105, 4, 800, 15002, 10, 0.0, 0.0, 0.2, 0.2, 0.5, 1.0, 32);
INSERT INTO RV3_CarControlStepTable VALUES(3105, 5, 0, 0, 0, 5000, 0, 0, 0.0, 0.0, 0.8, 1.0, 4.0, 8.0, 32);
INSERT INTO RV3_CarControlStepTable VALUES(3105, 5, 0, 0, 1, 1000, 12002, 11, 0.0, 0.0, 0.1, 0.1, 0.25, 0.5, 32);
INSERT INTO RV3_CarControlStepTable VALUES(3105, 5, 0, 0, 2, 1000, 11002, 11, 0.0, 0.0, 0.1, 0.1, 0.25, 0.5, 32);
INSERT INTO RV3_CarControlStepTable VALUES(3105, 5, 0, 0, 3, 1000, 13002, 11, 0.0, 0.0, 0.1, 0.1, 0.25, 0.5, 32);
INSERT INTO RV3_CarControlStepTable VALUES(3105, 5, 0, 0, 4, 1000, 15002, 12, 0.0, 0.0, 0.2, 0.2, 0.5, 1.0, 32);

-- RV3_CarTireStepTable: tire steps, same layout
INSERT INTO RV3_CarTireStepTable VALUES(1101, 1, 1102, 1103, 0, 1000, 0, 0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 'Tire_Onroad_01');
INSERT INTO RV3_CarTireStepTable VALUES(1101, 1, 1102, 1103, 1, 200, 13001, 3, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 250.0, 0.0, 0.1, 0.25, 0.25, 0.5, 'Tire_Onroad_01');
INSERT INTO RV3_CarTireStepTable VALUES(1101, 1, 1102, 1103, 2, 200, 12001, 3, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 250.0, 0.0, 0.1, 0.25, 0.25, 0.5, 'Tire_Onroad_01');
INSERT INTO RV3_CarTireStepTable VALUES(1101, 1, 1102, 1103, 3, 200, 11001, 3, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 250.0, 0.0, 0.1, 0.25, 0.25, 0.5, 'Tire_Onroad_01');
INSERT INTO RV3_CarTireStepTable VALUES(1101, 1, 1102, 1103, 4, 200, 14001, 4, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 500.0, 0.0, 0.2, 0.5, 0.5, 1.0, 'Tire_Onroad_01');
INSERT INTO RV3_CarTireStepTable VALUES(1102, 2, 1103, 1104, 0, 2000, 0, 0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 500.0, 0.0, 0.25, 0.5, 0.5, 2.0, 'Tire_Onroad_01');
INSERT INTO RV3_CarTireStepTable VALUES(1102, 2, 1103, 1104, 1, 400, 13001, 5, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 250.0, 0.0, 0.1, 0.25, 0.25, 0.5, 'Tire_Onroad_01');
INSERT INTO RV3_CarTireStepTable VALUES(1102, 2, 1103, 1104, 2, 400, 12001, 5, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 250.0, 0.0, 0.1, 0.25, 0.25, 0.5, 'Tire_Onroad_01');
INSERT INTO RV3_CarTireStepTable VALUES(1102, 2, 1103, 1104, 3, 400, 11001, 5, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 250.0, 0.0, 0.1, 0.25, 0.25, 0.5, 'Tire_Onroad_01');
INSERT INTO RV3_CarTireStepTable VALUES(1102, 2, 1103, 1104, 4, 400, 14001, 6, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 500.0, 0.0, 0.2, 0.5, 0.5, 1.0, 'Tire_Onroad_01');
INSERT INTO RV3_CarTireStepTable VALUES(1103, 3, 1104, 1105, 0, 3000, 0, 0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 1000.0, 0.0, 0.5, 1.0, 1.0, 4.0, 'Tire_Onroad_02');
INSERT INTO RV3_CarTireStepTable VALUES(1103, 3, 1104, 1105, 1, 600, 13002, 7, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 250.0, 0.0, 0.1, 0.25, 0.25, 0.5, 'Tire_Onroad_02');
INSERT INTO RV3_CarTireStepTable VALUES(1103, 3, 1104, 1105, 2, 600, 12002, 7, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 250.0, 0.0, 0.1, 0.25, 0.25, 0.5, 'Tire_Onroad_02');
INSERT INTO RV3_CarTireStepTable VALUES(1103, 3, 1104, 1105, 3, 600, 11002, 7, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 250.0, 0.0, 0.1, 0.25, 0.25, 0.5, 'Tire_Onroad_02');
INSERT INTO RV3_CarTireStepTable VALUES(1103, 3, 1104, 1105, 4, 600, 14002, 8, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 500.0, 0.0, 0.2, 0.5, 0.5, 1.0, 'Tire_Onroad_02');
INSERT INTO RV3_CarTireStepTable VALUES(1104, 4, 1105, 1105, 0, 4000, 0, 0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 1500.0, 0.0, 0.75, 1.5, 1.5, 6.0, 'Tire_Onroad_02');
INSERT INTO RV3_CarTireStepTable VALUES(1104, 4, 1105, 1105, 1, 800, 13002, 9, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 250.0, 0.0, 0.1, 0.25, 0.25, 0.5, 'Tire_Onroad_02');
INSERT INTO RV3_CarTireStepTable VALUES(1104, 4, 1105, 1105, 2, 800, 12002, 9, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 250.0, 0.0, 0.1, 0.25, 0.25, 0.5, 'Tire_Onroad_02');
INSERT INTO RV3_CarTireStepTable VALUES(1104, 4, 1105, 1105, 3, 800, 11002, 9, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 250.0, 0.0, 0.1, 0.25, 0.25, 0.5, 'Tire_Onroad_02');
INSERT INTO RV3_CarTireStepTable VALUES(1104, 4, 1105, 1105, 4, 800, 14002, 10, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 500.0, 0.0, 0.2, 0.5, 0.5, 1.0, 'Tire_Onroad_02');
INSERT INTO RV3_CarTireStepTable VALUES(1105, 5, 0, 0, 0, 5000, 0, 0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 2000.0, 0.0, 1.0, 2.0, 2.0, 8.0, 'Tire_Onroad_02');
INSERT INTO RV3_CarTireStepTable VALUES(1105, 5, 0, 0, 1, 1000, 13002, 11, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 250.0, 0.0, 0.1, 0.25, 0.25, 0.5, 'Tire_Onroad_02');
INSERT INTO RV3_CarTireStepTable VALUES(1105, 5, 0, 0, 2, 1000, 12002, 11, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 250.0, 0.0, 0.1, 0.25, 0.25, 0.5, 'Tire_Onroad_02');
INSERT INTO RV3_CarTireStepTable VALUES(1105, 5, 0, 0, 3, 1000, 11002, 11, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 250.0, 0.0, 0.1, 0.25, 0.25, 0.5, 'Tire_Onroad_02');
INSERT INTO RV3_CarTireStepTable VALUES(1105, 5, 0, 0, 4, 1000, 14002, 12, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 500.0, 0.0, 0.2, 0.5, 0.5, 1.0, 'Tire_Onroad_02');
INSERT INTO RV3_CarTireStepTable VALUES(2101, 1, 2102, 2103, 0, 1000, 0, 0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 'Tire_Buggy_01');
INSERT INTO RV3_CarTireStepTable VALUES(2101, 1, 2102, 2103, 1, 200, 13001, 3, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 250.0, 0.0, 0.1, 0.25, 0.25, 0.5, 'Tire_Buggy_01');
INSERT INTO RV3_CarTireStepTable VALUES(2101, 1, 2102, 2103, 2, 200, 12001, 3, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 250.0, 0.0, 0.1, 0.25, 0.25, 0.5, 'Tire_Buggy_01');
INSERT INTO RV3_CarTireStepTable VALUES(2101, 1, 2102, 2103, 3, 200, 11001, 3, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 250.0, 0.0, 0.1, 0.25, 0.25, 0.5, 'Tire_Buggy_01');
INSERT INTO RV3_CarTireStepTable VALUES(2101, 1, 2102, 2103, 4, 200, 14001, 4, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 500.0, 0.0, 0.2, 0.5, 0.5, 1.0, 'Tire_Buggy_01');
INSERT INTO RV3_CarTireStepTable VALUES(2102, 2, 2103, 2104, 0, 2000, 0, 0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 500.0, 0.0, 0.25, 0.5, 0.5, 2.0, 'Tire_Buggy_01');
INSERT INTO RV3_CarTireStepTable VALUES(2102, 2, 2103, 2104, 1, 400, 13001, 5, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 250.0, 0.0, 0.1, 0.25, 0.25, 0.5, 'Tire_Buggy_01');
INSERT INTO RV3_CarTireStepTable VALUES(2102, 2, 2103, 2104, 2, 400, 12001, 5, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 250.0, 0.0, 0.1, 0.25, 0.25, 0.5, 'Tire_Buggy_01');
INSERT INTO RV3_CarTireStepTable VALUES(2102, 2, 2103, 2104, 3, 400, 11001, 5, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 250.0, 0.0, 0.1, 0.25, 0.25, 0.5, 'Tire_Buggy_01');
INSERT INTO RV3_CarTireStepTable VALUES(2102, 2, 2103, 2104, 4, 400, 14001, 6, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 500.0, 0.0, 0.2, 0.5, 0.5, 1.0, 'Tire_Buggy_01');
INSERT INTO RV3_CarTireStepTable VALUES(2103, 3, 2104, 2105, 0, 3000, 0, 0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 1000.0, 0.0, 0.5, 1.0, 1.0, 4.0, 'Tire_Buggy_02');
INSERT INTO RV3_CarTireStepTable VALUES(2103, 3, 2104, 2105, 1, 600, 13002, 7, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 250.0, 0.0, 0.1, 0.25, 0.25, 0.5, 'Tire_Buggy_02');
INSERT INTO RV3_CarTireStepTable VALUES(2103, 3, 2104, 2105, 2, 600, 12002, 7, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 250.0, 0.0, 0.1, 0.25, 0.25, 0.5, 'Tire_Buggy_02');
INSERT INTO RV3_CarTireStepTable VALUES(2103, 3, 2104, 2105, 3, 600, 11002, 7, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 250.0, 0.0, 0.1, 0.25, 0.25, 0.5, 'Tire_Buggy_02');
INSERT INTO RV3_CarTireStepTable VALUES(2103, 3, 2104, 2105, 4, 600, 14002, 8, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 500.0, 0.0, 0.2, 0.5, 0.5, 1.0, 'Tire_Buggy_02');
INSERT INTO RV3_CarTireStepTable VALUES(2104, 4, 2105, 2105, 0, 4000, 0, 0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 1500.0, 0.0, 0.75, 1.5, 1.5, 6.0, 'Tire_Buggy_02');
INSERT INTO RV3_CarTireStepTable VALUES(2104, 4, 2105, 2105, 1, 800, 13002, 9, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 250.0, 0.0, 0.1, 0.25, 0.25, 0.5, 'Tire_Buggy_02');
INSERT INTO RV3_CarTireStepTable VALUES(2104, 4, 2105, 2105, 2, 800, 12002, 9, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 250.0, 0.0, 0.1, 0.25, 0.25, 0.5, 'Tire_Buggy_02');
INSERT INTO RV3_CarTireStepTable VALUES(2104, 4, 2105, 2105, 3, 800, 11002, 9, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 250.0, 0.0, 0.1, 0.25, 0.25, 0.5, 'Tire_Buggy_02');
INSERT INTO RV3_CarTireStepTable VALUES(2104, 4, 2105, 2105, 4, 800, 14002, 10, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 500.0, 0.0, 0.2, 0.5, 0.5, 1.0, 'Tire_Buggy_02');
INSERT INTO RV3_CarTireStepTable VALUES(2105, 5, 0, 0, 0, 5000, 0, 0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 2000.0, 0.0, 1.0, 2.0, 2.0, 8.0, 'Tire_Buggy_02');
INSERT INTO RV3_CarTireStepTable VALUES(2105, 5, 0, 0, 1, 1000, 13002, 11, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 250.0, 0.0, 0.1, 0.25, 0.25, 0.5, 'Tire_Buggy_02');
INSERT INTO RV3_CarTireStepTable VALUES(2105, 5, 0, 0, 2, 1000, 12002, 11, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 250.0, 0.0, 0.1, 0.25, 0.25, 0.5, 'Tire_Buggy_02');
INSERT INTO RV3_CarTireStepTable VALUES(2105, 5, 0, 0, 3, 1000, 11002, 11, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 250.0, 0.0, 0.1, 0.25, 0.25, 0.5, 'Tire_Buggy_02');
INSERT INTO RV3_CarTireStepTable VALUES(2105, 5, 0, 0, 4, 1000, 14002, 12, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 500.0, 0.0, 0.2, 0.5, 0.5, 1.0, 'Tire_Buggy_02');
INSERT INTO RV3_CarTireStepTable VALUES(3101, 1, 3102, 3103, 0, 1000, 0, 0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 'Tire_Monster_01');
INSERT INTO RV3_CarTireStepTable VALUES(3101, 1, 3102, 3103, 1, 200, 13001, 3, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 250.0, 0.0, 0.1, 0.25, 0.25, 0.5, 'Tire_Monster_01');
INSERT INTO RV3_CarTireStepTable VALUES(3101, 1, 3102, 3103, 2, 200, 12001, 3, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 250.0, 0.0, 0.1, 0.25, 0.25, 0.5, 'Tire_Monster_01');
INSERT INTO RV3_CarTireStepTable VALUES(3101, 1, 3102, 3103, 3, 200, 11001, 3, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 250.0, 0.0, 0.1, 0.25, 0.25, 0.5, 'Tire_Monster_01');
INSERT INTO RV3_CarTireStepTable VALUES(3101, 1, 3102, 3103, 4, 200, 14001, 4, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 500.0, 0.0, 0.2, 0.5, 0.5, 1.0, 'Tire_Monster_01');
INSERT INTO RV3_CarTireStepTable VALUES(3102, 2, 3103, 3104, 0, 2000, 0, 0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 500.0, 0.0, 0.25, 0.5, 0.5, 2.0, 'Tire_Monster_01');
INSERT INTO RV3_CarTireStepTable VALUES(3102, 2, 3103, 3104, 1, 400, 13001, 5, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 250.0, 0.0, 0.1, 0.25, 0.25, 0.5, 'Tire_Monster_01');
INSERT INTO RV3_CarTireStepTable VALUES(3102, 2, 3103, 3104, 2, 400, 12001, 5, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 250.0, 0.0, 0.1, 0.25, 0.25, 0.5, 'Tire_Monster_01');
INSERT INTO RV3_CarTireStepTable VALUES(3102, 2, 3103, 3104, 3, 400, 11001, 5, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 250.0, 0.0, 0.1, 0.25, 0.25, 0.5, 'Tire_Monster_01');
INSERT INTO RV3_CarTireStepTable VALUES(3102, 2, 3103, 3104, 4, 400, 14001, 6, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 500.0, 0.0, 0.2, 0.5, 0.5, 1.0, 'Tire_Monster_01');
INSERT INTO RV3_CarTireStepTable VALUES(3103, 3, 3104, 3105, 0, 3000, 0, 0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 1000.0, 0.0, 0.5, 1.0, 1.0, 4.0, 'Tire_Monster_02');
INSERT INTO RV3_CarTireStepTable VALUES(3103, 3, 3104, 3105, 1, 600, 13002, 7, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 250.0, 0.0, 0.1, 0.25, 0.25, 0.5, 'Tire_Monster_02');
INSERT INTO RV3_CarTireStepTable VALUES(3103, 3, 3104, 3105, 2, 600, 12002, 7, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 250.0, 0.0, 0.1, 0.25, 0.25, 0.5, 'Tire_Monster_02');
INSERT INTO RV3_CarTireStepTable VALUES(3103, 3, 3104, 3105, 3, 600, 11002, 7, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 250.0, 0.0, 0.1, 0.25, 0.25, 0.5, 'Tire_Monster_02');
INSERT INTO RV3_CarTireStepTable VALUES(3103, 3, 3104, 3105, 4, 600, 14002, 8, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 500.0, 0.0, 0.2, 0.5, 0.5, 1.0, 'Tire_Monster_02');
INSERT INTO RV3_CarTireStepTable VALUES(3104, 4, 3105, 3105, 0, 4000, 0, 0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 1500.0, 0.0, 0.75, 1.5, 1.5, 6.0, 'Tire_Monster_02');
INSERT INTO RV3_CarTireStepTable VALUES(3104, 4, 3105, 3105, 1, 800, 13002, 9, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 250.0, 0.0, 0.1, 0.25, 0.25, 0.5, 'Tire_Monster_02');
INSERT INTO RV3_CarTireStepTable VALUES(3104, 4, 3105, 3105, 2, 800, 12002, 9, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 250.0, 0.0, 0.1, 0.25, 0.25, 0.5, 'Tire_Monster_02');
INSERT INTO RV3_CarTireStepTable VALUES(3104, 4, 3105, 3105, 3, 800, 11002, 9, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 250.0, 0.0, 0.1, 0.25, 0.25, 0.5, 'Tire_Monster_02');
INSERT INTO RV3_CarTireStepTable VALUES(3104, 4, 3105, 3105, 4, 800, 14002, 10, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 500.0, 0.0, 0.2, 0.5, 0.5, 1.0, 'Tire_Monster_02');
INSERT INTO RV3_CarTireStepTable VALUES(3105, 5, 0, 0, 0, 5000, 0, 0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 2000.0, 0.0, 1.0, 2.0, 2.0, 8.0, 'Tire_Monster_02');
INSERT INTO RV3_CarTireStepTable VALUES(3105, 5, 0, 0, 1, 1000, 13002, 11, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 250.0, 0.0, 0.1, 0.25, 0.25, 0.5, 'Tire_Monster_02');
INSERT INTO RV3_CarTireStepTable VALUES(3105, 5, 0, 0, 2, 1000, 12002, 11, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 250.0, 0.0, 0.1, 0.25, 0.25, 0.5, 'Tire_Monster_02');
INSERT INTO RV3_CarTireStepTable VALUES(3105, 5, 0, 0, 3, 1000, 11002, 11, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 250.0, 0.0, 0.1, 0.25, 0.25, 0.5, 'Tire_Monster_02');
INSERT INTO RV3_CarTireStepTable VALUES(3105, 5, 0, 0, 4, 1000, 14002, 12, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 500.0, 0.0, 0.2, 0.5, 0.5, 1.0, 'Tire_Monster_02');

-- RV3_CarUpgradeTable: class-up chain per car (id = joint UpgradeLV, +1 per class); multipliers; CarUpgradeValue = pieces for the next class
INSERT INTO RV3_CarUpgradeTable VALUES(1001, 1, 1002, 100.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 15.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 'Frame_Onroad_01', 20, 1, 5000);
INSERT INTO RV3_CarUpgradeTable VALUES(1002, 2, 1003, 110.0, 1.05, 1.05, 1.0, 1.05, 1.0, 1.0, 15.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.05, 1.05, 1.1, 1.1, 1.1, 1.1, 1.1, 'Frame_Onroad_02', 40, 1, 10000);
INSERT INTO RV3_CarUpgradeTable VALUES(1003, 3, 0, 120.0, 1.1, 1.1, 1.0, 1.1, 1.0, 1.0, 15.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.1, 1.1, 1.2, 1.2, 1.2, 1.2, 1.2, 'Frame_Onroad_03', 0, 0, 0);
INSERT INTO RV3_CarUpgradeTable VALUES(2001, 1, 2002, 100.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 15.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 'Frame_Buggy_01', 40, 1, 10000);
INSERT INTO RV3_CarUpgradeTable VALUES(2002, 2, 2003, 110.0, 1.05, 1.05, 1.0, 1.05, 1.0, 1.0, 15.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.05, 1.05, 1.1, 1.1, 1.1, 1.1, 1.1, 'Frame_Buggy_02', 80, 1, 20000);
INSERT INTO RV3_CarUpgradeTable VALUES(2003, 3, 0, 120.0, 1.1, 1.1, 1.0, 1.1, 1.0, 1.0, 15.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.1, 1.1, 1.2, 1.2, 1.2, 1.2, 1.2, 'Frame_Buggy_03', 0, 0, 0);
INSERT INTO RV3_CarUpgradeTable VALUES(3001, 1, 3002, 100.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 15.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 'Frame_Monster_01', 60, 1, 15000);
INSERT INTO RV3_CarUpgradeTable VALUES(3002, 2, 3003, 110.0, 1.05, 1.05, 1.0, 1.05, 1.0, 1.0, 15.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.05, 1.05, 1.1, 1.1, 1.1, 1.1, 1.1, 'Frame_Monster_02', 120, 1, 30000);
INSERT INTO RV3_CarUpgradeTable VALUES(3003, 3, 0, 120.0, 1.1, 1.1, 1.0, 1.1, 1.0, 1.0, 15.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.1, 1.1, 1.2, 1.2, 1.2, 1.2, 1.2, 'Frame_Monster_03', 0, 0, 0);

-- RV3_CarBodyPaintTable: paint slots of a decal: indexes into RV3_CarBodyDefaultPaintTable (-1 none)
INSERT INTO RV3_CarBodyPaintTable VALUES(1, 0, 1, -1, -1);
INSERT INTO RV3_CarBodyPaintTable VALUES(2, 2, 3, 4, -1);
INSERT INTO RV3_CarBodyPaintTable VALUES(3, 5, 6, 7, 0);

-- RV3_CarBodyDefaultPaintTable: palette; read as an array, so ids are 0..n-1 (ARGB hex)
INSERT INTO RV3_CarBodyDefaultPaintTable VALUES(0, 'FFE02020');
INSERT INTO RV3_CarBodyDefaultPaintTable VALUES(1, 'FFFFFFFF');
INSERT INTO RV3_CarBodyDefaultPaintTable VALUES(2, 'FF2060E0');
INSERT INTO RV3_CarBodyDefaultPaintTable VALUES(3, 'FFFFD020');
INSERT INTO RV3_CarBodyDefaultPaintTable VALUES(4, 'FF202020');
INSERT INTO RV3_CarBodyDefaultPaintTable VALUES(5, 'FF20B040');
INSERT INTO RV3_CarBodyDefaultPaintTable VALUES(6, 'FFFF8000');
INSERT INTO RV3_CarBodyDefaultPaintTable VALUES(7, 'FF8030C0');

-- RV3_CarControlPaintTable: control meshes/colours by CONPrefabID (x1 steps 1-2, x2 steps 3-5)
INSERT INTO RV3_CarControlPaintTable VALUES(11, 'CON_Onroad_01', 1, 'FF463CAA', 'FF463CAA', 'FF463CAA', 'FF463CAA', 'FF463CAA', 'FF463CAA', 'FF463CAA', 'FF463CAA', 'FF463CAA', 'FF463CAA');
INSERT INTO RV3_CarControlPaintTable VALUES(12, 'CON_Onroad_02', 1, 'FF643C8C', 'FF643C8C', 'FF643C8C', 'FF643C8C', 'FF643C8C', 'FF643C8C', 'FF643C8C', 'FF643C8C', 'FF643C8C', 'FF643C8C');
INSERT INTO RV3_CarControlPaintTable VALUES(21, 'CON_Buggy_01', 1, 'FF6E3CAA', 'FF6E3CAA', 'FF6E3CAA', 'FF6E3CAA', 'FF6E3CAA', 'FF6E3CAA', 'FF6E3CAA', 'FF6E3CAA', 'FF6E3CAA', 'FF6E3CAA');
INSERT INTO RV3_CarControlPaintTable VALUES(22, 'CON_Buggy_02', 1, 'FF8C3C8C', 'FF8C3C8C', 'FF8C3C8C', 'FF8C3C8C', 'FF8C3C8C', 'FF8C3C8C', 'FF8C3C8C', 'FF8C3C8C', 'FF8C3C8C', 'FF8C3C8C');
INSERT INTO RV3_CarControlPaintTable VALUES(31, 'CON_Monster_01', 1, 'FF963CAA', 'FF963CAA', 'FF963CAA', 'FF963CAA', 'FF963CAA', 'FF963CAA', 'FF963CAA', 'FF963CAA', 'FF963CAA', 'FF963CAA');
INSERT INTO RV3_CarControlPaintTable VALUES(32, 'CON_Monster_02', 1, 'FFB43C8C', 'FFB43C8C', 'FFB43C8C', 'FFB43C8C', 'FFB43C8C', 'FFB43C8C', 'FFB43C8C', 'FFB43C8C', 'FFB43C8C', 'FFB43C8C');

-- RV3_CarOperationPaintTable: operation meshes/colours by OPPrefabID
INSERT INTO RV3_CarOperationPaintTable VALUES(11, 'OP_Onroad_01', 1, 'FF463CAA', 'FF463CAA', 'FF463CAA', 'FF463CAA', 'FF463CAA', 'FF463CAA', 'FF463CAA', 'FF463CAA', 'FF463CAA', 'FF463CAA');
INSERT INTO RV3_CarOperationPaintTable VALUES(12, 'OP_Onroad_02', 1, 'FF643C8C', 'FF643C8C', 'FF643C8C', 'FF643C8C', 'FF643C8C', 'FF643C8C', 'FF643C8C', 'FF643C8C', 'FF643C8C', 'FF643C8C');
INSERT INTO RV3_CarOperationPaintTable VALUES(21, 'OP_Buggy_01', 1, 'FF6E3CAA', 'FF6E3CAA', 'FF6E3CAA', 'FF6E3CAA', 'FF6E3CAA', 'FF6E3CAA', 'FF6E3CAA', 'FF6E3CAA', 'FF6E3CAA', 'FF6E3CAA');
INSERT INTO RV3_CarOperationPaintTable VALUES(22, 'OP_Buggy_02', 1, 'FF8C3C8C', 'FF8C3C8C', 'FF8C3C8C', 'FF8C3C8C', 'FF8C3C8C', 'FF8C3C8C', 'FF8C3C8C', 'FF8C3C8C', 'FF8C3C8C', 'FF8C3C8C');
INSERT INTO RV3_CarOperationPaintTable VALUES(31, 'OP_Monster_01', 1, 'FF963CAA', 'FF963CAA', 'FF963CAA', 'FF963CAA', 'FF963CAA', 'FF963CAA', 'FF963CAA', 'FF963CAA', 'FF963CAA', 'FF963CAA');
INSERT INTO RV3_CarOperationPaintTable VALUES(32, 'OP_Monster_02', 1, 'FFB43C8C', 'FFB43C8C', 'FFB43C8C', 'FFB43C8C', 'FFB43C8C', 'FFB43C8C', 'FFB43C8C', 'FFB43C8C', 'FFB43C8C', 'FFB43C8C');

-- RV3_CarDecalGroupTable: decal group per body: Prefab = car body prefab Car/Body/<Prefab>, Index1..3 = decals
INSERT INTO RV3_CarDecalGroupTable VALUES(1001, 'Car_Onroad_01', 3, 1011, 1012, 1013, 0, 0);
INSERT INTO RV3_CarDecalGroupTable VALUES(2001, 'Car_Buggy_01', 3, 2011, 2012, 2013, 0, 0);
INSERT INTO RV3_CarDecalGroupTable VALUES(3001, 'Car_Monster_01', 3, 3011, 3012, 3013, 0, 0);

-- RV3_CarDecalTable: decals: Color = RV3_CarBodyPaintTable id; slot 1 free, slot 2 coin, slot 3 gem
INSERT INTO RV3_CarDecalTable VALUES(1011, 'icon_decal_onroad_01', 'Decal_Onroad_01', 1, 0, 0);
INSERT INTO RV3_CarDecalTable VALUES(1012, 'icon_decal_onroad_02', 'Decal_Onroad_02', 2, 1, 3000);
INSERT INTO RV3_CarDecalTable VALUES(1013, 'icon_decal_onroad_03', 'Decal_Onroad_03', 3, 2, 50);
INSERT INTO RV3_CarDecalTable VALUES(2011, 'icon_decal_buggy_01', 'Decal_Buggy_01', 1, 0, 0);
INSERT INTO RV3_CarDecalTable VALUES(2012, 'icon_decal_buggy_02', 'Decal_Buggy_02', 2, 1, 3000);
INSERT INTO RV3_CarDecalTable VALUES(2013, 'icon_decal_buggy_03', 'Decal_Buggy_03', 3, 2, 50);
INSERT INTO RV3_CarDecalTable VALUES(3011, 'icon_decal_monster_01', 'Decal_Monster_01', 1, 0, 0);
INSERT INTO RV3_CarDecalTable VALUES(3012, 'icon_decal_monster_02', 'Decal_Monster_02', 2, 1, 3000);
INSERT INTO RV3_CarDecalTable VALUES(3013, 'icon_decal_monster_03', 'Decal_Monster_03', 3, 2, 50);

-- RV3_ItemTable: materials (1<type>00<grade>: Iron 1, Plastic 2, Gum 3, Carbon 4, Titanium 5) and one piece per car (MaterialType 0, CarConnect = joint id); a Drawing condition (4) names the drawing group (RV3_DrawingTable RandomGroupID/FixRandomGroupID): 1 grade-1 materials, 2 grade-2 materials, 3 pieces
INSERT INTO RV3_ItemTable VALUES(11001, 1, 1111, 1211, 'icon_iron_01', 1, 0, 1, 10101, 5, 0, 4, 1, 0, 0, 10);
INSERT INTO RV3_ItemTable VALUES(11002, 1, 1112, 1212, 'icon_iron_02', 2, 0, 1, 20101, 5, 0, 4, 2, 0, 0, 20);
INSERT INTO RV3_ItemTable VALUES(12001, 2, 1121, 1221, 'icon_plastic_01', 1, 0, 1, 10101, 5, 0, 4, 1, 0, 0, 10);
INSERT INTO RV3_ItemTable VALUES(12002, 2, 1122, 1222, 'icon_plastic_02', 2, 0, 1, 20101, 5, 0, 4, 2, 0, 0, 20);
INSERT INTO RV3_ItemTable VALUES(13001, 3, 1131, 1231, 'icon_rubber_01', 1, 0, 1, 10101, 5, 0, 4, 1, 0, 0, 10);
INSERT INTO RV3_ItemTable VALUES(13002, 3, 1132, 1232, 'icon_rubber_02', 2, 0, 1, 20101, 5, 0, 4, 2, 0, 0, 20);
INSERT INTO RV3_ItemTable VALUES(14001, 4, 1141, 1241, 'icon_carbon_01', 1, 0, 1, 10101, 5, 0, 4, 1, 0, 0, 30);
INSERT INTO RV3_ItemTable VALUES(14002, 4, 1142, 1242, 'icon_carbon_02', 2, 0, 1, 20101, 5, 0, 4, 2, 0, 0, 60);
INSERT INTO RV3_ItemTable VALUES(15001, 5, 1151, 1251, 'icon_titanium_01', 1, 0, 1, 10101, 5, 0, 4, 1, 0, 0, 30);
INSERT INTO RV3_ItemTable VALUES(15002, 5, 1152, 1252, 'icon_titanium_02', 2, 0, 1, 20101, 5, 0, 4, 2, 0, 0, 60);
INSERT INTO RV3_ItemTable VALUES(21001, 0, 1301, 1311, 'icon_piece_onroad', 1, 1001, 1, 10103, 6, 0, 0, 0, 0, 0, 100);
INSERT INTO RV3_ItemTable VALUES(22001, 0, 1302, 1312, 'icon_piece_buggy', 1, 2001, 2, 31001, 5, 0, 4, 3, 0, 0, 200);
INSERT INTO RV3_ItemTable VALUES(23001, 0, 1303, 1313, 'icon_piece_monster', 2, 3001, 1, 20103, 4, 3, 3, 0, 0, 0, 300);

-- RV3_TrackTable: tracks: 1 Onroad (Mart), 2 Offroad (Mountain); minimap <Map>_<Length>, real map bounds for the minimap
INSERT INTO RV3_TrackTable VALUES(1, 'Mart Short', 0, 1, 0, 0, 'track_mart_short', 256.0, 256.0, -150.0, 150.0, 150.0, -150.0);
INSERT INTO RV3_TrackTable VALUES(2, 'Mountain Short', 1, 1, 0, 1, 'track_mountain_short', 256.0, 256.0, -200.0, 200.0, 200.0, -200.0);

-- RV3_AICarGroupTable: AI grids: slot n = (joint, AICarSetting, AIItemSetting); 3 = tutorial race (last slot is the player's)
INSERT INTO RV3_AICarGroupTable VALUES(1, 3, 2001, 202, 1, 3001, 302, 1, 1001, 102, 1, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0);
INSERT INTO RV3_AICarGroupTable VALUES(2, 7, 3001, 103, 2, 1001, 102, 1, 2001, 202, 1, 3001, 302, 1, 1001, 102, 2, 2001, 202, 2, 3001, 302, 1, 0, 0, 0, 0, 0, 0);
INSERT INTO RV3_AICarGroupTable VALUES(3, 4, 1001, 102, 1, 2001, 202, 1, 3001, 302, 1, 1001, 101, 1, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0);

-- RV3_AICarSettingTable: AI driving: 101/201/301 the player's car by body type (CarManager), 102/202/302 AI drivers, 103 boss; item group levels 0..2
INSERT INTO RV3_AICarSettingTable VALUES(101, 'Player Onroad', 17, 1511, 80, 80, 0, 0, 0, 2.0, 8.0, 0.8, 3.0, 3.0);
INSERT INTO RV3_AICarSettingTable VALUES(201, 'Player Buggy', 17, 1521, 80, 80, 0, 0, 0, 2.0, 8.0, 0.8, 3.0, 3.0);
INSERT INTO RV3_AICarSettingTable VALUES(301, 'Player Monster', 17, 1531, 80, 80, 0, 0, 0, 2.0, 8.0, 0.8, 3.0, 3.0);
INSERT INTO RV3_AICarSettingTable VALUES(102, 'AI Onroad', 6, 1512, 60, 50, 0, 0, 0, 2.0, 8.0, 0.8, 3.0, 3.0);
INSERT INTO RV3_AICarSettingTable VALUES(202, 'AI Buggy', 34, 1522, 60, 50, 1, 1, 1, 2.0, 8.0, 0.8, 3.0, 3.0);
INSERT INTO RV3_AICarSettingTable VALUES(302, 'AI Monster', 8, 1532, 50, 60, 1, 1, 1, 2.0, 8.0, 0.8, 3.0, 3.0);
INSERT INTO RV3_AICarSettingTable VALUES(103, 'AI Boss', 43, 1513, 90, 90, 2, 2, 2, 2.0, 8.0, 0.8, 3.0, 3.0);

-- RV3_AIItemUseProbTable: AI item use: cool time (s) and use rates 0..1
INSERT INTO RV3_AIItemUseProbTable VALUES(1, 'Normal', 1.0, 0.5, 0.3, 0.1, 0.5, 0.3, 0.1, 0.3, 0.6, 0.4, 0.2, 0.3, 0.3, 0.3, 0.3, 0.3, 0.3, 0.5, 0.5);
INSERT INTO RV3_AIItemUseProbTable VALUES(2, 'Aggressive', 0.5, 0.9, 0.6, 0.3, 0.9, 0.6, 0.3, 0.6, 0.9, 0.7, 0.4, 0.6, 0.6, 0.6, 0.6, 0.6, 0.6, 0.8, 0.8);

-- RV3_ItemProbTable: item box rolls (ItemBoxZone tableType 2000 + 0..5, by rank/MaxPlayer <= CurrentRankRate); weights in roll order, MaxWeight = their sum
INSERT INTO RV3_ItemProbTable VALUES(2000, 'Rank rate <= 0.125', 1, 0.125, 20, 20, 0, 0, 10, 10, 10, 30, 30, 20, 150);
INSERT INTO RV3_ItemProbTable VALUES(2001, 'Rank rate <= 0.25', 1, 0.25, 25, 20, 0, 5, 15, 10, 15, 20, 20, 20, 150);
INSERT INTO RV3_ItemProbTable VALUES(2002, 'Rank rate <= 0.5', 1, 0.5, 25, 20, 5, 10, 15, 10, 15, 15, 15, 20, 150);
INSERT INTO RV3_ItemProbTable VALUES(2003, 'Rank rate <= 0.75', 1, 0.75, 20, 15, 10, 20, 15, 15, 15, 10, 10, 20, 150);
INSERT INTO RV3_ItemProbTable VALUES(2004, 'Rank rate <= 0.875', 1, 0.875, 15, 15, 15, 25, 15, 15, 15, 5, 5, 25, 150);
INSERT INTO RV3_ItemProbTable VALUES(2005, 'Rank rate <= 1', 1, 1.0, 10, 10, 25, 30, 15, 15, 15, 5, 5, 30, 160);

-- RV3_ItemStatTable: item stats: ID = (int)Revolt3.Race.Item.Base.TYPE, ItemLevel 1..3 (race item level 0..2 + 1)
INSERT INTO RV3_ItemStatTable VALUES(1, 1, 'Firework Lv1', 60.0, 2.0, 30.0, 40.0, 3.0, 5.0, 800.0, 1.0, 1.0);
INSERT INTO RV3_ItemStatTable VALUES(1, 2, 'Firework Lv2', 60.0, 2.0, 30.0, 40.0, 3.0, 6.0, 900.0, 1.2, 1.0);
INSERT INTO RV3_ItemStatTable VALUES(1, 3, 'Firework Lv3', 70.0, 3.0, 30.0, 45.0, 3.0, 7.0, 1000.0, 1.5, 2.0);
INSERT INTO RV3_ItemStatTable VALUES(2, 1, 'WaterBomb Lv1', 60.0, 30.0, 35.0, 3.0, 5.0, 1.5, 0.0, 0.0, 0.0);
INSERT INTO RV3_ItemStatTable VALUES(2, 2, 'WaterBomb Lv2', 60.0, 30.0, 35.0, 3.0, 6.0, 1.8, 0.0, 0.0, 0.0);
INSERT INTO RV3_ItemStatTable VALUES(2, 3, 'WaterBomb Lv3', 70.0, 30.0, 40.0, 3.0, 7.0, 2.0, 0.0, 0.0, 0.0);
INSERT INTO RV3_ItemStatTable VALUES(3, 1, 'Star Lv1', 1.5, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0);
INSERT INTO RV3_ItemStatTable VALUES(3, 2, 'Star Lv2', 1.8, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0);
INSERT INTO RV3_ItemStatTable VALUES(3, 3, 'Star Lv3', 2.0, 1.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0);
INSERT INTO RV3_ItemStatTable VALUES(4, 1, 'PowerRocket Lv1', 1000.0, 8.0, 2.0, 10.0, 0.0, 0.0, 0.0, 0.0, 0.0);
INSERT INTO RV3_ItemStatTable VALUES(4, 2, 'PowerRocket Lv2', 1200.0, 9.0, 2.0, 10.0, 0.0, 0.0, 0.0, 0.0, 0.0);
INSERT INTO RV3_ItemStatTable VALUES(4, 3, 'PowerRocket Lv3', 1400.0, 10.0, 2.0, 10.0, 0.0, 0.0, 0.0, 0.0, 0.0);
INSERT INTO RV3_ItemStatTable VALUES(5, 1, 'ShockWave Lv1', 3.0, 50.0, 600.0, 4.0, 1.0, 0.5, 1.5, 0.5, 30.0);
INSERT INTO RV3_ItemStatTable VALUES(5, 2, 'ShockWave Lv2', 3.0, 55.0, 700.0, 4.5, 1.0, 0.6, 1.8, 0.5, 30.0);
INSERT INTO RV3_ItemStatTable VALUES(5, 3, 'ShockWave Lv3', 3.0, 60.0, 800.0, 5.0, 1.0, 0.7, 2.0, 0.4, 30.0);
INSERT INTO RV3_ItemStatTable VALUES(6, 1, 'ElectroPulse Lv1', 10.0, 3.0, 0.5, 1.0, 0.0, 0.0, 0.0, 0.0, 0.0);
INSERT INTO RV3_ItemStatTable VALUES(6, 2, 'ElectroPulse Lv2', 12.0, 3.5, 0.5, 1.2, 0.0, 0.0, 0.0, 0.0, 0.0);
INSERT INTO RV3_ItemStatTable VALUES(6, 3, 'ElectroPulse Lv3', 14.0, 4.0, 0.4, 1.5, 0.0, 0.0, 0.0, 0.0, 0.0);
INSERT INTO RV3_ItemStatTable VALUES(7, 1, 'IceBullet Lv1', 60.0, 15.0, 40.0, 3.0, 0.5, 2.0, 0.5, 5.0, 1.0);
INSERT INTO RV3_ItemStatTable VALUES(7, 2, 'IceBullet Lv2', 60.0, 15.0, 45.0, 3.0, 0.6, 2.2, 0.5, 6.0, 1.2);
INSERT INTO RV3_ItemStatTable VALUES(7, 3, 'IceBullet Lv3', 70.0, 15.0, 50.0, 3.0, 0.7, 2.5, 0.4, 7.0, 1.4);
INSERT INTO RV3_ItemStatTable VALUES(9, 1, 'Butter Lv1', 10.0, 1.5, 2.0, 1.0, 0.0, 0.0, 0.0, 0.0, 0.0);
INSERT INTO RV3_ItemStatTable VALUES(9, 2, 'Butter Lv2', 12.0, 1.8, 2.5, 1.2, 0.0, 0.0, 0.0, 0.0, 0.0);
INSERT INTO RV3_ItemStatTable VALUES(9, 3, 'Butter Lv3', 14.0, 2.0, 3.0, 1.4, 0.0, 0.0, 0.0, 0.0, 0.0);
INSERT INTO RV3_ItemStatTable VALUES(10, 1, 'Shield Lv1', 5.0, 1.0, 50.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0);
INSERT INTO RV3_ItemStatTable VALUES(10, 2, 'Shield Lv2', 6.0, 1.0, 75.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0);
INSERT INTO RV3_ItemStatTable VALUES(10, 3, 'Shield Lv3', 7.0, 2.0, 100.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0);
INSERT INTO RV3_ItemStatTable VALUES(11, 1, 'SuperBooster Lv1', 300.0, 3.0, 3.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0);
INSERT INTO RV3_ItemStatTable VALUES(11, 2, 'SuperBooster Lv2', 350.0, 3.5, 3.5, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0);
INSERT INTO RV3_ItemStatTable VALUES(11, 3, 'SuperBooster Lv3', 400.0, 4.0, 4.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0);
INSERT INTO RV3_ItemStatTable VALUES(12, 1, 'NitroFuel Lv1', 5000.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0);
INSERT INTO RV3_ItemStatTable VALUES(12, 2, 'NitroFuel Lv2', 7500.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0);
INSERT INTO RV3_ItemStatTable VALUES(12, 3, 'NitroFuel Lv3', 10000.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0);

-- RV3_BoosterTable: boosters: 201 = item-box booster zone (ItemBoxZone); 202 = booster-only zone
INSERT INTO RV3_BoosterTable VALUES(201, 'Item box booster', 0, 1.5, 1.0, 0.5);
INSERT INTO RV3_BoosterTable VALUES(202, 'Booster zone', 0, 1.25, 1.0, 0.5);

-- RV3_NitroChargeSpeedTable: nitro charge by speed band (read as an array: index = speed / NitroCharge*Speed_ weight, ids 0..n-1); ratios x0.0001 of MaxCapacity
INSERT INTO RV3_NitroChargeSpeedTable VALUES(0, 'Speed band 0', 300, 300, 500);
INSERT INTO RV3_NitroChargeSpeedTable VALUES(1, 'Speed band 1', 500, 400, 800);
INSERT INTO RV3_NitroChargeSpeedTable VALUES(2, 'Speed band 2', 700, 500, 1000);
INSERT INTO RV3_NitroChargeSpeedTable VALUES(3, 'Speed band 3', 800, 600, 1200);
INSERT INTO RV3_NitroChargeSpeedTable VALUES(4, 'Speed band 4', 900, 800, 1500);
INSERT INTO RV3_NitroChargeSpeedTable VALUES(5, 'Speed band 5', 1000, 1000, 2000);

-- RV3_NitroChargeTimeTable: nitro charge by jump/drift time band (array, ids 0..n-1); ratios x0.0001
INSERT INTO RV3_NitroChargeTimeTable VALUES(0, 'Time band 0', 5000, 5000);
INSERT INTO RV3_NitroChargeTimeTable VALUES(1, 'Time band 1', 10000, 10000);
INSERT INTO RV3_NitroChargeTimeTable VALUES(2, 'Time band 2', 12000, 12000);
INSERT INTO RV3_NitroChargeTimeTable VALUES(3, 'Time band 3', 14000, 14000);
INSERT INTO RV3_NitroChargeTimeTable VALUES(4, 'Time band 4', 16000, 16000);
INSERT INTO RV3_NitroChargeTimeTable VALUES(5, 'Time band 5', 20000, 20000);

-- RV3_GroundMaterial: ground per body type: ID = (int)eBodyType*100 + GroundID (0 asphalt, 1 dirt); FullTorqueRate multiplies, SteerAngle/VelocityRate add
INSERT INTO RV3_GroundMaterial VALUES(100, 'Onroad asphalt', '', '', 0, 1.0, 0.0, 0.0, 0.4, 1.0, 0.8, 0.5, 1.0, 0.2, 1.0, 0.5, 0.75, 1.0, 0.4, 1.0, 0.8, 0.5, 1.0, 0.2, 1.0, 0.5, 0.75, 1.0, 2.0, 0.0, 0.4, 0.8, 0.8, 0.4, 1.0, 0.2, 0.6, 0.5, 0.45, 1.0, 0.4, 0.8, 0.8, 0.4, 1.0, 0.2, 0.5, 0.5, 0.375, 1.0);
INSERT INTO RV3_GroundMaterial VALUES(101, 'Onroad dirt', 'FX_Dust_Front', 'FX_Dust_Rear', 0, 0.85, -2.0, -0.05, 0.4, 0.8, 0.8, 0.4, 1.0, 0.2, 0.8, 0.5, 0.6, 1.0, 0.4, 0.8, 0.8, 0.4, 1.0, 0.2, 0.8, 0.5, 0.6, 1.0, 3.0, -0.05, 0.4, 0.64, 0.8, 0.32, 1.0, 0.2, 0.48, 0.5, 0.36, 1.0, 0.4, 0.64, 0.8, 0.32, 1.0, 0.2, 0.4, 0.5, 0.3, 1.0);
INSERT INTO RV3_GroundMaterial VALUES(200, 'Buggy asphalt', '', '', 0, 1.0, 0.0, 0.0, 0.4, 1.0, 0.8, 0.5, 1.0, 0.2, 1.0, 0.5, 0.75, 1.0, 0.4, 1.0, 0.8, 0.5, 1.0, 0.2, 1.0, 0.5, 0.75, 1.0, 2.0, 0.0, 0.4, 0.8, 0.8, 0.4, 1.0, 0.2, 0.6, 0.5, 0.45, 1.0, 0.4, 0.8, 0.8, 0.4, 1.0, 0.2, 0.5, 0.5, 0.375, 1.0);
INSERT INTO RV3_GroundMaterial VALUES(201, 'Buggy dirt', 'FX_Dust_Front', 'FX_Dust_Rear', 0, 0.9, -2.0, -0.025, 0.4, 0.85, 0.8, 0.425, 1.0, 0.2, 0.85, 0.5, 0.6375, 1.0, 0.4, 0.85, 0.8, 0.425, 1.0, 0.2, 0.85, 0.5, 0.6375, 1.0, 3.0, -0.05, 0.4, 0.68, 0.8, 0.34, 1.0, 0.2, 0.51, 0.5, 0.3825, 1.0, 0.4, 0.68, 0.8, 0.34, 1.0, 0.2, 0.425, 0.5, 0.3188, 1.0);
INSERT INTO RV3_GroundMaterial VALUES(300, 'Monster asphalt', '', '', 0, 1.0, 0.0, 0.0, 0.4, 1.0, 0.8, 0.5, 1.0, 0.2, 1.0, 0.5, 0.75, 1.0, 0.4, 1.0, 0.8, 0.5, 1.0, 0.2, 1.0, 0.5, 0.75, 1.0, 2.0, 0.0, 0.4, 0.8, 0.8, 0.4, 1.0, 0.2, 0.6, 0.5, 0.45, 1.0, 0.4, 0.8, 0.8, 0.4, 1.0, 0.2, 0.5, 0.5, 0.375, 1.0);
INSERT INTO RV3_GroundMaterial VALUES(301, 'Monster dirt', 'FX_Dust_Front', 'FX_Dust_Rear', 0, 0.95, -2.0, 0.0, 0.4, 0.9, 0.8, 0.45, 1.0, 0.2, 0.9, 0.5, 0.675, 1.0, 0.4, 0.9, 0.8, 0.45, 1.0, 0.2, 0.9, 0.5, 0.675, 1.0, 3.0, -0.05, 0.4, 0.72, 0.8, 0.36, 1.0, 0.2, 0.54, 0.5, 0.405, 1.0, 0.4, 0.72, 0.8, 0.36, 1.0, 0.2, 0.45, 0.5, 0.3375, 1.0);
