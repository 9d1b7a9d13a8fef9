namespace Civilization.Lanuch.DownLoad
{
    /// <summary>
    /// 进度条信息
    /// </summary>
    /// <param name="curUpdateSpeed">更新速度</param>
    /// <param name="curProgress">完成进度</param>
    public delegate void UpdateProgress(float curUpdateSpeed, float curProgress, float curUpdateSize);

    /// <summary>
    /// 完成后回调
    /// </summary>
    /// <param name="isUpdate">是否更新了</param>
    /// <param name="sumUpdateSize">所有需要更新的文件大小</param>
    public delegate void UpdateCallBack(bool isUpdate, float sumUpdateSize = 0f, bool isExtract = false);

    /// <summary>
    /// 错误信息
    /// </summary>
    /// <param name="error">错误描述</param>
    public delegate void UpdateError(string error);

    /// <summary>
    /// 解压进度信息回调
    /// </summary>
    /// <param name="fProgress">所有需要解压包的总进度</param>
    /// <param name="fSinglePackageProgress">当前解压包的进度</param>
    public delegate void ExtractProgress(float fProgress, float fSinglePackageProgress);
}
