-- Schema of 009_FennoRix on MariaDB: the databases and tables that its operators read and write.
-- Table names are those of stubs/MySQLPackage's CidConfigHelper with its default naming
-- ("{0}.{1}": every customer's rows in one AD_BASE table, told apart by cid; date-split tables
-- in one table too). Load as root: mysql < 009_FennoRix/sql/schema.sql
-- The user below is the one in the shipped configs (connectionStrings cid/aguser/aginfo/admedia).

CREATE DATABASE IF NOT EXISTS AD_BASE DEFAULT CHARACTER SET utf8mb4;
CREATE DATABASE IF NOT EXISTS AGUsers DEFAULT CHARACTER SET utf8mb4;
CREATE DATABASE IF NOT EXISTS AD_MEDIA DEFAULT CHARACTER SET utf8mb4;

CREATE USER IF NOT EXISTS 'norrator'@'localhost' IDENTIFIED BY 'norrator';
CREATE USER IF NOT EXISTS 'norrator'@'127.0.0.1' IDENTIFIED BY 'norrator';
GRANT ALL PRIVILEGES ON AD_BASE.* TO 'norrator'@'localhost';
GRANT ALL PRIVILEGES ON AD_BASE.* TO 'norrator'@'127.0.0.1';
GRANT ALL PRIVILEGES ON AGUsers.* TO 'norrator'@'localhost';
GRANT ALL PRIVILEGES ON AGUsers.* TO 'norrator'@'127.0.0.1';
GRANT ALL PRIVILEGES ON AD_MEDIA.* TO 'norrator'@'localhost';
GRANT ALL PRIVILEGES ON AD_MEDIA.* TO 'norrator'@'127.0.0.1';
GRANT ALL PRIVILEGES ON AGInfo.* TO 'norrator'@'localhost';
GRANT ALL PRIVILEGES ON AGInfo.* TO 'norrator'@'127.0.0.1';
FLUSH PRIVILEGES;

-- Accounts of a customer (checked by every plan operator: deleteflag=0).
CREATE TABLE IF NOT EXISTS AD_BASE.Account (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  cid INT NOT NULL,
  accid INT NOT NULL,
  deleteflag INT NOT NULL DEFAULT 0,
  KEY ix_account (cid, accid)
);

-- Search ads: plans (AD1), units (AD2), keywords (AD3) and ideas (Idea).
CREATE TABLE IF NOT EXISTS AD_BASE.AD1 (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  cid INT NOT NULL,
  accid INT NOT NULL,
  src1 VARCHAR(64) NULL,
  seid VARCHAR(64) NULL,
  des1 VARCHAR(255) NULL,
  showprob INT NOT NULL DEFAULT 0,
  pause INT NOT NULL DEFAULT 0,
  status INT NOT NULL DEFAULT 0,
  budget FLOAT NOT NULL DEFAULT 0,
  region TEXT NULL,
  scheduletime TEXT NULL,
  budgetofflinetime TEXT NULL,
  priceratio DOUBLE NOT NULL DEFAULT 0,
  device INT NOT NULL DEFAULT 0,
  excludeip TEXT NULL,
  negativewords TEXT NULL,
  exactnegativewords TEXT NULL,
  createtime DATETIME NULL,
  updatetime DATETIME NULL,
  KEY ix_ad1 (cid, accid, src1)
);

CREATE TABLE IF NOT EXISTS AD_BASE.AD2 (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  cid INT NOT NULL,
  accid INT NOT NULL,
  src1 VARCHAR(64) NULL,
  src2 VARCHAR(64) NULL,
  des2 VARCHAR(255) NULL,
  seid VARCHAR(64) NULL,
  pause INT NOT NULL DEFAULT 0,
  status INT NOT NULL DEFAULT 0,
  maxprice FLOAT NOT NULL DEFAULT 0,
  negativewords TEXT NULL,
  exactnegativewords TEXT NULL,
  createtime DATETIME NULL,
  updatetime DATETIME NULL,
  KEY ix_ad2 (cid, accid, src1, src2)
);
CREATE TABLE IF NOT EXISTS AD_BASE.AD3 (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  cid INT NOT NULL,
  accid INT NOT NULL,
  uid INT NOT NULL DEFAULT 0,
  seid VARCHAR(64) NULL,
  src1 VARCHAR(64) NULL,
  src2 VARCHAR(64) NULL,
  src3 VARCHAR(64) NULL,
  des1 VARCHAR(255) NULL,
  des2 VARCHAR(255) NULL,
  des3 VARCHAR(255) NULL,
  matchtype INT NOT NULL DEFAULT 0,
  ukey VARCHAR(64) NULL,
  url VARCHAR(1024) NULL,
  murl VARCHAR(1024) NULL,
  trackingurl TEXT NULL,
  mtrackingurl TEXT NULL,
  price DOUBLE NOT NULL DEFAULT 0,
  miniprice DOUBLE NOT NULL DEFAULT 0,
  pause INT NOT NULL DEFAULT 0,
  status INT NOT NULL DEFAULT 0,
  qs INT NOT NULL DEFAULT 0,
  tag VARCHAR(255) NULL,
  createtime DATETIME NULL,
  updatetime DATETIME NULL,
  KEY ix_ad3_src (cid, accid, src1, src2),
  KEY ix_ad3_src3 (cid, src3)
);

CREATE TABLE IF NOT EXISTS AD_BASE.Idea (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  cid INT NOT NULL,
  accid INT NOT NULL,
  uid INT NOT NULL DEFAULT 0,
  seid VARCHAR(64) NULL,
  src1 VARCHAR(64) NULL,
  src2 VARCHAR(64) NULL,
  src3 VARCHAR(64) NULL,
  des1 VARCHAR(255) NULL,
  des2 VARCHAR(255) NULL,
  des3 VARCHAR(1024) NULL,
  des4 VARCHAR(1024) NULL,
  des5 VARCHAR(1024) NULL,
  ukey VARCHAR(64) NULL,
  url VARCHAR(1024) NULL,
  murl VARCHAR(1024) NULL,
  trackingurl TEXT NULL,
  mtrackingurl TEXT NULL,
  pause INT NOT NULL DEFAULT 0,
  status INT NOT NULL DEFAULT 0,
  tag VARCHAR(255) NULL,
  createtime DATETIME NULL,
  updatetime DATETIME NULL,
  KEY ix_idea_src (cid, accid, src1, src2)
);

