-- Stands in for SQL Server: the point-of-sale database every seeded database starts from (SQLite).
-- Blocks are separated by GO lines; "CREATE PROCEDURE name @a, @b OUTPUT AS <SQLite statements>" defines a
-- stored procedure (parameters in order; an OUTPUT parameter takes the value of the result column of the
-- same name, and a result set of output columns only is not sent). Dates are kept as days before today.
CREATE TABLE stub_logins(name TEXT, password TEXT);
INSERT INTO stub_logins VALUES('sa','Stub@1433');
CREATE TABLE stub_procs(name TEXT PRIMARY KEY, params TEXT, body TEXT);
CREATE TABLE stub_messages(branch_list TEXT, op TEXT, sent DATETIME);
CREATE VIEW sysobjects AS SELECT name, CASE type WHEN 'table' THEN 'U' WHEN 'view' THEN 'V' ELSE 'X' END AS type FROM sqlite_master UNION ALL SELECT name, 'P' FROM stub_procs;
CREATE VIEW v_sys_DataDict AS SELECT m.name AS TableName, c.name AS FieldName, c.type AS FieldType FROM sqlite_master m JOIN pragma_table_info(m.name) c WHERE m.type = 'table';

CREATE TABLE branches(branch_no TEXT, branch_name TEXT, areano TEXT, areaname TEXT, property INT, provice TEXT, city TEXT, branch_address TEXT, tel TEXT, tables INT);
INSERT INTO branches VALUES('0001','星河总店','01','城东区',1,'广东','深圳','深南大道1号','0755-81000001',10),
 ('0002','星河分店','02','城西区',1,'广东','深圳','滨海大道2号','0755-81000002',8);
CREATE TABLE operators(opercode TEXT, opername TEXT, branch_no TEXT); -- branch_no NULL: every branch
INSERT INTO operators VALUES('1001','老板',NULL),('1002','分店店长','0002');
CREATE TABLE classes(cls_no TEXT, cls_name TEXT);
INSERT INTO classes VALUES('01','热菜'),('02','凉菜'),('03','酒水');
CREATE TABLE items(item_no TEXT, item_name TEXT, cls_no TEXT, item_size TEXT, price DECIMAL(18,2), cost DECIMAL(18,2));
INSERT INTO items VALUES('1001','宫保鸡丁','01','份',38,15),('1002','水煮鱼','01','份',68,30),('1003','麻婆豆腐','01','份',22,8),
 ('1004','拍黄瓜','02','份',12,3),('1005','凉拌木耳','02','份',16,5),('1006','啤酒','03','瓶',8,3),('1007','橙汁','03','杯',15,5),('1008','米饭','01','碗',2,0.5);
CREATE TABLE members(card_no TEXT, name TEXT, mobile TEXT, type_name TEXT, join_day INT);
INSERT INTO members VALUES('V001','王芳','13800000001','金卡',200),('V002','李明','13800000002','银卡',100),('V003','张伟','13800000003','金卡',40),
 ('V004','刘洋','13800000004','银卡',3),('V005','陈静','13800000005','银卡',1),('V006','赵磊','13800000006','金卡',150),('V007','孙丽','13800000007','银卡',300);
-- 12 sheets today, then 4 a day for 90 days; two lines a sheet
CREATE TABLE sales(sheet_no TEXT, branch_no TEXT, day INT, tm TEXT, table_name TEXT, persons INT, card_no TEXT, saleman TEXT, takeout INT);
WITH RECURSIVE n(i) AS (SELECT 0 UNION ALL SELECT i + 1 FROM n WHERE i < 371)
INSERT INTO sales SELECT printf('XS%05d', i), CASE i % 3 WHEN 2 THEN '0002' ELSE '0001' END, CASE WHEN i < 12 THEN 0 ELSE i / 4 - 2 END,
 printf('%02d:%02d', 8 + (i * 5) % 14, (i * 13) % 60), 'A' || (1 + i % 8), 1 + i % 5, CASE WHEN i % 3 = 0 THEN 'V00' || (1 + i % 5) END,
 CASE i % 3 WHEN 0 THEN '张三' WHEN 1 THEN '李四' ELSE '王五' END, CASE WHEN i % 6 = 0 THEN 1 ELSE 0 END FROM n;
INSERT INTO sales VALUES('XS90001','0001',60,'12:00','A1',2,'V006','张三',0);
-- flag S sold, R returned (退菜), G gift (赠送); dis_type P percent discount (折让), D price cut (折价)
CREATE TABLE sale_items(sheet_no TEXT, item_no TEXT, qty DECIMAL(18,2), amt DECIMAL(18,2), dis_amt DECIMAL(18,2), flag TEXT, dis_type TEXT);
WITH RECURSIVE n(j) AS (SELECT 0 UNION ALL SELECT j + 1 FROM n WHERE j < 743)
INSERT INTO sale_items SELECT printf('XS%05d', j / 2), i.item_no, 1 + j % 3, (1 + j % 3) * i.price,
 CASE WHEN j % 5 = 1 THEN round((1 + j % 3) * i.price * 0.1, 2) ELSE 0 END,
 CASE WHEN j % 11 = 5 THEN 'R' WHEN j % 13 = 7 THEN 'G' ELSE 'S' END, CASE j % 10 WHEN 1 THEN 'P' WHEN 6 THEN 'D' END
 FROM n JOIN items i ON i.item_no = '100' || (1 + (j * 3) % 8);
INSERT INTO sale_items VALUES('XS90001','1002',1,68,0,'S',NULL);
CREATE VIEW v_sale AS SELECT s.*, date('now','localtime','-' || s.day || ' days') AS sale_date,
 date('now','localtime','-' || s.day || ' days') || ' ' || s.tm || ':00' AS oper_date,
 (SELECT ifnull(sum(CASE flag WHEN 'S' THEN amt - dis_amt ELSE 0 END), 0) FROM sale_items i WHERE i.sheet_no = s.sheet_no) AS amt FROM sales s;
CREATE VIEW v_sale_item AS SELECT i.*, CASE i.flag WHEN 'S' THEN i.amt - i.dis_amt ELSE 0 END AS net, it.cost * i.qty AS cost_amt,
 s.branch_no, s.sale_date, s.oper_date, s.card_no, s.saleman, s.takeout, it.item_name, it.item_size, it.cls_no, c.cls_name
 FROM sale_items i JOIN v_sale s USING(sheet_no) JOIN items it USING(item_no) JOIN classes c USING(cls_no);
CREATE TABLE payments(sheet_no TEXT, pay_way TEXT, pay_name TEXT, amt DECIMAL(18,2), income_flag TEXT);
INSERT INTO payments SELECT sheet_no, p.way, p.name, amt, p.flag FROM v_sale s
 JOIN (SELECT 0 k,'RMB' way,'现金' name,'Y' flag UNION ALL SELECT 1,'WX','微信','Y' UNION ALL SELECT 2,'ZFB','支付宝','Y' UNION ALL SELECT 3,'QUAN','代金券','N') p ON p.k = CAST(substr(s.sheet_no, 3) AS INT) % 4;
