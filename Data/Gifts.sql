-- Game data read by the game server only: what it mails to a player.

-- RV3_GiftTable: ID, Code (a coupon code, sent by uPopupCoupon, once per account; '' = a welcome mail in every new account's box), RewardType (eRewardType), RewardItemID, RewardCount
INSERT INTO RV3_GiftTable VALUES(1, '', 1, 0, 1000);
INSERT INTO RV3_GiftTable VALUES(2, '', 5, 11001, 5);
INSERT INTO RV3_GiftTable VALUES(3, '', 10, 0, 5);
INSERT INTO RV3_GiftTable VALUES(11, 'REVOLT3', 2, 0, 50);
INSERT INTO RV3_GiftTable VALUES(12, 'RACER', 1, 0, 3000);
