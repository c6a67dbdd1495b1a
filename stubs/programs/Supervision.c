/* Stand-in for Supervision.exe, the watchdog that Global.StartSupervisorApp starts (through
 * ObdeNix.WakeUpApplication.exe) with "--pname <program exe> --name <title>". It keeps running
 * until it is stopped; it restarts nothing, since nothing here tells it that the program hangs.
 * The program finds the watchdog by its process name, which on this system is the name of the
 * executable file, so it is a native program (a script's process is named after its
 * interpreter). Built with gcc by stubs/Stubs.csproj into Supervision.exe beside the program and
 * the tests. README "Stand-ins". */

#include <unistd.h>

int main(void)
{
    for (;;)
        pause();
    return 0;
}