CREATE VIEW v_payment AS SELECT p.*, s.branch_no, s.sale_date, s.oper_date, s.card_no FROM payments p JOIN v_sale s USING(sheet_no);
CREATE TABLE deposits(card_no TEXT, branch_no TEXT, day INT, amt DECIMAL(18,2), oper TEXT);
WITH RECURSIVE n(k) AS (SELECT 0 UNION ALL SELECT k + 1 FROM n WHERE k < 29)
INSERT INTO deposits SELECT 'V00' || (1 + k % 7), CASE k % 2 WHEN 0 THEN '0001' ELSE '0002' END, k * 3, 100 * (1 + k % 3), CASE k % 2 WHEN 0 THEN '1001' ELSE '1002' END FROM n;
CREATE VIEW v_deposit AS SELECT d.*, m.name, m.type_name, date('now','localtime','-' || d.day || ' days') || ' 10:00:00' AS oper_date FROM deposits d JOIN members m USING(card_no);
CREATE TABLE coupons(name TEXT, send INT, used INT, amt DECIMAL(18,2));
INSERT INTO coupons VALUES('满100减20券',120,45,900),('新客立减10元',80,52,520),('生日8折券',30,9,216.5);
CREATE TABLE purchases(sheet_no TEXT, branch_no TEXT, sup_name TEXT, day INT, item_no TEXT, qty DECIMAL(18,2), amt DECIMAL(18,2), settle_amt DECIMAL(18,2));
WITH RECURSIVE n(k) AS (SELECT 0 UNION ALL SELECT k + 1 FROM n WHERE k < 59)
INSERT INTO purchases SELECT printf('PI%04d', k), CASE k % 2 WHEN 0 THEN '0001' ELSE '0002' END, CASE k % 3 WHEN 0 THEN '鲜蔬供应' WHEN 1 THEN '粮油商行' ELSE '酒水批发' END,
 k * 3 / 2, i.item_no, 10 + k % 5 * 2, (10 + k % 5 * 2) * i.cost, CASE WHEN k % 3 = 0 THEN (10 + k % 5 * 2) * i.cost ELSE 0 END FROM n JOIN items i ON i.item_no = '100' || (1 + k % 8);
CREATE VIEW v_purchase AS SELECT p.*, i.item_name, date('now','localtime','-' || p.day || ' days') || ' 09:00:00' AS oper_date FROM purchases p JOIN items i USING(item_no);
CREATE TABLE stock(branch_no TEXT, item_no TEXT, qty DECIMAL(18,2));
INSERT INTO stock SELECT b.branch_no, i.item_no, 20 + (CAST(i.item_no AS INT) * 7 + CAST(b.branch_no AS INT) * 5) % 30 FROM branches b, items i;
CREATE TABLE desks(branch_no TEXT, table_name TEXT, state TEXT, persons INT, amount DECIMAL(18,2));
INSERT INTO desks VALUES('0001','A1','就餐',4,256.5),('0001','A2','空闲',0,0),('0001','A3','就餐',2,88),('0001','A4','预订',0,0),('0002','B1','就餐',6,412),('0002','B2','空闲',0,0);
GO
CREATE PROCEDURE pr_rpt_mobile_get_operator_information AS
SELECT opercode, opername FROM operators ORDER BY opercode;
GO
CREATE PROCEDURE pr_rpt_mobile_get_operator_login_branch @p_operator_no, @p_branch_property, @opercode, @type AS
SELECT b.branch_no, b.branch_name, b.areano, b.areaname FROM branches b JOIN operators o ON o.opercode = coalesce(@p_operator_no, @opercode)
WHERE (o.branch_no IS NULL OR o.branch_no = b.branch_no) AND ifnull(coalesce(@p_branch_property, @type), 0) IN (0, b.property) ORDER BY b.branch_no;
GO
CREATE PROCEDURE pr_bossrpt_branchinfo @p_operator_code AS
SELECT b.branch_no AS BranchCode, b.branch_name AS BranchName FROM branches b JOIN operators o ON o.opercode = @p_operator_code
WHERE o.branch_no IS NULL OR o.branch_no = b.branch_no ORDER BY b.branch_no;
GO
CREATE PROCEDURE pr_rpt_mobile_kpi_sale_statistics @branchno, @opercode, @seldate AS
WITH p AS (SELECT CASE CAST(@seldate AS TEXT) WHEN '1' THEN 6 WHEN '2' THEN 29 WHEN '3' THEN 89 ELSE 0 END back),
 s AS (SELECT ifnull(sum(amt), 0) a, ifnull(sum(persons), 0) n, count(*) c FROM v_sale, p WHERE day <= p.back AND (@branchno = '-1' OR instr(',' || @branchno || ',', ',' || branch_no || ',') > 0))
SELECT printf('%.2f', a * 1.0 / n) AS AvgPrice, printf('%.2f', a) AS Amount, n AS persons, c AS SheetCount, printf('%.2f', a * 1.0 / c) AS AvgAmount FROM s;
GO
CREATE PROCEDURE pr_rpt_mobile_member_query @p1, @p2, @p3 AS
WITH p AS (SELECT CASE CAST(@p3 AS TEXT) WHEN '1' THEN 6 WHEN '2' THEN 29 WHEN '3' THEN 89 ELSE 0 END back),
 s AS (SELECT s.amt, m.join_day <= p.back AS isnew FROM v_sale s JOIN p LEFT JOIN members m USING(card_no) WHERE s.day <= p.back AND (@p1 = '-1' OR instr(',' || @p1 || ',', ',' || s.branch_no || ',') > 0)),
 t AS (SELECT sum(amt) a, sum(CASE WHEN isnew IS NOT NULL THEN amt ELSE 0 END) v, sum(CASE WHEN isnew = 1 THEN amt ELSE 0 END) nv FROM s)
SELECT (SELECT count(*) FROM members) AS vipCount, (SELECT count(*) FROM members, p WHERE join_day <= p.back) AS NewVipCount,
 printf('%.2f', ifnull(v, 0)) AS VipAmount, printf('%.2f', ifnull(nv, 0)) AS NewVipAmount, printf('%.4f', ifnull(v / a, 0)) AS VipRate, printf('%.4f', ifnull(nv / a, 0)) AS NewVipRate FROM t;
GO
CREATE PROCEDURE pr_rpt_mobile_sale_total @p1 AS
SELECT date('now','localtime') AS BusinessTime, (SELECT sum(tables) FROM branches WHERE @p1 = '-1' OR instr(',' || @p1 || ',', ',' || branch_no || ',') > 0) AS Tabcounts,
 count(CASE WHEN state = '就餐' THEN 1 END) AS Platforms, ifnull(sum(persons), 0) AS Persons, printf('%.2f', ifnull(sum(amount), 0)) AS PayAmout
FROM desks WHERE @p1 = '-1' OR instr(',' || @p1 || ',', ',' || branch_no || ',') > 0;
GO
CREATE PROCEDURE pr_rpt_mobile_sale_income @p1 AS
SELECT sum(amt) AS OperateIncome, ifnull(sum(persons), 0) AS Persons, count(*) AS Sheets, printf('%.2f', sum(amt) * 1.0 / sum(persons)) AS AvgAmout,
 printf('%.2f', sum(amt) * 1.0 / count(*)) AS AvgSheetPrice FROM v_sale WHERE day = 0 AND (@p1 = '-1' OR instr(',' || @p1 || ',', ',' || branch_no || ',') > 0);