-- DSP: plans (DSP1), units (DSP2), creatives (DSP3).
CREATE TABLE IF NOT EXISTS AD_BASE.DSP1 (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  cid INT NOT NULL,
  accid INT NOT NULL,
  src1 VARCHAR(64) NULL,
  seid VARCHAR(64) NULL,
  des1 VARCHAR(255) NULL,
  tradetype INT NOT NULL DEFAULT 0,
  chargetype INT NOT NULL DEFAULT 0,
  status INT NOT NULL DEFAULT 0,
  pause INT NOT NULL DEFAULT 0,
  budget DOUBLE NOT NULL DEFAULT 0,
  schedule VARCHAR(1024) NULL,
  devicetype INT NOT NULL DEFAULT 0,
  wirelessbidratio DOUBLE NOT NULL DEFAULT 0,
  startdate DATETIME NULL,
  enddate DATETIME NULL,
  createtime DATETIME NULL,
  updatetime DATETIME NULL,
  KEY ix_dsp1 (cid, accid, src1)
);

CREATE TABLE IF NOT EXISTS AD_BASE.DSP2 (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  cid INT NOT NULL,
  accid INT NOT NULL,
  seid VARCHAR(64) NULL,
  src1 VARCHAR(64) NULL,
  src2 VARCHAR(64) NULL,
  des1 VARCHAR(255) NULL,
  des2 VARCHAR(255) NULL,
  status INT NOT NULL DEFAULT 0,
  pause INT NOT NULL DEFAULT 0,
  price DOUBLE NOT NULL DEFAULT 0,
  type INT NOT NULL DEFAULT 0,
  freq INT NOT NULL DEFAULT 0,
  promotiontype INT NOT NULL DEFAULT 0,
  mediatype INT NOT NULL DEFAULT 0,
  appid INT NOT NULL DEFAULT 0,
  appversion INT NOT NULL DEFAULT 0,
  createtime DATETIME NULL,
  updatetime DATETIME NULL,
  KEY ix_dsp2 (cid, accid, src1, src2)
);

CREATE TABLE IF NOT EXISTS AD_BASE.DSP3 (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  cid INT NOT NULL,
  accid INT NOT NULL,
  uid INT NOT NULL DEFAULT 0,
  src1 VARCHAR(64) NULL,
  src2 VARCHAR(64) NULL,
  src3 VARCHAR(64) NULL,
  des1 VARCHAR(255) NULL,
  des2 VARCHAR(255) NULL,
  des3 TEXT NULL,
  des4 TEXT NULL,
  des5 TEXT NULL,
  seid VARCHAR(64) NULL,
  displayurl TEXT NULL,
  destinationurl TEXT NULL,
  appdisplayurl TEXT NULL,
  appdestinationurl TEXT NULL,
  trackingurl TEXT NULL,
  mtrackingurl TEXT NULL,
  pause INT NOT NULL DEFAULT 0,
  status INT NOT NULL DEFAULT 0,
  devicetype INT NOT NULL DEFAULT 0,
  type INT NOT NULL DEFAULT 0,
  imageurl TEXT NULL,
  width INT NOT NULL DEFAULT 0,
  height INT NOT NULL DEFAULT 0,
  appwakeupschema TEXT NULL,
  fallbackurl TEXT NULL,
  fallbacktype INT NOT NULL DEFAULT 0,
  materialtype VARCHAR(255) NULL,
  createtime DATETIME NULL,
  updatetime DATETIME NULL,
  tid VARCHAR(64) NULL,
  KEY ix_dsp3 (cid, accid, src1, src2)
);

-- GDT: plans (GdtAD1), units (GdtAD2), creatives (GdtAD3).
CREATE TABLE IF NOT EXISTS AD_BASE.GdtAD1 (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  cid INT NOT NULL,
  accid INT NOT NULL,
  seid VARCHAR(64) NULL,
  src1 VARCHAR(64) NULL,
  des1 VARCHAR(255) NULL,
  campaign_type VARCHAR(64) NULL,
  product_type VARCHAR(64) NULL,
  daily_budget DOUBLE NOT NULL DEFAULT 0,
  pause INT NOT NULL DEFAULT 0,
  createtime DATETIME NULL,
  updatetime DATETIME NULL,
  KEY ix_gdt1 (cid, accid, src1)
);

CREATE TABLE IF NOT EXISTS AD_BASE.GdtAD2 (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  cid INT NOT NULL,
  accid INT NOT NULL,
  seid VARCHAR(64) NULL,
  src1 VARCHAR(64) NULL,
  src2 VARCHAR(64) NULL,
  des1 VARCHAR(255) NULL,
  des2 VARCHAR(255) NULL,
  product_refs_id VARCHAR(255) NULL,
  product_type VARCHAR(255) NULL,
  site_set TEXT NULL,
  targeting TEXT NULL,
  optimization_goal VARCHAR(255) NULL,
  billing_event VARCHAR(255) NULL,
  bid_amount DOUBLE NOT NULL DEFAULT 0,
  daily_budget DOUBLE NOT NULL DEFAULT 0,
  status INT NOT NULL DEFAULT 0,
  pause INT NOT NULL DEFAULT 0,
  createtime DATETIME NULL,
  updatetime DATETIME NULL,
  targeting_id INT NOT NULL DEFAULT 0,
  KEY ix_gdtad2 (cid, accid, src1, src2)
);

CREATE TABLE IF NOT EXISTS AD_BASE.GdtAD3 (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  cid INT NOT NULL,
  accid INT NOT NULL,
  uid INT NOT NULL DEFAULT 0,
  seid VARCHAR(64) NULL,
  src1 VARCHAR(64) NULL,
  src2 VARCHAR(64) NULL,
  src3 VARCHAR(64) NULL,
  des1 VARCHAR(255) NULL,
  des2 VARCHAR(255) NULL,
  des3 TEXT NULL,
  title VARCHAR(255) NULL,
  image_url TEXT NULL,
  destination_url TEXT NULL,
  click_tracking_url TEXT NULL,
  adcreative_template_id VARCHAR(255) NULL,
  status INT NOT NULL DEFAULT 0,
  pause INT NOT NULL DEFAULT 0,
  createtime DATETIME NULL,
  updatetime DATETIME NULL,
  tid VARCHAR(64) NULL,
  KEY ix_gdtad3 (cid, accid, src1, src2)
);

