#!/bin/bash
# Sets up this machine for the game outside Unity: Debian packages, MariaDB with the online table,
# host names of the game's servers on 127.0.0.1, and the mail server stand-in (stubs/Smtp) on port 587.
# Safe to run again. Logs: /var/tmp/mariadb.log, /var/tmp/smtp.log. Mail received: /var/tmp/correo.
set -e
cd "$(dirname "$0")"
export DEBIAN_FRONTEND=noninteractive

# Packages
paquetes="libmono-sqlite4.0-cil libsqlite3-dev mariadb-server openssl ca-certificates"
faltan=$(for p in $paquetes; do dpkg -s "$p" >/dev/null 2>&1 || echo "$p"; done)
if [ -n "$faltan" ]; then
  apt-get -o DPkg::Lock::Timeout=600 update -qq
  apt-get -o DPkg::Lock::Timeout=600 install -y -qq $faltan </dev/null
fi

# Host names of the game's servers
grep -q "www.scores.example" /etc/hosts || echo "127.0.0.1 www.scores.example smtp.live.com" >> /etc/hosts

# MariaDB, database, user and table (the values SqliteTest holds)
if ! mysqladmin ping >/dev/null 2>&1; then
  mkdir -p /run/mysqld && chown mysql:mysql /run/mysqld
  setsid mariadbd --user=mysql >/var/tmp/mariadb.log 2>&1 </dev/null &
  for i in $(seq 60); do mysqladmin ping >/dev/null 2>&1 && break; sleep 1; done
fi
mysql <<'EOF'
CREATE DATABASE IF NOT EXISTS YOUR_DB_NAME;
CREATE USER IF NOT EXISTS 'YOUR_DB_USER'@'localhost' IDENTIFIED BY 'YOUR_DB_PASSWORD';
CREATE USER IF NOT EXISTS 'YOUR_DB_USER'@'127.0.0.1' IDENTIFIED BY 'YOUR_DB_PASSWORD';
GRANT ALL ON YOUR_DB_NAME.* TO 'YOUR_DB_USER'@'localhost', 'YOUR_DB_USER'@'127.0.0.1';
EOF
mysql YOUR_DB_NAME < 001_GoogleMobileAds/DbJuego.sql

# Certificate for smtp.live.com, trusted by the system store
pfx=/etc/ssl/private/smtp.live.com.pfx
if [ ! -f "$pfx" ]; then
  openssl req -x509 -newkey rsa:2048 -nodes -days 3650 -subj /CN=smtp.live.com \
    -addext subjectAltName=DNS:smtp.live.com -keyout /etc/ssl/private/smtp.live.com.key \
    -out /usr/local/share/ca-certificates/smtp.live.com.crt 2>/dev/null
  openssl pkcs12 -export -passout pass: -inkey /etc/ssl/private/smtp.live.com.key \
    -in /usr/local/share/ca-certificates/smtp.live.com.crt -out "$pfx"
  update-ca-certificates >/dev/null 2>&1
fi

# Mail server stand-in, saving each message into /var/tmp/correo
mkdir -p /var/tmp/correo
if ! (exec 3<>/dev/tcp/127.0.0.1/587) 2>/dev/null; then
  dotnet build stubs/Smtp -c Release -o /var/tmp/smtp-bin -nologo -v q >/var/tmp/smtp-build.log || { cat /var/tmp/smtp-build.log; exit 1; }
  setsid dotnet /var/tmp/smtp-bin/Smtp.dll game-mailer@mail.example YOUR_SMTP_PASSWORD /var/tmp/correo "$pfx" \
    >/var/tmp/smtp.log 2>&1 </dev/null &
  for i in $(seq 30); do (exec 3<>/dev/tcp/127.0.0.1/587) 2>/dev/null && break; sleep 1; done
fi
