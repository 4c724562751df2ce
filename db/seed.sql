-- Business codes.
insert into zncomptm (comp_code, comp_name) values ('C01', 'Head Office'), ('C02', 'Branch Office');
insert into trancdm (trans_code, trans_name, sign_code) values ('R01', 'Receipt', 'D'), ('I01', 'Issue', 'C');
insert into whcdtbm (wh_code, wh_name) values ('W01', 'Main Warehouse'), ('W02', 'Second Warehouse');
insert into zuodtptm (odtp_code, odtp_name) values ('MR', 'Material Receipt'), ('MI', 'Material Issue');

-- The signed-in sessions that stand in for sign-in, and their rights.
insert into zzliveblock (live_block, logon_id, logon_lang) values ('DEMO', 'ADMIN', 'en'), ('CLERK', 'CLERK', 'en');
insert into zzdocsright (uid_code, logon_id, right_code) values
  ('UID08024A', 'ADMIN', 'ACCESS'), ('UID08024A', 'ADMIN', 'ADDNEW'), ('UID08024A', 'ADMIN', 'UPDATE'),
  ('UID08024A', 'ADMIN', 'DELETE'), ('UID08024A', 'ADMIN', 'SECURITY_CODE'), ('UID08024A', 'CLERK', 'ACCESS');
insert into zzdataright (logon_id, table_name, security_code1, security_right) values
  ('ADMIN', 'MMRHDTM', 'C01', 50), ('CLERK', 'MMRHDTM', 'C01', 50);

-- Settings and defaults.
insert into zzsetting (logon_id, setting_code, setting_value) values ('', 'ZZOrderByAsc', 'YES'), ('', 'ZZLOOKUP_ANY_COLUMN', 'YES');
insert into zzdefault (uid_code, column_name, default_value) values
  ('UID08024A', 'COMP_CODE', 'C01'), ('UID08024A', 'WH_CODE', 'W01'), ('UID08024A', 'TRANS_DATE', 'TODAY');

-- Queries: the screen's list, its lookup and the code lists.
insert into zzusql (usql_code, from_text, order_text) values
  ('QID08024A', 'MMRHDTM', 'MMRHDTM.MM_NO'), ('QDD08024A', 'MMRHDTM', 'MMRHDTM.MM_NO'),
  ('COMP_CODE', 'ZNCOMPTM', 'ZNCOMPTM.COMP_CODE'), ('BXD20085A', 'TRANCDM', 'TRANCDM.TRANS_CODE'),
  ('WH_CODE', 'WHCDTBM', 'WHCDTBM.WH_CODE'), ('BXD20086A', 'ZUODTPTM', 'ZUODTPTM.ODTP_CODE');
insert into zzusqlcol (usql_code, ordinal, table_name, column_name, label_id) values
  ('QID08024A', 1, 'MMRHDTM', 'MM_NO', 'lbl_MM_NO'), ('QID08024A', 2, 'MMRHDTM', 'COMP_CODE', 'lbl_COMP_CODE'),
  ('QID08024A', 3, 'MMRHDTM', 'ODTP_STATUS', 'lbl_ODTP_STATUS'), ('QID08024A', 4, 'MMRHDTM', 'TRANS_CODE', 'lbl_TRANS_CODE'),
  ('QID08024A', 5, 'MMRHDTM', 'WH_CODE', 'lbl_WH_CODE'), ('QID08024A', 6, 'MMRHDTM', 'TRANS_DATE', 'lbl_TRANS_DATE'),
  ('QID08024A', 7, 'MMRHDTM', 'ODTP_CODE', 'lbl_ODTP_CODE'), ('QID08024A', 8, 'MMRHDTM', 'VEN_CODE', 'lbl_VEN_CODE'),
  ('QID08024A', 9, 'MMRHDTM', 'REFX_NO', 'lbl_REFX_NO'), ('QID08024A', 10, 'MMRHDTM', 'MM_ODTP_RMKS', 'lbl_MM_ODTP_RMKS'),
  ('QDD08024A', 1, 'MMRHDTM', 'MM_NO', 'lbl_MM_NO'), ('QDD08024A', 2, 'MMRHDTM', 'REFX_NO', 'lbl_REFX_NO'),
  ('COMP_CODE', 1, 'ZNCOMPTM', 'COMP_CODE', 'lbl_COMP_CODE'), ('COMP_CODE', 2, 'ZNCOMPTM', 'COMP_NAME', 'lbl_COMP_NAME'),
  ('BXD20085A', 1, 'TRANCDM', 'TRANS_CODE', 'lbl_TRANS_CODE'), ('BXD20085A', 2, 'TRANCDM', 'TRANS_NAME', 'lbl_TRANS_NAME'),
  ('WH_CODE', 1, 'WHCDTBM', 'WH_CODE', 'lbl_WH_CODE'), ('WH_CODE', 2, 'WHCDTBM', 'WH_NAME', 'lbl_WH_NAME'),
  ('BXD20086A', 1, 'ZUODTPTM', 'ODTP_CODE', 'lbl_ODTP_CODE'), ('BXD20086A', 2, 'ZUODTPTM', 'ODTP_NAME', 'lbl_ODTP_NAME');

