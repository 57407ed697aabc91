#!/bin/bash
# Stand-in for the download server https://downloads.example: serves kliker.zip, which holds the
# stand-in kliker.exe built from kliker.cs, over HTTPS on 127.0.0.1:443. Run it as root.
set -e
cd "$(dirname "$0")"
mkdir -p "server/www/kliker nowa era 2"
mcs -out:"server/www/kliker nowa era 2/kliker.exe" kliker.cs
cd server
if [ ! -f cert.pem ]; then
    openssl req -x509 -newkey rsa:2048 -nodes -days 3650 -subj /CN=downloads.example \
        -addext subjectAltName=DNS:downloads.example -keyout key.pem -out cert.pem
    cert-sync --user cert.pem
fi
grep -q "127.0.0.1 downloads.example" /etc/hosts || echo "127.0.0.1 downloads.example" >> /etc/hosts
cd www
rm -f kliker.zip
python3 -m zipfile -c kliker.zip "kliker nowa era 2"
exec openssl s_server -quiet -WWW -accept 127.0.0.1:443 -cert ../cert.pem -key ../key.pem