-- Baidu Feed: plans (FeedAD1), units (FeedAD2), creatives (FeedAD3), daily cost (Feed3Cost).
CREATE TABLE IF NOT EXISTS AD_BASE.FeedAD1 (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  cid INT NOT NULL,
  accid INT NOT NULL,
  src1 VARCHAR(64) NULL,
  seid VARCHAR(64) NULL,
  des1 VARCHAR(255) NULL,
  subject INT NOT NULL DEFAULT 0,
  budget INT NOT NULL DEFAULT 0,
  ftype INT NOT NULL DEFAULT 0,
  app_name VARCHAR(255) NULL,
  apk_name VARCHAR(255) NULL,
  firm_name VARCHAR(255) NULL,
  scheduletime TEXT NULL,
  starttime DATETIME NULL,
  endtime DATETIME NULL,
  bgtctltype INT NOT NULL DEFAULT 0,
  status INT NOT NULL DEFAULT 0,
  pause INT NOT NULL DEFAULT 0,
  createtime DATETIME NULL,
  updatetime DATETIME NULL,
  KEY ix_feedad1 (cid, accid, src1)
);

CREATE TABLE IF NOT EXISTS AD_BASE.FeedAD2 (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  cid INT NOT NULL,
  accid INT NOT NULL,
  src1 VARCHAR(64) NULL,
  src2 VARCHAR(64) NULL,
  seid VARCHAR(64) NULL,
  des2 VARCHAR(255) NULL,
  pause INT NOT NULL DEFAULT 0,
  status INT NOT NULL DEFAULT 0,
  bid DOUBLE NOT NULL DEFAULT 0,
  producttype INT NOT NULL DEFAULT 0,
  region TEXT NULL,
  createtime DATETIME NULL,
  updatetime DATETIME NULL,
  KEY ix_feed2 (cid, accid, src1, src2)
);

CREATE TABLE IF NOT EXISTS AD_BASE.FeedAD3 (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  cid INT NOT NULL,
  accid INT NOT NULL,
  uid INT NOT NULL DEFAULT 0,
  seid VARCHAR(64) NULL,
  src1 VARCHAR(64) NULL,
  src2 VARCHAR(64) NULL,
  src3 VARCHAR(64) NULL,
  des1 VARCHAR(255) NULL,
  des2 VARCHAR(255) NULL,
  des3 TEXT NULL,
  materialstyle INT NOT NULL DEFAULT 0,
  url TEXT NULL,
  title VARCHAR(255) NULL,
  brand VARCHAR(255) NULL,
  pictures1 TEXT NULL,
  pictures2 TEXT NULL,
  pictures3 TEXT NULL,
  userportrait TEXT NULL,
  content TEXT NULL,
  urltext VARCHAR(255) NULL,
  ukey VARCHAR(64) NULL,
  tid VARCHAR(64) NULL,
  pause INT NOT NULL DEFAULT 0,
  status INT NOT NULL DEFAULT 0,
  createtime DATETIME NULL,
  updatetime DATETIME NULL,
  KEY ix_feedad3 (cid, accid, src1, src2)
);

CREATE TABLE IF NOT EXISTS AD_BASE.Feed3Cost (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  cid INT NOT NULL,
  accid INT NOT NULL,
  src1 VARCHAR(64) NULL,
  src2 VARCHAR(64) NULL,
  src3 VARCHAR(64) NULL,
  des3 VARCHAR(1024) NULL,
  dateline DATE NOT NULL,
  impression FLOAT NOT NULL DEFAULT 0,
  click FLOAT NOT NULL DEFAULT 0,
  cost FLOAT NOT NULL DEFAULT 0,
  ctr FLOAT NOT NULL DEFAULT 0,
  cpc FLOAT NOT NULL DEFAULT 0,
  cpm FLOAT NOT NULL DEFAULT 0,
  materialstyle INT NOT NULL DEFAULT 0,
  device INT NOT NULL DEFAULT 0,
  createtime DATETIME NULL,
  updatetime DATETIME NULL,
  KEY ix_feedcost (src3, dateline, device)
);

-- Revenue and event definitions per customer; type: 1 event parameter, 2 revenue item,
-- 3 default revenue, 4 ROI/CPA flag, 5 event without AGA validation, 6 default-revenue events.
CREATE TABLE IF NOT EXISTS AGUsers.RevConfig (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  cid INT NOT NULL,
  eid INT NOT NULL DEFAULT 0,
  evtname VARCHAR(255) NOT NULL DEFAULT '',
  type INT NOT NULL,
  param VARCHAR(64) NOT NULL DEFAULT '',
  cname VARCHAR(255) NOT NULL DEFAULT '',
  valtype VARCHAR(32) NOT NULL DEFAULT '',
  cal VARCHAR(1024) NULL,
  pname VARCHAR(255) NULL,
  isdel INT NOT NULL DEFAULT 0,
  weight INT NULL,
  KEY ix_revconfig (cid, eid, type)
);

-- Tag=value settings per customer.
CREATE TABLE IF NOT EXISTS AGUsers.Registry (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  cid INT NOT NULL,
  tag VARCHAR(255) NOT NULL,
  parm VARCHAR(255) NOT NULL DEFAULT '',
  val VARCHAR(2048) NOT NULL DEFAULT '',
  KEY ix_registry (cid, tag)
);

-- Media, channels and channel types (shared database "admedia").
CREATE TABLE IF NOT EXISTS AD_MEDIA.Media (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  mediaid INT NOT NULL,
  medianame VARCHAR(255) NOT NULL,
  createtime DATETIME NULL,
  updatetime DATETIME NULL
);

CREATE TABLE IF NOT EXISTS AD_MEDIA.Channel (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  channelid INT NOT NULL,
  mediaid INT NOT NULL,
  channelname VARCHAR(255) NOT NULL,
  channeltypeid INT NOT NULL,
  createtime DATETIME NULL,
  updatetime DATETIME NULL
);

CREATE TABLE IF NOT EXISTS AD_MEDIA.ChannelType (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  channeltypeid INT NOT NULL,
  channeltypename VARCHAR(255) NOT NULL,
  createtime DATETIME NULL,
  updatetime DATETIME NULL
);

-- ===========================================================================================
-- 018_CustomerReportWebServiceV4: the tables its jobs read and write (added by the 018 helper;
-- this block only adds to the tables above, so it can be loaded again).
-- ===========================================================================================
CREATE DATABASE IF NOT EXISTS AGInfo DEFAULT CHARACTER SET utf8mb4;