GO
CREATE PROCEDURE pr_rpt_mobile_sale_detail @p1 AS
SELECT count(DISTINCT sheet_no) AS Platforms, count(DISTINCT branch_no || table_name) AS Tabs, count(CASE WHEN dis_amt > 0 THEN 1 END) AS DisCount,
 CAST(ifnull(sum(CASE flag WHEN 'R' THEN qty END), 0) AS INT) AS ReturnCount, count(DISTINCT CASE WHEN dis_amt > 0 THEN sheet_no END) AS DisSheetCount,
 CAST(ifnull(sum(CASE flag WHEN 'G' THEN qty END), 0) AS INT) AS GiftCount, ifnull(sum(dis_amt), 0) AS DisLeftCount
FROM (SELECT i.*, s.table_name FROM v_sale_item i JOIN sales s USING(sheet_no)) WHERE sale_date = date('now','localtime') AND (@p1 = '-1' OR instr(',' || @p1 || ',', ',' || branch_no || ',') > 0);
GO
CREATE PROCEDURE pr_rpt_mobile_today_sale_analysis @p1 AS
WITH s AS (SELECT count(*) c, ifnull(sum(persons), 0) n, ifnull(sum(amt), 0) a FROM v_sale WHERE day = 0 AND (@p1 = '-1' OR instr(',' || @p1 || ',', ',' || branch_no || ',') > 0)),
 b AS (SELECT sum(tables) t FROM branches WHERE @p1 = '-1' OR instr(',' || @p1 || ',', ',' || branch_no || ',') > 0)
SELECT c AS Platforms, round(c * 1.0 / t, 4) AS PlatformRate, n AS AllPersons, round(n * 1.0 / (t * 4), 4) AS TheravadaRate,
 round(ifnull(a * 1.0 / c, 0), 2) AS AvgPrice, round(ifnull(a * 1.0 / n, 0), 2) AS AvgAmount FROM s, b;
GO
CREATE PROCEDURE pr_rpt_mobile_today_sale_receivable @p1 AS
SELECT cls_name AS Name, sum(amt) AS Amount FROM v_sale_item WHERE sale_date = date('now','localtime') AND (@p1 = '-1' OR instr(',' || @p1 || ',', ',' || branch_no || ',') > 0) GROUP BY cls_no ORDER BY cls_no;
GO
CREATE PROCEDURE pr_rpt_mobile_today_sale_realamout @p1, @p2 AS
SELECT pay_name AS Name, sum(amt) AS Amount, income_flag AS ch_incomeflag FROM v_payment WHERE sale_date = date('now','localtime') AND (@p1 = '-1' OR instr(',' || @p1 || ',', ',' || branch_no || ',') > 0) GROUP BY pay_way ORDER BY pay_way;
GO
CREATE PROCEDURE pr_rpt_mobile_today_member_deposit @p1, @opercode AS
SELECT type_name AS Name, sum(amt) AS Amount FROM v_deposit WHERE day < 7 AND (@p1 = '-1' OR instr(',' || @p1 || ',', ',' || branch_no || ',') > 0) GROUP BY type_name ORDER BY type_name;
GO
CREATE PROCEDURE pr_rpt_mobile_table_query @p1 AS
SELECT table_name AS TableName, state AS State, persons AS Persons, amount AS Amount FROM desks WHERE @p1 = '-1' OR instr(',' || @p1 || ',', ',' || branch_no || ',') > 0 ORDER BY branch_no, table_name;
GO
CREATE PROCEDURE pr_rpt_mobile_today_discount_query @p1, @p2, @p3 AS
SELECT sheet_no AS SheetNo, item_name AS Name, dis_amt AS Amount, count(*) OVER () AS Total FROM v_sale_item WHERE dis_amt > 0 AND sale_date = date('now','localtime')
 AND (@p1 = '-1' OR instr(',' || @p1 || ',', ',' || branch_no || ',') > 0) ORDER BY sheet_no LIMIT @p3 OFFSET (max(@p2, 1) - 1) * @p3;
GO
CREATE PROCEDURE pr_rpt_mobile_today_backdish_query @p1, @p2, @p3 AS
SELECT sheet_no AS SheetNo, item_name AS Name, qty AS Quantity, amt AS Amount, count(*) OVER () AS Total FROM v_sale_item WHERE flag = 'R' AND sale_date = date('now','localtime')
 AND (@p1 = '-1' OR instr(',' || @p1 || ',', ',' || branch_no || ',') > 0) ORDER BY sheet_no LIMIT @p3 OFFSET (max(@p2, 1) - 1) * @p3;
GO
CREATE PROCEDURE pr_rpt_mobile_today_gift_query @p1, @p2, @p3 AS
SELECT sheet_no AS SheetNo, item_name AS Name, qty AS Quantity, amt AS Amount, count(*) OVER () AS Total FROM v_sale_item WHERE flag = 'G' AND sale_date = date('now','localtime')
 AND (@p1 = '-1' OR instr(',' || @p1 || ',', ',' || branch_no || ',') > 0) ORDER BY sheet_no LIMIT @p3 OFFSET (max(@p2, 1) - 1) * @p3;
GO
CREATE PROCEDURE pr_rpt_mobile_today_dispercent_query @p1, @p2, @p3 AS
SELECT sheet_no AS SheetNo, item_name AS Name, dis_amt AS Amount, count(*) OVER () AS Total FROM v_sale_item WHERE dis_type = 'P' AND dis_amt > 0 AND sale_date = date('now','localtime')
 AND (@p1 = '-1' OR instr(',' || @p1 || ',', ',' || branch_no || ',') > 0) ORDER BY sheet_no LIMIT @p3 OFFSET (max(@p2, 1) - 1) * @p3;
GO
CREATE PROCEDURE pr_rpt_mobile_today_disprice_query @p1, @p2, @p3 AS
SELECT sheet_no AS SheetNo, item_name AS Name, dis_amt AS Amount, count(*) OVER () AS Total FROM v_sale_item WHERE dis_type = 'D' AND dis_amt > 0 AND sale_date = date('now','localtime')
 AND (@p1 = '-1' OR instr(',' || @p1 || ',', ',' || branch_no || ',') > 0) ORDER BY sheet_no LIMIT @p3 OFFSET (max(@p2, 1) - 1) * @p3;
