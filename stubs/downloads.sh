#!/bin/bash
# Stand-in for the download server https://downloads.example: serves kliker.zip, which holds the
# stand-in kliker.exe built from kliker.cs, over HTTPS on 127.0.0.1:443. Run it as root.
set -e
cd "$(dirname "$0")"
mkdir -p "server/kliker nowa era 2"
mcs -out:"server/kliker nowa era 2/kliker.exe" kliker.cs
# One certificate for this machine: Mono's store keeps one certificate of a name, so a new one each time would fail.
certs="$HOME/.config/downloads.example"
mkdir -p "$certs"
if [ ! -f "$certs/cert.pem" ]; then
    openssl req -x509 -newkey rsa:2048 -nodes -days 3650 -subj /CN=downloads.example \
        -addext subjectAltName=DNS:downloads.example -keyout "$certs/key.pem" -out "$certs/cert.pem"
    cert-sync --user "$certs/cert.pem"
fi
grep -q "127.0.0.1 downloads.example" /etc/hosts || echo "127.0.0.1 downloads.example" >> /etc/hosts
cd server
rm -f kliker.zip
python3 -m zipfile -c kliker.zip "kliker nowa era 2"
exec openssl s_server -quiet -WWW -accept 127.0.0.1:443 -cert "$certs/cert.pem" -key "$certs/key.pem"
