/*
 * Wraps the native "battle" library through P/Invoke, so managed code can load static battle
 * tables, create and step battles held as opaque native pointers, query actors and teams, and
 * receive native log lines and messages. InitNative has to run before any callback registration,
 * because it creates the two message-id dictionaries that the Register methods and the native
 * message handlers read. Each table load is guarded by its own completion flag, so repeated loads
 * skip the native call once one has succeeded; the UnLoad methods clear that flag and free the
 * native copy. The pointer returned by CrateBattleWar or CreateBattleBackgroundWar is the handle
 * that every per-battle call here takes, up to BattleDestroy. Native actor and team messages are
 * turned into an id lookup plus an ANSI-decoded parameter string and then passed to the handler
 * registered for that id.
 */
using Civilization.Launch;
using Civilization.Launch.Helpers;
using Civilization.Launch.Native;
using Civilization.Launch.Scene.Fight;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using UnityEngine;

namespace Civilization.GameLogic.Scene.Fight
{
    public class NativeToolsEx
    {
        /// <summary>
        /// An empty string doubles as "not fetched yet"; because GetBattleVersion also returns
        /// empty when the native pointer is null, a failed read is tried again on the next Version
        /// access.
        /// </summary>
        private static string mVersion = string.Empty;
        public static string Version // 获取战斗服版本号 
        {
            get
            {
                // Lazy fetch: the first access with a non-empty native result caches it, and later
                // reads return the cached string without calling native code.
                if (string.IsNullOrEmpty(mVersion))
                {
                    mVersion = GetBattleVersion();
                }
                return mVersion;
            }
        }


        /// <summary>
        /// Maps a native message id to the handler for actor messages. It is written by
        /// RegisterNativeActorCallBack and read by OnNativeReciveActorMessage, and it is null until
        /// InitNative runs and again after UnInitNative.
        /// </summary>
        private static Dictionary<int, ReciveNativeMessageParamsHandler> NativeActorNotiveFuncs;
        /// <summary>
        /// Same id-to-handler table for team messages, used by RegisterNativeTeamCallBack and
        /// OnNativeReciveTeamMessage, with the same null lifetime outside InitNative/UnInitNative.
        /// </summary>
        private static Dictionary<int, ReciveNativeMessageParamsHandler> NativeTeamNotiveFuncs;

        /// <summary>
        /// Debug switches set through SetDebugParam. They reach native code only when
        /// CrateBattleWar passes this field by reference, so they affect battles created after they
        /// are set; background battles never receive them.
        /// </summary>
        private static ClientDebugParam clientDebugParam;
        /// <summary>
        /// The log path is set first and the dictionaries are created before any callback is
        /// registered, so a native message that arrives right after registration already finds a
        /// table to look its id up in.
        /// </summary>
        public static void InitNative()
        {
            string logPath = LaunchInfo.LogPath();
            SetBattleLogPath(logPath);
            NativeActorNotiveFuncs = new Dictionary<int, ReciveNativeMessageParamsHandler>();
            NativeTeamNotiveFuncs = new Dictionary<int, ReciveNativeMessageParamsHandler>();
            // The native side keeps these delegates as function pointers, so the static fields
            // hold them for as long as the native code may call them.
            mPrintCallback = OnNativeRequestPrintMessage;
            mActorCallback = OnNativeReciveActorMessage;
            mTeamCallback = OnNativeReciveTeamMessage;
            // Registers the print callback with the Cdecl convention declared on its import; the
            // actor and team registrations below return bool, and this method ignores those
            // results.
            NativeRegisterPrintCallbackFunc(mPrintCallback);
            NativeRegisterNativeMessageActorFunc(mActorCallback);
            NativeRegisterNativeMessageTeamFunc(mTeamCallback);
        }

        /// <summary>
        /// These three fields are assigned in InitNative; UnInitNative unregisters the native side
        /// but leaves the fields themselves set.
        /// </summary>
        private static DebugLogHandle mPrintCallback;
        private static BattleObjectMessageFromNative mActorCallback;
        private static BattleObjectMessageFromNative mTeamCallback;

        /// <summary>
        /// 反初始化，记得调用，不然存在内存泄漏
        /// </summary>
        public static void UnInitNative()
        {
            // Native unregistration comes before the dictionaries are dropped, so the actor and
            // team handlers lose their tables only after native code has been told to stop calling
            // them. After this, the Register methods need InitNative to run again.
            NativeUnRegisterPrintCallbackFunc();
            NativeUnRegisterNativeMessageActorFunc();
            NativeUnRegisterNativeMessageTeamFunc();
            NativeActorNotiveFuncs.Clear();
            NativeActorNotiveFuncs = null;
            NativeTeamNotiveFuncs.Clear();
            NativeTeamNotiveFuncs = null;
        }

