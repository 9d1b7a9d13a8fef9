/*
 * Stand-in for the battle engine ("battle"), the maker's native library, which is not rebuilt:
 * every entry point NativeToolsEx declares, with its marshalling (four-byte bools, ActorPos as
 * three floats, returned strings owned here). It keeps what it is given (log path and switch,
 * the loaded tables, the three callbacks, the debug parameters), hands back a battle that holds
 * its seed, terrain and elapsed time, and answers queries from that state. It simulates no fight:
 * a battle lasts BATTLE_MS of updates, then ends with a result derived from its seed.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define BATTLE_MS 60000
#define MAX_TEAMS 32
#define TABLES 9

typedef void (*PrintFunc)(int level, const char *msg);
typedef void (*MessageFunc)(int messageId, void *object, const char *params);

typedef struct { float x, y, z; } ActorPos;
typedef struct { int isOneActor, isDisableHeroSkill, isDisableHeroAttr; } ClientDebugParam;

typedef struct Battle Battle;
typedef struct
{
    Battle *battle;
    int id, camp, armyPos, state;
    ActorPos pos;
} Unit;

struct Battle
{
    unsigned int seed, terrain;
    int elapsed, background, ended, passive, command;
    char report[64];
    char result[128];
    ClientDebugParam debug;
    int count;
    Unit teams[MAX_TEAMS];
    Unit actors[MAX_TEAMS];
};

static char g_log_path[1024];
static int g_log_enable;
static PrintFunc g_print;
static MessageFunc g_actor, g_team;
static char *g_tables[TABLES];

static void log_line(int level, const char *msg)
{
    if (g_print)
        g_print(level, msg);
    if (g_log_enable && g_log_path[0])
    {
        char path[1100];
        snprintf(path, sizeof path, "%s/Battle.log", g_log_path);
        FILE *f = fopen(path, "a");
        if (f)
        {
            fprintf(f, "%s\n", msg);
            fclose(f);
        }
    }
}

void NativeRegisterPrintCallbackFunc(PrintFunc f) { g_print = f; }
void NativeUnRegisterPrintCallbackFunc(void) { g_print = NULL; }
int NativeRegisterNativeMessageActorFunc(MessageFunc f) { g_actor = f; return 1; }
int NativeUnRegisterNativeMessageActorFunc(void) { g_actor = NULL; return 1; }
int NativeRegisterNativeMessageTeamFunc(MessageFunc f) { g_team = f; return 1; }
int NativeUnRegisterNativeMessageTeamFunc(void) { g_team = NULL; return 1; }
void NativeSetBattleLogPath(const char *path) { snprintf(g_log_path, sizeof g_log_path, "%s", path ? path : ""); }
void NativeSetBattleLogEnable(int enable) { g_log_enable = enable; }
void *NativeGetVersionInfo(void) { return (void *)"battle-standin 1.0"; }

/* The tables: kept as given, released on destroy. */
static int load(int table, const char *data, int size)
{
    if (!data || size <= 0)
        return 0;
    free(g_tables[table]);
    g_tables[table] = malloc((size_t)size + 1);
    memcpy(g_tables[table], data, (size_t)size);
    g_tables[table][size] = 0;
    return 1;
}
static void unload(int table)
{
    free(g_tables[table]);
    g_tables[table] = NULL;
}
int NativeLoadSoldierTypeData(const char *d, int s) { return load(0, d, s); }
void NativeSoldierTypeDataDestory(void) { unload(0); }
int NativeLoadTeamActorNumData(const char *d, int s) { return load(1, d, s); }
void NativeTeamActorNumDataDestory(void) { unload(1); }
int NativeLoadFormationData(const char *d, int s) { return load(2, d, s); }
void NativeFormationDataDestory(void) { unload(2); }
int NativeLoadSkillData(const char *d, int s) { return load(3, d, s); }
void NativeSkillDataDestory(void) { unload(3); }
int NativeLoadSkillConditionData(const char *d, int s) { return load(4, d, s); }
void NativeSkillConditionDataDestory(void) { unload(4); }
int NativeLoadSkillEffectData(const char *d, int s) { return load(5, d, s); }
void NativeSkillEffectDataDestory(void) { unload(5); }
int NativeLoadSkillEffectClassifyInfo(const char *d, int s) { return load(6, d, s); }
void NativeSkillEffectClassifyInfoDestory(void) { unload(6); }
int NativeLoadSkillEffectConditionInfo(const char *d, int s) { return load(7, d, s); }
void NativeSkillEffectConditionInfoDestory(void) { unload(7); }
int NativeLoadBattleConfigData(const char *d, int s) { return load(8, d, s); }
void NativeBattleConfigDataDestory(void) { unload(8); }

static Battle *create(unsigned int terrain, unsigned int seed, const char *reportId, int background)
{
    Battle *b = calloc(1, sizeof(Battle));
    char msg[160];
    b->terrain = terrain;
    b->seed = seed;
    b->background = background;
    snprintf(b->report, sizeof b->report, "%s", reportId ? reportId : "");
    snprintf(msg, sizeof msg, "battle %s created: seed %u terrain %u", b->report, seed, terrain);
    log_line(0, msg);
    return b;
}
void *NativeCrateBattle(const unsigned char *data, unsigned int terrain, unsigned int randomSeed, const char *reportId) { return create(terrain, randomSeed, reportId, 0); }
void *NativeCrateBackgroundBattle(const unsigned char *data, unsigned int terrain, unsigned int randomSeed, const char *reportId) { return create(terrain, randomSeed, reportId, 1); }
void *NativeSetDebugParam(Battle *b, const ClientDebugParam *p)
{
    if (b && p)
        b->debug = *p;
    return b;
}