-- Accounts (A1-A5): accid is given by the code (MAX(accid)+1 per cid); cid 0 holds the crawler's
-- default accounts.
ALTER TABLE AD_BASE.Account
  ADD COLUMN IF NOT EXISTS accname VARCHAR(255) NULL,
  ADD COLUMN IF NOT EXISTS realaccname VARCHAR(255) NULL,
  ADD COLUMN IF NOT EXISTS accpass VARCHAR(255) NULL,
  ADD COLUMN IF NOT EXISTS token VARCHAR(1024) NULL,
  ADD COLUMN IF NOT EXISTS token1 VARCHAR(255) NULL,
  ADD COLUMN IF NOT EXISTS devtoken VARCHAR(255) NULL,
  ADD COLUMN IF NOT EXISTS mediaid INT NOT NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS channelid INT NOT NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS clientid VARCHAR(255) NULL,
  ADD COLUMN IF NOT EXISTS budget FLOAT NOT NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS balance FLOAT NOT NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS region VARCHAR(1024) NULL,
  ADD COLUMN IF NOT EXISTS errcode INT NOT NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS errmsg VARCHAR(1024) NULL,
  ADD COLUMN IF NOT EXISTS checktime DATETIME NULL,
  ADD COLUMN IF NOT EXISTS pause INT NOT NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS budgetofflinetime VARCHAR(255) NULL,
  ADD COLUMN IF NOT EXISTS createtime DATETIME NULL,
  ADD COLUMN IF NOT EXISTS updatetime DATETIME NULL,
  ADD COLUMN IF NOT EXISTS mccname VARCHAR(255) NULL,
  ADD COLUMN IF NOT EXISTS mccpass VARCHAR(255) NULL,
  ADD COLUMN IF NOT EXISTS mccclientid VARCHAR(255) NULL,
  ADD COLUMN IF NOT EXISTS quota INT NOT NULL DEFAULT 0;

CREATE TABLE IF NOT EXISTS AD_BASE.AccountExtension (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  cid INT NOT NULL,
  accid INT NOT NULL,
  seid VARCHAR(64) NULL,
  pwdquestion VARCHAR(255) NULL,
  pwdanswer VARCHAR(255) NULL,
  pwdmobile VARCHAR(64) NULL,
  createtime DATETIME NULL,
  updatetime DATETIME NULL,
  KEY ix_accext (cid, accid)
);

-- Optimizing groups (G): rows paramname='uname' name a group (uid); the others are its attributes.
CREATE TABLE IF NOT EXISTS AD_BASE.OptSetting (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  cid INT NOT NULL,
  uid INT NOT NULL DEFAULT 0,
  lv INT NOT NULL DEFAULT 1,
  paramname VARCHAR(255) NOT NULL,
  paramvalue VARCHAR(2048) NULL,
  type INT NOT NULL DEFAULT 0,
  st INT NOT NULL DEFAULT 0,
  delflag INT NOT NULL DEFAULT 0,
  createtime DATETIME NULL,
  updatetime DATETIME NULL,
  KEY ix_optsetting (cid, uid, paramname)
);

-- OAuth refresh tokens (A4, A5).
CREATE TABLE IF NOT EXISTS AD_BASE.BizAppToken (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  cid INT NOT NULL,
  accname VARCHAR(255) NOT NULL,
  clientid VARCHAR(255) NULL,
  refreshtoken VARCHAR(2048) NULL,
  KEY ix_bizapptoken (cid, accname)
);

-- Keyword analysis (B2): daily keyword status counts, keyword cost, tracked events.
CREATE TABLE IF NOT EXISTS AD_BASE.AdStatusCount (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  cid INT NOT NULL,
  accid INT NOT NULL,
  dateline DATE NOT NULL,
  valid INT NOT NULL DEFAULT 0,
  invalid INT NOT NULL DEFAULT 0,
  match1 INT NOT NULL DEFAULT 0,
  match2 INT NOT NULL DEFAULT 0,
  match3 INT NOT NULL DEFAULT 0,
  quality1 INT NOT NULL DEFAULT 0,
  quality2 INT NOT NULL DEFAULT 0,
  quality3 INT NOT NULL DEFAULT 0,
  KEY ix_adstatuscount (cid, accid, dateline)
);

CREATE TABLE IF NOT EXISTS AD_BASE.KWCost (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  cid INT NOT NULL,
  accid INT NOT NULL,
  src1 VARCHAR(64) NULL,
  src2 VARCHAR(64) NULL,
  src3 VARCHAR(64) NULL,
  dateline DATE NOT NULL,
  device INT NOT NULL DEFAULT 0,
  matchtype INT NOT NULL DEFAULT 0,
  qs INT NOT NULL DEFAULT 0,
  mqs INT NOT NULL DEFAULT 0,
  bid DOUBLE NOT NULL DEFAULT 0,
  impression FLOAT NOT NULL DEFAULT 0,
  click FLOAT NOT NULL DEFAULT 0,
  cost FLOAT NOT NULL DEFAULT 0,
  position FLOAT NOT NULL DEFAULT 0,
  KEY ix_kwcost (cid, accid, dateline, device)
);

CREATE TABLE IF NOT EXISTS AD_BASE.TEs_EvtDate (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  cid INT NOT NULL,
  src3 VARCHAR(64) NULL,
  evtdatetime DATE NOT NULL,
  device INT NOT NULL DEFAULT 0,
  orev DOUBLE NOT NULL DEFAULT 0,
  KEY ix_tes (cid, evtdatetime, device)
);

-- Click-arrival statistics (F): by region and day, and by hour (statstype 1).
CREATE TABLE IF NOT EXISTS AD_BASE.RegionTrackStats (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  cid INT NOT NULL,
  regionid INT NOT NULL,
  click INT NOT NULL DEFAULT 0,
  ip INT NOT NULL DEFAULT 0,
  dateline DATETIME NOT NULL,
  KEY ix_regiontrack (cid, dateline)
);

CREATE TABLE IF NOT EXISTS AD_BASE.CustomerTrackStats (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  cid INT NOT NULL,
  statstype INT NOT NULL DEFAULT 0,
  click INT NOT NULL DEFAULT 0,
  ip INT NOT NULL DEFAULT 0,
  dateline DATETIME NOT NULL,
  KEY ix_customertrack (cid, statstype, dateline)
);

-- (AD1, AD2 and AD_MEDIA Media/Channel/ChannelType are defined above.)
-- Daily keyword totals per account (A6).
CREATE TABLE IF NOT EXISTS AGInfo.KWsInfo (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  cid INT NOT NULL,
  accid INT NOT NULL,
  dateline DATE NOT NULL,
  impression FLOAT NOT NULL DEFAULT 0,
  click FLOAT NOT NULL DEFAULT 0,
  cost FLOAT NOT NULL DEFAULT 0,
  KEY ix_kwsinfo (dateline)
);