        /// <summary>
        /// Frees all nine native tables through their UnLoad methods, which also resets every
        /// completion flag, so the next Load call for each table goes back to native code.
        /// </summary>
        public static void UnLoadBattleData()
        {
            UnLoadFormationData();
            UnLoadSoliderTypeData();
            UnLoadTeamActorNumData();
            UnLoadSkillData();
            UnLoadSkillConditionData();
            UnLoadSkillEffectData();
            UnLoadSkillEffectClassifyInfo();
            UnLoadBattleConfigData();

            UnLoadSkillEffectConditionInfo();
        }

        /// <summary>
        /// Only fills the static struct field; nothing reaches native code until the next
        /// CrateBattleWar call.
        /// </summary>
        public static void SetDebugParam(bool isOneActor, bool isDisableHeroSkill, bool isDisableHeroAttr)
        {
            clientDebugParam.isOneActor = isOneActor;
            clientDebugParam.isDisableHeroSkill = isDisableHeroSkill;
            clientDebugParam.isDisableHeroAttr = isDisableHeroAttr;
        }

        /// <summary>
        /// True once a native load has succeeded; it is reset only by UnLoadSoliderTypeData.
        /// </summary>
        public static bool LoadSoliderTypeDataComplete { get; private set; }
        /// <summary>
        /// Load-once guard. The first call passes text and size to native code and stores the
        /// result. If it returns true, later calls return true without reloading, even if they pass
        /// different text. If it returns false, the flag stays false and the next call tries again.
        /// </summary>
        public static bool LoadSoliderTypeData(string text, int size)
        {
            if (!LoadSoliderTypeDataComplete)
            {
                LoadSoliderTypeDataComplete = NativeLoadSoldierTypeData(text, size);
            }
            return LoadSoliderTypeDataComplete;
        }

        public static void UnLoadSoliderTypeData()
        {
            // The flag is cleared before the native data is freed, so a Load call after this
            // reloads instead of returning a stale true.
            LoadSoliderTypeDataComplete = false;
            NativeSoldierTypeDataDestory();
        }

        public static bool LoadTeamActorNumDataComplete { get; private set; }
        /// <summary>
        /// Same load-once guard as LoadSoliderTypeData, applied to the team actor count table.
        /// </summary>
        public static bool LoadTeamActorNumData(string text, int size)
        {
            if (!LoadTeamActorNumDataComplete)
            {
                LoadTeamActorNumDataComplete = NativeLoadTeamActorNumData(text, size);
            }
            return LoadTeamActorNumDataComplete;
        }

        public static void UnLoadTeamActorNumData()
        {
            LoadTeamActorNumDataComplete = false;
            NativeTeamActorNumDataDestory();
        }

        public static bool LoadFormationDataComplete { get; private set; }
        /// <summary>
        /// Same load-once guard, applied to formation data; a successful load ignores any data
        /// passed afterwards until UnLoadFormationData runs.
        /// </summary>
        public static bool LoadFormationData(string data, int size)
        {
            if (!LoadFormationDataComplete)
            {
                LoadFormationDataComplete = NativeLoadFormationData(data, size);
            }
            return LoadFormationDataComplete;
        }

        public static void UnLoadFormationData()
        {
            LoadFormationDataComplete = false;
            NativeFormationDataDestory();
        }

        public static bool LoadSkillEffectConditionInfoComplete { get; private set; }
        /// <summary>
        /// Same load-once guard, applied to skill effect condition info, which UnLoadBattleData
        /// releases last.
        /// </summary>
        public static bool LoadSkillEffectConditionInfo(string data, int size)
        {
            if (!LoadSkillEffectConditionInfoComplete)
            {
                LoadSkillEffectConditionInfoComplete = NativeLoadSkillEffectConditionInfo(data, size);
            }
            return LoadSkillEffectConditionInfoComplete;
        }

        public static void UnLoadSkillEffectConditionInfo()
        {
            LoadSkillEffectConditionInfoComplete = false;
            NativeSkillEffectConditionInfoDestory();
        }

        public static bool LoadSkillDataComplete { get; private set; }
        /// <summary>
        /// Same load-once guard, applied to skill data.
        /// </summary>
        public static bool LoadSkillData(string data, int size)
        {
            if (!LoadSkillDataComplete)
            {
                LoadSkillDataComplete = NativeLoadSkillData(data, size);
            }
            return LoadSkillDataComplete;
        }

