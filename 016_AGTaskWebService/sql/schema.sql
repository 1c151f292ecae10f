-- Schema of the databases that 016 AGTaskWebService (through 014 LorneNix and the SQL Server
-- stand-in stubs/TdsServer) reads and writes, as MariaDB SQL. The stand-in maps AGTask.dbo.X to
-- AGTask.X. Load with: mysql < 016_AGTaskWebService/sql/schema.sql
-- MySql.Data 6.9.12 (used by the stand-in) fails on MariaDB 10.10+ collations that have no id; this old_mode gives them ids.
SET GLOBAL old_mode = CONCAT_WS(',', NULLIF(@@global.old_mode, ''), 'NO_NULL_COLLATION_IDS');
CREATE DATABASE IF NOT EXISTS AGTask DEFAULT CHARACTER SET utf8mb4;
CREATE DATABASE IF NOT EXISTS AGUsers DEFAULT CHARACTER SET utf8mb4;
-- Per-customer databases AD_BASE{suffix} (suffix from AGUsers.CidDBConfig; empty = AD_BASE).
CREATE DATABASE IF NOT EXISTS AD_BASE DEFAULT CHARACTER SET utf8mb4;

CREATE TABLE IF NOT EXISTS AGTask.AGSchema (
  id INT AUTO_INCREMENT PRIMARY KEY,
  skey VARCHAR(100) NOT NULL,
  cid INT NOT NULL,
  name VARCHAR(200),
  createTime DATETIME,
  updateTime DATETIME,
  scopecount INT DEFAULT 0,
  ruleCount INT DEFAULT 0,
  version FLOAT DEFAULT 0,
  status VARCHAR(50),
  KEY (cid), KEY (skey)
);

CREATE TABLE IF NOT EXISTS AGTask.AGRule (
  id INT AUTO_INCREMENT PRIMARY KEY,
  skey VARCHAR(100),
  rkey VARCHAR(100),
  name VARCHAR(200),
  conditionType VARCHAR(50),
  oprType VARCHAR(50),
  bidType VARCHAR(50),
  bidValue VARCHAR(50),
  KEY (skey), KEY (rkey)
);

CREATE TABLE IF NOT EXISTS AGTask.AGCondition (
  id INT AUTO_INCREMENT PRIMARY KEY,
  skey VARCHAR(100),
  rkey VARCHAR(100),
  timelevel VARCHAR(50),
  targetlevel VARCHAR(50),
  logicSymbol VARCHAR(20),
  targetValue VARCHAR(200),
  KEY (rkey)
);

CREATE TABLE IF NOT EXISTS AGTask.AGScope (
  id INT AUTO_INCREMENT PRIMARY KEY,
  dkey VARCHAR(100),
  scopelevel VARCHAR(10),
  ukey VARCHAR(100),
  accName VARCHAR(200),
  des3 VARCHAR(200),
  des4 VARCHAR(200),
  des5 VARCHAR(200),
  matchType VARCHAR(50),
  KEY (dkey)
);

CREATE TABLE IF NOT EXISTS AGTask.TaskGroup (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  CID INT,
  TaskName VARCHAR(200),
  TaskIDs TEXT,
  BeginTime DATETIME,
  EndTime DATETIME,
  Pause INT DEFAULT 0,
  OprType INT DEFAULT 0,
  KEY (CID)
);

CREATE TABLE IF NOT EXISTS AGTask.TaskInfo (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  CID INT,
  TaskName VARCHAR(200),
  TaskType VARCHAR(10),
  Status VARCHAR(10)
);

CREATE TABLE IF NOT EXISTS AGTask.TaskDetails (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  TaskID VARCHAR(50),
  UKey VARCHAR(100),
  accname VARCHAR(200),
  ideaID VARCHAR(100),
  des3 VARCHAR(500),
  des4 VARCHAR(500),
  des5 VARCHAR(500),
  des6 VARCHAR(500),
  des7 VARCHAR(500),
  KEY (TaskID)
);

CREATE TABLE IF NOT EXISTS AGTask.TaskScheduleConfig (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  TaskID VARCHAR(50),
  TaskBegin VARCHAR(50),
  TaskEnd VARCHAR(50),
  RunType VARCHAR(10),
  OneTimeBeginDate DATETIME,
  OneTimeEndDate DATETIME,
  RecurringTimeLevel VARCHAR(10),
  RecurringDate VARCHAR(200),
  KEY (TaskID)
);

CREATE TABLE IF NOT EXISTS AGTask.TaskResult (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  TaskID VARCHAR(50),
  UpdateTime DATETIME,
  Result TEXT,
  FileName VARCHAR(260),
  KEY (TaskID)
);

CREATE TABLE IF NOT EXISTS AGUsers.AGAuthority (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  CID INT NOT NULL,
  AuthorityName VARCHAR(100) NOT NULL,
  AuthorityLimit VARCHAR(20),
  KEY (CID)
);

CREATE TABLE IF NOT EXISTS AGUsers.AGUserDomain (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  CID INT NOT NULL,
  Domain VARCHAR(255),
  UpdateTime DATETIME,
  KEY (CID)
);

-- CID -> per-customer database (read by LorneNix.CidDBConfig): AD_BASE{DBSuffix} on the named
-- datasource (empty DataSource = the default one).
CREATE TABLE IF NOT EXISTS AGUsers.CidDBConfig (
  CID INT PRIMARY KEY,
  DBSuffix VARCHAR(20) NOT NULL DEFAULT '',
  DataSource VARCHAR(50) NOT NULL DEFAULT ''
);

CREATE TABLE IF NOT EXISTS AD_BASE.ADDesc (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  CID INT,
  Ukey VARCHAR(100),
  tag INT DEFAULT 0,
  KEY (CID)
);

CREATE TABLE IF NOT EXISTS AD_BASE.ADIdea (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  CID INT,
  Ukey VARCHAR(100),
  KEY (CID)
);

-- The login that the datasource file (datasource.config) hands to the SQL Server stand-in,
-- which passes it on to MariaDB.
CREATE USER IF NOT EXISTS 'agtask'@'localhost' IDENTIFIED BY 'agtask';
CREATE USER IF NOT EXISTS 'agtask'@'127.0.0.1' IDENTIFIED BY 'agtask';
GRANT ALL PRIVILEGES ON AGTask.* TO 'agtask'@'localhost', 'agtask'@'127.0.0.1';
GRANT ALL PRIVILEGES ON AGUsers.* TO 'agtask'@'localhost', 'agtask'@'127.0.0.1';
GRANT ALL PRIVILEGES ON `AD\_BASE%`.* TO 'agtask'@'localhost', 'agtask'@'127.0.0.1';
FLUSH PRIVILEGES;