-- ===========================================================================================
-- 018_CustomerReportWebServiceV4, reports: the tables that NewReportManager,
-- NetReportManager, RevManager, AdditionReportManager, AsyncJobManager, KuduManager and the
-- web-analytics methods of PvReportManager read and write (this
-- block only adds to the tables above, so it can be loaded again). Date-split tables (read through
-- CidConfigHelper.GetTableNames) are one table each under the default naming.
-- ===========================================================================================
CREATE DATABASE IF NOT EXISTS KUDU DEFAULT CHARACTER SET utf8mb4;
GRANT ALL PRIVILEGES ON KUDU.* TO 'norrator'@'localhost';
GRANT ALL PRIVILEGES ON KUDU.* TO 'norrator'@'127.0.0.1';
FLUSH PRIVILEGES;

-- Keywords: the mobile quality and the price guides that the cost report reads.
ALTER TABLE AD_BASE.AD3
  ADD COLUMN IF NOT EXISTS mqs INT NOT NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS leftPriceGuide DOUBLE NULL,
  ADD COLUMN IF NOT EXISTS mPriceGuide DOUBLE NULL;

-- Daily keyword cost (MonthDepart.kwsName, date-split).
ALTER TABLE AD_BASE.KWCost
  ADD COLUMN IF NOT EXISTS cpc FLOAT NOT NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS ukey VARCHAR(64) NULL,
  ADD COLUMN IF NOT EXISTS createtime DATETIME NULL,
  ADD COLUMN IF NOT EXISTS updatetime DATETIME NULL;

-- Tracked events by event date (MonthDepart.revName, date-split): rev1..rev12 are the revenue
-- items of AGUsers.RevConfig, orev the default revenue.
ALTER TABLE AD_BASE.TEs_EvtDate
  ADD COLUMN IF NOT EXISTS accid INT NOT NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS uid INT NOT NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS indatetime DATETIME NULL,
  ADD COLUMN IF NOT EXISTS tid VARCHAR(64) NULL,
  ADD COLUMN IF NOT EXISTS ukey VARCHAR(64) NULL,
  ADD COLUMN IF NOT EXISTS rkey VARCHAR(64) NULL,
  ADD COLUMN IF NOT EXISTS userid VARCHAR(64) NULL,
  ADD COLUMN IF NOT EXISTS userip VARCHAR(64) NULL,
  ADD COLUMN IF NOT EXISTS refurl VARCHAR(1024) NULL,
  ADD COLUMN IF NOT EXISTS refwebsite VARCHAR(255) NULL,
  ADD COLUMN IF NOT EXISTS region1 INT NOT NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS region2 INT NOT NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS region3 INT NOT NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS eventid INT NOT NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS param VARCHAR(1024) NULL,
  ADD COLUMN IF NOT EXISTS evtp1 VARCHAR(255) NULL,
  ADD COLUMN IF NOT EXISTS evtp2 VARCHAR(255) NULL,
  ADD COLUMN IF NOT EXISTS evtp3 VARCHAR(255) NULL,
  ADD COLUMN IF NOT EXISTS evtp4 VARCHAR(255) NULL,
  ADD COLUMN IF NOT EXISTS rev1 DOUBLE NULL, ADD COLUMN IF NOT EXISTS rev2 DOUBLE NULL,
  ADD COLUMN IF NOT EXISTS rev3 DOUBLE NULL, ADD COLUMN IF NOT EXISTS rev4 DOUBLE NULL,
  ADD COLUMN IF NOT EXISTS rev5 DOUBLE NULL, ADD COLUMN IF NOT EXISTS rev6 DOUBLE NULL,
  ADD COLUMN IF NOT EXISTS rev7 DOUBLE NULL, ADD COLUMN IF NOT EXISTS rev8 DOUBLE NULL,
  ADD COLUMN IF NOT EXISTS rev9 DOUBLE NULL, ADD COLUMN IF NOT EXISTS rev10 DOUBLE NULL,
  ADD COLUMN IF NOT EXISTS rev11 DOUBLE NULL, ADD COLUMN IF NOT EXISTS rev12 DOUBLE NULL,
  ADD COLUMN IF NOT EXISTS inurl VARCHAR(1024) NULL,
  ADD COLUMN IF NOT EXISTS srcid INT NOT NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS searchword VARCHAR(255) NULL,
  ADD COLUMN IF NOT EXISTS createtime DATETIME NULL,
  ADD COLUMN IF NOT EXISTS updatetime DATETIME NULL;

-- Click routes of the conversions (RevManager: rkey = the conversion, level 1 = its last click).
CREATE TABLE IF NOT EXISTS AD_BASE.TEs_Route (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  cid INT NOT NULL,
  accid INT NOT NULL DEFAULT 0,
  rkey VARCHAR(64) NOT NULL,
  level INT NOT NULL DEFAULT 1,
  eventid INT NOT NULL DEFAULT 0,
  device INT NOT NULL DEFAULT 0,
  src3 VARCHAR(64) NULL,
  ukey VARCHAR(64) NULL,
  ideaid VARCHAR(64) NULL,
  searchword VARCHAR(255) NULL,
  refurl VARCHAR(1024) NULL,
  indatetime DATETIME NULL,
  evtdatetime DATETIME NOT NULL,
  orev DOUBLE NULL,
  rev1 DOUBLE NULL, rev2 DOUBLE NULL, rev3 DOUBLE NULL, rev4 DOUBLE NULL, rev5 DOUBLE NULL, rev6 DOUBLE NULL,
  rev7 DOUBLE NULL, rev8 DOUBLE NULL, rev9 DOUBLE NULL, rev10 DOUBLE NULL, rev11 DOUBLE NULL, rev12 DOUBLE NULL,
  updatetime DATETIME NULL,
  KEY ix_route (cid, evtdatetime, rkey)
);

-- Site traffic by keyword or idea (MonthDepart.pvRateName, date-split).
CREATE TABLE IF NOT EXISTS AD_BASE.PvRate (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  cid INT NOT NULL,
  accid INT NOT NULL,
  src1 VARCHAR(64) NULL,
  src2 VARCHAR(64) NULL,
  src3 VARCHAR(64) NULL,
  website VARCHAR(255) NULL,
  device INT NOT NULL DEFAULT 0,
  dateline DATE NOT NULL,
  pv INT NOT NULL DEFAULT 0,
  entryvisit INT NOT NULL DEFAULT 0,
  uv INT NOT NULL DEFAULT 0,
  nuv INT NOT NULL DEFAULT 0,
  ip INT NOT NULL DEFAULT 0,
  bounce INT NOT NULL DEFAULT 0,
  pagenum INT NOT NULL DEFAULT 0,
  avgduration FLOAT NOT NULL DEFAULT 0,
  createtime DATETIME NULL,
  updatetime DATETIME NULL,
  KEY ix_pvrate (cid, dateline, device)
);

