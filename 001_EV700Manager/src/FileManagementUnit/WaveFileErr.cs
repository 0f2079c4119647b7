namespace EV700Manager.FileManagementUnit
{
    /// <summary>
    /// Members take implicit values, so OK is 0 and default(WaveFileErr) equals OK. Inserting a
    /// member before OK would shift the numbers.
    /// </summary>
    public enum WaveFileErr
    {
        /// <summary>
        /// 正常
        /// </summary>
        OK,

        /// <summary>
        /// ファイル名不正
        /// </summary>
        FileNameError
    }

    /// <summary>
    /// OK is also implicitly 0 here, so an unset value reads as success.
    /// </summary>
    public enum WaveStereoToMonoCnvErr
    {
        /// <summary>
        /// 正常処理
        /// </summary>
        OK,

        /// <summary>
        /// 未読み込み
        /// </summary>
        NotRead,

        /// <summary>
        /// データが存在しない
        /// </summary>
        DataNothing
    }
}