        public static void UnLoadSkillData()
        {
            LoadSkillDataComplete = false;
            NativeSkillDataDestory();
        }
        public static bool LoadSkillConditionDataComplete { get; private set; }
        /// <summary>
        /// Same load-once guard, applied to skill condition data.
        /// </summary>
        public static bool LoadSkillConditionData(string data, int size)
        {
            if (!LoadSkillConditionDataComplete)
            {
                LoadSkillConditionDataComplete = NativeLoadSkillConditionData(data, size);
            }
            return LoadSkillConditionDataComplete;
        }

        public static void UnLoadSkillConditionData()
        {
            LoadSkillConditionDataComplete = false;
            NativeSkillConditionDataDestory();
        }

        public static bool LoadSkillEffectDataComplete { get; private set; }
        /// <summary>
        /// Same load-once guard, applied to skill effect data.
        /// </summary>
        public static bool LoadSkillEffectData(string data, int size)
        {
            if (!LoadSkillEffectDataComplete)
            {
                LoadSkillEffectDataComplete = NativeLoadSkillEffectData(data, size);
            }
            return LoadSkillEffectDataComplete;
        }

        public static void UnLoadSkillEffectData()
        {
            LoadSkillEffectDataComplete = false;
            NativeSkillEffectDataDestory();
        }

        public static bool LoadSkillEffectClassifyInfoComplete { get; private set; }
        /// <summary>
        /// Same load-once guard, applied to skill effect classify info.
        /// </summary>
        public static bool LoadSkillEffectClassifyInfo(string data, int size)
        {
            if (!LoadSkillEffectClassifyInfoComplete)
            {
                LoadSkillEffectClassifyInfoComplete = NativeLoadSkillEffectClassifyInfo(data, size);
            }
            return LoadSkillEffectClassifyInfoComplete;
        }

        public static void UnLoadSkillEffectClassifyInfo()
        {
            LoadSkillEffectClassifyInfoComplete = false;
            NativeSkillEffectClassifyInfoDestory();
        }

        public static bool LoadBattleConfigDataComplete { get; private set; }
        /// <summary>
        /// Same load-once guard, applied to battle config data.
        /// </summary>
        public static bool LoadBattleConfigData(string data, int size)
        {
            if (!LoadBattleConfigDataComplete)
            {
                LoadBattleConfigDataComplete = NativeLoadBattleConfigData(data, size);
            }
            return LoadBattleConfigDataComplete;
        }

        public static void UnLoadBattleConfigData()
        {
            LoadBattleConfigDataComplete = false;
            NativeBattleConfigDataDestory();
        }

        public static void SetBattleLogPath(string logpath)
        {
            // A P/Invoke failure here, such as the library or entry point not being found, is
            // logged as a warning and does not escape, so InitNative goes on to create its
            // dictionaries and register callbacks.
            try
            {
                NativeSetBattleLogPath(logpath);
            }
            catch (System.Exception e)
            {
                LogHelper.LogWarning("NativeToolsEx::SetBattleLogPath Exception = ", e.Message, " logpath = ", logpath);
            }
        }

        public static void SetBattleLogEnable(bool enable)
        {
            // Unlike SetBattleLogPath, this call is not wrapped in try/catch, so a native binding
            // failure reaches the caller.
            NativeSetBattleLogEnable(enable);
        }

        /// <summary>
        /// 连续作战时，使用此接口作战初始化函数
        /// </summary>
        /// <param name="battle"></param>
        /// <param name="attackerJson"></param>
        /// <param name="defendJson"></param>
        /// <returns></returns>
        public static bool BattleWarInit(IntPtr battle, string attackerJson, string defendJson)
        {
            // Passes both JSON strings to native code as given and returns the native success flag
            // unchanged.
            return NativeBattleInitByJson(battle, attackerJson, defendJson);
        }

        /// <summary>
        /// 用lua; TBattleWarStarter传过来的数据初始化
        /// </summary>
        /// <param name="data"></param>
        /// <param name="randomSeed"></param>
        /// <param name="terrain"></param>
        /// <param name="reportId"></param>
        /// <returns></returns>
        public static IntPtr CrateBattleWar(byte[] data, uint randomSeed, uint terrain, string reportId)
        {
            // The wrapper takes randomSeed before terrain, but the native entry expects terrain
            // first, so the arguments are reordered here. Keep that order if either signature
            // changes.
            var pBattle = NativeCrateBattle(data, terrain, randomSeed, reportId);
            // Applies the current debug switches to the new battle; the pointer returned by
            // NativeSetDebugParam is discarded and the battle pointer is returned.
            NativeSetDebugParam(pBattle, ref clientDebugParam);
            return pBattle;
        }

        public static IntPtr CreateBattleBackgroundWar(byte[] data, uint randomSeed, uint terrain, string reportId)
        {
            // Uses the same terrain/seed reordering as CrateBattleWar but skips
            // NativeSetDebugParam, so debug switches don't apply to background battles.
            return NativeCrateBackgroundBattle(data, terrain, randomSeed, reportId);
        }


