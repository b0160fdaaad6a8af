-- The election database that the Consortium Reader writes to. Load it into an empty database.
-- A riding is a contest with a datafeedID; the event's one contest without one holds the party
-- totals (its votes are the ridings each party leads). Every choice's datafeedID is its party's ID.

CREATE TABLE sr_users_hub (
  ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  hub_name VARCHAR(100) NULL
) ENGINE=InnoDB;

CREATE TABLE elc_event (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  name VARCHAR(100) NOT NULL,
  hubID INT NULL,
  date DATE NULL,
  sourceID INT NULL
) ENGINE=InnoDB;

CREATE TABLE elc_contest (
  ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  eventID INT NOT NULL,
  datafeedID INT NULL,
  pollsReported INT NOT NULL DEFAULT 0,
  pollsTotal INT NOT NULL DEFAULT 0
) ENGINE=InnoDB;

CREATE TABLE elc_party (
  ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  nameShort VARCHAR(20) NOT NULL
) ENGINE=InnoDB;

CREATE TABLE elc_candidate (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  partyID INT NOT NULL,
  lastName VARCHAR(100) NOT NULL
) ENGINE=InnoDB;

CREATE TABLE elc_choice (
  ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  contestID INT NOT NULL,
  candidateID INT NOT NULL,
  datafeedID INT NOT NULL,
  votes INT NOT NULL DEFAULT 0,
  elected TINYINT(1) NOT NULL DEFAULT 0
) ENGINE=InnoDB;

-- BLSoft AgentStatus: one row a program, machine and module, written by each heartbeat.
CREATE TABLE agent_status (
  product VARCHAR(100) NOT NULL,
  machine VARCHAR(100) NOT NULL,
  module VARCHAR(100) NOT NULL,
  running TINYINT(1) NOT NULL,
  status VARCHAR(255) NOT NULL,
  lastBeat DATETIME NOT NULL,
  nextBeat DATETIME NULL,
  PRIMARY KEY (product, machine, module)
) ENGINE=InnoDB;

-- BLSoft SourceTracking: the sources that write into the database (elc_event.sourceID).
CREATE TABLE sources (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  name VARCHAR(100) NOT NULL UNIQUE,
  provider VARCHAR(100) NULL,
  type VARCHAR(50) NULL,
  url VARCHAR(255) NULL,
  notes VARCHAR(255) NULL
) ENGINE=InnoDB;
