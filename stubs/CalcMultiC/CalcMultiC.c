/* Stand-in for ReadDataFile of CalcMultiC.dll, the native reader of the program's encrypted data
 * files, which cannot be had. It reads this project's own container, written by pack.sh:
 *   "GADF", one byte IV length (16), one byte key length (16, 24 or 32), the IV, the key, then the
 *   AES-CBC ciphertext with PKCS7 padding (a positive multiple of 16 bytes) up to the end.
 * IV, key and ciphertext come back in three malloc'ed buffers that the caller releases with
 * Marshal.FreeHGlobal (free() under Mono on Linux). A negative return leaves nothing allocated. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

static unsigned char *copy_out(const unsigned char *src, int n)
{
	unsigned char *p = malloc(n > 0 ? n : 1);
	if (p != NULL && n > 0)
		memcpy(p, src, n);
	return p;
}

int ReadDataFile(const char *path, int fileSize, unsigned char **pIV, int *nIV,
                 unsigned char **pKey, int *nKey, unsigned char **pData, int *nData)
{
	FILE *f;
	unsigned char *buf;
	size_t got;
	int iv, key, data;

	*pIV = *pKey = *pData = NULL;
	*nIV = *nKey = *nData = 0;
	if (path == NULL || fileSize < 6)
		return -1;
	f = fopen(path, "rb");
	if (f == NULL)
		return -2;
	buf = malloc(fileSize);
	got = buf != NULL ? fread(buf, 1, fileSize, f) : 0;
	fclose(f);
	if (got != (size_t)fileSize || memcmp(buf, "GADF", 4) != 0) {
		free(buf);
		return -3;
	}
	iv = buf[4];
	key = buf[5];
	data = fileSize - 6 - iv - key;
	if (iv != 16 || (key != 16 && key != 24 && key != 32) || data <= 0 || data % 16 != 0) {
		free(buf);
		return -4;
	}
	*pIV = copy_out(buf + 6, iv);
	*pKey = copy_out(buf + 6 + iv, key);
	*pData = copy_out(buf + 6 + iv + key, data);
	free(buf);
	if (*pIV == NULL || *pKey == NULL || *pData == NULL) {
		free(*pIV);
		free(*pKey);
		free(*pData);
		*pIV = *pKey = *pData = NULL;
		return -5;
	}
	*nIV = iv;
	*nKey = key;
	*nData = data;
	return 0;
}
