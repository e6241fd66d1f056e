/*
 * Stand-in for the vault's native engine (libtordador.so.24.0), which can't be had here. It is
 * not the engine: it keeps each object's properties, answers the managed property getters and
 * setters, and keeps the last error code and text where the managed side reads them. Its
 * runtime-licence check refuses every key: every method call (TordaDor_CBVault_Do,
 * TordaDor_CBVaultDrive_Do) other than closing a vault that isn't open fails with code 699 and
 * "No valid runtime license key.", so opening a vault ends there. It hands out no stream, so
 * TordaDor_Stream answers every handle as invalid.
 */
#include <stdint.h>
#include <stdlib.h>
#include <string.h>

#define LICENSE_ERROR 699
#define LICENSE_TEXT "No valid runtime license key."
#define INVALID_STREAM_HANDLE (-30)
#define CLOSE_VAULT 9 /* the method number of CloseVault on both objects */
#define MAX_PROPS 128

typedef struct { int id, index; long long number; char *text; } prop;

typedef struct {
    const int *text_ids, *long_ids; /* which property ids hold text and which 64-bit values */
    prop props[MAX_PROPS];
    int count;
    int last_code, event_code;
    char last_text[256], event_text[256];
} object;

/* Property ids by type, as the managed accessors of VaultHandle and VaultDrive use them. */
static const int vault_text[] = {5, 7, 11, 21, 23, 8001, 8007, 0};
static const int vault_long[] = {10, 14, 15, 17, 22, 24, 25, 26, 0};
static const int drive_text[] = {5, 10, 15, 17, 19, 22, 26, 28, 30, 40, 48, 50, 8001, 8007, 0};
static const int drive_long[] = {21, 24, 33, 34, 42, 49, 51, 52, 53, 0};

static int listed(const int *ids, int id) {
    for (; *ids; ids++) if (*ids == id) return 1;
    return 0;
}

static void set_text(char *slot, int *code_slot, int code, const char *text) {
    *code_slot = code;
    strncpy(slot, text ? text : "", 255);
    slot[255] = 0;
}

static prop *find(object *o, int id, int index, int create) {
    for (int i = 0; i < o->count; i++)
        if (o->props[i].id == id && o->props[i].index == index) return &o->props[i];
    if (!create || o->count == MAX_PROPS) return NULL;
    prop *p = &o->props[o->count++];
    p->id = id; p->index = index; p->number = 0; p->text = NULL;
    return p;
}

static object *create(const int *text_ids, const int *long_ids) {
    object *o = calloc(1, sizeof(object));
    o->text_ids = text_ids;
    o->long_ids = long_ids;
    return o;
}

static int destroy(object *o) {
    if (!o) return 0;
    for (int i = 0; i < o->count; i++) free(o->props[i].text);
    free(o);
    return 0;
}

/* Text properties come back as a pointer to the kept text, 64-bit ones through the last
 * argument, the others as the return value. */
static intptr_t get(object *o, int id, int index, long long *value) {
    o->last_code = 0;
    prop *p = find(o, id, index, 0);
    if (listed(o->text_ids, id)) return (intptr_t)(p ? p->text : NULL);
    long long number = p ? p->number : 0;
    if (value) *value = number;
    return listed(o->long_ids, id) ? 0 : (intptr_t)(int)number;
}

/* The value is text, a pointer to a 64-bit value, or a 32-bit value, by property id. */
static int set(object *o, int id, int index, intptr_t value) {
    prop *p = find(o, id, index, 1);
    if (!p) { set_text(o->last_text, &o->last_code, -19, "Out of memory."); return -19; }
    o->last_code = 0;
    if (listed(o->text_ids, id)) {
        free(p->text);
        p->text = value ? strdup((const char *)value) : NULL;
    } else if (listed(o->long_ids, id)) {
        p->number = *(long long *)value;
    } else {
        p->number = (int)value;
    }
    return 0;
}

static int invoke(object *o, int method) {
    if (method == CLOSE_VAULT) { o->last_code = 0; return 0; }
    set_text(o->last_text, &o->last_code, LICENSE_ERROR, LICENSE_TEXT);
    return LICENSE_ERROR;
}

#define FAMILY(NAME, TEXT, LONG) \
    void *TordaDor_##NAME##_Create(void *sink, void *context, const char *key, int options) { return create(TEXT, LONG); } \
    int TordaDor_##NAME##_Destroy(void *o) { return destroy(o); } \
    intptr_t TordaDor_##NAME##_Get(void *o, int id, int index, intptr_t unused, long long *value) { return get(o, id, index, value); } \
    int TordaDor_##NAME##_Set(void *o, int id, int index, intptr_t value, int size) { return set(o, id, index, value); } \
    int TordaDor_##NAME##_Do(void *o, int method, int count, intptr_t *params, int *sizes, long long *result) { return invoke(o, method); } \
    int TordaDor_##NAME##_GetLastErrorCode(void *o) { return ((object *)o)->last_code; } \
    const char *TordaDor_##NAME##_GetLastError(void *o) { return ((object *)o)->last_text; } \
    int TordaDor_##NAME##_SetLastErrorAndCode(void *o, int code, const char *text) { object *b = o; set_text(b->last_text, &b->last_code, code, text); return 0; } \
    int TordaDor_##NAME##_GetEventErrorCode(void *o) { return ((object *)o)->event_code; } \
    const char *TordaDor_##NAME##_GetEventError(void *o) { return ((object *)o)->event_text; } \
    int TordaDor_##NAME##_SetEventErrorAndCode(void *o, int code, const char *text) { object *b = o; set_text(b->event_text, &b->event_code, code, text); return 0; }

FAMILY(CBVault, vault_text, vault_long)
FAMILY(CBVaultDrive, drive_text, drive_long)

/* Operation 508 hands back the error text through the result pointer; every other operation is
 * refused, since no stream handle was ever given out. */
int TordaDor_Stream(void *stream, int operation, intptr_t *params, void *result) {
    if (operation == 508) { *(const char **)result = "Invalid stream handle."; return 0; }
    return INVALID_STREAM_HANDLE;
}
