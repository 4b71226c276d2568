#!/bin/sh
# Build helper of the ReadDataFile stand-in (CalcMultiC.c): encrypts the plain data file $1 with a
# fresh AES-128 key and IV into its container at $2 ("GADF", IV and key lengths, IV, key,
# AES-128-CBC ciphertext with PKCS7 padding).
set -e
hex() { od -An -tx1 -v "$1" | tr -d ' \n'; }
openssl rand -out "$2.iv" 16
openssl rand -out "$2.key" 16
{
	printf 'GADF\020\020'
	cat "$2.iv" "$2.key"
	openssl enc -aes-128-cbc -K "$(hex "$2.key")" -iv "$(hex "$2.iv")" -in "$1"
} > "$2"
rm -f "$2.iv" "$2.key"
