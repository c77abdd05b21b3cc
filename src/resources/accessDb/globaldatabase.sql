-- 全局数据库 globaldatabase（SQLite 脚本）
CREATE TABLE items (
    id INTEGER PRIMARY KEY,
    name TEXT,
    unit TEXT,
    eId TEXT,
    eName TEXT,
    eUnit TEXT,
    itemFlag TEXT,
    minValue SINGLE,
    maxValue SINGLE,
    indexformule TEXT
);

CREATE TABLE agescoretemplets (
    id INTEGER PRIMARY KEY AUTOINCREMENT,
    itemId INTEGER,
    lowerAge SINGLE,
    topAge SINGLE,
    sex TEXT,
    lowerScore SINGLE,
    topScore SINGLE,
    lowerWeight SINGLE,
    topWeight SINGLE,
    grade SINGLE,
    rank TEXT,
    result TEXT,
    ES TEXT
);

CREATE TABLE studentscoretemplets (
    id INTEGER PRIMARY KEY AUTOINCREMENT,
    itemId INTEGER,
    gradeId TEXT,
    sex TEXT,
    lowerScore SINGLE,
    topScore SINGLE,
    lowerWeight SINGLE,
    topWeight SINGLE,
    grade SINGLE,
    rank TEXT,
    result TEXT,
    ES TEXT
);

CREATE TABLE prescription (
    id INTEGER PRIMARY KEY AUTOINCREMENT,
    itemId INTEGER,
    rank TEXT,
    content TEXT
);

CREATE TABLE customitems (
    id INTEGER PRIMARY KEY AUTOINCREMENT,
    groupsInformation TEXT,
    sex TEXT,
    setFlag TEXT,
    mustTestItemSet TEXT,
    localChooseItemSet TEXT,
    studentChooseItems TEXT,
    studentChooseItemCnt INTEGER
);

CREATE TABLE batchdb (
    id INTEGER PRIMARY KEY AUTOINCREMENT,
    label TEXT,
    name TEXT,
    creatDate DATETIME,
    dbName TEXT,
    serverUrl TEXT,
    serverIP TEXT,
    serverPort TEXT
);

CREATE TABLE backupdb (
    id INTEGER PRIMARY KEY AUTOINCREMENT,
    label TEXT,
    name TEXT,
    creatDate DATETIME,
    dbName TEXT,
    serverUrl TEXT,
    serverIP TEXT,
    serverPort TEXT
);

