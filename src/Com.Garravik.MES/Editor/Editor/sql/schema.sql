create schema dbo;
create table dbo.sys_customer (customer_id text primary key, customer_name text);
create table dbo.g_tray_type (type_id text primary key, type_name text);
create table dbo.sys_cust_pdline (cust_pdline_id text primary key, customer_id text, tray_type_id text,
    guid text, cust_pdline_name text, cust_pdline_desc text, enabled text not null default 'Y');
