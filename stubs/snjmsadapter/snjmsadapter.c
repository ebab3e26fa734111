/*
 * Stand-in for snjmsadapter.dll, the native adapter of the SNS security product, which is not
 * available here. It implements the seven functions that SnJmsAdapter imports over a folder that
 * plays the tokens and the SNS user assignments:
 *   SNJMSADAPTER_DIR (default: the current directory)
 *     tokens/SERIAL       a plugged-in token; its text is its type number
 *     tokens/SERIAL.sn    the SNS configuration file on that token
 *     users/SID/SERIAL    the token is assigned to that user; its text: type and PasswordInside
 * Strings come as UTF-16 (CharSet.Unicode), bool as a 4-byte int. Each call returns 0, or
 * ERROR_FILE_NOT_FOUND where the token, the file or the assignment is missing.
 */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
#include <unistd.h>

#define ERROR_SUCCESS 0u
#define ERROR_FILE_NOT_FOUND 2u
#define PATH_SIZE 4096

/* UTF-16 to UTF-8; a null string gives an empty one */
static void to_utf8(const uint16_t *s, char *out, size_t size)
{
    size_t n = 0;
    for (; s && *s && n + 4 < size; s++) {
        uint32_t c = *s;
        if (c >= 0xD800 && c < 0xDC00 && s[1] >= 0xDC00 && s[1] < 0xE000) {
            c = 0x10000 + ((c - 0xD800) << 10) + (s[1] - 0xDC00);
            s++;
        }
        if (c < 0x80) {
            out[n++] = (char)c;
        } else if (c < 0x800) {
            out[n++] = (char)(0xC0 | (c >> 6));
            out[n++] = (char)(0x80 | (c & 0x3F));
        } else if (c < 0x10000) {
            out[n++] = (char)(0xE0 | (c >> 12));
            out[n++] = (char)(0x80 | ((c >> 6) & 0x3F));
            out[n++] = (char)(0x80 | (c & 0x3F));
        } else {
            out[n++] = (char)(0xF0 | (c >> 18));
            out[n++] = (char)(0x80 | ((c >> 12) & 0x3F));
            out[n++] = (char)(0x80 | ((c >> 6) & 0x3F));
            out[n++] = (char)(0x80 | (c & 0x3F));
        }
    }
    out[n] = 0;
}

static const char *state_dir(void)
{
    const char *dir = getenv("SNJMSADAPTER_DIR");
    return dir && *dir ? dir : ".";
}

/* tokens/SERIAL with the given suffix */
static void token_path(const uint16_t *id, const char *suffix, char *path)
{
    char serial[1024];
    to_utf8(id, serial, sizeof serial);
    snprintf(path, PATH_SIZE, "%s/tokens/%s%s", state_dir(), serial, suffix);
}

/* users/SID/SERIAL; with create the folders are made */
static void assignment_path(const uint16_t *tokenId, const uint16_t *sid, int create, char *path)
{
    char serial[1024], user[1024];
    to_utf8(tokenId, serial, sizeof serial);
    to_utf8(sid, user, sizeof user);
    snprintf(path, PATH_SIZE, "%s/users", state_dir());
    if (create)
        mkdir(path, 0777);
    snprintf(path, PATH_SIZE, "%s/users/%s", state_dir(), user);
    if (create)
        mkdir(path, 0777);
    snprintf(path, PATH_SIZE, "%s/users/%s/%s", state_dir(), user, serial);
}

static int exists(const char *path)
{
    return access(path, F_OK) == 0;
}

/* tokens/SERIAL exists: the token is plugged in */
static int plugged(const uint16_t *id)
{
    char path[PATH_SIZE];
    token_path(id, "", path);
    return exists(path);
}

static uint32_t write_text(const char *path, const char *text)
{
    FILE *f = fopen(path, "w");
    if (!f)
        return ERROR_FILE_NOT_FOUND;
    fputs(text, f);
    fclose(f);
    return ERROR_SUCCESS;
}

uint32_t SnGetTokenType(const uint16_t *id, uint32_t *type)
{
    char path[PATH_SIZE];
    unsigned long value = 0;
    FILE *f;
    token_path(id, "", path);
    f = fopen(path, "r");
    if (!f)
        return ERROR_FILE_NOT_FOUND;
    if (fscanf(f, "%lu", &value) != 1)
        value = 0;
    fclose(f);
    *type = (uint32_t)value;
    return ERROR_SUCCESS;
}

uint32_t SnCreateSnFileOnToken(const uint16_t *id)
{
    char path[PATH_SIZE];
    if (!plugged(id))
        return ERROR_FILE_NOT_FOUND;
    token_path(id, ".sn", path);
    return write_text(path, "");
}

uint32_t SnDeleteSnFileOnToken(const uint16_t *id)
{
    char path[PATH_SIZE];
    if (!plugged(id))
        return ERROR_FILE_NOT_FOUND;
    token_path(id, ".sn", path);
    return unlink(path) == 0 ? ERROR_SUCCESS : ERROR_FILE_NOT_FOUND;
}

uint32_t SnCheckSnFileOnToken(const uint16_t *id, int32_t *isFile)
{
    char path[PATH_SIZE];
    if (!plugged(id))
        return ERROR_FILE_NOT_FOUND;
    token_path(id, ".sn", path);
    *isFile = exists(path);
    return ERROR_SUCCESS;
}

uint32_t SnAddTokenToUser(const uint16_t *tokenId, uint32_t tokenType, const uint16_t *userSid,
                          int32_t passwordInside, const uint16_t *credUsername,
                          const uint16_t *credDomain, const uint16_t *credPassword)
{
    char path[PATH_SIZE], text[64];
    if (!plugged(tokenId))
        return ERROR_FILE_NOT_FOUND;
    assignment_path(tokenId, userSid, 1, path);
    snprintf(text, sizeof text, "%u %d\n", tokenType, passwordInside ? 1 : 0);
    return write_text(path, text);
}

uint32_t SnRemoveTokenFromUser(const uint16_t *tokenId, uint32_t tokenType, const uint16_t *userSid,
                               const uint16_t *credUsername, const uint16_t *credDomain,
                               const uint16_t *credPassword)
{
    char path[PATH_SIZE];
    assignment_path(tokenId, userSid, 0, path);
    return unlink(path) == 0 ? ERROR_SUCCESS : ERROR_FILE_NOT_FOUND;
}

uint32_t SnCheckTokenAssignedToUser(const uint16_t *tokenId, uint32_t tokenType, const uint16_t *userSid,
                                    int32_t *isAssigned, const uint16_t *credUsername,
                                    const uint16_t *credDomain, const uint16_t *credPassword)
{
    char path[PATH_SIZE];
    assignment_path(tokenId, userSid, 0, path);
    *isAssigned = exists(path);
    return ERROR_SUCCESS;
}