        public static void BattlePassiveSkillStage(IntPtr battle)
        {
            // The native function returns a pointer, which this wrapper discards.
            NativeBattlePassiveSkillStage(battle);
        }

        public static void BattleCommandSkillStage(IntPtr battle)
        {
            // The native return pointer is discarded here as well.
            NativeBattleCommandSkillStage(battle);
        }

        public static int GetBattleResultInt(IntPtr battle)
        {
            return NativeGetBattleResultInt(battle);
        }

        /// <summary>
        /// 获取战斗外框
        /// </summary>
        /// <returns>2d的bounds</returns>
        public static UnityEngine.Bounds GetBattleBounds(IntPtr pBattle)
        {
            // Width and height come from two separate native calls on the same battle pointer.
            float width = NativeBattleWidth(pBattle);
            float height = NativeBattleHeight(pBattle);
            // The box is centred on the origin and the Vector2 size becomes a Vector3 with z = 0.
            // For example, width 40 and height 20 give min (-20, -10, 0) and max (20, 10, 0).
            Bounds battleBounds = new Bounds(Vector3.zero, new Vector2(width, height));
            return battleBounds;
        }

        public static string GetBattleVersion()
        {
            // An ANSI string pointer owned by native code; this method copies it into a managed
            // string and does not free it.
            IntPtr data = NativeGetVersionInfo();
            if (data != IntPtr.Zero)
            {
                // PtrToStringAnsi reads up to the first zero byte and returns a managed copy, so
                // the result stays valid even if native code later reuses the buffer.
                string version = Marshal.PtrToStringAnsi(data);
                return version;
            }
            return string.Empty;
        }

        /// <summary>
        /// 获取战斗结果
        /// </summary>
        /// <param name="battle"></param>
        /// <returns></returns>
        public static string GetBattleResult(IntPtr battle)
        {
            // A null pointer gives an empty string, so callers can't tell an empty result from a
            // missing one.
            IntPtr data = NativeGetBattleResult(battle);
            if (data != IntPtr.Zero)
            {
                string result = Marshal.PtrToStringAnsi(data);
                return result;
            }
            return string.Empty;
        }

        public static void BattleDestroy(IntPtr battle)
        {
            // After this call the pointer must not be passed to any other method here.
            NativeBattleDestory(battle);
        }

        public static bool IsBattleEnd(IntPtr battle)
        {
            return NativeIsBattleEnd(battle);
        }

        public static void Update(IntPtr battle, int deltaTime)
        {
            // Forwards the tick length unchanged; this class does not check the value or its unit.
            NativeUpdate(battle, deltaTime);
        }

        /// <summary>
        /// One signature serves both actor and team messages. The second argument is an actor or a
        /// team pointer depending on which registration received the delegate, and the third is a
        /// nullable ANSI string.
        /// </summary>
        private delegate void BattleObjectMessageFromNative(int messageId, IntPtr pActor, IntPtr pParams);

        /// <summary>
        /// For a new id the handler is added. For an id that already has one, the old handler is
        /// replaced and a warning is logged, so the latest registration wins.
        /// </summary>
        public static void RegisterNativeActorCallBack(int messageId, ReciveNativeMessageParamsHandler func)
        {
            // Throws NullReferenceException if InitNative has not run, or if UnInitNative has run
            // since, because the dictionary is null then.
            if (!NativeActorNotiveFuncs.ContainsKey(messageId))
            {
                NativeActorNotiveFuncs.Add(messageId, func);
            }
            else
            {
                NativeActorNotiveFuncs[messageId] = func;
                LogHelper.LogWarning("Register Native Actor CallBack is failed. please confirm unregister callback. message id = " + messageId);
            }
        }

        public static void UnRegisterNativeActorCallBack(int messageId)
        {
            // Removing an id that was never registered only logs a warning.
            if (NativeActorNotiveFuncs.ContainsKey(messageId))
            {
                NativeActorNotiveFuncs.Remove(messageId);
            }
            else
            {
                LogHelper.LogWarning("UnRegister Native Actor CallBack is failed , message id = " + messageId);
            }
        }

        /// <summary>
        /// Unlike the actor version, a duplicate id keeps the existing handler and the new one is
        /// dropped with a warning, so the first registration wins.
        /// </summary>
        public static void RegisterNativeTeamCallBack(int messageId, ReciveNativeMessageParamsHandler func)
        {
            if (!NativeTeamNotiveFuncs.ContainsKey(messageId))
            {
                NativeTeamNotiveFuncs.Add(messageId, func);
            }
            else
            {
                LogHelper.LogWarning("Register Native Team CallBack is failed , message id = " + messageId);
            }
        }

