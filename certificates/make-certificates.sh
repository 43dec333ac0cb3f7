#!/usr/bin/env bash
# Makes the certificates the SMD and decrypter services look up, with fixed subject key identifiers (SKIs) that the
# host configurations name, and puts them with their private keys into Mono's LocalMachine store:
#   CA       HIPS Test CA (into Root and Mono's new-certs Trust, so the organisation certificates have a valid chain)
#   local    HPI-O 8003621111111111: TLS client/signing certificate (SKI 1101...01, serial A1000001), encryption
#            certificate (1102...02, serial A1000003); the P2P data store's accessing organisation names them by serial
#            (SMD and NEPS client: 00A1000001, payload encryption: 00A1000003, as Mono writes a serial with a high bit)
#   partner  HPI-O 8003622222222227: TLS client/signing certificate (SKI 2201...01, serial A2000001), encryption
#            certificate (2202...02, serial A2000003); the partner's P2P data store names them by serial
#   harbour  HPI-O 8003623333333333: encryption certificate (3302...02) of the NEPS stand-in's interaction record whose
#            endpoint nothing answers (messages that can't be delivered)
#   untrusted a self-signed TLS certificate (SKI 9901...01), not of the CA: a caller the SMD services' chain trust refuses
# Private keys are made here at run time and stay outside the repository (in /var/lib/hips-backend/certificates).
# Usage: make-certificates.sh
set -euo pipefail
here="$(cd "$(dirname "$0")" && pwd)"
out=/var/lib/hips-backend/certificates
hi=http://ns.electronichealth.net.au/id/hi/hpio/1.0
mkdir -p "$out" && cd "$out"

openssl req -x509 -newkey rsa:2048 -nodes -keyout ca.key -out ca.pem -days 3650 -subj "/CN=HIPS Test CA" \
    -addext "basicConstraints=critical,CA:true" -addext "keyUsage=critical,keyCertSign,cRLSign" 2>/dev/null
openssl x509 -in ca.pem -outform DER -out ca.cer
# An empty CRL of the CA: WCF's chain trust under Mono checks revocation and fails when the CA has no CRL.
printf '%s\n' '[ca]' 'default_ca = hips' '[hips]' 'database = index.txt' 'crlnumber = crlnumber' 'default_md = sha256' \
    'default_crl_days = 3650' 'crl_extensions = crl_ext' '[crl_ext]' 'authorityKeyIdentifier = keyid:always' > ca.cnf
: > index.txt && echo 01 > crlnumber
openssl ca -config ca.cnf -gencrl -keyfile ca.key -cert ca.pem -out ca.crl.pem 2>/dev/null
openssl crl -in ca.crl.pem -outform DER -out ca.crl

# make NAME SUBJECT SKI EXTENSIONS...: a CA-signed certificate with the NASH provider organisation policy (the OID of
# P2P setting 27, which HIPS.P2P.Business.Service checks on the sender's and receiver's payload certificates), its PFX (PBE-SHA1-3DES, which
# Mono reads) and DER form; with SERIAL set, that serial number; with SELF set, self-signed.
make() {
    local name=$1 subject=$2 ski=$3; shift 3
    local ext=(-addext "subjectKeyIdentifier=$ski" -addext "basicConstraints=CA:false"
        -addext "certificatePolicies=1.2.36.174030967.1.10.1.1")
    if [ -n "${SERIAL:-}" ]; then ext+=(-set_serial "$SERIAL"); fi
    if [ -z "${SELF:-}" ]; then ext+=(-CA ca.pem -CAkey ca.key); fi
    for e in "$@"; do ext+=(-addext "$e"); done
    openssl req -x509 -newkey rsa:2048 -nodes -keyout "$name.key" -out "$name.pem" -days 3650 -subj "$subject" \
        "${ext[@]}" 2>/dev/null
    openssl x509 -in "$name.pem" -outform DER -out "$name.cer"
    openssl pkcs12 -export -in "$name.pem" -inkey "$name.key" -out "$name.pfx" -passout pass:hips \
        -certpbe PBE-SHA1-3DES -keypbe PBE-SHA1-3DES -macalg sha1
}

# HIPS.Decrypter.Service.Implementation opens new X509Store(StoreLocation.LocalMachine), whose store name is "MY"; Mono keeps that store in the folder
# "My", and Linux file names are case-sensitive: both names lead to the one folder.
machine=/usr/share/.mono/certs
mkdir -p "$machine/My"
[ -L "$machine/MY" ] || { rmdir "$machine/MY" 2>/dev/null || true; ln -s My "$machine/MY"; }

# organisation NAME SUBJECT SKI EXTENSIONS...: makes the certificate and puts it into My, with a new key until Mono
# can use the key it reads back from the store.
organisation() {
    for try in 1 2 3 4 5 6 7 8; do
        make "$@"
        if mono ImportCertificate.exe My "$1.pfx" hips; then return 0; fi
    done
    return 1
}

mcs -nologo -r:Mono.Security.dll -out:ImportCertificate.exe "$here/ImportCertificate.cs"
mono ImportCertificate.exe Root ca.cer
rm -f "$machine"/*/*.crl
mono ImportCertificate.exe Crl ca.crl
cp ca.pem "/usr/share/.mono/new-certs/Trust/$(openssl x509 -in ca.pem -noout -subject_hash).0" 2>/dev/null || true
SERIAL=0xA1000001 organisation local-tls "/O=Local Health Service/CN=8003621111111111 TLS" 1101000000000000000000000000000000000001 \
    "subjectAltName=URI:$hi/8003621111111111" "keyUsage=critical,digitalSignature,keyEncipherment" \
    "extendedKeyUsage=clientAuth,serverAuth"
SERIAL=0xA1000003 organisation local-enc "/O=Local Health Service/CN=8003621111111111 Encryption" 1102000000000000000000000000000000000002 \
    "subjectAltName=URI:$hi/8003621111111111" "keyUsage=critical,keyEncipherment,dataEncipherment"
SERIAL=0xA2000001 organisation partner-tls "/O=Partner Health Service/CN=8003622222222227 TLS" 2201000000000000000000000000000000000001 \
    "subjectAltName=URI:$hi/8003622222222227" "keyUsage=critical,digitalSignature,keyEncipherment" \
    "extendedKeyUsage=clientAuth,serverAuth"
SERIAL=0xA2000003 organisation partner-enc "/O=Partner Health Service/CN=8003622222222227 Encryption" 2202000000000000000000000000000000000002 \
    "subjectAltName=URI:$hi/8003622222222227" "keyUsage=critical,keyEncipherment,dataEncipherment"

make harbour-enc "/O=Harbour Pathology Pty Ltd/CN=8003623333333333 Encryption" 3302000000000000000000000000000000000002 \
    "subjectAltName=URI:$hi/8003623333333333" "keyUsage=critical,keyEncipherment,dataEncipherment"
SELF=1 organisation untrusted-tls "/O=Untrusted/CN=Untrusted TLS" 9901000000000000000000000000000000000001 \
    "keyUsage=critical,digitalSignature,keyEncipherment" "extendedKeyUsage=clientAuth,serverAuth"

# The marker names the version of this set, so start-backend.sh remakes an older set.
echo 5 > made
echo "Certificates made in $out"