-- 58 个指标，id 与 GlobalData 中的固定 id 一致，minValue/maxValue 按存储单位
INSERT INTO items (id, name, unit, eId, eName, eUnit, itemFlag, minValue, maxValue, indexformule) VALUES (1, '身高', '厘米', '1', '身高', '厘米', '0', 50, 250, NULL);
INSERT INTO items (id, name, unit, eId, eName, eUnit, itemFlag, minValue, maxValue, indexformule) VALUES (2, '体重', '千克', '2', '体重', '千克', '0', 10, 250, NULL);
INSERT INTO items (id, name, unit, eId, eName, eUnit, itemFlag, minValue, maxValue, indexformule) VALUES (3, '身高体重指数', '千克/平方米', '3', '身高体重指数', '千克/平方米', '0', 5, 80, 'T / (S * S)');
INSERT INTO items (id, name, unit, eId, eName, eUnit, itemFlag, minValue, maxValue, indexformule) VALUES (4, '肺活量', '毫升', '4', '肺活量', '毫升', '0', 100, 10000, NULL);
INSERT INTO items (id, name, unit, eId, eName, eUnit, itemFlag, minValue, maxValue, indexformule) VALUES (5, '肺活量体重指数', '毫升/千克', '5', '肺活量体重指数', '毫升/千克', '0', 5, 300, 'F / T');
INSERT INTO items (id, name, unit, eId, eName, eUnit, itemFlag, minValue, maxValue, indexformule) VALUES (6, '坐位体前屈', '厘米', '6', '坐位体前屈', '厘米', '0', -50, 50, NULL);
INSERT INTO items (id, name, unit, eId, eName, eUnit, itemFlag, minValue, maxValue, indexformule) VALUES (7, '跳绳', '次', '7', '跳绳', '次', '0', 0, 400, NULL);
INSERT INTO items (id, name, unit, eId, eName, eUnit, itemFlag, minValue, maxValue, indexformule) VALUES (8, '仰卧起坐', '次', '8', '仰卧起坐', '次', '0', 0, 150, NULL);
INSERT INTO items (id, name, unit, eId, eName, eUnit, itemFlag, minValue, maxValue, indexformule) VALUES (9, '引体向上', '次', '9', '引体向上', '次', '0', 0, 100, NULL);
INSERT INTO items (id, name, unit, eId, eName, eUnit, itemFlag, minValue, maxValue, indexformule) VALUES (10, '立定跳远', '厘米', '10', '立定跳远', '厘米', '0', 20, 400, NULL);
INSERT INTO items (id, name, unit, eId, eName, eUnit, itemFlag, minValue, maxValue, indexformule) VALUES (11, '台阶试验', NULL, '11', '台阶试验', NULL, '0', 0, 200, NULL);
INSERT INTO items (id, name, unit, eId, eName, eUnit, itemFlag, minValue, maxValue, indexformule) VALUES (12, '掷实心球', '米', '12', '掷实心球', '米', '0', 0, 30, NULL);
INSERT INTO items (id, name, unit, eId, eName, eUnit, itemFlag, minValue, maxValue, indexformule) VALUES (13, '投沙包', '米', '13', '投沙包', '米', '0', 0, 60, NULL);
INSERT INTO items (id, name, unit, eId, eName, eUnit, itemFlag, minValue, maxValue, indexformule) VALUES (14, '握力', '千克', '14', '握力', '千克', '0', 1, 150, NULL);
INSERT INTO items (id, name, unit, eId, eName, eUnit, itemFlag, minValue, maxValue, indexformule) VALUES (15, '握力体重指数', NULL, '15', '握力体重指数', NULL, '0', 1, 300, 'W / T * 100');
INSERT INTO items (id, name, unit, eId, eName, eUnit, itemFlag, minValue, maxValue, indexformule) VALUES (16, '背力', '千克', '16', '背力', '千克', '0', 5, 400, NULL);
INSERT INTO items (id, name, unit, eId, eName, eUnit, itemFlag, minValue, maxValue, indexformule) VALUES (17, '背力体重指数', NULL, '17', '背力体重指数', NULL, '0', 5, 600, 'B / T * 100');
INSERT INTO items (id, name, unit, eId, eName, eUnit, itemFlag, minValue, maxValue, indexformule) VALUES (18, '俯卧撑', '次', '18', '俯卧撑', '次', '0', 0, 200, NULL);
INSERT INTO items (id, name, unit, eId, eName, eUnit, itemFlag, minValue, maxValue, indexformule) VALUES (19, '足球颠球', '次', '19', '足球颠球', '次', '0', 0, 1000, NULL);
INSERT INTO items (id, name, unit, eId, eName, eUnit, itemFlag, minValue, maxValue, indexformule) VALUES (20, '排球垫球', '次', '20', '排球垫球', '次', '0', 0, 500, NULL);
INSERT INTO items (id, name, unit, eId, eName, eUnit, itemFlag, minValue, maxValue, indexformule) VALUES (21, '踢毽子', '次', '21', '踢毽子', '次', '0', 0, 1000, NULL);
INSERT INTO items (id, name, unit, eId, eName, eUnit, itemFlag, minValue, maxValue, indexformule) VALUES (22, '纵跳', '厘米', '22', '纵跳', '厘米', '0', 0, 150, NULL);
INSERT INTO items (id, name, unit, eId, eName, eUnit, itemFlag, minValue, maxValue, indexformule) VALUES (23, '闭眼单脚站立', '秒', '23', '闭眼单脚站立', '秒', '0', 0, 600, NULL);
INSERT INTO items (id, name, unit, eId, eName, eUnit, itemFlag, minValue, maxValue, indexformule) VALUES (24, '反应时', '秒', '24', '反应时', '秒', '0', 0.05, 5, NULL);
INSERT INTO items (id, name, unit, eId, eName, eUnit, itemFlag, minValue, maxValue, indexformule) VALUES (25, '足球运球', '秒', '25', '足球运球', '秒', '0', 1, 120, NULL);
INSERT INTO items (id, name, unit, eId, eName, eUnit, itemFlag, minValue, maxValue, indexformule) VALUES (26, '篮球运球', '秒', '26', '篮球运球', '秒', '0', 1, 120, NULL);
INSERT INTO items (id, name, unit, eId, eName, eUnit, itemFlag, minValue, maxValue, indexformule) VALUES (27, '25米X2往返跑', '秒', '27', '25米X2往返跑', '秒', '0', 3, 60, NULL);
INSERT INTO items (id, name, unit, eId, eName, eUnit, itemFlag, minValue, maxValue, indexformule) VALUES (28, '50米X8往返跑', '秒', '28', '50米X8往返跑', '分.秒', '0', 60, 600, NULL);
INSERT INTO items (id, name, unit, eId, eName, eUnit, itemFlag, minValue, maxValue, indexformule) VALUES (29, '通用往返跑', '秒', '29', '通用往返跑', '秒', '0', 1, 600, NULL);
INSERT INTO items (id, name, unit, eId, eName, eUnit, itemFlag, minValue, maxValue, indexformule) VALUES (30, '50米跑', '秒', '30', '50米跑', '秒', '0', 4, 30, NULL);
INSERT INTO items (id, name, unit, eId, eName, eUnit, itemFlag, minValue, maxValue, indexformule) VALUES (31, '100米跑', '秒', '31', '100米跑', '秒', '0', 9, 60, NULL);
INSERT INTO items (id, name, unit, eId, eName, eUnit, itemFlag, minValue, maxValue, indexformule) VALUES (32, '200米跑', '秒', '32', '200米跑', '秒', '0', 19, 120, NULL);
INSERT INTO items (id, name, unit, eId, eName, eUnit, itemFlag, minValue, maxValue, indexformule) VALUES (33, '通用短跑', '秒', '33', '通用短跑', '秒', '0', 1, 120, NULL);
INSERT INTO items (id, name, unit, eId, eName, eUnit, itemFlag, minValue, maxValue, indexformule) VALUES (34, '400米跑', '秒', '34', '400米跑', '秒', '0', 43, 300, NULL);
INSERT INTO items (id, name, unit, eId, eName, eUnit, itemFlag, minValue, maxValue, indexformule) VALUES (35, '800米跑', '秒', '35', '800米跑', '分.秒', '0', 100, 900, NULL);
INSERT INTO items (id, name, unit, eId, eName, eUnit, itemFlag, minValue, maxValue, indexformule) VALUES (36, '1000米跑', '秒', '36', '1000米跑', '分.秒', '0', 130, 1200, NULL);
INSERT INTO items (id, name, unit, eId, eName, eUnit, itemFlag, minValue, maxValue, indexformule) VALUES (37, '1500米跑', '秒', '37', '1500米跑', '分.秒', '0', 200, 1800, NULL);
INSERT INTO items (id, name, unit, eId, eName, eUnit, itemFlag, minValue, maxValue, indexformule) VALUES (38, '3000米跑', '秒', '38', '3000米跑', '分.秒', '0', 440, 3600, NULL);
INSERT INTO items (id, name, unit, eId, eName, eUnit, itemFlag, minValue, maxValue, indexformule) VALUES (39, '5000米跑', '秒', '39', '5000米跑', '分.秒', '0', 750, 5400, NULL);
INSERT INTO items (id, name, unit, eId, eName, eUnit, itemFlag, minValue, maxValue, indexformule) VALUES (40, '10000米跑', '秒', '40', '10000米跑', '分.秒', '0', 1560, 9000, NULL);
INSERT INTO items (id, name, unit, eId, eName, eUnit, itemFlag, minValue, maxValue, indexformule) VALUES (41, '通用中长跑', '秒', '41', '通用中长跑', '分.秒', '0', 60, 9000, NULL);
INSERT INTO items (id, name, unit, eId, eName, eUnit, itemFlag, minValue, maxValue, indexformule) VALUES (42, '左眼视力', NULL, '42', '左眼视力', NULL, '0', 3, 5.5, NULL);
INSERT INTO items (id, name, unit, eId, eName, eUnit, itemFlag, minValue, maxValue, indexformule) VALUES (43, '右眼视力', NULL, '43', '右眼视力', NULL, '0', 3, 5.5, NULL);
INSERT INTO items (id, name, unit, eId, eName, eUnit, itemFlag, minValue, maxValue, indexformule) VALUES (44, '左眼串镜', NULL, '44', '左眼串镜', NULL, '0', -9, 9, NULL);
INSERT INTO items (id, name, unit, eId, eName, eUnit, itemFlag, minValue, maxValue, indexformule) VALUES (45, '右眼串镜', NULL, '45', '右眼串镜', NULL, '0', -9, 9, NULL);
INSERT INTO items (id, name, unit, eId, eName, eUnit, itemFlag, minValue, maxValue, indexformule) VALUES (46, '左眼屈光不正', NULL, '46', '左眼屈光不正', NULL, '0', -9, 9, NULL);
INSERT INTO items (id, name, unit, eId, eName, eUnit, itemFlag, minValue, maxValue, indexformule) VALUES (47, '右眼屈光不正', NULL, '47', '右眼屈光不正', NULL, '0', -9, 9, NULL);
INSERT INTO items (id, name, unit, eId, eName, eUnit, itemFlag, minValue, maxValue, indexformule) VALUES (48, '胸围', '厘米', '48', '胸围', '厘米', '0', 30, 200, NULL);
INSERT INTO items (id, name, unit, eId, eName, eUnit, itemFlag, minValue, maxValue, indexformule) VALUES (49, '腰围', '厘米', '49', '腰围', '厘米', '0', 30, 200, NULL);
INSERT INTO items (id, name, unit, eId, eName, eUnit, itemFlag, minValue, maxValue, indexformule) VALUES (50, '臀围', '厘米', '50', '臀围', '厘米', '0', 30, 200, NULL);
INSERT INTO items (id, name, unit, eId, eName, eUnit, itemFlag, minValue, maxValue, indexformule) VALUES (51, '皮褶厚度', '厘米', '51', '皮褶厚度', '毫米', '0', 0.1, 10, NULL);
INSERT INTO items (id, name, unit, eId, eName, eUnit, itemFlag, minValue, maxValue, indexformule) VALUES (52, '收缩血压', '毫米汞柱', '52', '收缩血压', '毫米汞柱', '0', 50, 260, NULL);
INSERT INTO items (id, name, unit, eId, eName, eUnit, itemFlag, minValue, maxValue, indexformule) VALUES (53, '舒张血压', '毫米汞柱', '53', '舒张血压', '毫米汞柱', '0', 20, 180, NULL);
INSERT INTO items (id, name, unit, eId, eName, eUnit, itemFlag, minValue, maxValue, indexformule) VALUES (54, '心率', '次/分', '54', '心率', '次/分', '0', 30, 250, NULL);
INSERT INTO items (id, name, unit, eId, eName, eUnit, itemFlag, minValue, maxValue, indexformule) VALUES (55, '骨密度T值', NULL, '55', '骨密度T值', NULL, '0', -10, 10, NULL);
INSERT INTO items (id, name, unit, eId, eName, eUnit, itemFlag, minValue, maxValue, indexformule) VALUES (56, '骨密度Z值', NULL, '56', '骨密度Z值', NULL, '0', -10, 10, NULL);
INSERT INTO items (id, name, unit, eId, eName, eUnit, itemFlag, minValue, maxValue, indexformule) VALUES (57, '体脂率', '%', '57', '体脂率', '%', '0', 0, 80, NULL);
INSERT INTO items (id, name, unit, eId, eName, eUnit, itemFlag, minValue, maxValue, indexformule) VALUES (58, '双杠臂屈伸', '次', '58', '双杠臂屈伸', '次', '0', 0, 100, NULL);

INSERT INTO batchdb (label, name, creatDate, dbName) VALUES ('默认批次', '默认批次', '2024-09-01 00:00:00', 'batch1');
