/*
 * Plain stand-in for DaVinciDEV.exe, the Developer tool, which can't be had here. The merge
 * assistant only needs it to exist beside DVDevApp.dll; started by hand, it says what it is.
 */
#include <stdio.h>

int main(void)
{
    printf("Developer tool stand-in: the workspace merge goes through DVDevApp.dll beside it.\n");
    return 0;
}
