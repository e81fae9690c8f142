/* Stand-in for msi.dll, the Windows Installer service of the host, which can't be had here.
 * It answers the calls the project makes (WelvoZo's MSIClass) so that .msi and .msp packages
 * go through the program's own code: a package that exists "installs" with status 0, one that
 * doesn't gives ERROR_INSTALL_PACKAGE_OPEN_FAILED (1619). Nothing is installed. */
#include <stdint.h>
#include <stdio.h>
#include <wchar.h>
#include <stdlib.h>

typedef int (*ui_handler)(void *context, int messageType, const char *message);

static ui_handler external_ui;

static int package_exists(const char *path)
{
    FILE *f = path ? fopen(path, "rb") : NULL;
    if (f == NULL)
        return 0;
    fclose(f);
    return 1;
}

uintptr_t MsiSetExternalUI(ui_handler handler, int messageFilter, void *context)
{
    ui_handler previous = external_ui;
    external_ui = handler;
    return (uintptr_t)previous;
}

unsigned int MsiSetInternalUI(int uiLevel, void *window) { return 5; /* INSTALLUILEVEL_FULL before */ }

unsigned int MsiInstallProduct(const char *product, const char *commandLine)
{
    return package_exists(product) ? 0 : 1619;
}

unsigned int MsiApplyPatch(const char *patch, const char *installPackage, int installType, const char *commandLine)
{
    return package_exists(patch) ? 0 : 1619;
}

unsigned int MsiCloseHandle(void *handle) { return 0; }

unsigned int MsiCloseAllHandles(void) { return 0; }

/* Product and package queries (CydaLin's diagnostics): no product is registered with this
 * stand-in, and a package that exists opens but holds no property. */
int MsiOpenProduct(const char *product, void **handle)
{
    *handle = NULL;
    return 1605; /* ERROR_UNKNOWN_PRODUCT */
}

int MsiOpenPackage(const char *package, void **handle)
{
    *handle = package_exists(package) ? (void *)1 : NULL;
    return *handle ? 0 : 1619;
}

int MsiGetProperty(void *handle, const char *name, char *value, int *valueLength)
{
    if (handle == NULL)
        return 6; /* ERROR_INVALID_HANDLE */
    if (value != NULL && *valueLength > 0)
        value[0] = '\0';
    *valueLength = 0;
    return 0;
}
