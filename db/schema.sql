-- Business tables (primary key first), each with the system columns.
-- companies
create table zncomptm (
  comp_code varchar(20) primary key, comp_name varchar(60) default '',
  zadd_date timestamp, zchg_date timestamp, zadd_user varchar(20) default '', zchg_user varchar(20) default '',
  zsecurity_code1 varchar(20) default '', zsecurity_code2 varchar(20) default '', zsecurity_code3 varchar(20) default '', zsecurity_code4 varchar(20) default '', zsecurity_code5 varchar(20) default '', zsecurity_code6 varchar(20) default '',
  zsecurity_right int not null default 0
);
-- transaction codes; sign_code D: stock in, C: stock out
create table trancdm (
  trans_code varchar(20) primary key, trans_name varchar(60) default '', sign_code varchar(1) default 'D',
  zadd_date timestamp, zchg_date timestamp, zadd_user varchar(20) default '', zchg_user varchar(20) default '',
  zsecurity_code1 varchar(20) default '', zsecurity_code2 varchar(20) default '', zsecurity_code3 varchar(20) default '', zsecurity_code4 varchar(20) default '', zsecurity_code5 varchar(20) default '', zsecurity_code6 varchar(20) default '',
  zsecurity_right int not null default 0
);
-- warehouses
create table whcdtbm (
  wh_code varchar(20) primary key, wh_name varchar(60) default '',
  zadd_date timestamp, zchg_date timestamp, zadd_user varchar(20) default '', zchg_user varchar(20) default '',
  zsecurity_code1 varchar(20) default '', zsecurity_code2 varchar(20) default '', zsecurity_code3 varchar(20) default '', zsecurity_code4 varchar(20) default '', zsecurity_code5 varchar(20) default '', zsecurity_code6 varchar(20) default '',
  zsecurity_right int not null default 0
);
-- order types
create table zuodtptm (
  odtp_code varchar(20) primary key, odtp_name varchar(60) default '',
  zadd_date timestamp, zchg_date timestamp, zadd_user varchar(20) default '', zchg_user varchar(20) default '',
  zsecurity_code1 varchar(20) default '', zsecurity_code2 varchar(20) default '', zsecurity_code3 varchar(20) default '', zsecurity_code4 varchar(20) default '', zsecurity_code5 varchar(20) default '', zsecurity_code6 varchar(20) default '',
  zsecurity_right int not null default 0
);
-- movement headers
create table mmrhdtm (
  mm_no varchar(20) primary key, comp_code varchar(20) default '', odtp_status varchar(10) default '',
  trans_code varchar(20) default '', wh_code varchar(20) default '', trans_date date, odtp_code varchar(20) default '',
  ven_code varchar(20) default '', refx_no varchar(30) default '', mm_odtp_rmks varchar(200) default '',
  zadd_date timestamp, zchg_date timestamp, zadd_user varchar(20) default '', zchg_user varchar(20) default '',
  zsecurity_code1 varchar(20) default '', zsecurity_code2 varchar(20) default '', zsecurity_code3 varchar(20) default '', zsecurity_code4 varchar(20) default '', zsecurity_code5 varchar(20) default '', zsecurity_code6 varchar(20) default '',
  zsecurity_right int not null default 0
);
-- movement lines
create table mmrdtlm (
  mm_no varchar(20), mm_dt varchar(10), item_no varchar(30) default '',
  trans_qty numeric(18,4) default 0, trans_qty2 numeric(18,4) default 0, xchg_rate numeric(18,6) default 0, unit_price numeric(18,4) default 0,
  ccy_code varchar(10) default '', refx_no varchar(30) default '',
  trans_udfx1 varchar(60) default '', trans_udfx2 varchar(60) default '', trans_udfx3 varchar(60) default '', trans_udfx4 varchar(60) default '', trans_udfx5 varchar(60) default '', trans_udfx6 varchar(60) default '',
  primary key (mm_no, mm_dt),
  zadd_date timestamp, zchg_date timestamp, zadd_user varchar(20) default '', zchg_user varchar(20) default '',
  zsecurity_code1 varchar(20) default '', zsecurity_code2 varchar(20) default '', zsecurity_code3 varchar(20) default '', zsecurity_code4 varchar(20) default '', zsecurity_code5 varchar(20) default '', zsecurity_code6 varchar(20) default '',
  zsecurity_right int not null default 0
);
-- stock transactions; stock on hand is the sum of trans_qty
create table trantbm (
  trans_no serial primary key, trans_code varchar(20) default '', trans_tp_code varchar(10) default '', trans_date date,
  wh_code varchar(20) default '', item_no varchar(30) default '', trans_qty numeric(18,4) default 0, trans_qty2 numeric(18,4) default 0,
  ccy_code varchar(10) default '', xchg_rate numeric(18,6) default 0, unit_price numeric(18,4) default 0, refx_no varchar(30) default '',
  trans_udfx1 varchar(60) default '', trans_udfx2 varchar(60) default '', trans_udfx3 varchar(60) default '', trans_udfx4 varchar(60) default '', trans_udfx5 varchar(60) default '', trans_udfx6 varchar(60) default '',
  bat_no varchar(20) default '', bat_dt varchar(10) default '', uid_code varchar(20) default '',
  zadd_date timestamp, zchg_date timestamp, zadd_user varchar(20) default '', zchg_user varchar(20) default '',
  zsecurity_code1 varchar(20) default '', zsecurity_code2 varchar(20) default '', zsecurity_code3 varchar(20) default '', zsecurity_code4 varchar(20) default '', zsecurity_code5 varchar(20) default '', zsecurity_code6 varchar(20) default '',
  zsecurity_right int not null default 0
);

