-- Stands in for SQL Server: database okonlyv12 (made from _pos.sql, then this file); its logins besides sa.
INSERT INTO stub_logins VALUES('ok','<db-password>');
