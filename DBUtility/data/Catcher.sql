create table keyword(id INTEGER primary key autoincrement, name TEXT, status INTEGER, userid INTEGER, newcount INTEGER, hidden INTEGER);
create table task(id INTEGER primary key autoincrement, keyword TEXT, target TEXT, last TEXT, updatetime TEXT, address TEXT, filepath TEXT, classname TEXT, catchdetail INTEGER, code TEXT, status INTEGER, userid INTEGER, type TEXT, tid INTEGER);
create table result(id INTEGER primary key autoincrement, subject TEXT, link TEXT, newsdate TEXT, createdate TEXT, target TEXT, userid INTEGER, keyword TEXT, type TEXT, source TEXT);
create table setting(id INTEGER primary key autoincrement, closewin TEXT, alertmsg TEXT, alertnews TEXT, userid INTEGER);
