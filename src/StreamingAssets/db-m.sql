-- Master data (db-m.db). Rebuilt from this file whenever C.DB_MASTER_VERSION is raised.

CREATE TABLE m_combines (
	id INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL,
	combine_id INTEGER,
	title TEXT,
	title_jp TEXT,
	"desc" TEXT,
	desc_jp TEXT,
	time INTEGER,
	shop_level INTEGER,
	mat_a_min INTEGER,
	mat_b_min INTEGER,
	mat_c_min INTEGER,
	mat_total_min INTEGER,
	sell INTEGER,
	top TEXT,
	bottom TEXT,
	acc_head TEXT,
	acc_face TEXT,
	acc_top TEXT,
	acc_arm TEXT,
	acc_hip TEXT,
	acc_foot TEXT,
	created_at datetime,
	updated_at datetime
);

INSERT INTO m_combines (combine_id, title, title_jp, "desc", desc_jp, time, shop_level, mat_a_min, mat_b_min, mat_c_min, mat_total_min, sell, top, bottom, acc_head, acc_face, acc_top, acc_arm, acc_hip, acc_foot) VALUES
	(1, 'Plain T-shirt', '無地のTシャツ', 'A simple cotton T-shirt.', 'シンプルな綿のTシャツ。', 60, 1, 1, 0, 0, 1, 10, 'clothes_top_01_1', NULL, NULL, NULL, NULL, NULL, NULL, NULL),
	(2, 'Work Pants', 'ワークパンツ', 'Sturdy pants for the workshop.', '工房向けの丈夫なズボン。', 60, 1, 0, 1, 0, 1, 10, NULL, 'clothes_bottom_01_1', NULL, NULL, NULL, NULL, NULL, NULL),
	(3, 'Knit Cap', 'ニット帽', 'A warm knitted cap.', '暖かい編み帽子。', 120, 2, 1, 1, 0, 2, 25, NULL, NULL, 'clothes_acc_head_01_1', NULL, NULL, NULL, NULL, NULL),
	(4, 'Round Glasses', '丸めがね', 'Glasses with round lenses.', '丸いレンズのめがね。', 120, 2, 0, 1, 1, 2, 25, NULL, NULL, NULL, 'clothes_acc_face_01_1', NULL, NULL, NULL, NULL),
	(5, 'Scarf', 'マフラー', 'A long striped scarf.', '長いしま模様のマフラー。', 180, 3, 2, 0, 1, 3, 40, NULL, NULL, NULL, NULL, 'clothes_acc_top_01_1', NULL, NULL, NULL),
	(6, 'Wristband', 'リストバンド', 'A band for the wrist.', '手首につけるバンド。', 180, 3, 1, 2, 0, 3, 40, NULL, NULL, NULL, NULL, NULL, 'clothes_acc_arm_01_1', NULL, NULL),
	(7, 'Leather Belt', '革のベルト', 'A belt of tanned leather.', 'なめし革のベルト。', 240, 4, 2, 1, 2, 5, 60, NULL, NULL, NULL, NULL, NULL, NULL, 'clothes_acc_hip_01_1', NULL),
	(8, 'Boots', 'ブーツ', 'Boots for long walks.', '長歩きのためのブーツ。', 240, 4, 1, 2, 2, 5, 60, NULL, NULL, NULL, NULL, NULL, NULL, NULL, 'clothes_acc_foot_01_1');

CREATE TABLE m_dispatches (
	id INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL,
	dispatch_id INTEGER,
	title TEXT,
	title_jp TEXT,
	time INTEGER,
	shop_level INTEGER,
	mat_a INTEGER,
	mat_b INTEGER,
	mat_c INTEGER,
	mat_range INTEGER,
	created_at datetime,
	updated_at datetime
);

INSERT INTO m_dispatches (dispatch_id, title, title_jp, time, shop_level, mat_a, mat_b, mat_c, mat_range) VALUES
	(1, 'Forest', '森', 60, 1, 3, 1, 0, 1),
	(2, 'Mine', '鉱山', 180, 2, 0, 2, 3, 2);

CREATE TABLE m_items (
	id INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL,
	product_id TEXT,
	item_type TEXT,
	title TEXT,
	title_jp TEXT,
	created_at datetime,
	updated_at datetime
);

INSERT INTO m_items (product_id, item_type, title, title_jp) VALUES
	('item_spray_01_1', 'item_spray', 'Color Spray', 'カラースプレー');

CREATE TABLE m_researches (
	id INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL,
	research_type TEXT,
	level INTEGER,
	point INTEGER,
	created_at datetime,
	updated_at datetime
);

INSERT INTO m_researches (research_type, level, point) VALUES
	('ResearchOven', 1, 0),
	('ResearchOven', 2, 100),
	('ResearchOven', 3, 300),
	('ResearchOven', 4, 600),
	('ResearchStick', 1, 0),
	('ResearchStick', 2, 100),
	('ResearchStick', 3, 300),
	('ResearchStick', 4, 600),
	('ResearchFlame', 1, 0),
	('ResearchFlame', 2, 100),
	('ResearchFlame', 3, 300),
	('ResearchFlame', 4, 600),
	('ResearchDispatcher', 1, 0),
	('ResearchDispatcher', 2, 100),
	('ResearchDispatcher', 3, 300),
	('ResearchDispatcher', 4, 600);

CREATE TABLE m_shops (
	id INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL,
	product_id TEXT,
	item_type TEXT,
	consumable INTEGER,
	price INTEGER,
	title TEXT,
	title_jp TEXT,
	extra TEXT,
	created_at datetime,
	updated_at datetime
);

INSERT INTO m_shops (product_id, item_type, consumable, price, title, title_jp, extra) VALUES
	('clothes_top_01_1', 'clothes_top', 0, 100, 'Plain T-shirt', '無地のTシャツ', NULL),
	('clothes_bottom_01_1', 'clothes_bottom', 0, 200, 'Work Pants', 'ワークパンツ', NULL),
	('clothes_acc_head_01_1', 'clothes_acc_head', 0, 300, 'Knit Cap', 'ニット帽', NULL),
	('clothes_acc_foot_01_1', 'clothes_acc_foot', 0, 500, 'Boots', 'ブーツ', NULL);
