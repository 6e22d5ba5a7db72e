namespace ApiModel
{
    /// <summary>
    /// 发起摸盘
    /// 字段即存储过程 JApi_MPproc_Faqi 与 JApi_MPproc_Faqi_2 返回的列（本轮摸盘参与员工，同 MP_AllYGModel），由映射按列名填充
    /// </summary>
    public class MP_FaqiModel : MP_AllYGModel
    {
    }
}
