namespace ApiModel
{
    /// <summary>
    /// 渠道报备状态，值为报备的 Step；中文成员名即写入 NowStep 和修改日志的状态名称
    /// 成员按值从小到大排列，同值的别名（TK、YKP）放在使 ToString() 返回中文名称的位置，增删成员后须重新核对
    /// </summary>
    public enum StepName
    {
        报备 = 0,
        待确认 = 1,
        待报备 = 2,
        待审核 = 3,
        /// <summary>
        /// 已带看的别名
        /// </summary>
        TK = 已带看,
        已带看 = 6,
        已核实 = 7,
        已退房 = 8,
        已退卡 = 9,
        YCDD = 10,
        待认购 = 11,
        待签约 = 12,
        待开票 = 14,
        已开票 = 16,
        /// <summary>
        /// 已开票的别名
        /// </summary>
        YKP = 已开票,
        已收款 = 17
    }
}
