/* Stand-in for the Windows CE device's coredll.dll: only SystemParametersInfo's platform type,
   read from the PLATFORMTYPE environment variable, which says which device this stands in for. */
#include <stdlib.h>
#include <string.h>

#define SPI_GETPLATFORMTYPE 257

int SystemParametersInfo(unsigned int uiAction, unsigned int uiParam, char *pvParam, unsigned int fWinIni)
{
    const char *type = getenv("PLATFORMTYPE");
    if (uiAction != SPI_GETPLATFORMTYPE || type == NULL || strlen(type) >= uiParam)
        return 0;
    strcpy(pvParam, type);
    return 1;
}
