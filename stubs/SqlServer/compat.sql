-- Stand-in for SQL Server: SQL Server functions and operators the translated T-SQL needs, loaded into every database by sqlserver.sh.
create or replace function len(text) returns integer language sql immutable as $$ select length(rtrim($1)) $$;
create or replace function charindex(text, text) returns integer language sql immutable as $$ select strpos($2, $1) $$;
create or replace function charindex(text, text, integer) returns integer language sql immutable as
  $$ select case when strpos(substr($2, greatest($3, 1)), $1) = 0 then 0 else strpos(substr($2, greatest($3, 1)), $1) + greatest($3, 1) - 1 end $$;
create or replace function getdate() returns timestamp language sql stable as $$ select localtimestamp $$;
create or replace function sysdatetime() returns timestamp language sql stable as $$ select localtimestamp $$;
create or replace function getutcdate() returns timestamp language sql stable as $$ select (now() at time zone 'utc') $$;
create or replace function sysutcdatetime() returns timestamp language sql stable as $$ select (now() at time zone 'utc') $$;
create or replace function datepart(text, timestamp) returns integer language sql immutable as
  $$ select case $1 when 'weekday' then extract(dow from $2)::integer + 1 when 'dayofyear' then extract(doy from $2)::integer
     when 'millisecond' then (extract(milliseconds from $2)::integer % 1000) else date_part($1, $2)::integer end $$;
create or replace function dateadd(text, integer, timestamp) returns timestamp language sql immutable as
  $$ select $3 + make_interval(years => case $1 when 'year' then $2 else 0 end, months => case $1 when 'month' then $2 when 'quarter' then 3 * $2 else 0 end,
     weeks => case $1 when 'week' then $2 else 0 end, days => case when $1 in ('day', 'dayofyear', 'weekday') then $2 else 0 end,
     hours => case $1 when 'hour' then $2 else 0 end, mins => case $1 when 'minute' then $2 else 0 end,
     secs => case $1 when 'second' then $2 when 'millisecond' then $2 / 1000.0 else 0 end) $$;
create or replace function tds_square(double precision) returns double precision language sql immutable as $$ select $1 * $1 $$;
create or replace function tds_trancount() returns integer language sql volatile as
  $$ select case when now() = statement_timestamp() then 0 else 1 end $$;
create or replace function serverproperty(text) returns text language sql stable as
  $$ select case lower($1) when 'engineedition' then '3' when 'edition' then 'Enterprise Edition' when 'productversion' then '11.0.3128.0'
     when 'productlevel' then 'RTM' when 'servername' then 'localhost' when 'machinename' then 'localhost' when 'collation' then 'SQL_Latin1_General_CP1_CI_AS'
     when 'isfulltextinstalled' then '0' when 'isintegratedsecurityonly' then '0' end $$;
create or replace function db_name() returns text language sql stable as $$ select current_database()::text $$;
-- SUM keeps SQL Server's result types (int for int and smallint, bigint for bigint); the translator calls it tds_sum.
create or replace function tds_sum_smallint(integer, smallint) returns integer language sql immutable as
  $$ select case when $2 is null then $1 else coalesce($1, 0) + $2 end $$;
do $$ begin
  if not exists (select 1 from pg_proc where proname = 'tds_sum') then
    create aggregate tds_sum(smallint) (sfunc = tds_sum_smallint, stype = integer);
    create aggregate tds_sum(integer) (sfunc = int4pl, stype = integer);
    create aggregate tds_sum(bigint) (sfunc = int8pl, stype = bigint);
    create aggregate tds_sum(numeric) (sfunc = numeric_add, stype = numeric);
    create aggregate tds_sum(real) (sfunc = float4pl, stype = real);
    create aggregate tds_sum(double precision) (sfunc = float8pl, stype = double precision);
  end if;
end $$;
-- String concatenation with +.
do $$ begin
  if not exists (select 1 from pg_operator where oprname = '+' and oprleft = 'text'::regtype and oprright = 'text'::regtype) then
    create operator + (leftarg = text, rightarg = text, function = textcat);
  end if;
end $$;
-- bit columns are boolean here; EF6 compares them with the integers 1 and 0.
create or replace function tds_bool_eq(boolean, integer) returns boolean language sql immutable as $$ select $1 = ($2 <> 0) $$;
create or replace function tds_bool_ne(boolean, integer) returns boolean language sql immutable as $$ select $1 <> ($2 <> 0) $$;
create or replace function tds_int_eq(integer, boolean) returns boolean language sql immutable as $$ select ($1 <> 0) = $2 $$;
create or replace function tds_int_ne(integer, boolean) returns boolean language sql immutable as $$ select ($1 <> 0) <> $2 $$;
do $$ begin
  if not exists (select 1 from pg_operator where oprname = '=' and oprleft = 'boolean'::regtype and oprright = 'integer'::regtype) then
    create operator = (leftarg = boolean, rightarg = integer, function = tds_bool_eq, commutator = =, negator = <>);
    create operator <> (leftarg = boolean, rightarg = integer, function = tds_bool_ne, commutator = <>, negator = =);
    create operator = (leftarg = integer, rightarg = boolean, function = tds_int_eq, commutator = =, negator = <>);
    create operator <> (leftarg = integer, rightarg = boolean, function = tds_int_ne, commutator = <>, negator = =);
  end if;
end $$;
-- OBJECT_ID('schema.name'): the id of a table, view or function of that name, else null.
create or replace function object_id(text) returns integer language sql stable as
  $$ select coalesce(
       (select c.oid from pg_class c join pg_namespace n on n.oid = c.relnamespace
         where n.nspname = lower(split_part($1, '.', 1)) and c.relname = lower(split_part($1, '.', 2))),
       (select min(p.oid) from pg_proc p join pg_namespace n on n.oid = p.pronamespace
         where n.nspname = lower(split_part($1, '.', 1)) and p.proname = lower(split_part($1, '.', 2))))::integer $$;
-- Bitwise exclusive or of integers with ^.
do $$ begin
  if not exists (select 1 from pg_operator where oprname = '^' and oprleft = 'integer'::regtype and oprright = 'integer'::regtype) then
    create operator ^ (leftarg = integer, rightarg = integer, function = int4xor);
  end if;
end $$;