GO
-- report procedures: restaurant reports take @p1 branches ('-1' all, or codes joined by commas) and @p2 period
-- (0 today, 1 last 7 days, 2 last 30 days, 3 last 90 days, '4,begin,end' custom days); retail ones take named parameters.
CREATE PROCEDURE pr_rpt_mobile_kpi_revenue_analysis @p1, @p2 AS
WITH RECURSIVE p AS (SELECT CASE WHEN @p2 LIKE '4,%' THEN date(substr(@p2, 3, instr(substr(@p2, 3), ',') - 1)) ELSE date('now','localtime','-' || CASE CAST(@p2 AS TEXT) WHEN '1' THEN 6 WHEN '2' THEN 29 WHEN '3' THEN 89 ELSE 0 END || ' days') END d1,
 CASE WHEN @p2 LIKE '4,%' THEN date(substr(@p2, 3 + instr(substr(@p2, 3), ','))) ELSE date('now','localtime') END d2),
 d(dt) AS (SELECT d1 FROM p UNION ALL SELECT date(dt, '+1 day') FROM d, p WHERE dt < p.d2)
SELECT dt AS SeriesData0, (SELECT ifnull(sum(amt), 0) FROM v_sale WHERE sale_date = dt AND (@p1 = '-1' OR instr(',' || @p1 || ',', ',' || branch_no || ',') > 0)) AS SeriesData1,
 (SELECT ifnull(sum(dis_amt), 0) FROM v_sale_item WHERE sale_date = dt AND (@p1 = '-1' OR instr(',' || @p1 || ',', ',' || branch_no || ',') > 0)) AS SeriesData2,
 (SELECT ifnull(sum(CASE flag WHEN 'G' THEN amt END), 0) FROM v_sale_item WHERE sale_date = dt AND (@p1 = '-1' OR instr(',' || @p1 || ',', ',' || branch_no || ',') > 0)) AS SeriesData3 FROM d ORDER BY dt;
GO
CREATE PROCEDURE pr_rpt_mobile_kpi_ordercount_analysis @p1, @p2 AS
WITH RECURSIVE p AS (SELECT CASE WHEN @p2 LIKE '4,%' THEN date(substr(@p2, 3, instr(substr(@p2, 3), ',') - 1)) ELSE date('now','localtime','-' || CASE CAST(@p2 AS TEXT) WHEN '1' THEN 6 WHEN '2' THEN 29 WHEN '3' THEN 89 ELSE 0 END || ' days') END d1,
 CASE WHEN @p2 LIKE '4,%' THEN date(substr(@p2, 3 + instr(substr(@p2, 3), ','))) ELSE date('now','localtime') END d2),
 d(dt) AS (SELECT d1 FROM p UNION ALL SELECT date(dt, '+1 day') FROM d, p WHERE dt < p.d2)
SELECT dt AS SeriesData0, (SELECT count(*) FROM v_sale WHERE sale_date = dt AND (@p1 = '-1' OR instr(',' || @p1 || ',', ',' || branch_no || ',') > 0)) AS SeriesData1,
 (SELECT ifnull(sum(persons), 0) FROM v_sale WHERE sale_date = dt AND (@p1 = '-1' OR instr(',' || @p1 || ',', ',' || branch_no || ',') > 0)) AS SeriesData2,
 (SELECT ifnull(sum(takeout), 0) FROM v_sale WHERE sale_date = dt AND (@p1 = '-1' OR instr(',' || @p1 || ',', ',' || branch_no || ',') > 0)) AS SeriesData3 FROM d ORDER BY dt;
GO
CREATE PROCEDURE pr_rpt_mobile_kpi_theravadarate_analysis @p1, @p2 AS
WITH RECURSIVE p AS (SELECT CASE WHEN @p2 LIKE '4,%' THEN date(substr(@p2, 3, instr(substr(@p2, 3), ',') - 1)) ELSE date('now','localtime','-' || CASE CAST(@p2 AS TEXT) WHEN '1' THEN 6 WHEN '2' THEN 29 WHEN '3' THEN 89 ELSE 0 END || ' days') END d1,
 CASE WHEN @p2 LIKE '4,%' THEN date(substr(@p2, 3 + instr(substr(@p2, 3), ','))) ELSE date('now','localtime') END d2),
 d(dt) AS (SELECT d1 FROM p UNION ALL SELECT date(dt, '+1 day') FROM d, p WHERE dt < p.d2)
SELECT round((SELECT ifnull(sum(persons), 0) FROM v_sale WHERE sale_date = dt AND (@p1 = '-1' OR instr(',' || @p1 || ',', ',' || branch_no || ',') > 0)) * 1.0 / (SELECT sum(tables) * 4 FROM branches WHERE (@p1 = '-1' OR instr(',' || @p1 || ',', ',' || branch_no || ',') > 0)), 4) AS TheravadaRate FROM d ORDER BY dt;
GO
CREATE PROCEDURE pr_rpt_mobile_kpi_revenue_annular_analysis @p1, @p2 AS
WITH RECURSIVE n(i) AS (SELECT 0 UNION ALL SELECT i + 1 FROM n WHERE i < 30)
SELECT (SELECT ifnull(sum(amt), 0) FROM v_sale WHERE sale_date = date(@p2, 'start of month', '+' || i || ' days') AND (@p1 = '-1' OR instr(',' || @p1 || ',', ',' || branch_no || ',') > 0)) AS SeriesData1,
 (SELECT ifnull(sum(amt), 0) FROM v_sale WHERE sale_date = date(@p2, 'start of month', '-1 month', '+' || i || ' days') AND (@p1 = '-1' OR instr(',' || @p1 || ',', ',' || branch_no || ',') > 0)) AS SeriesData2,
 (SELECT ifnull(sum(amt), 0) FROM v_sale WHERE sale_date = date(@p2, 'start of month', '-2 months', '+' || i || ' days') AND (@p1 = '-1' OR instr(',' || @p1 || ',', ',' || branch_no || ',') > 0)) AS SeriesData3 FROM n;
GO
CREATE PROCEDURE pr_rpt_mobile_kpi_ordercount_annular_analysis @p1, @p2 AS
WITH RECURSIVE n(i) AS (SELECT 0 UNION ALL SELECT i + 1 FROM n WHERE i < 30)
SELECT (SELECT count(*) FROM v_sale WHERE sale_date = date(@p2, 'start of month', '+' || i || ' days') AND (@p1 = '-1' OR instr(',' || @p1 || ',', ',' || branch_no || ',') > 0)) AS SeriesData1,
 (SELECT count(*) FROM v_sale WHERE sale_date = date(@p2, 'start of month', '-1 month', '+' || i || ' days') AND (@p1 = '-1' OR instr(',' || @p1 || ',', ',' || branch_no || ',') > 0)) AS SeriesData2,
 (SELECT count(*) FROM v_sale WHERE sale_date = date(@p2, 'start of month', '-2 months', '+' || i || ' days') AND (@p1 = '-1' OR instr(',' || @p1 || ',', ',' || branch_no || ',') > 0)) AS SeriesData3 FROM n;
GO
CREATE PROCEDURE pr_rpt_mobile_member_discount_statistics @p1, @p2 AS
WITH p AS (SELECT CASE WHEN @p2 LIKE '4,%' THEN date(substr(@p2, 3, instr(substr(@p2, 3), ',') - 1)) ELSE date('now','localtime','-' || CASE CAST(@p2 AS TEXT) WHEN '1' THEN 6 WHEN '2' THEN 29 WHEN '3' THEN 89 ELSE 0 END || ' days') END d1,
 CASE WHEN @p2 LIKE '4,%' THEN date(substr(@p2, 3 + instr(substr(@p2, 3), ','))) ELSE date('now','localtime') END d2)
