/*
 * Stand-in for Windows Installer's MsiQueryProductState (msi.dll), which Linux lacks.
 * Built into libmsi.so beside HtLaunch.exe; Mono resolves [DllImport("msi.dll")] to it.
 * A product code listed in the environment variable MSI_INSTALLED_PRODUCTS (separated by
 * ';', ',' or spaces) answers 5 (INSTALLSTATE_DEFAULT, installed); any other -1 (unknown).
 */
#include <stdlib.h>
#include <string.h>

int MsiQueryProductState(const char *product)
{
    const char *list = getenv("MSI_INSTALLED_PRODUCTS");
    size_t length;
    if (list == NULL || product == NULL || (length = strlen(product)) == 0)
    {
        return -1;
    }
    while (*list != '\0')
    {
        size_t token = strcspn(list, ";, ");
        if (token == length && strncmp(list, product, length) == 0)
        {
            return 5;
        }
        list += token;
        if (*list != '\0')
        {
            list++;
        }
    }
    return -1;
}
