-- User data (db-u.db). Made from this file when the file is missing.

CREATE TABLE u_clothes (id INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL, product_id TEXT, item_type TEXT, consumable INTEGER, use INTEGER, created_at datetime, updated_at datetime);

CREATE TABLE u_combines (id INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL, status INTEGER, end_time INTEGER, combine_id INTEGER, created_at datetime, updated_at datetime);

CREATE TABLE u_dictionaries (id INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL, combine_id INTEGER, created_at datetime, updated_at datetime);

CREATE TABLE u_dispatchers (id INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL, status INTEGER, end_time INTEGER, dispatch_id INTEGER, created_at datetime, updated_at datetime);

CREATE TABLE u_researches (id INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL, research_type TEXT, level INTEGER, created_at datetime, updated_at datetime);

-- One combine slot (idle) and one dispatcher slot (status 1 = free, as UDispatcherTable.GetFreeDispatcherNum counts).
INSERT INTO u_combines (status, end_time, combine_id) VALUES (0, 0, 0);
INSERT INTO u_dispatchers (status, end_time, dispatch_id) VALUES (1, 0, 0);

INSERT INTO u_researches (research_type, level) VALUES
	('ResearchOven', 1),
	('ResearchStick', 1),
	('ResearchFlame', 1),
	('ResearchDispatcher', 1);
