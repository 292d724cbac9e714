/*
 * Stand-in for Windows sign-in (advapi32: LogonUser, DuplicateToken, RevertToSelf). It accepts
 * every account and hands back the current user's token, which Mono takes as a user id.
 */
#include <stdint.h>
#include <unistd.h>

int LogonUser(const char *user, const char *domain, const char *password, int type, int provider, intptr_t *token)
{
    *token = (intptr_t)getuid();
    return 1;
}

int DuplicateToken(intptr_t token, int level, intptr_t *duplicate)
{
    *duplicate = token;
    return 1;
}

int RevertToSelf(void)
{
    return 1;
}