-- Daily idea cost of the network (MonthDepart.adCostName, date-split) and daily website and
-- website-keyword cost of the network (MonthDepart.webKwsName, date-split).
CREATE TABLE IF NOT EXISTS AD_BASE.IdeaCost (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  cid INT NOT NULL,
  accid INT NOT NULL,
  src1 VARCHAR(64) NULL,
  src2 VARCHAR(64) NULL,
  src3 VARCHAR(64) NULL,
  ukey VARCHAR(64) NULL,
  device INT NOT NULL DEFAULT 0,
  dateline DATE NOT NULL,
  impression FLOAT NOT NULL DEFAULT 0,
  click FLOAT NOT NULL DEFAULT 0,
  cost FLOAT NOT NULL DEFAULT 0,
  cpc FLOAT NOT NULL DEFAULT 0,
  position FLOAT NOT NULL DEFAULT 0,
  createtime DATETIME NULL,
  updatetime DATETIME NULL,
  KEY ix_ideacost (cid, dateline, device)
);

CREATE TABLE IF NOT EXISTS AD_BASE.WebKWCost (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  cid INT NOT NULL,
  accid INT NOT NULL,
  src1 VARCHAR(64) NULL,
  src2 VARCHAR(64) NULL,
  src3 VARCHAR(64) NULL,
  des2 VARCHAR(255) NULL,
  website VARCHAR(255) NULL,
  kw VARCHAR(255) NULL,
  device INT NOT NULL DEFAULT 0,
  dateline DATE NOT NULL,
  impression FLOAT NOT NULL DEFAULT 0,
  click FLOAT NOT NULL DEFAULT 0,
  cost FLOAT NOT NULL DEFAULT 0,
  cpc FLOAT NOT NULL DEFAULT 0,
  position FLOAT NOT NULL DEFAULT 0,
  createtime DATETIME NULL,
  updatetime DATETIME NULL,
  KEY ix_webkwcost (cid, dateline)
);

-- Website revenue of the network ideas (MonthDepart.ideaWebRevName, date-split).
CREATE TABLE IF NOT EXISTS AD_BASE.IdeaWebRev (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  cid INT NOT NULL,
  accid INT NOT NULL,
  src3 VARCHAR(64) NULL,
  website VARCHAR(255) NULL,
  device INT NOT NULL DEFAULT 0,
  dateline DATE NOT NULL,
  srcid INT NOT NULL DEFAULT 0,
  orev DOUBLE NULL,
  rev1 DOUBLE NULL, rev2 DOUBLE NULL, rev3 DOUBLE NULL, rev4 DOUBLE NULL, rev5 DOUBLE NULL, rev6 DOUBLE NULL,
  rev7 DOUBLE NULL, rev8 DOUBLE NULL, rev9 DOUBLE NULL, rev10 DOUBLE NULL, rev11 DOUBLE NULL, rev12 DOUBLE NULL,
  updatetime DATETIME NULL,
  KEY ix_ideawebrev (cid, dateline)
);

-- Idea cost and revenue by day (GetIdeaRev).
CREATE TABLE IF NOT EXISTS AD_BASE.IdeaCostAndRev (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  cid INT NOT NULL,
  accid INT NOT NULL,
  ideaid VARCHAR(64) NULL,
  des5 VARCHAR(1024) NULL,
  device INT NOT NULL DEFAULT 0,
  dateline DATE NOT NULL,
  impression FLOAT NOT NULL DEFAULT 0,
  click FLOAT NOT NULL DEFAULT 0,
  cost FLOAT NOT NULL DEFAULT 0,
  orev DOUBLE NULL,
  rev1 DOUBLE NULL, rev2 DOUBLE NULL, rev3 DOUBLE NULL, rev4 DOUBLE NULL, rev5 DOUBLE NULL, rev6 DOUBLE NULL,
  rev7 DOUBLE NULL, rev8 DOUBLE NULL, rev9 DOUBLE NULL, rev10 DOUBLE NULL, rev11 DOUBLE NULL, rev12 DOUBLE NULL,
  KEY ix_ideacostandrev (cid, dateline)
);

-- Search words with their cost and revenue by day (MonthDepart.SearchWordCostAndRevName, date-split).
CREATE TABLE IF NOT EXISTS AD_BASE.SearchWordCostAndRev (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  cid INT NOT NULL,
  accid INT NOT NULL,
  src3 VARCHAR(64) NULL,
  ukey VARCHAR(64) NULL,
  searchword VARCHAR(255) NULL,
  device INT NOT NULL DEFAULT 0,
  dateline DATE NOT NULL,
  impression FLOAT NOT NULL DEFAULT 0,
  click FLOAT NOT NULL DEFAULT 0,
  cost FLOAT NOT NULL DEFAULT 0,
  orev DOUBLE NULL,
  rev1 DOUBLE NULL, rev2 DOUBLE NULL, rev3 DOUBLE NULL, rev4 DOUBLE NULL, rev5 DOUBLE NULL, rev6 DOUBLE NULL,
  rev7 DOUBLE NULL, rev8 DOUBLE NULL, rev9 DOUBLE NULL, rev10 DOUBLE NULL, rev11 DOUBLE NULL, rev12 DOUBLE NULL,
  KEY ix_searchword (cid, dateline)
);

-- Automatic report files (GetAutoReport): reporttype 0 day, 1 week, 2 month; device 0 PC, 1 mobile, 2 all.
CREATE TABLE IF NOT EXISTS AD_BASE.AutoReport (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  cid INT NOT NULL,
  channeltype INT NOT NULL DEFAULT 0,
  reporttype INT NOT NULL DEFAULT 0,
  dateline DATE NOT NULL,
  device INT NOT NULL DEFAULT 0,
  fileurl VARCHAR(1024) NULL,
  status INT NOT NULL DEFAULT 0,
  description VARCHAR(1024) NULL,
  createtime DATETIME NULL,
  updatetime DATETIME NULL,
  KEY ix_autoreport (cid, dateline)
);

-- Cost of ad additions by day (GetAdditionCost, date-split): type 1 app, 2 phone, 3 sub-link.
CREATE TABLE IF NOT EXISTS AD_BASE.AdditionCost (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  cid INT NOT NULL,
  accid INT NOT NULL,
  type INT NOT NULL,
  dateline DATE NOT NULL,
  seid VARCHAR(64) NULL,
  src3 VARCHAR(64) NULL,
  des1 VARCHAR(255) NULL, des2 VARCHAR(255) NULL, des3 VARCHAR(255) NULL, des4 VARCHAR(255) NULL,
  des5 VARCHAR(255) NULL, des6 VARCHAR(255) NULL, des7 VARCHAR(255) NULL,
  keyword VARCHAR(255) NULL,
  os VARCHAR(64) NULL,
  impression INT NOT NULL DEFAULT 0,
  click INT NOT NULL DEFAULT 0,
  cost DOUBLE NOT NULL DEFAULT 0,
  createtime DATETIME NULL,
  KEY ix_additioncost (cid, type, dateline)
);

