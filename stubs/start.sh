#!/bin/bash
# Starts the services the program calls (safe to run again): MariaDB with the database autofill
# (loaded from db/autofill.sql when missing), the vendor web server stand-in on 127.0.0.1:443
# (HTTPS), the SMTP sink on 127.0.0.1:25, and points the servers' host names at 127.0.0.1 in
# /etc/hosts.
cd "$(dirname "$0")"
up() { (exec 3<>/dev/tcp/127.0.0.1/$1) 2>/dev/null; }
wait_up() { for i in $(seq 100); do up $1 && return; sleep 0.2; done; echo "port $1 not up" >&2; }
if ! up 3306; then
  if ! service mariadb start >/dev/null 2>&1; then
    mkdir -p /run/mysqld && chown mysql: /run/mysqld
    setsid mysqld_safe >/dev/null 2>&1 < /dev/null &
  fi
  wait_up 3306
fi
mysql -e "USE autofill" 2>/dev/null || mysql < ../db/autofill.sql
# The vendor server stand-in speaks HTTPS with a certificate made here once and trusted by the
# machine (Mono reads the system store through ca-certificates-mono).
tls=/etc/autofill-stub
if [ ! -f $tls/key.pem ] || [ ! -f /usr/local/share/ca-certificates/autofill-stub.crt ]; then
  mkdir -p $tls
  openssl req -x509 -newkey rsa:2048 -nodes -days 3650 -subj "/CN=autofill stand-in" \
    -addext "subjectAltName=DNS:www.autofill-service.example,DNS:www.vendor-site.example" \
    -keyout $tls/key.pem -out $tls/cert.pem 2>/dev/null
  cp $tls/cert.pem /usr/local/share/ca-certificates/autofill-stub.crt
  update-ca-certificates >/dev/null 2>&1
fi
up 443 || { setsid /usr/bin/python3 http_stub.py $tls/cert.pem $tls/key.pem >/dev/null 2>&1 < /dev/null & wait_up 443; }
up 25 || { setsid /usr/bin/python3 smtp_sink.py >/dev/null 2>&1 < /dev/null & wait_up 25; }
mkdir -p /tmp/autofill-mail
grep -q "www.baidu.com" /etc/hosts ||
  echo "127.0.0.1 www.autofill-service.example www.vendor-site.example www.baidu.com" >> /etc/hosts
