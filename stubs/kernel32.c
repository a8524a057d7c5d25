/* Stand-in for the one kernel32.dll function ComputerSetup calls, SetComputerName (Windows only).
 * Mono maps kernel32.dll to its own process, so stubs/run preloads this library with LD_PRELOAD.
 * Like Windows it refuses an empty name, one longer than MAX_COMPUTERNAME_LENGTH (15), or one with
 * a character outside letters, digits and ! @ # $ % ^ & ' ) ( . - _ { } ~; otherwise it records the
 * name that takes effect at the next restart in the stand-ins' record (the file in STUBS_RECORD). */
#include <ctype.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

int SetComputerName(const char *name)
{
    if (name == NULL || strlen(name) == 0 || strlen(name) > 15)
        return 0;
    for (const char *c = name; *c; c++)
        if (!isalnum((unsigned char)*c) && strchr("!@#$%^&')(.-_{}~", *c) == NULL)
            return 0;

    const char *path = getenv("STUBS_RECORD");
    FILE *record = path ? fopen(path, "a") : NULL;
    if (record == NULL)
        return 0;
    fprintf(record, "SetComputerName %s (at the next restart)\n", name);
    fclose(record);
    return 1;
}
