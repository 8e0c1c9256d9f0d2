/* Stand-in for the native AnGdal.dll (the suite's GDAL wrapper, not in the repo): only CreateCopy,
 * the one entry point that is called (Norrimex's ortho-photo dialog). It copies the source raster
 * file to the destination block by block and reports progress through the GDAL-style callback;
 * a callback returning 0 aborts the copy. Returns 0 = success, 1 = bad parameter, 2 = error
 * (AnGdalNet.Status). */
#include <stdio.h>
#include <stdlib.h>

typedef int (*GDALProgressFunc)(double dfComplete, const char *pszMessage, void *pProgressArg);

int CreateCopy(const char *pszSrcFile, const char *pszDestFile, int nInit, GDALProgressFunc pfnProgress)
{
    FILE *fin, *fout;
    long nSize, nDone = 0, nChunk;
    char *pBuf;
    size_t nRead;

    if (pszSrcFile == NULL || pszDestFile == NULL || *pszSrcFile == 0 || *pszDestFile == 0)
        return 1;

    fin = fopen(pszSrcFile, "rb");
    if (fin == NULL)
        return 2;
    fseek(fin, 0, SEEK_END);
    nSize = ftell(fin);
    fseek(fin, 0, SEEK_SET);

    fout = fopen(pszDestFile, "wb");
    if (fout == NULL)
    {
        fclose(fin);
        return 2;
    }

    /* Ten steps, as a raster copied in bands of lines would report. */
    nChunk = nSize / 10 + 1;
    pBuf = malloc(nChunk);
    if (pfnProgress != NULL && !pfnProgress(0.0, "", NULL))
        goto abort;
    while ((nRead = fread(pBuf, 1, nChunk, fin)) > 0)
    {
        if (fwrite(pBuf, 1, nRead, fout) != nRead)
            goto abort;
        nDone += (long)nRead;
        if (pfnProgress != NULL && !pfnProgress(nSize > 0 ? (double)nDone / nSize : 1.0, "", NULL))
            goto abort;
    }
    if (nSize == 0 && pfnProgress != NULL)
        pfnProgress(1.0, "", NULL);
    free(pBuf);
    fclose(fin);
    return fclose(fout) == 0 ? 0 : 2;

abort:
    free(pBuf);
    fclose(fin);
    fclose(fout);
    remove(pszDestFile);
    return 2;
}