-- Queued asynchronous report jobs (AsyncReportService): status 0 waiting; param is
-- AsyncReportJobInfo.JoinParam().
CREATE TABLE IF NOT EXISTS AD_BASE.AsyncReportJob (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  jobid VARCHAR(64) NOT NULL,
  cid INT NOT NULL,
  type INT NOT NULL,
  name VARCHAR(255) NULL,
  param TEXT NULL,
  status INT NOT NULL DEFAULT 0,
  timeout INT NOT NULL DEFAULT 0,
  createtime DATETIME NULL,
  updatetime DATETIME NULL,
  UNIQUE KEY ix_asyncjob (jobid)
);
-- The job's columns (AsyncReportJobInfo.columns, comma-separated), which param does not hold; the
-- job-status stand-in (stubs/ClientServices) sets status 2 done or 3 failed and errmsg.
ALTER TABLE AD_BASE.AsyncReportJob
  ADD COLUMN IF NOT EXISTS `columns` TEXT NULL,
  ADD COLUMN IF NOT EXISTS errmsg VARCHAR(1024) NULL;

-- Web analytics (D): key pages and focus keywords (status -1 deleted), traffic by domain, page
-- (date-split), referer, hour, browser and OS.
CREATE TABLE IF NOT EXISTS AD_BASE.DAKeyPage (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  cid INT NOT NULL,
  page VARCHAR(1024) NOT NULL,
  pagealias VARCHAR(255) NULL DEFAULT '',
  status INT NOT NULL DEFAULT 0,
  createtime DATETIME NULL,
  updatetime DATETIME NULL,
  KEY ix_dakeypage (cid, page(191))
);

CREATE TABLE IF NOT EXISTS AD_BASE.DAFocusKeyword (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  cid INT NOT NULL,
  keyword VARCHAR(255) NOT NULL,
  status INT NOT NULL DEFAULT 0,
  createtime DATETIME NULL,
  updatetime DATETIME NULL,
  KEY ix_dafocuskeyword (cid, keyword)
);

CREATE TABLE IF NOT EXISTS AD_BASE.PvDomain (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  cid INT NOT NULL,
  domain VARCHAR(255) NOT NULL DEFAULT '',
  level INT NOT NULL DEFAULT 1,
  device INT NOT NULL DEFAULT 0,
  dateline DATE NOT NULL,
  pv INT NOT NULL DEFAULT 0,
  uv INT NOT NULL DEFAULT 0,
  ip INT NOT NULL DEFAULT 0,
  nuv INT NOT NULL DEFAULT 0,
  visit INT NOT NULL DEFAULT 0,
  bounce INT NOT NULL DEFAULT 0,
  entryvisit INT NOT NULL DEFAULT 0,
  pagenum INT NOT NULL DEFAULT 0,
  avgduration FLOAT NOT NULL DEFAULT 0,
  KEY ix_pvdomain (cid, dateline)
);

CREATE TABLE IF NOT EXISTS AD_BASE.PvPage (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  cid INT NOT NULL,
  domain VARCHAR(255) NOT NULL DEFAULT '',
  level INT NOT NULL DEFAULT 1,
  page VARCHAR(1024) NOT NULL,
  device INT NOT NULL DEFAULT 0,
  dateline DATE NOT NULL,
  pv INT NOT NULL DEFAULT 0,
  uv INT NOT NULL DEFAULT 0,
  ip INT NOT NULL DEFAULT 0,
  bounce INT NOT NULL DEFAULT 0,
  pagenum INT NOT NULL DEFAULT 0,
  entryvisit INT NOT NULL DEFAULT 0,
  avgduration FLOAT NOT NULL DEFAULT 0,
  KEY ix_pvpage (cid, dateline)
);

CREATE TABLE IF NOT EXISTS AD_BASE.PvRef (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  cid INT NOT NULL,
  domain VARCHAR(255) NOT NULL DEFAULT '',
  level INT NOT NULL DEFAULT 1,
  refererdomain VARCHAR(255) NOT NULL DEFAULT '',
  type INT NOT NULL DEFAULT 0,
  device INT NOT NULL DEFAULT 0,
  dateline DATE NOT NULL,
  pv INT NOT NULL DEFAULT 0,
  uv INT NOT NULL DEFAULT 0,
  ip INT NOT NULL DEFAULT 0,
  nuv INT NOT NULL DEFAULT 0,
  bounce INT NOT NULL DEFAULT 0,
  entryvisit INT NOT NULL DEFAULT 0,
  pagenum INT NOT NULL DEFAULT 0,
  avgduration FLOAT NOT NULL DEFAULT 0,
  KEY ix_pvref (cid, dateline)
);

CREATE TABLE IF NOT EXISTS AD_BASE.PvHour (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  cid INT NOT NULL,
  device INT NOT NULL DEFAULT 0,
  dateline DATE NOT NULL,
  hour INT NOT NULL,
  pv INT NOT NULL DEFAULT 0,
  uv INT NOT NULL DEFAULT 0,
  ip INT NOT NULL DEFAULT 0,
  KEY ix_pvhour (cid, dateline)
);

CREATE TABLE IF NOT EXISTS AD_BASE.PvBrowser (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  cid INT NOT NULL,
  device INT NOT NULL DEFAULT 0,
  dateline DATE NOT NULL,
  browser VARCHAR(255) NOT NULL DEFAULT '',
  pv INT NOT NULL DEFAULT 0,
  KEY ix_pvbrowser (cid, dateline)
);

CREATE TABLE IF NOT EXISTS AD_BASE.PvOS (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  cid INT NOT NULL,
  device INT NOT NULL DEFAULT 0,
  dateline DATE NOT NULL,
  os VARCHAR(255) NOT NULL DEFAULT '',
  pv INT NOT NULL DEFAULT 0,
  KEY ix_pvos (cid, dateline)
);

