namespace ApiModel
{
    /// <summary>
    /// 渠道报备操作按钮，值为 App 传入的 button（0 表示无按钮）
    /// </summary>
    public enum ButtonType
    {
        /// <summary>
        /// 转为待报备（2）
        /// </summary>
        JYCG = 1,
        /// <summary>
        /// 转为待审核（3）
        /// </summary>
        FHHSB = 2,
        /// <summary>
        /// 转为待审核（3）
        /// </summary>
        FHHF = 3,
        /// <summary>
        /// 转为状态 4
        /// </summary>
        ZQD = 4,
        /// <summary>
        /// 转为状态 5
        /// </summary>
        YDFYFF = 5,
        /// <summary>
        /// 转为已带看（6）
        /// </summary>
        TK = 6,
        /// <summary>
        /// 转为待认购（11）
        /// </summary>
        YQY = 7,
        /// <summary>
        /// 转为已退房（8）
        /// </summary>
        YTF = 8,
        /// <summary>
        /// 转为已退卡（9）
        /// </summary>
        YTK = 9,
        /// <summary>
        /// 转为状态 10
        /// </summary>
        YCDD = 10,
        /// <summary>
        /// 转为状态 13
        /// </summary>
        YFK = 11,
        /// <summary>
        /// 转为已开票（16）
        /// </summary>
        YKP = 12,
        /// <summary>
        /// 转为状态 15
        /// </summary>
        DKP = 13,
        /// <summary>
        /// 转为已收款（17）
        /// </summary>
        YSK = 14
    }
}
