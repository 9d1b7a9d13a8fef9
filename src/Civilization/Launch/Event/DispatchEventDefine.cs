/// <summary>
/// 事件派发定义
/// </summary>
namespace Civilization.Launch.Event
{
    /// <summary>
    /// Event codes are grouped by thousands per subsystem. The dispatcher keys listeners only on
    /// the int, so every value must be unique across all groups, or listeners of one event will
    /// receive another.
    /// </summary>
    public class DispatchEventDefine
    {





        //通用UIClose事件定义
        public const int UIEVENT_CLOSE = 99001;

        /// <summary>
        /// 显示Tip提示
        /// </summary>
        public const int UIEVENT_SHOWTIP = 99002;


        /// 游戏框架事件系统事件定义
        /// <summary>
        /// 开始拖动时间
        /// </summary>
        public const int ON_BEGIN_DRAG_EVENTID = 90001;
        /// <summary>
        /// 结束拖动事件
        /// </summary>
        public const int ON_END_DRAG_EVENTID = 90002;
        /// <summary>
        /// 拖动事件
        /// </summary>
        public const int ON_DRAG_EVENTID = 90003;
        /// <summary>
        /// 滚动事件
        /// </summary>
        public const int ON_SCROLL_EVENTID = 90004;
        /// <summary>
        /// 战斗汇报界面关闭
        /// </summary>
        public const int ArenaBattleReportOverViewPanelCloseEvent = 90005;

        ///  Panel系统事件定义
        /// <summary>
        /// 加载完成事件
        /// </summary>
        public const int PANELEVENT_LOAD_COMPLETE = 98001;
        /// <summary>
        /// 加载失败事件
        /// </summary>
        public const int PANELEVENT_LOAD_ERROR = 98002;

        /// <summary>
        /// Panel开启事件
        /// </summary>
        public const int PANELEVENT_START = 98003;


        /// <summary>
        /// Panel展示事件
        /// </summary>
        public const int PANELEVENT_SHOW = 98004;

        ///Update系统事件定义
        /// <summary>
        /// OnEnterFrame事件
        /// </summary>
        public const int ENTER_FRAME = 97001;
        /// <summary>
        /// OnLateEnterFrame事件
        /// </summary>
        public const int LATE_ENTER_FRAME = 97002;
        /// <summary>
        /// FixedUpdate事件
        /// </summary>
        public const int FIXED_ENTER_FRAME = 97003;

        ///Progress系统事件定义
        /// <summary>
        /// 进度改变事件
        /// </summary>
        public const int PROGRESSEVENT_PROGRESS = 96001;
        /// <summary>
        /// 进度完成事件
        /// </summary>
        public const int PROGRESSEVENT_COMPLETE = 96002;
        /// <summary>
        /// 进度异常事件
        /// </summary>
        public const int PROGRESSEVENT_ERROR = 96003;

        //////动画播放
        //图片动画播放完成
        public const int SPRITE_ANIMATION_EVENT_FINISHED = 95001;
        /// <summary>
        /// Pause, key-frame and sound codes share the 95000 block with the finished code; the
        /// payload type depends on who dispatches, not on the code.
        /// </summary>
        public const int SPRITE_ANIMATION_EVENT_PAUSE = 95002;
        public const int SPRITE_ANIMATION_EVENT_KEY = 95003;
        public const int SPRITE_ANIMATION_EVENT_SOUND = 95004;

        // 战斗事件
        public const int BATTLE_OVER = 94001;
        /// <summary>
        /// 94006 is not defined in this block; check every block for collisions before adding a
        /// battle code.
        /// </summary>
        public const int BATTLE_EVENT_CREATE_TEAM = 94002;
        public const int BATTLE_EVENT_TEAM_DEAD = 94003;
        public const int BATTLE_CREATE_COMPLETE = 94004;
        public const int BATTLE_CREATE_FAILED = 94005;
        public const int BATTLE_EVENT_EFFECT = 94007;
        public const int BATTLE_EVENT_EFFECT_FINISHED = 94008;
        public const int BATTLE_EVENT_CREATE_ACTOR = 94009;
        public const int BATTLE_EVENT_ATTACK_STATE = 94010;

        ///动画事件
        /// <summary>
        /// 动画开始事件
        /// </summary>
        public const int ANIMATION_EVENT_START = 93001;
        /// <summary>
        /// 动画结束事件
        /// </summary>
        public const int ANIMATION_EVENT_FINISHED = 93002;

        ///缓存池创建
        public const int CREATE_POOL_COMPLETE = 92001;

        /// <summary>
        /// Sole code in the 91000 block.
        /// </summary>
        public const int THREAD_JOB_COMPLETE = 91001;


        //世界地图行军路径更新
        public const int WorldMarchPathsEvent_Update = 890001;
        //世界地图行军路径完成(包含协议不驱动)
        public const int WorldMarchPathsEvent_Finished = 890002;

    }
}