        public static void UnRegisterNativeTeamCallBack(int messageId)
        {
            // A missing id only logs a warning.
            if (NativeTeamNotiveFuncs.ContainsKey(messageId))
            {
                NativeTeamNotiveFuncs.Remove(messageId);
            }
            else
            {
                LogHelper.LogWarning("UnRegister Native Team CallBack is failed , message id = " + messageId);
            }
        }

        /// <summary>
        /// Actor状态  参考TStateType
        /// </summary>
        /// <param name="unitPointer"></param>
        /// <returns></returns>
        public static int GetActorState(IntPtr unitPointer)
        {
            return NativeGetActorState(unitPointer);
        }

        public static int GetActorAttackType(IntPtr unitPointer)
        {
            return NativeGetActorAttackType(unitPointer);
        }

        public static IntPtr GetActorTarget(IntPtr pActor)
        {
            return NativeGetActorTarget(pActor);
        }

        public static int GetActorAttackSpeedPercent(IntPtr pActor)
        {
            return NativeGetActorAttackSpeedPercent(pActor);
        }

        /// <summary>
        /// Native code writes the position into pos through the reference; the bool result is
        /// returned unchanged.
        /// </summary>
        public static bool GetActorPos(IntPtr unitPointer, ref ActorPos pos)
        {
            return NativeGetActorPos(unitPointer, ref pos);
        }

        public static int GetSubSoldierType(IntPtr m_pActor)
        {
            return NativeGetSubSoldierType(m_pActor);
        }

        public static int GetSoldierType(IntPtr m_pActor)
        {
            return NativeGetSoldierType(m_pActor);
        }

        /// <summary>
        /// The team pointer is forwarded to a native parameter named m_pActor.
        /// </summary>
        public static int GetTeamSoldierCount(IntPtr m_pTeam)
        {
            return NativeGetTeamSoldierCount(m_pTeam);
        }

        public static int GetActorID(IntPtr pActor)
        {
            return NativeGetActorID(pActor);
        }
        public static float GetActorRadius(IntPtr pActor)
        {
            return NativeGetActorRadius(pActor);
        }
        public static float GetActorCollisionRadius(IntPtr pActor)
        {
            return NativeGetActorCollisionRadius(pActor);
        }
        /// <summary>
        /// Fills velocity through the reference, using the same ActorPos struct as positions.
        /// </summary>
        public static bool GetActorVelocity(IntPtr pActor, ref ActorPos velocity)
        {
            return NativeGetActorVelocity(pActor, ref velocity);
        }

        public static int GetActorCamp(IntPtr pActor)
        {
            // The camp value is the army type that native code reports for the actor.
            return NativeGetArmyTypeByActor(pActor);
        }
        public static int GetActorTeamID(IntPtr pActor)
        {
            return NativeGetActorTeamID(pActor);
        }



        public static int GetTeamCamp(IntPtr pTeam)
        {
            // Team counterpart of GetActorCamp, using the army type reported for the team.
            return NativeGetArmyTypeByTeam(pTeam);
        }

        /// <summary>
        /// Native code writes the team position into the ActorPos passed by reference.
        /// </summary>
        public static bool GetTeamPos(IntPtr pTeam, ref ActorPos position)
        {
            return NativeGetTeamPos(pTeam, ref position);
        }

        public static int GetTeamID(IntPtr pTeam)
        {
            return NativeGetTeamID(pTeam);
        }
        public static int GetArmyPos(IntPtr pTeam)
        {
            return NativeGetArmyPos(pTeam);
        }
        public static int GetTeamState(IntPtr pTeam)
        {
            return NativeGetTeamState(pTeam);
        }


        /// <summary>
        /// 玩家外部注册的
        /// </summary>
        /// <param name="messageId">消息类型</param>
        /// <param name="pTeam">逻辑Team对象</param>
        /// <param name="param">参数</param>
        private static void OnNativeReciveTeamMessage(int messageId, IntPtr pTeam, IntPtr param)
        {
            // Messages whose id has no registered handler are ignored without logging.
            if (NativeTeamNotiveFuncs.ContainsKey(messageId))
            {
                string pParams = string.Empty;
                // A null parameter pointer becomes an empty string, so handlers never receive
                // null.
                if (param != IntPtr.Zero)
                {
                    pParams = Marshal.PtrToStringAnsi(param);
                }
                // The team pointer is passed through the parameter that the handler type names
                // pActor.
                NativeTeamNotiveFuncs[messageId].Invoke(pTeam, pParams);
            }
        }