SELECT m.type_name AS Name, count(*) AS Count, sum(i.dis_amt) AS Amount FROM v_sale_item i JOIN members m USING(card_no), p WHERE i.dis_amt > 0 AND sale_date BETWEEN p.d1 AND p.d2 AND (@p1 = '-1' OR instr(',' || @p1 || ',', ',' || branch_no || ',') > 0) GROUP BY m.type_name ORDER BY m.type_name;
GO
CREATE PROCEDURE pr_rpt_mobile_member_deposit_statistics @p1, @p2, @opercode AS
WITH p AS (SELECT CASE WHEN @p2 LIKE '4,%' THEN date(substr(@p2, 3, instr(substr(@p2, 3), ',') - 1)) ELSE date('now','localtime','-' || CASE CAST(@p2 AS TEXT) WHEN '1' THEN 6 WHEN '2' THEN 29 WHEN '3' THEN 89 ELSE 0 END || ' days') END d1,
 CASE WHEN @p2 LIKE '4,%' THEN date(substr(@p2, 3 + instr(substr(@p2, 3), ','))) ELSE date('now','localtime') END d2)
SELECT type_name AS Name, count(*) AS Count, sum(amt) AS Amount FROM v_deposit, p WHERE date(oper_date) BETWEEN p.d1 AND p.d2 AND (@p1 = '-1' OR instr(',' || @p1 || ',', ',' || branch_no || ',') > 0) GROUP BY type_name ORDER BY type_name;
GO
CREATE PROCEDURE pr_rpt_mobile_member_payamt_statistics @p1, @p2 AS
WITH p AS (SELECT CASE WHEN @p2 LIKE '4,%' THEN date(substr(@p2, 3, instr(substr(@p2, 3), ',') - 1)) ELSE date('now','localtime','-' || CASE CAST(@p2 AS TEXT) WHEN '1' THEN 6 WHEN '2' THEN 29 WHEN '3' THEN 89 ELSE 0 END || ' days') END d1,
 CASE WHEN @p2 LIKE '4,%' THEN date(substr(@p2, 3 + instr(substr(@p2, 3), ','))) ELSE date('now','localtime') END d2)
SELECT pay_name AS Name, count(*) AS Count, sum(amt) AS Amount FROM v_payment, p WHERE card_no IS NOT NULL AND sale_date BETWEEN p.d1 AND p.d2 AND (@p1 = '-1' OR instr(',' || @p1 || ',', ',' || branch_no || ',') > 0) GROUP BY pay_way ORDER BY pay_way;
GO
CREATE PROCEDURE pr_rpt_mobile_member_active_statistics @p1, @p2 AS
WITH p AS (SELECT CASE WHEN @p2 LIKE '4,%' THEN date(substr(@p2, 3, instr(substr(@p2, 3), ',') - 1)) ELSE date('now','localtime','-' || CASE CAST(@p2 AS TEXT) WHEN '1' THEN 6 WHEN '2' THEN 29 WHEN '3' THEN 89 ELSE 0 END || ' days') END d1,
 CASE WHEN @p2 LIKE '4,%' THEN date(substr(@p2, 3 + instr(substr(@p2, 3), ','))) ELSE date('now','localtime') END d2)
SELECT m.card_no AS CardNo, m.name AS Name, count(*) AS Count, sum(s.amt) AS Amount FROM v_sale s JOIN members m USING(card_no), p WHERE sale_date BETWEEN p.d1 AND p.d2 AND (@p1 = '-1' OR instr(',' || @p1 || ',', ',' || branch_no || ',') > 0) GROUP BY m.card_no ORDER BY Amount DESC;
GO
CREATE PROCEDURE pr_rpt_mobile_member_sleep_statistics @p1, @p2 AS
WITH p AS (SELECT CASE WHEN @p2 LIKE '4,%' THEN date(substr(@p2, 3, instr(substr(@p2, 3), ',') - 1)) ELSE date('now','localtime','-' || CASE CAST(@p2 AS TEXT) WHEN '1' THEN 6 WHEN '2' THEN 29 WHEN '3' THEN 89 ELSE 0 END || ' days') END d1,
 CASE WHEN @p2 LIKE '4,%' THEN date(substr(@p2, 3 + instr(substr(@p2, 3), ','))) ELSE date('now','localtime') END d2)
SELECT m.card_no AS CardNo, m.name AS Name, m.mobile AS Mobile, (SELECT max(oper_date) FROM v_sale s WHERE s.card_no = m.card_no) AS LastTime FROM members m, p
 WHERE NOT EXISTS(SELECT 1 FROM v_sale s WHERE s.card_no = m.card_no AND sale_date BETWEEN p.d1 AND p.d2 AND (@p1 = '-1' OR instr(',' || @p1 || ',', ',' || branch_no || ',') > 0)) ORDER BY m.card_no;
GO
CREATE PROCEDURE pr_rpt_mobile_member_ticket_sale_statistics @p1, @p2 AS
SELECT name AS Name, send AS SendCount, used AS UseCount, amt AS Amount FROM coupons;
GO
CREATE PROCEDURE pr_rpt_mobile_business_dishtype_statistics @p1, @p2 AS
WITH p AS (SELECT CASE WHEN @p2 LIKE '4,%' THEN date(substr(@p2, 3, instr(substr(@p2, 3), ',') - 1)) ELSE date('now','localtime','-' || CASE CAST(@p2 AS TEXT) WHEN '1' THEN 6 WHEN '2' THEN 29 WHEN '3' THEN 89 ELSE 0 END || ' days') END d1,
 CASE WHEN @p2 LIKE '4,%' THEN date(substr(@p2, 3 + instr(substr(@p2, 3), ','))) ELSE date('now','localtime') END d2)
SELECT cls_name AS LegendData, sum(net) AS SeriesData FROM v_sale_item, p WHERE sale_date BETWEEN p.d1 AND p.d2 AND (@p1 = '-1' OR instr(',' || @p1 || ',', ',' || branch_no || ',') > 0) GROUP BY cls_no ORDER BY cls_no;
GO
CREATE PROCEDURE pr_rpt_mobile_business_ishotdish_statistics @p1, @p2 AS
WITH p AS (SELECT CASE WHEN @p2 LIKE '4,%' THEN date(substr(@p2, 3, instr(substr(@p2, 3), ',') - 1)) ELSE date('now','localtime','-' || CASE CAST(@p2 AS TEXT) WHEN '1' THEN 6 WHEN '2' THEN 29 WHEN '3' THEN 89 ELSE 0 END || ' days') END d1,
 CASE WHEN @p2 LIKE '4,%' THEN date(substr(@p2, 3 + instr(substr(@p2, 3), ','))) ELSE date('now','localtime') END d2)
