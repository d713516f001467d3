#!/usr/bin/env bash
# Installs what the build, the tests and the start need on Debian 12 (see README).
set -eu
pkgs="mono-complete libgdiplus xvfb xauth gcc libssl-dev imagemagick"
missing=""
for p in $pkgs; do dpkg -s "$p" >/dev/null 2>&1 || missing="$missing $p"; done
if [ -n "$missing" ]; then
  [ "$(id -u)" = 0 ] && sudo="" || sudo="sudo"
  $sudo apt-get update -qq
  DEBIAN_FRONTEND=noninteractive $sudo apt-get install -y -qq $missing
fi
