create table users(id INTEGER primary key autoincrement, userid INTEGER, username TEXT, photo TEXT);
create table target(id INTEGER primary key, name TEXT, status INTEGER, address TEXT, filepath TEXT, classname TEXT, catchdetail INTEGER, code TEXT, type TEXT);
create table version(current TEXT, target TEXT);
insert into version(current,target) values('1.0','1.0');