-- Stand-in of the Kudu store (operation/KuduStore.cs): the account mirror, the pushed ads and
-- the daily cost.
CREATE TABLE IF NOT EXISTS KUDU.account (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  cid INT NOT NULL,
  accid INT NOT NULL,
  accname VARCHAR(255) NULL,
  realaccname VARCHAR(255) NULL,
  accpass VARCHAR(255) NULL,
  token VARCHAR(1024) NULL,
  mediaid INT NOT NULL DEFAULT 0,
  channelid INT NOT NULL DEFAULT 0,
  clientid VARCHAR(255) NULL,
  budget FLOAT NOT NULL DEFAULT 0,
  balance FLOAT NOT NULL DEFAULT 0,
  pause INT NOT NULL DEFAULT 0,
  deleteflag INT NOT NULL DEFAULT 0,
  createtime DATETIME NULL,
  updatetime DATETIME NULL,
  KEY ix_kudu_account (cid, accid)
);

CREATE TABLE IF NOT EXISTS KUDU.ad (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  cid INT NOT NULL,
  accid INT NOT NULL,
  src1 VARCHAR(64) NULL,
  src2 VARCHAR(64) NULL,
  src3 VARCHAR(64) NULL,
  seid VARCHAR(64) NULL,
  des1 VARCHAR(255) NULL,
  des2 VARCHAR(255) NULL,
  des3 VARCHAR(255) NULL,
  matchtype INT NOT NULL DEFAULT 0,
  matchtype2 VARCHAR(64) NULL,
  ukey VARCHAR(64) NULL,
  url VARCHAR(1024) NULL,
  murl VARCHAR(1024) NULL,
  trackingurl TEXT NULL,
  mtrackingurl TEXT NULL,
  price FLOAT NOT NULL DEFAULT 0,
  pause INT NOT NULL DEFAULT 0,
  status INT NOT NULL DEFAULT 0,
  createtime DATETIME NULL,
  updatetime DATETIME NULL,
  KEY ix_kudu_ad (cid, accid, src3)
);

CREATE TABLE IF NOT EXISTS KUDU.cost (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  cid INT NOT NULL,
  accid INT NOT NULL,
  dateline DATE NOT NULL,
  device INT NOT NULL DEFAULT 0,
  impression INT NOT NULL DEFAULT 0,
  click INT NOT NULL DEFAULT 0,
  cost DOUBLE NOT NULL DEFAULT 0,
  orev DOUBLE NOT NULL DEFAULT 0,
  updatetime DATETIME NULL,
  KEY ix_kudu_cost (cid, dateline)
);

-- Idea-level revenue (read in place of TEs_EvtDate by the idea report).
CREATE TABLE IF NOT EXISTS AD_BASE.IdeaRev (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  cid INT NOT NULL,
  accid INT NOT NULL,
  src3 VARCHAR(64) NULL,
  device INT NOT NULL DEFAULT 0,
  dateline DATE NOT NULL,
  srcid INT NOT NULL DEFAULT 0,
  orev DOUBLE NULL,
  rev1 DOUBLE NULL, rev2 DOUBLE NULL, rev3 DOUBLE NULL, rev4 DOUBLE NULL, rev5 DOUBLE NULL, rev6 DOUBLE NULL,
  rev7 DOUBLE NULL, rev8 DOUBLE NULL, rev9 DOUBLE NULL, rev10 DOUBLE NULL, rev11 DOUBLE NULL, rev12 DOUBLE NULL,
  updatetime DATETIME NULL,
  KEY ix_idearev (cid, dateline)
);

-- Network ideas: their kind and image (the network reports read them).
ALTER TABLE AD_BASE.Idea
  ADD COLUMN IF NOT EXISTS adtype INT NOT NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS width INT NOT NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS height INT NOT NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS imageurl VARCHAR(1024) NULL,
  ADD COLUMN IF NOT EXISTS website VARCHAR(255) NULL;

ALTER TABLE AD_BASE.PvRate
  ADD COLUMN IF NOT EXISTS level INT NOT NULL DEFAULT 1;
ALTER TABLE AD_BASE.Idea
  ADD COLUMN IF NOT EXISTS price DOUBLE NOT NULL DEFAULT 0;

-- Web analytics read by the PvWebService methods already present: search words, regions,
-- resolutions, languages, the referer's first-level domain and the customer's domains (step).
ALTER TABLE AD_BASE.PvRef
  ADD COLUMN IF NOT EXISTS refererfirstdomain VARCHAR(255) NOT NULL DEFAULT '';

CREATE TABLE IF NOT EXISTS AD_BASE.PvSearchWord (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  cid INT NOT NULL,
  domain VARCHAR(255) NOT NULL DEFAULT '',
  domainlevel INT NOT NULL DEFAULT 1,
  level INT NOT NULL DEFAULT 1,
  refererdomain VARCHAR(255) NOT NULL DEFAULT '',
  word VARCHAR(255) NOT NULL DEFAULT '',
  device INT NOT NULL DEFAULT 0,
  dateline DATE NOT NULL,
  pv INT NOT NULL DEFAULT 0,
  uv INT NOT NULL DEFAULT 0,
  ip INT NOT NULL DEFAULT 0,
  nuv INT NOT NULL DEFAULT 0,
  bounce INT NOT NULL DEFAULT 0,
  entryvisit INT NOT NULL DEFAULT 0,
  avgduration FLOAT NOT NULL DEFAULT 0,
  KEY ix_pvsearchword (cid, dateline)
);

CREATE TABLE IF NOT EXISTS AD_BASE.PvRegion (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  cid INT NOT NULL,
  device INT NOT NULL DEFAULT 0,
  dateline DATE NOT NULL,
  region1 INT NOT NULL DEFAULT 0,
  region2 INT NOT NULL DEFAULT 0,
  pv INT NOT NULL DEFAULT 0,
  KEY ix_pvregion (cid, dateline)
);

CREATE TABLE IF NOT EXISTS AD_BASE.PvResolution (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  cid INT NOT NULL,
  device INT NOT NULL DEFAULT 0,
  dateline DATE NOT NULL,
  resolution VARCHAR(64) NOT NULL DEFAULT '',
  pv INT NOT NULL DEFAULT 0,
  KEY ix_pvresolution (cid, dateline)
);

CREATE TABLE IF NOT EXISTS AD_BASE.PvLanguage (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  cid INT NOT NULL,
  device INT NOT NULL DEFAULT 0,
  dateline DATE NOT NULL,
  language VARCHAR(64) NOT NULL DEFAULT '',
  pv INT NOT NULL DEFAULT 0,
  KEY ix_pvlanguage (cid, dateline)
);

CREATE TABLE IF NOT EXISTS AD_BASE.DADomain (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  cid INT NOT NULL,
  domain VARCHAR(255) NOT NULL,
  step INT NULL,
  createtime DATETIME NULL,
  updatetime DATETIME NULL,
  KEY ix_dadomain (cid, domain)
);
