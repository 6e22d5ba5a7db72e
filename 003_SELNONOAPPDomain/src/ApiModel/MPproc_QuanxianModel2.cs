namespace ApiModel
{
    /// <summary>
    /// 摸盘权限配置
    /// 字段即存储过程 JApi_MPproc_Quanxian2 返回的列，由映射按列名填充
    /// </summary>
    public class MPproc_QuanxianModel2
    {
    }
}
