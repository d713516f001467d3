#!/bin/sh
# Stand-in for the CA's key material (test data, not a real PKI): makes a small CA, the service's and
# the operators' PKCS#12 containers and ca.db, the CA database file that the CiX509API stand-in reads.
# ca.db: one certificate record a line, tab-separated, the fields of TCiXObjectRec then the rest:
#   ObjectClass ObjectPofileID Status SubjectKeyID SerialNumber SubjectEMail PSPNumber
#   RevokeReason RevocationDate InvalidityDate Certificate(base64 DER)
# The certificate profile (CixProfile) is also in each certificate, as an INTEGER extension under
# PROFILE_OID. Run once; the output stays in this folder.
set -e
cd "$(dirname "$0")"
PROFILE_OID=2.25.170056208897926274565303282066491854559
w=$(mktemp -d)
export PROFILE=0
trap 'rm -rf "$w"' EXIT
touch "$w/index.txt"; echo 1001 > "$w/serial"
cat > "$w/ca.cnf" <<CNF
[req]
distinguished_name = dn
x509_extensions = v3ca
[dn]
[v3ca]
basicConstraints = critical,CA:true
keyUsage = keyCertSign,cRLSign
subjectKeyIdentifier = hash
[ca]
default_ca = cas
[cas]
database = $w/index.txt
new_certs_dir = $w
serial = $w/serial
certificate = ca.crt
private_key = $w/ca.key
default_md = sha256
policy = any
unique_subject = no
[any]
commonName = supplied
emailAddress = optional
serialNumber = optional
[ext]
keyUsage = digitalSignature,keyEncipherment
subjectKeyIdentifier = hash
authorityKeyIdentifier = keyid
$PROFILE_OID = ASN1:INTEGER:\${ENV::PROFILE}
CNF
openssl req -x509 -new -newkey rsa:2048 -nodes -config "$w/ca.cnf" -utf8 -subj "/CN=CRM Test CA" \
    -days 3650 -keyout "$w/ca.key" -out ca.crt 2>/dev/null
: > ca.db

# issue NAME PASSWORD PROFILE STATUS EMAIL CN [PASSPORT [STARTDATE ENDDATE]]
issue() {
    subj="/CN=$6/emailAddress=$5"
    [ -n "$7" ] && subj="$subj/serialNumber=$7"
    openssl req -new -newkey rsa:2048 -nodes -config "$w/ca.cnf" -utf8 -subj "$subj" \
        -keyout "$w/$1.key" -out "$w/$1.csr" 2>/dev/null
    PROFILE=$3 openssl ca -batch -config "$w/ca.cnf" -extensions ext -notext -utf8 -in "$w/$1.csr" \
        -out "$w/$1.crt" ${8:+-startdate $8 -enddate $9} -days 3650 2>/dev/null
    openssl pkcs12 -export -certpbe PBE-SHA1-3DES -keypbe PBE-SHA1-3DES -name "$1" \
        -inkey "$w/$1.key" -in "$w/$1.crt" -certfile ca.crt -passout "pass:$2" -out "$1.p12"
    ski=$(openssl x509 -in "$w/$1.crt" -noout -ext subjectKeyIdentifier | tail -1 | tr -d ' :')
    sn=$(openssl x509 -in "$w/$1.crt" -noout -serial | cut -d= -f2)
    reason=0; revoked=0
    [ "$4" = 8197 ] && reason=1 && revoked=$(date +%s)
    printf '1\t%s\t%s\t%s\t%s\t%s\t%s\t%s\t%s\t%s\t%s\n' "$3" "$4" "$ski" "$sn" "$5" "$7" \
        "$reason" "$revoked" "$revoked" "$(openssl x509 -in "$w/$1.crt" -outform DER | base64 -w0)" >> ca.db
}

# Profiles: 21 OCSP service, 111 operator, 113 supervisor. Status: 8194 valid, 8197 revoked, 8198 expired.
issue service    service-pwd    21  8194 crm-service@crm.example "CRM Service"
issue operator   operator-pwd   111 8194 operator@crm.example    "Петренко Оксана"  AB123456
issue supervisor supervisor-pwd 113 8194 supervisor@crm.example  "Коваленко Андрій" AB654321
issue revoked    revoked-pwd    111 8197 revoked@crm.example     "Шевчук Марія"     AB111111
issue expired    expired-pwd    111 8198 expired@crm.example     "Бондар Тарас"     AB222222 20200101000000Z 20210101000000Z
