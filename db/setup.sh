#!/usr/bin/env bash
# Starts the local PostgreSQL cluster on 127.0.0.1:55432 when none answers (dropping stale lock
# files), creates database ixlelin when missing (--reset: drops and recreates it) and loads
# schema.sql and seed.sql.
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
data=/var/tmp/ixlelin-pg
bin=$(ls -d /usr/lib/postgresql/*/bin | sort -V | tail -1)
as_pg() { if [ "$(id -un)" = postgres ]; then "$@"; else su postgres -s /bin/bash -c "$(printf '%q ' "$@")"; fi; }
psql_pg() { psql -h 127.0.0.1 -p 55432 -U postgres -v ON_ERROR_STOP=1 -q "$@"; }

if ! pg_isready -h 127.0.0.1 -p 55432 -q; then
  if [ ! -f "$data/PG_VERSION" ]; then
    mkdir -p "$data" && chown postgres "$data"
    as_pg "$bin/initdb" -D "$data" -U postgres -A trust >/dev/null
  fi
  # A killed server leaves its lock files behind, naming a pid that is now a zombie or another process.
  case "$(cut -d' ' -f2,3 "/proc/$(head -1 "$data/postmaster.pid" 2>/dev/null || echo 0)/stat" 2>/dev/null)" in
    "(postgres) "[RSDT]) ;;
    *) rm -f "$data/postmaster.pid" /tmp/.s.PGSQL.55432.lock ;;
  esac
  as_pg "$bin/pg_ctl" -D "$data" -l "$data/server.log" -w \
    -o "-p 55432 -c listen_addresses=127.0.0.1 -k /tmp" start >/dev/null
fi
if [ "${1:-}" = --reset ]; then
  psql_pg -d postgres -c "drop database if exists ixlelin with (force)"
fi
if [ -z "$(psql_pg -d postgres -tAc "select 1 from pg_database where datname = 'ixlelin'")" ]; then
  psql_pg -d postgres -c "create database ixlelin"
  psql_pg -d ixlelin -f "$here/schema.sql" -f "$here/seed.sql"
fi
