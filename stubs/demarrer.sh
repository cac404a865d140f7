#!/usr/bin/env bash
# Starts the e-PMSI platform stand-in (stubs/EpmsiServeur) on 127.0.0.1 with the given data folder,
# then VisualQualite under Mono, its URL_EPMSI setting pointed at the stand-in.
# Usage: bash stubs/demarrer.sh <data folder of the platform> [port]
set -euo pipefail
cd "$(dirname "$0")/.."
donnees=$(realpath "${1:?dossier des données de la plateforme e-PMSI}")
port=${2:-18765}
export MONO_IOMAP=all
dotnet build src/VisualQualite.csproj -nologo -v q
dotnet build stubs/EpmsiServeur/EpmsiServeur.csproj -nologo -v q
mono stubs/EpmsiServeur/bin/Debug/net48/EpmsiServeur.exe "$donnees" "$port" &
serveur=$!
trap 'kill $serveur' EXIT
config=src/bin/Debug/net48/VisualQualite.exe.config
sed -i "s#<add key=\"URL_EPMSI\" value=\"[^\"]*\"#<add key=\"URL_EPMSI\" value=\"http://127.0.0.1:$port/\"#" "$config"
cd src/bin/Debug/net48 && mono VisualQualite.exe
