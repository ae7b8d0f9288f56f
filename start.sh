#!/bin/sh
# Builds the site and starts it on http://127.0.0.1:8080/, with the mail stand-in on 127.0.0.1:587;
# the servers log to /tmp/contact-site.log.
set -e
cd "$(dirname "$0")"
dotnet build src
exec >>/tmp/contact-site.log 2>&1
aiosmtpd -n -l 127.0.0.1:587 -c aiosmtpd.handlers.Mailbox mail &
fastcgi-mono-server4 --applications=/:src --socket=tcp:127.0.0.1:9000 &
nginx -p "$PWD/" -c nginx.conf -e stderr
for i in $(seq 120); do curl -sf http://127.0.0.1:8080/ >/dev/null && exit; sleep 1; done
exit 1
