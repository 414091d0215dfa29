#!/usr/bin/env bash
# Runs a command beside the replacement servers (stubs/Servers): builds them, makes a throw-away CA
# and a certificate for the https host the app calls, trusts the CA for Mono under a private
# XDG_CONFIG_HOME, starts the servers, points http_proxy at their proxy, runs the command, stops
# the servers. GALSARA_NOW (an ISO time; default: the clock) is the service's "now".
# GALSARA_SERVERS_LOG names the file where what the servers print is kept while the command runs.
set -eu
here=$(cd "$(dirname "$0")" && pwd)
work=$(mktemp -d)
server=
trap '[ -n "$server" ] && kill $server 2>/dev/null; rm -rf "$work"' EXIT
dotnet build -nologo -v q "$here/Servers/Servers.csproj" -o "$work/servers" >&2
cd "$work"
openssl req -x509 -newkey rsa:2048 -nodes -keyout ca.key -out ca.crt -days 2 -subj "/CN=GarvaRio test CA" 2>/dev/null
openssl req -newkey rsa:2048 -nodes -keyout server.key -out server.csr -subj "/CN=graph.facebook.com" 2>/dev/null
echo "subjectAltName=DNS:graph.facebook.com" > server.ext
openssl x509 -req -in server.csr -CA ca.crt -CAkey ca.key -CAcreateserial -out server.crt -days 2 -extfile server.ext 2>/dev/null
openssl pkcs12 -export -out server.p12 -inkey server.key -in server.crt -passout pass: \
  -certpbe PBE-SHA1-3DES -keypbe PBE-SHA1-3DES -macalg sha1
export XDG_CONFIG_HOME="$work/config"
cert-sync --user ca.crt >/dev/null
cd - >/dev/null
export GALSARA_SERVERS_LOG="$work/servers.log"
mono "$work/servers/Servers.exe" "$here/../src/ServiceReferences.ClientConfig" 8732 "$work/server.p12" "$here/Servers/data" \
  > >(tee -a "$GALSARA_SERVERS_LOG" >&2) 2>&1 &
server=$!
for i in $(seq 100); do grep -q "proxy on" "$GALSARA_SERVERS_LOG" 2>/dev/null && break; sleep 0.2; done
export http_proxy=http://127.0.0.1:8732 no_proxy=127.0.0.1,localhost
"$@"