-- The screen's tab and its toolbar (view_status_code: where a button shows; data_status_code: what it needs).
insert into zztab (uid_code, ordinal, tab_uid_code, label_id) values ('UID08024A', 1, 'UID08024A', 'tab_UID08024A');
insert into zzbtns (btns_code, ordinal, btn_class_code, label_id, event_args, event_status, view_status_code, data_status_code) values
  ('BASIC_POST', 1, 'BASIC', 'btn_FIRST', 'RETRIEVE;FIRST', 'VIEW', ',VIEW', ''),
  ('BASIC_POST', 2, 'BASIC', 'btn_PREV', 'RETRIEVE;PREV', 'VIEW', ',VIEW', ''),
  ('BASIC_POST', 3, 'BASIC', 'btn_NEXT', 'RETRIEVE;NEXT', 'VIEW', ',VIEW', ''),
  ('BASIC_POST', 4, 'BASIC', 'btn_LAST', 'RETRIEVE;LAST', 'VIEW', ',VIEW', ''),
  ('BASIC_POST', 5, 'BASIC', 'btn_NEW', 'DEFAULT', 'ADDNEW', ',VIEW', ''),
  ('BASIC_POST', 6, 'BASIC', 'btn_EDIT', 'RETRIEVE;', 'UPDATE', ',VIEW', 'Verified'),
  ('BASIC_POST', 7, 'BASIC', 'btn_DELETE', 'DELETE', 'VIEW', ',VIEW', 'Verified'),
  ('BASIC_POST', 8, 'BASIC', 'btn_POST', 'USERDEF;POSTED', 'VIEW', ',VIEW', 'Verified'),
  ('BASIC_POST', 9, 'BASIC', 'btn_SAVE', 'ADDNEW', 'VIEW', 'ADDNEW', ''),
  ('BASIC_POST', 10, 'BASIC', 'btn_SAVE', 'UPDATE', 'VIEW', 'UPDATE', ''),
  ('BASIC_POST', 11, 'BASIC', 'btn_CANCEL', 'RETRIEVE;CANCEL', 'VIEW', 'ADDNEW,UPDATE', '');

-- Captions: the screen's labels, the general ones (buttons, tab, page, exceptions).
insert into zzcaption (uid_code, label_id, caption) values
  ('UID08024A', 'lbl_MM_NO', 'Movement No.'), ('UID08024A', 'lbl_COMP_CODE', 'Company'),
  ('UID08024A', 'lbl_ODTP_STATUS', 'Status'), ('UID08024A', 'lbl_TRANS_CODE', 'Transaction Code'),
  ('UID08024A', 'lbl_WH_CODE', 'Warehouse'), ('UID08024A', 'lbl_TRANS_DATE', 'Transaction Date'),
  ('UID08024A', 'lbl_ODTP_CODE', 'Order Type'), ('UID08024A', 'lbl_VEN_CODE', 'Vendor'),
  ('UID08024A', 'lbl_REFX_NO', 'Reference No.'), ('UID08024A', 'lbl_MM_ODTP_RMKS', 'Remarks'),
  ('UID08024A', 'lbl_COMP_NAME', 'Company Name'), ('UID08024A', 'lbl_TRANS_NAME', 'Transaction Name'),
  ('UID08024A', 'lbl_WH_NAME', 'Warehouse Name'), ('UID08024A', 'lbl_ODTP_NAME', 'Order Type Name'),
  ('UID08024A', 'lbl_ZZLOOKUP_ANY_COLUMN', 'Any Column'),
  ('UID08024A', 'lbl_USECURITY_CODE1', 'Security Code 1'), ('UID08024A', 'lbl_USECURITY_CODE2', 'Security Code 2'),
  ('UID08024A', 'lbl_USECURITY_CODE3', 'Security Code 3'), ('UID08024A', 'lbl_USECURITY_CODE4', 'Security Code 4'),
  ('UID08024A', 'lbl_USECURITY_CODE5', 'Security Code 5'), ('UID08024A', 'lbl_USECURITY_CODE6', 'Security Code 6'),
  ('UID08024A', 'lbl_USECURITY_RIGHT', 'Security Right'), ('UID08024A', 'lbl_USTAGE_CODE', 'Stage'),
  ('UID08024A', 'lbl_UZADD_DATE', 'Added On'), ('UID08024A', 'lbl_UZADD_USER', 'Added By'),
  ('UID08024A', 'lbl_UZCHG_DATE', 'Changed On'), ('UID08024A', 'lbl_UZCHG_USER', 'Changed By'),
  ('UID08024A', 'lbl_UXDIR_CODE', 'Folder'), ('UID08024A', 'lbl_XUID_CODE', 'Screen'),
  ('', 'lbl_Date_Column_Title', 'yyyy/mm/dd'), ('', 'tab_UID08024A', 'Movement Header'),
  ('', 'btn_FIRST', 'First'), ('', 'btn_PREV', 'Previous'), ('', 'btn_NEXT', 'Next'), ('', 'btn_LAST', 'Last'),
  ('', 'btn_NEW', 'New'), ('', 'btn_EDIT', 'Edit'), ('', 'btn_DELETE', 'Delete'), ('', 'btn_POST', 'Post'),
  ('', 'btn_SAVE', 'Save'), ('', 'btn_CANCEL', 'Cancel'), ('', 'btn_LOOKUP', 'Search'),
  ('', 'btn_PAGE_PREV', 'Previous Page'), ('', 'btn_PAGE_NEXT', 'Next Page'), ('', 'lbl_NOT_FOUND', 'Not found'),
  ('', 'DataMiss', 'Please fill in'), ('', 'DataNotFd', 'Not found'), ('', 'DataExist', 'Already exists'),
  ('', 'DataEOF', 'This is the last record'), ('', 'DataBOF', 'This is the first record'), ('', 'DataBlank', 'There are no records'),
  ('', 'Posted', 'The record is posted and can no longer be changed'),
  ('', 'NotAccessRight', 'You have no right to open this screen'), ('', 'NotAddnewRight', 'You have no right to add records'),
  ('', 'NotUpdateRight', 'You have no right to change records'), ('', 'NotDeleteRight', 'You have no right to delete records');
