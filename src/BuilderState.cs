public enum BuilderState
{
    /// <summary>
    /// None is 0, so a fresh or default-initialised state reads as None.
    /// </summary>
    None = 0,//打开界面默认状态
    Building,//建造中
    Complete,//建造完成
}
