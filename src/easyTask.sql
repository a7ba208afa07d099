-- The empty database that the program copies to the app-data folder on its first start.
CREATE TABLE actions (id INTEGER PRIMARY KEY AUTOINCREMENT, dueDate DATETIME, description TEXT, dateEntered DATETIME, notes TEXT, completed TEXT, project TEXT, context TEXT, impor SMALLINT, extra1 TEXT, extra2 TEXT, extra3 TEXT, calDate DATETIME);
CREATE TABLE completed (id INTEGER PRIMARY KEY AUTOINCREMENT, dueDate DATETIME, description TEXT, dateEntered DATETIME, notes TEXT, completed TEXT, project TEXT, context TEXT, impor SMALLINT, extra1 TEXT, extra2 TEXT, extra3 TEXT, calDate DATETIME);
CREATE TABLE projects (id INTEGER PRIMARY KEY AUTOINCREMENT, project TEXT);
CREATE TABLE context (id INTEGER PRIMARY KEY AUTOINCREMENT, context TEXT);
