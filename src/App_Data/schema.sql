CREATE TABLE tblCountry (Country varchar(100));
CREATE TABLE JobCategory (Profession varchar(100));
CREATE TABLE JobDetails (JobID int PRIMARY KEY, JobProf varchar(100), JobSkill varchar(200), JobExp varchar(50), JobLoc varchar(100), LastDateOfApply varchar(20));
