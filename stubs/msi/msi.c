/* Stand-in for msi.dll, the Windows Installer service of the host, which can't be had here.
 * It answers the calls the project makes (WelvoZo's MSIClass) so that .msi and .msp packages
 * go through the program's own code: a package that exists "installs" with status 0, one that
 * doesn't gives ERROR_INSTALL_PACKAGE_OPEN_FAILED (1619), reported first to the registered
 * handler as an error message, as the installer reports it. Nothing is installed. */
#include <stdint.h>
#include <stdio.h>
#include <wchar.h>
#include <stdlib.h>

typedef int (*ui_handler)(void *context, int messageType, const char *message);

static ui_handler external_ui;
static int external_filter;
static void *external_context;

#define INSTALLMESSAGE_ERROR 0x01000000
#define INSTALLLOGMODE_ERROR 2
#define MB_ICONERROR 0x10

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
    external_filter = messageFilter;
    external_context = context;
    return (uintptr_t)previous;
}

/* A package that can't be opened: the handler that takes error messages is told, then 1619. */
static unsigned int open_failed(const char *package)
{
    char message[1024];
    if (external_ui != NULL && (external_filter & INSTALLLOGMODE_ERROR))
    {
        snprintf(message, sizeof message, "Error 1619. This installation package could not be opened. "
                 "Verify that the package exists and that you can access it. %s", package ? package : "");
        external_ui(external_context, INSTALLMESSAGE_ERROR | MB_ICONERROR, message);
    }
    return 1619;
}

unsigned int MsiSetInternalUI(int uiLevel, void *window) { return 5; /* INSTALLUILEVEL_FULL before */ }

unsigned int MsiInstallProduct(const char *product, const char *commandLine)
{
    return package_exists(product) ? 0 : open_failed(product);
}

unsigned int MsiApplyPatch(const char *patch, const char *installPackage, int installType, const char *commandLine)
{
    return package_exists(patch) ? 0 : open_failed(patch);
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