-- Framework tables.
-- captions; uid_code '' holds the general ones
create table zzcaption (
  uid_code varchar(20), label_id varchar(60), caption varchar(200) default '', primary key (uid_code, label_id)
);
-- settings; logon_id '' is everyone's
create table zzsetting (
  logon_id varchar(20), setting_code varchar(60), setting_value varchar(200) default '', primary key (logon_id, setting_code)
);
-- field defaults; TODAY means today's date
create table zzdefault (
  uid_code varchar(20), column_name varchar(60), default_value varchar(200) default '', primary key (uid_code, column_name)
);
-- screen rights
create table zzdocsright (
  uid_code varchar(20), logon_id varchar(20), right_code varchar(20), primary key (uid_code, logon_id, right_code)
);
-- data rights
create table zzdataright (
  logon_id varchar(20), table_name varchar(60), security_code1 varchar(20) default '', security_code2 varchar(20) default '', security_code3 varchar(20) default '', security_code4 varchar(20) default '', security_code5 varchar(20) default '', security_code6 varchar(20) default '',
  security_right int not null default 0, primary key (logon_id, table_name)
);
-- signed-in sessions (sign-in is not part of this program: the seed's rows stand in for it)
create table zzliveblock (
  live_block varchar(40) primary key, logon_id varchar(20) default '', logon_lang varchar(10) default ''
);
-- query definitions (list queries and code lists)
create table zzusql (
  usql_code varchar(20) primary key, from_text varchar(400) default '', order_text varchar(200) default ''
);
-- query columns
create table zzusqlcol (
  usql_code varchar(20), ordinal int, table_name varchar(60) default '', column_name varchar(60) default '', label_id varchar(60) default '',
  primary key (usql_code, ordinal)
);
-- a screen's tabs
create table zztab (
  uid_code varchar(20), ordinal int, tab_uid_code varchar(20) default '', label_id varchar(60) default '', primary key (uid_code, ordinal)
);
-- button sets
create table zzbtns (
  btns_code varchar(40), ordinal int, btn_class_code varchar(20) default '', label_id varchar(60) default '',
  event_args varchar(60) default '', event_status varchar(20) default '', view_status_code varchar(60) default '', data_status_code varchar(20) default '',
  primary key (btns_code, ordinal)
);
-- user-defined fields
create table zzcdf (
  uid_code varchar(20), cdf_code varchar(20), cdf_tp_code varchar(2) default '', cdf_length int default 0, decimal_point int default 0,
  status_code varchar(60) default '', column_nullable varchar(5) default 'YES', label_id varchar(60) default '', cdf_name01 varchar(100) default '',
  ordinal int default 0, primary key (uid_code, cdf_code)
);
-- control dependencies: when control_name changes, depend_name is emptied
create table zzxdepend (
  uid_code varchar(20), control_name varchar(60), depend_name varchar(60), primary key (uid_code, control_name, depend_name)
);
-- last order numbers
create table zzhdkey (
  comp_code varchar(20), odtp_code varchar(20), odtp_class_code varchar(20), last_no int not null default 0,
  primary key (comp_code, odtp_code, odtp_class_code)
);