        /// <summary>
        /// 玩家外部注册的
        /// </summary>
        /// <param name="messageId">消息类型</param>
        /// <param name="pActor">逻辑Actor对象</param>
        /// <param name="param">参数</param>
        private static void OnNativeReciveActorMessage(int messageId, IntPtr pActor, IntPtr param)
        {
            // Same dispatch as the team handler, using the actor table.
            if (NativeActorNotiveFuncs.ContainsKey(messageId))
            {
                string pParams = string.Empty;
                if (param != IntPtr.Zero)
                {
                    // The ANSI text is copied into a managed string before the handler runs, so
                    // the handler doesn't depend on the native buffer.
                    pParams = Marshal.PtrToStringAnsi(param);
                }
                NativeActorNotiveFuncs[messageId].Invoke(pActor, pParams);
            }
        }

        /// <summary>
        /// The first argument carries either an actor or a team pointer, depending on which table
        /// the handler was registered in.
        /// </summary>
        public delegate void ReciveNativeMessageParamsHandler(IntPtr pActor, string pParams);

        public delegate void DebugLogHandle(int type, string message);

        public delegate void ProfilerBeginSample(string name);

        public delegate void ProfilerEndSample();

        /// <summary>
        /// 调试信息等级
        /// </summary>
        private enum MessageLevel
        {
            INFOMATION = 0, // 普通Log
            WARNING = 1, // 警告
            ERROR = 2    // Error
        }

        /// <summary>
        /// 回调处理C++ 接口回调（目前主要处理C++层级的Log）
        /// </summary>
        /// <param name="msgLevel">Log优先级</param>
        /// <param name="msg">Log内容</param>
        private static void OnNativeRequestPrintMessage(int msgLevel, string msg)
        {
            // The raw int is cast without range checking. A value outside 0 to 2, say 5, lands in
            // default and is logged at normal level with an "msg level unknown: " prefix.
            switch ((MessageLevel)msgLevel)
            {
                case MessageLevel.INFOMATION:
                    LogHelper.Log(msg);
                    break;
                case MessageLevel.WARNING:
                    LogHelper.LogWarning(msg);
                    break;
                case MessageLevel.ERROR:
                    LogHelper.LogError(msg);
                    break;
                default:
                    LogHelper.Log("msg level unknown: " + msg);
                    break;
            }
        }


        /// <summary>
        /// 设置战斗调试参数
        /// </summary>
        /// <param name="pBattle"></param>
        /// <param name="param"></param>
        [DllImport("battle", EntryPoint = "NativeSetDebugParam")]
        private static extern System.IntPtr NativeSetDebugParam(System.IntPtr pBattle, ref ClientDebugParam param);

        /// <summary>
        /// 注册C++层接口回调 必须实现.(主要是为了C++层的log信息能投入到Unity调试log中，方便查看debug)
        /// </summary>
        /// <param name="printMsgCallbackFunc"></param>
        [DllImport("battle", EntryPoint = "NativeRegisterPrintCallbackFunc", CallingConvention = CallingConvention.Cdecl)]
        private static extern void NativeRegisterPrintCallbackFunc(DebugLogHandle printMsgCallbackFunc);

        /// <summary>
        /// 反注册在战斗结束时调用，必须实现
        /// </summary>
        [DllImport("battle", EntryPoint = "NativeUnRegisterPrintCallbackFunc")]
        private static extern void NativeUnRegisterPrintCallbackFunc();

        /// <summary>
        /// No calling convention is given here or on the other message imports, so they use the
        /// platform default, while only the print registration states Cdecl.
        /// </summary>
        [DllImport("battle", EntryPoint = "NativeRegisterNativeMessageActorFunc")]
        private static extern bool NativeRegisterNativeMessageActorFunc(BattleObjectMessageFromNative func);

        [DllImport("battle", EntryPoint = "NativeUnRegisterNativeMessageActorFunc")]
        private static extern bool NativeUnRegisterNativeMessageActorFunc();

        [DllImport("battle", EntryPoint = "NativeRegisterNativeMessageTeamFunc")]
        private static extern bool NativeRegisterNativeMessageTeamFunc(BattleObjectMessageFromNative func);

        [DllImport("battle", EntryPoint = "NativeUnRegisterNativeMessageTeamFunc")]
        private static extern bool NativeUnRegisterNativeMessageTeamFunc();


        /// <summary>
        /// 设置战斗log路径
        /// </summary>
        /// <param name="logpath"></param>
        [DllImport("battle", EntryPoint = "NativeSetBattleLogPath")]
        public static extern void NativeSetBattleLogPath(string logpath);

        /// <summary>
        /// Public, so callers can bypass the SetBattleLogEnable wrapper.
        /// </summary>
        [DllImport("battle", EntryPoint = "NativeSetBattleLogEnable")]
        public static extern void NativeSetBattleLogEnable(bool enable);

