namespace ApiModel
{
    /// <summary>
    /// 带看预约详情
    /// 字段即存储过程 Proc_FindSingleBook 返回的列，由映射按列名填充
    /// </summary>
    public class YyxqModel
    {
    }
}