SELECT item_name AS Name, sum(qty) AS Quantity, sum(net) AS Amount FROM v_sale_item, p WHERE flag = 'S' AND sale_date BETWEEN p.d1 AND p.d2 AND (@p1 = '-1' OR instr(',' || @p1 || ',', ',' || branch_no || ',') > 0) GROUP BY item_no ORDER BY Quantity DESC LIMIT 5;
GO
CREATE PROCEDURE pr_rpt_mobile_business_nothotdish_statistics @p1, @p2 AS
WITH p AS (SELECT CASE WHEN @p2 LIKE '4,%' THEN date(substr(@p2, 3, instr(substr(@p2, 3), ',') - 1)) ELSE date('now','localtime','-' || CASE CAST(@p2 AS TEXT) WHEN '1' THEN 6 WHEN '2' THEN 29 WHEN '3' THEN 89 ELSE 0 END || ' days') END d1,
 CASE WHEN @p2 LIKE '4,%' THEN date(substr(@p2, 3 + instr(substr(@p2, 3), ','))) ELSE date('now','localtime') END d2)
SELECT item_name AS Name, sum(qty) AS Quantity, sum(net) AS Amount FROM v_sale_item, p WHERE flag = 'S' AND sale_date BETWEEN p.d1 AND p.d2 AND (@p1 = '-1' OR instr(',' || @p1 || ',', ',' || branch_no || ',') > 0) GROUP BY item_no ORDER BY Quantity LIMIT 5;
GO
CREATE PROCEDURE pr_rpt_mobile_business_dish_statistics @p1, @p2 AS
WITH p AS (SELECT CASE WHEN @p2 LIKE '4,%' THEN date(substr(@p2, 3, instr(substr(@p2, 3), ',') - 1)) ELSE date('now','localtime','-' || CASE CAST(@p2 AS TEXT) WHEN '1' THEN 6 WHEN '2' THEN 29 WHEN '3' THEN 89 ELSE 0 END || ' days') END d1,
 CASE WHEN @p2 LIKE '4,%' THEN date(substr(@p2, 3 + instr(substr(@p2, 3), ','))) ELSE date('now','localtime') END d2)
SELECT item_name AS Name, sum(qty) AS Quantity, sum(net) AS Amount FROM v_sale_item, p WHERE flag = 'S' AND sale_date BETWEEN p.d1 AND p.d2 AND (@p1 = '-1' OR instr(',' || @p1 || ',', ',' || branch_no || ',') > 0) GROUP BY item_no ORDER BY Quantity DESC;
GO
CREATE PROCEDURE pr_rpt_mobile_business_income_statistics @p1, @p2 AS
WITH p AS (SELECT CASE WHEN @p2 LIKE '4,%' THEN date(substr(@p2, 3, instr(substr(@p2, 3), ',') - 1)) ELSE date('now','localtime','-' || CASE CAST(@p2 AS TEXT) WHEN '1' THEN 6 WHEN '2' THEN 29 WHEN '3' THEN 89 ELSE 0 END || ' days') END d1,
 CASE WHEN @p2 LIKE '4,%' THEN date(substr(@p2, 3 + instr(substr(@p2, 3), ','))) ELSE date('now','localtime') END d2)
SELECT pay_name AS LegendData, sum(amt) AS SeriesData FROM v_payment, p WHERE sale_date BETWEEN p.d1 AND p.d2 AND (@p1 = '-1' OR instr(',' || @p1 || ',', ',' || branch_no || ',') > 0) GROUP BY pay_way ORDER BY pay_way;
GO
CREATE PROCEDURE pr_rpt_mobile_business_takeout_statistics @p1, @p2 AS
WITH p AS (SELECT CASE WHEN @p2 LIKE '4,%' THEN date(substr(@p2, 3, instr(substr(@p2, 3), ',') - 1)) ELSE date('now','localtime','-' || CASE CAST(@p2 AS TEXT) WHEN '1' THEN 6 WHEN '2' THEN 29 WHEN '3' THEN 89 ELSE 0 END || ' days') END d1,
 CASE WHEN @p2 LIKE '4,%' THEN date(substr(@p2, 3 + instr(substr(@p2, 3), ','))) ELSE date('now','localtime') END d2)
SELECT CASE takeout WHEN 1 THEN '外卖' ELSE '堂食' END AS LegendData, sum(amt) AS SeriesData FROM v_sale, p WHERE sale_date BETWEEN p.d1 AND p.d2 AND (@p1 = '-1' OR instr(',' || @p1 || ',', ',' || branch_no || ',') > 0) GROUP BY takeout ORDER BY takeout;
GO
CREATE PROCEDURE pr_bossrpt_jxc_analyze @BranchCode, @StartTime, @EndTime AS
SELECT (SELECT ifnull(sum(amt), 0) FROM v_purchase WHERE oper_date BETWEEN @StartTime AND @EndTime AND (@BranchCode = '-1' OR instr(',' || @BranchCode || ',', ',' || branch_no || ',') > 0)) AS PurAmt,
 (SELECT ifnull(sum(amt), 0) FROM v_sale WHERE oper_date BETWEEN @StartTime AND @EndTime AND (@BranchCode = '-1' OR instr(',' || @BranchCode || ',', ',' || branch_no || ',') > 0)) AS SaleAmt,
 (SELECT ifnull(sum(s.qty * i.cost), 0) FROM stock s JOIN items i USING(item_no) WHERE (@BranchCode = '-1' OR instr(',' || @BranchCode || ',', ',' || branch_no || ',') > 0)) AS StockAmt;