        [DllImport("battle", EntryPoint = "NativeGetVersionInfo")]
        private static extern System.IntPtr NativeGetVersionInfo();

        /// <summary>
        /// Native argument order is terrain, then randomSeed; the wrappers above swap their own
        /// parameters to match it.
        /// </summary>
        [DllImport("battle", EntryPoint = "NativeCrateBattle")]
        private static extern System.IntPtr NativeCrateBattle(byte[] data, uint terrain, uint randomSeed, string reportId);

        /// <summary>
        /// Same argument order as NativeCrateBattle.
        /// </summary>
        [DllImport("battle", EntryPoint = "NativeCrateBackgroundBattle")]
        private static extern System.IntPtr NativeCrateBackgroundBattle(byte[] data, uint terrain, uint randomSeed, string reportid);



        [DllImport("battle", EntryPoint = "NativeBattlePassiveSkillStage")]
        private static extern System.IntPtr NativeBattlePassiveSkillStage(System.IntPtr pBattle);

        [DllImport("battle", EntryPoint = "NativeBattleCommandSkillStage")]
        private static extern System.IntPtr NativeBattleCommandSkillStage(System.IntPtr pBattle);

        [DllImport("battle", EntryPoint = "NativeBattleInitByJson")]
        private static extern bool NativeBattleInitByJson(System.IntPtr battle, string attackerJson, string defendJson);


        /// <summary>
        /// The native parameter is named dTime; Update passes deltaTime straight through.
        /// </summary>
        [DllImport("battle", EntryPoint = "NativeUpdate")]
        private static extern void NativeUpdate(System.IntPtr battle, int dTime);


        [DllImport("battle", EntryPoint = "NativeIsBattleEnd")]
        private static extern bool NativeIsBattleEnd(System.IntPtr battle);


        [DllImport("battle", EntryPoint = "NativeGetBattleResult")]
        private static extern System.IntPtr NativeGetBattleResult(System.IntPtr battle);

        [DllImport("battle", EntryPoint = "NativeGetBattleResultInt")]
        private static extern System.Int32 NativeGetBattleResultInt(System.IntPtr battle);


        [DllImport("battle", EntryPoint = "NativeBattleDestory")]
        private static extern void NativeBattleDestory(System.IntPtr battle);


        /// <summary>
        /// ActorPos is passed by reference so native code can write into the caller's struct.
        /// </summary>
        [DllImport("battle", EntryPoint = "NativeGetActorPos")]
        private static extern bool NativeGetActorPos(System.IntPtr pActor, ref ActorPos position);

        [DllImport("battle", EntryPoint = "NativeGetSubSoldierType")]
        private static extern int NativeGetSubSoldierType(System.IntPtr m_pActor);

        [DllImport("battle", EntryPoint = "NativeGetSoldierType")]
        private static extern int NativeGetSoldierType(System.IntPtr m_pActor);

        /// <summary>
        /// Despite the parameter name, GetTeamSoldierCount passes a team pointer here.
        /// </summary>
        [DllImport("battle", EntryPoint = "NativeGetTeamSoldierCount")]
        private static extern int NativeGetTeamSoldierCount(System.IntPtr m_pActor);

        [DllImport("battle", EntryPoint = "NativeGetActorID")]
        private static extern int NativeGetActorID(System.IntPtr pActor);

        [DllImport("battle", EntryPoint = "NativeGetActorState")]
        private static extern int NativeGetActorState(System.IntPtr pActor);

        [DllImport("battle", EntryPoint = "NativeGetActorAttackType")]
        private static extern int NativeGetActorAttackType(System.IntPtr pActor);

        [DllImport("battle", EntryPoint = "NativeGetActorTarget")]
        private static extern IntPtr NativeGetActorTarget(System.IntPtr pActor);

        [DllImport("battle", EntryPoint = "NativeGetActorAttackSpeedPercent")]
        private static extern int NativeGetActorAttackSpeedPercent(System.IntPtr pActor);
        [DllImport("battle", EntryPoint = "NativeGetActorRadius")]
        private static extern float NativeGetActorRadius(System.IntPtr pActor);

        [DllImport("battle", EntryPoint = "NativeGetActorCollisionRadius")]
        private static extern float NativeGetActorCollisionRadius(System.IntPtr pActor);
        [DllImport("battle", EntryPoint = "NativeGetActorVelocity")]
        private static extern bool NativeGetActorVelocity(System.IntPtr pActor, ref ActorPos velocity);

