/* Stand-in for msiexec.exe, the Windows Installer's program in the system folder, a host program
 * that can't be had here. It takes the command WelvoZo's MSIClass gives it, /x <product code>
 * [/quiet], the removal of an installed product: as with the msi.dll stand-in (msi.c) no product
 * is registered, so it ends with ERROR_UNKNOWN_PRODUCT (1605); another command line ends with
 * ERROR_INVALID_COMMAND_LINE (1639). Nothing is changed. */
#include <string.h>
#include <strings.h>

int main(int argc, char **argv)
{
    int i;
    for (i = 1; i < argc - 1; i++)
    {
        if (strcasecmp(argv[i], "/x") == 0)
            return 1605;
    }
    return 1639;
}
