create table history_sina(id INTEGER primary key autoincrement, uid TEXT, uname TEXT, startindex INTEGER, uscreen TEXT);
create table history_qq(id INTEGER primary key autoincrement, uid TEXT, uname TEXT, startindex INTEGER, uscreen TEXT);
create table adds_sina(id INTEGER primary key autoincrement, uid TEXT, status INTEGER, adddate TEXT);
create table adds_qq(id INTEGER primary key autoincrement, uid TEXT, status INTEGER, adddate TEXT);