        /// <summary>
        /// 通过Actor获取阵营ID
        /// </summary>
        /// <param name="pActor"></param>
        /// <returns></returns>
        [DllImport("battle", EntryPoint = "NativeGetArmyTypeByActor")]
        private static extern int NativeGetArmyTypeByActor(System.IntPtr pActor);
        [DllImport("battle", EntryPoint = "NativeGetActorTeamID")]
        private static extern int NativeGetActorTeamID(System.IntPtr pActor);
        /// <summary>
        /// 通过Team查询阵营
        /// </summary>
        /// <param name="pTeam"></param>
        /// <returns></returns>
        [DllImport("battle", EntryPoint = "NativeGetArmyTypeByTeam")]
        private static extern int NativeGetArmyTypeByTeam(System.IntPtr pTeam);

        [DllImport("battle", EntryPoint = "NativeGetTeamID")]
        private static extern int NativeGetTeamID(System.IntPtr pTeam);
        [DllImport("battle", EntryPoint = "NativeGetArmyPos")]
        private static extern int NativeGetArmyPos(System.IntPtr pTeam);
        [DllImport("battle", EntryPoint = "NativeGetTeamState")]
        private static extern int NativeGetTeamState(System.IntPtr pTeam);
        /// <summary>
        /// Despite the parameter name velocity, GetTeamPos passes the position struct it fills.
        /// </summary>
        [DllImport("battle", EntryPoint = "NativeGetTeamPos")]
        private static extern bool NativeGetTeamPos(System.IntPtr pTeam, ref ActorPos velocity);


        /// <summary>
        /// Each load entry takes the table text and a separate size; each has a matching Destory
        /// entry that the UnLoad wrappers call.
        /// </summary>
        [DllImport("battle", EntryPoint = "NativeLoadSoldierTypeData")]
        private static extern bool NativeLoadSoldierTypeData(string data, int size);

        [DllImport("battle", EntryPoint = "NativeSoldierTypeDataDestory")]
        private static extern void NativeSoldierTypeDataDestory();

        [DllImport("battle", EntryPoint = "NativeLoadTeamActorNumData")]
        private static extern bool NativeLoadTeamActorNumData(string data, int size);

        [DllImport("battle", EntryPoint = "NativeTeamActorNumDataDestory")]
        private static extern void NativeTeamActorNumDataDestory();

        [DllImport("battle", EntryPoint = "NativeLoadFormationData")]
        private static extern bool NativeLoadFormationData(string data, int size);

        [DllImport("battle", EntryPoint = "NativeFormationDataDestory")]
        private static extern void NativeFormationDataDestory();

        [DllImport("battle", EntryPoint = "NativeLoadSkillData")]
        private static extern bool NativeLoadSkillData(string data, int size);

        [DllImport("battle", EntryPoint = "NativeSkillDataDestory")]
        private static extern void NativeSkillDataDestory();

        [DllImport("battle", EntryPoint = "NativeLoadSkillConditionData")]
        private static extern bool NativeLoadSkillConditionData(string data, int size);

        [DllImport("battle", EntryPoint = "NativeSkillConditionDataDestory")]
        private static extern void NativeSkillConditionDataDestory();

        [DllImport("battle", EntryPoint = "NativeLoadSkillEffectData")]
        private static extern bool NativeLoadSkillEffectData(string data, int size);

        [DllImport("battle", EntryPoint = "NativeSkillEffectDataDestory")]
        private static extern void NativeSkillEffectDataDestory();

        [DllImport("battle", EntryPoint = "NativeLoadSkillEffectClassifyInfo")]
        private static extern bool NativeLoadSkillEffectClassifyInfo(string data, int size);

        [DllImport("battle", EntryPoint = "NativeSkillEffectClassifyInfoDestory")]
        private static extern void NativeSkillEffectClassifyInfoDestory();

        [DllImport("battle", EntryPoint = "NativeLoadSkillEffectConditionInfo")]
        private static extern bool NativeLoadSkillEffectConditionInfo(string data, int size);
        [DllImport("battle", EntryPoint = "NativeSkillEffectConditionInfoDestory")]
        private static extern void NativeSkillEffectConditionInfoDestory();

        [DllImport("battle", EntryPoint = "NativeLoadBattleConfigData")]
        private static extern bool NativeLoadBattleConfigData(string data, int size);

        [DllImport("battle", EntryPoint = "NativeBattleConfigDataDestory")]
        private static extern void NativeBattleConfigDataDestory();

        /// <summary>
        /// Width and height feed GetBattleBounds, which centres them on the origin.
        /// </summary>
        [DllImport("battle", EntryPoint = "NativeBattleWidth")]
        private static extern float NativeBattleWidth(System.IntPtr pBattle);

        [DllImport("battle", EntryPoint = "NativeBattleHeight")]
        private static extern float NativeBattleHeight(System.IntPtr pBattle);
    }
}