GO
CREATE PROCEDURE pr_bossrpt_payflow_query @BranchCode, @StartTime, @EndTime AS
SELECT pay_name AS PayWay, sum(amt) AS InAmt, 0 AS OutAmt FROM v_payment WHERE oper_date BETWEEN @StartTime AND @EndTime AND (@BranchCode = '-1' OR instr(',' || @BranchCode || ',', ',' || branch_no || ',') > 0) GROUP BY pay_way
UNION ALL SELECT '进货付款', 0, ifnull(sum(settle_amt), 0) FROM v_purchase WHERE oper_date BETWEEN @StartTime AND @EndTime AND (@BranchCode = '-1' OR instr(',' || @BranchCode || ',', ',' || branch_no || ',') > 0);
GO
CREATE PROCEDURE pr_bossrpt_saleman_query @BranchCode, @StartTime, @EndTime AS
SELECT saleman AS EmpName, sum(qty) AS SaleQty, sum(net) AS SaleAmt FROM v_sale_item WHERE flag = 'S' AND oper_date BETWEEN @StartTime AND @EndTime AND (@BranchCode = '-1' OR instr(',' || @BranchCode || ',', ',' || branch_no || ',') > 0) GROUP BY saleman ORDER BY SaleAmt DESC;
GO
CREATE PROCEDURE pr_bossrpt_sale_itemSummary @as_branchlist, @adt_from, @adt_to, @PerNum, @PageNum, @orderFlag, @totCnt OUTPUT AS
DROP TABLE IF EXISTS temp.q;
CREATE TEMP TABLE q AS SELECT item_no AS ItemNo, item_name AS ItemName, sum(qty) AS SaleQty, sum(net) AS SaleAmt FROM v_sale_item WHERE flag = 'S' AND oper_date BETWEEN @adt_from AND @adt_to AND (@as_branchlist = '-1' OR instr(',' || @as_branchlist || ',', ',' || branch_no || ',') > 0) GROUP BY item_no;
SELECT * FROM q ORDER BY CASE WHEN @orderFlag = '1' THEN SaleQty ELSE SaleAmt END DESC, ItemNo LIMIT CASE WHEN @PerNum > 0 THEN @PerNum ELSE -1 END OFFSET (max(@PageNum, 1) - 1) * @PerNum;
SELECT count(*) AS totCnt FROM q;
GO
CREATE PROCEDURE pr_bossrpt_pur_analyze @as_branchlist, @adt_from, @adt_to, @PerNum, @PageNum, @totCnt OUTPUT AS
DROP TABLE IF EXISTS temp.q;
CREATE TEMP TABLE q AS SELECT item_no AS ItemNo, item_name AS ItemName, sum(qty) AS PurQty, sum(amt) AS PurAmt FROM v_purchase WHERE oper_date BETWEEN @adt_from AND @adt_to AND (@as_branchlist = '-1' OR instr(',' || @as_branchlist || ',', ',' || branch_no || ',') > 0) GROUP BY item_no;
SELECT * FROM q ORDER BY PurAmt DESC, ItemNo LIMIT CASE WHEN @PerNum > 0 THEN @PerNum ELSE -1 END OFFSET (max(@PageNum, 1) - 1) * @PerNum;
SELECT count(*) AS totCnt FROM q;
GO
CREATE PROCEDURE pr_bossrpt_pur_query @BranchCode, @Code, @StartTime, @EndTime AS
SELECT sheet_no AS SheetNo, sup_name AS SupName, oper_date AS OperDate, amt AS PurAmt FROM v_purchase WHERE oper_date BETWEEN @StartTime AND @EndTime AND (@BranchCode = '-1' OR instr(',' || @BranchCode || ',', ',' || branch_no || ',') > 0)
 AND (ifnull(@Code, '') = '' OR sheet_no = @Code OR sup_name LIKE '%' || @Code || '%') ORDER BY oper_date DESC, sheet_no;
GO
CREATE PROCEDURE pr_bossrpt_pur_settle @as_branchlist, @adt_from, @adt_to, @PerNum, @PageNum, @totCnt OUTPUT AS
DROP TABLE IF EXISTS temp.q;
CREATE TEMP TABLE q AS SELECT sup_name AS SupName, sum(amt) AS PurAmt, sum(settle_amt) AS SettleAmt FROM v_purchase WHERE oper_date BETWEEN @adt_from AND @adt_to AND (@as_branchlist = '-1' OR instr(',' || @as_branchlist || ',', ',' || branch_no || ',') > 0) GROUP BY sup_name;
SELECT * FROM q ORDER BY PurAmt DESC LIMIT CASE WHEN @PerNum > 0 THEN @PerNum ELSE -1 END OFFSET (max(@PageNum, 1) - 1) * @PerNum;
SELECT count(*) AS totCnt FROM q;
GO
CREATE PROCEDURE pr_bossrpt_taxis_gooditem @BranchCode, @StartTime, @EndTime, @OrderBy AS
SELECT item_no AS ItemNo, item_name AS ItemName, sum(qty) AS SaleQty, sum(net) AS SaleAmt FROM v_sale_item WHERE flag = 'S' AND oper_date BETWEEN @StartTime AND @EndTime AND (@BranchCode = '-1' OR instr(',' || @BranchCode || ',', ',' || branch_no || ',') > 0)
 GROUP BY item_no ORDER BY CASE WHEN @OrderBy LIKE '%Qty%' THEN SaleQty ELSE SaleAmt END DESC, ItemNo LIMIT 5;
GO
CREATE PROCEDURE pr_bossrpt_taxis_baditem @BranchCode, @StartTime, @EndTime, @OrderBy AS
SELECT item_no AS ItemNo, item_name AS ItemName, sum(qty) AS SaleQty, sum(net) AS SaleAmt FROM v_sale_item WHERE flag = 'S' AND oper_date BETWEEN @StartTime AND @EndTime AND (@BranchCode = '-1' OR instr(',' || @BranchCode || ',', ',' || branch_no || ',') > 0)
 GROUP BY item_no ORDER BY CASE WHEN @OrderBy LIKE '%Qty%' THEN SaleQty ELSE SaleAmt END , ItemNo LIMIT 5;
GO
CREATE PROCEDURE pr_bossrpt_stock_summary @BranchCode, @num AS
SELECT CASE @num WHEN '0' THEN c.cls_name ELSE i.item_name END AS Name, sum(s.qty) AS StockQty, sum(s.qty * i.cost) AS StockAmt
 FROM stock s JOIN items i USING(item_no) JOIN classes c USING(cls_no) WHERE (@BranchCode = '-1' OR instr(',' || @BranchCode || ',', ',' || s.branch_no || ',') > 0) GROUP BY CASE @num WHEN '0' THEN c.cls_no ELSE i.item_no END ORDER BY 1;
GO
CREATE PROCEDURE pr_bossrpt_vip_paidQuery @as_branchlist, @adt_from, @adt_to, @PerNum, @PageNum, @totCnt OUTPUT AS
DROP TABLE IF EXISTS temp.q;
CREATE TEMP TABLE q AS SELECT card_no AS CardNo, m.name AS VipName, amt AS SaleAmt, oper_date AS VipTime FROM v_sale JOIN members m USING(card_no) WHERE oper_date BETWEEN @adt_from AND @adt_to AND (@as_branchlist = '-1' OR instr(',' || @as_branchlist || ',', ',' || branch_no || ',') > 0);
SELECT * FROM q ORDER BY VipTime, CardNo LIMIT CASE WHEN @PerNum > 0 THEN @PerNum ELSE -1 END OFFSET (max(@PageNum, 1) - 1) * @PerNum;
SELECT count(*) AS totCnt FROM q;
GO
CREATE PROCEDURE pr_bossrpt_vip_analyze @as_branchlist, @as_operid, @adt_from, @adt_to, @PerNum, @PageNum, @totCnt OUTPUT AS
DROP TABLE IF EXISTS temp.q;
CREATE TEMP TABLE q AS SELECT card_no AS CardNo, m.name AS VipName, sum(amt) AS SaleAmt FROM v_sale JOIN members m USING(card_no) WHERE oper_date BETWEEN @adt_from AND @adt_to AND (@as_branchlist = '-1' OR instr(',' || @as_branchlist || ',', ',' || branch_no || ',') > 0) GROUP BY card_no;
SELECT * FROM q ORDER BY SaleAmt DESC LIMIT CASE WHEN @PerNum > 0 THEN @PerNum ELSE -1 END OFFSET (max(@PageNum, 1) - 1) * @PerNum;
SELECT count(*) AS totCnt FROM q;
GO
CREATE PROCEDURE pr_bossrpt_vip_savQuery @BranchCode, @StartTime, @EndTime AS
SELECT card_no AS CardNo, name AS VipName, sum(amt) AS SavAmt FROM v_deposit WHERE oper_date BETWEEN @StartTime AND @EndTime AND (@BranchCode = '-1' OR instr(',' || @BranchCode || ',', ',' || branch_no || ',') > 0) GROUP BY card_no ORDER BY card_no;
GO
CREATE PROCEDURE pr_bossrpt_sale_analyze @as_branchlist, @adt_from, @adt_to, @ai_op AS
SELECT cls_name AS ClsName, sum(net) AS SaleAmt, sum(net - cost_amt) AS ProfitAmt FROM v_sale_item WHERE flag = 'S' AND oper_date BETWEEN @adt_from AND @adt_to AND (@as_branchlist = '-1' OR instr(',' || @as_branchlist || ',', ',' || branch_no || ',') > 0)
 GROUP BY cls_no ORDER BY CASE WHEN @ai_op = '1' THEN ProfitAmt ELSE SaleAmt END DESC;
