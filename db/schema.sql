CREATE TABLE IF NOT EXISTS ClientMaster (ClientId varchar(20), GroupId varchar(20), PRIMARY KEY (ClientId, GroupId));
CREATE TABLE IF NOT EXISTS ConnectionLog (ClientId varchar(20), GroupId varchar(20), IPAddress varchar(45), Status varchar(20), LogTime timestamp);
