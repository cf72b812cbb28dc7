/* Stand-in for the viewer (a Unity program, not rebuilt here): it prints the token it was
   started with, stays open ten seconds so that a second launch finds it running, and ends. */
#include <stdio.h>
#include <unistd.h>

int main(int argc, char **argv)
{
    printf("viewer started with %s\n", argc > 1 ? argv[1] : "");
    fflush(stdout);
    sleep(10);
    return 0;
}
