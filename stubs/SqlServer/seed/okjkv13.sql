-- Stands in for SQL Server: database okjkv13 (made from _pos.sql, then this file); its logins besides sa.
INSERT INTO stub_logins VALUES('OKCY4','<db-password-2>');
