/*
 * Stand-in for mciSendString of winmm.dll, the Windows multimedia library that Mono on Linux does
 * not have (the program's sound audition goes through it). It keeps the aliases that "open" makes
 * and answers "play", "stop" and "close" for them, with the MCI error codes; no sound is played.
 * Mono loads it in place of winmm.dll through the dllmap in EV700Manager.exe.config.
 */
#include <stdio.h>
#include <string.h>

#define MCIERR_INVALID_DEVICE_NAME 263
#define MCIERR_UNRECOGNIZED_COMMAND 261
#define MCIERR_FILE_NOT_FOUND 275
#define MCIERR_CANNOT_LOAD_DRIVER 266
#define MAX_ALIASES 16

static char aliases[MAX_ALIASES][256];

static int find(const char *alias)
{
    for (int i = 0; i < MAX_ALIASES; i++) {
        if (aliases[i][0] != '\0' && strcmp(aliases[i], alias) == 0) {
            return i;
        }
    }
    return -1;
}

/* "open "path" alias NAME", "play NAME ...", "stop NAME", "close NAME" */
int mciSendString(const char *command, char *ret, int retLen, void *hwnd)
{
    char verb[16], name[256], path[1024];
    (void)ret; (void)retLen; (void)hwnd;
    if (command == NULL || sscanf(command, "%15s", verb) != 1) {
        return MCIERR_UNRECOGNIZED_COMMAND;
    }
    if (strcmp(verb, "open") == 0) {
        FILE *f;
        int slot;
        if (sscanf(command, "open \"%1023[^\"]\" alias %255s", path, name) != 2) {
            return MCIERR_UNRECOGNIZED_COMMAND;
        }
        if ((f = fopen(path, "rb")) == NULL) {
            return MCIERR_FILE_NOT_FOUND;
        }
        fclose(f);
        slot = find(name);
        for (int i = 0; slot < 0 && i < MAX_ALIASES; i++) {
            if (aliases[i][0] == '\0') {
                slot = i;
            }
        }
        if (slot < 0) {
            return MCIERR_CANNOT_LOAD_DRIVER;
        }
        strcpy(aliases[slot], name);
        return 0;
    }
    if (sscanf(command, "%*s %255s", name) != 1) {
        return MCIERR_UNRECOGNIZED_COMMAND;
    }
    if (strcmp(verb, "play") != 0 && strcmp(verb, "stop") != 0 && strcmp(verb, "close") != 0) {
        return MCIERR_UNRECOGNIZED_COMMAND;
    }
    int slot = find(name);
    if (slot < 0) {
        return MCIERR_INVALID_DEVICE_NAME;
    }
    if (strcmp(verb, "close") == 0) {
        aliases[slot][0] = '\0';
    }
    return 0;
}
