namespace ApiModel
{
    /// <summary>
    /// 按揭通讯录
    /// 字段即存储过程 Proc_AJtxInfo 返回的列（该按揭员的 Ajxx 案件，同 AjxxModel），由映射按列名填充
    /// </summary>
    public class Ajtxinfo : AjxxModel
    {
    }
}