/* One team (and its one actor) for each "armyPos" of each side's army JSON. */
static void add_side(Battle *b, const char *json, int camp)
{
    const char *p = json;
    while (p && (p = strstr(p, "\"armyPos\"")) && b->count < MAX_TEAMS)
    {
        p = strchr(p, ':');
        if (!p)
            break;
        int pos = atoi(++p);
        Unit *t = &b->teams[b->count], *a = &b->actors[b->count];
        t->battle = a->battle = b;
        t->id = a->id = b->count + 1;
        t->camp = a->camp = camp;
        t->armyPos = a->armyPos = pos;
        t->pos.x = a->pos.x = camp == 0 ? -10.0f : 10.0f;
        t->pos.z = a->pos.z = (float)pos;
        b->count++;
        if (b->debug.isOneActor)
            break;
    }
}
int NativeBattleInitByJson(Battle *b, const char *attackerJson, const char *defendJson)
{
    char params[64];
    if (!b || !attackerJson || !defendJson)
        return 0;
    b->count = 0;
    add_side(b, attackerJson, 0);
    add_side(b, defendJson, 1);
    for (int i = 0; i < b->count; i++)
    {
        snprintf(params, sizeof params, "id=%d;camp=%d", b->teams[i].id, b->teams[i].camp);
        if (g_team)
            g_team(1, &b->teams[i], params);
        if (g_actor)
            g_actor(1, &b->actors[i], params);
    }
    return b->count > 0;
}
void *NativeBattlePassiveSkillStage(Battle *b)
{
    if (b)
        b->passive = 1;
    return b;
}
void *NativeBattleCommandSkillStage(Battle *b)
{
    if (b)
        b->command = 1;
    return b;
}
void NativeUpdate(Battle *b, int dTime)
{
    char msg[160];
    if (!b || b->ended)
        return;
    b->elapsed += dTime;
    if (b->elapsed < BATTLE_MS)
        return;
    b->ended = 1;
    snprintf(b->result, sizeof b->result, "{\"reportId\":\"%s\",\"winner\":%u,\"time\":%d}", b->report, b->seed % 2 + 1, b->elapsed);
    snprintf(msg, sizeof msg, "battle %s ended: winner %u", b->report, b->seed % 2 + 1);
    log_line(1, msg);
    for (int i = 0; i < b->count; i++)
    {
        b->teams[i].state = b->actors[i].state = 2;
        if (g_team)
            g_team(2, &b->teams[i], b->result);
    }
}
int NativeIsBattleEnd(Battle *b) { return b && b->ended; }
void *NativeGetBattleResult(Battle *b) { return b && b->ended ? b->result : NULL; }
int NativeGetBattleResultInt(Battle *b) { return b && b->ended ? (int)(b->seed % 2 + 1) : 0; }
void NativeBattleDestory(Battle *b) { free(b); }
float NativeBattleWidth(Battle *b) { return b ? 40.0f + 8.0f * (float)(b->terrain % 5) : 0.0f; }
float NativeBattleHeight(Battle *b) { return b ? 20.0f + 4.0f * (float)(b->terrain % 5) : 0.0f; }

int NativeGetActorPos(Unit *u, ActorPos *p)
{
    if (!u || !p)
        return 0;
    *p = u->pos;
    return 1;
}
int NativeGetActorVelocity(Unit *u, ActorPos *v)
{
    if (!u || !v)
        return 0;
    v->x = v->y = v->z = 0.0f;
    return 1;
}
int NativeGetTeamPos(Unit *u, ActorPos *p) { return NativeGetActorPos(u, p); }
int NativeGetSubSoldierType(Unit *u) { return 0; }
int NativeGetSoldierType(Unit *u) { return 0; }
int NativeGetTeamSoldierCount(Unit *u) { return u ? 1 : 0; }
int NativeGetActorID(Unit *u) { return u ? u->id : 0; }
int NativeGetActorState(Unit *u) { return u ? u->state : 0; }
int NativeGetActorAttackType(Unit *u) { return 0; }
void *NativeGetActorTarget(Unit *u) { return NULL; }
int NativeGetActorAttackSpeedPercent(Unit *u) { return 100; }
float NativeGetActorRadius(Unit *u) { return 0.5f; }
float NativeGetActorCollisionRadius(Unit *u) { return 0.4f; }
int NativeGetArmyTypeByActor(Unit *u) { return u ? u->camp : 0; }
int NativeGetActorTeamID(Unit *u) { return u ? u->id : 0; }
int NativeGetArmyTypeByTeam(Unit *u) { return u ? u->camp : 0; }
int NativeGetTeamID(Unit *u) { return u ? u->id : 0; }
int NativeGetArmyPos(Unit *u) { return u ? u->armyPos : 0; }
int NativeGetTeamState(Unit *u) { return u ? u->state : 0; }