GO
CREATE PROCEDURE pr_bossrpt_wm_profitamt @as_branchlist, @adt_from, @adt_to, @PerNum, @PageNum, @totCnt OUTPUT AS
DROP TABLE IF EXISTS temp.q;
CREATE TEMP TABLE q AS SELECT item_no AS ItemNo, item_name AS ItemName, sum(net) AS SaleAmt, sum(net - cost_amt) AS ProfitAmt FROM v_sale_item WHERE flag = 'S' AND takeout = 0 AND oper_date BETWEEN @adt_from AND @adt_to AND (@as_branchlist = '-1' OR instr(',' || @as_branchlist || ',', ',' || branch_no || ',') > 0) GROUP BY item_no;
SELECT * FROM q ORDER BY SaleAmt DESC, ItemNo LIMIT CASE WHEN @PerNum > 0 THEN @PerNum ELSE -1 END OFFSET (max(@PageNum, 1) - 1) * @PerNum;
SELECT count(*) AS totCnt FROM q;
GO
CREATE PROCEDURE pr_bossrpt_pur_profitamt @as_branchlist, @adt_from, @adt_to, @PerNum, @PageNum, @totCnt OUTPUT AS
DROP TABLE IF EXISTS temp.q;
CREATE TEMP TABLE q AS SELECT item_no AS ItemNo, item_name AS ItemName, sum(net) AS SaleAmt, sum(net - cost_amt) AS ProfitAmt FROM v_sale_item WHERE flag = 'S' AND takeout = 1 AND oper_date BETWEEN @adt_from AND @adt_to AND (@as_branchlist = '-1' OR instr(',' || @as_branchlist || ',', ',' || branch_no || ',') > 0) GROUP BY item_no;
SELECT * FROM q ORDER BY SaleAmt DESC, ItemNo LIMIT CASE WHEN @PerNum > 0 THEN @PerNum ELSE -1 END OFFSET (max(@PageNum, 1) - 1) * @PerNum;
SELECT count(*) AS totCnt FROM q;
GO
CREATE PROCEDURE pr_bossrpt_saleMonitor @as_branchlist, @adt_from, @adt_to AS
WITH t AS (SELECT ifnull(sum(amt), 0) a, count(*) c FROM v_sale WHERE oper_date BETWEEN @adt_from AND @adt_to AND (@as_branchlist = '-1' OR instr(',' || @as_branchlist || ',', ',' || branch_no || ',') > 0)),
 y AS (SELECT ifnull(sum(amt), 0) a FROM v_sale WHERE oper_date BETWEEN datetime(@adt_from, '-1 day') AND datetime(@adt_to, '-1 day') AND (@as_branchlist = '-1' OR instr(',' || @as_branchlist || ',', ',' || branch_no || ',') > 0))
SELECT t.a AS RetailAmt, t.c AS SheetCount, round(CASE WHEN y.a = 0 THEN 0 ELSE (t.a - y.a) / y.a END, 4) AS DiffRate FROM t, y;
GO
CREATE PROCEDURE pr_bossrpt_salechart @as_branchlist AS
SELECT substr(tm, 1, 2) AS Btime, sum(amt) AS RetailAmt FROM v_sale WHERE day = 0 AND (@as_branchlist = '-1' OR instr(',' || @as_branchlist || ',', ',' || branch_no || ',') > 0) GROUP BY substr(tm, 1, 2) ORDER BY 1;
GO
CREATE PROCEDURE pr_bossrpt_sendmsg @as_branchlist, @ai_op AS
INSERT INTO stub_messages VALUES(@as_branchlist, @ai_op, datetime('now','localtime'));
GO
CREATE PROCEDURE pr_wxsf_bossrpt @oper_type, @by_type, @time_begin, @time_end, @item_no, @branch_no AS
WITH f AS (SELECT * FROM v_sale_item WHERE flag = 'S' AND (ifnull(@item_no, '') = '' OR item_no = @item_no) AND oper_date BETWEEN @time_begin AND @time_end AND (ifnull(@branch_no, '') IN ('', '-1') OR instr(',' || @branch_no || ',', ',' || branch_no || ',') > 0))
SELECT sum(qty) AS num, NULL AS time_quantum, NULL AS pay_way, NULL AS pay_name, item_name, item_size, item_no, (SELECT sum(qty) FROM stock s WHERE s.item_no = f.item_no) AS stock_qty,
 (SELECT ifnull(sum(qty), 0) FROM v_sale_item x WHERE x.item_no = f.item_no AND x.sale_date = date('now','localtime')) AS day_saleqty,
 (SELECT ifnull(sum(qty), 0) FROM v_sale_item x WHERE x.item_no = f.item_no AND x.sale_date >= date('now','localtime','-6 days')) AS week_saleqty,
 (SELECT ifnull(sum(qty), 0) FROM v_sale_item x WHERE x.item_no = f.item_no AND x.sale_date >= date('now','localtime','-29 days')) AS month_saleqty,
 NULL AS branch_no, NULL AS branch_name, sum(net) AS amt, cls_no AS item_clsno, cls_name AS item_clsname FROM f WHERE ifnull(@oper_type, '') NOT IN ('2', '3', '4') GROUP BY item_no
UNION ALL SELECT count(*), NULL, pay_way, pay_name, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, sum(amt), NULL, NULL FROM v_payment WHERE @oper_type = '2' AND oper_date BETWEEN @time_begin AND @time_end AND (ifnull(@branch_no, '') IN ('', '-1') OR instr(',' || @branch_no || ',', ',' || branch_no || ',') > 0) GROUP BY pay_way
UNION ALL SELECT count(DISTINCT sheet_no), substr(oper_date, 12, 2) || ':00', NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, sum(net), NULL, NULL FROM f WHERE @oper_type = '3' GROUP BY 2
UNION ALL SELECT count(DISTINCT sheet_no), NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, f.branch_no, b.branch_name, sum(net), NULL, NULL FROM f JOIN branches b USING(branch_no) WHERE @oper_type = '4' GROUP BY f.branch_no;
GO
CREATE PROCEDURE pr_wxsf_branch_get @oper_type, @branch_no AS
SELECT branch_no, branch_name, provice, city, branch_address, tel FROM branches WHERE (ifnull(@branch_no, '') IN ('', '-1') OR instr(',' || @branch_no || ',', ',' || branch_no || ',') > 0) ORDER BY branch_no;
GO
