-- The site's database: start.sh makes App_Data/data.db from this file when it is missing.
create table users (id integer primary key, user_id text, user_pwd text, user_name text, user_mail text, user_qq text, user_flag text, user_lock integer);
create table FileUpload (FileISN text, FileName text, FileType text, FileSize float, FileUrl text, FileAbort text, FileShare integer, UploadTime text, FileUser text);
create table MyFriend (id integer primary key, FriendID text, FriendGroup text, UserID text);
create table FriendGroup (FriendGroup text);
insert into FriendGroup values ('默认分组');
create table admin (user_name text, user_pwd text);
insert into admin values ('admin', 'admin');
