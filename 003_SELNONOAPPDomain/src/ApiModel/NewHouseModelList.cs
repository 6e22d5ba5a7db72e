namespace ApiModel
{
    /// <summary>
    /// 新房楼盘列表
    /// 字段即存储过程 NewBuildListFind 返回的列（新房楼盘房号，同 NewBuild），由映射按列名填充
    /// </summary>
    public class NewHouseModelList : NewBuild
    {
    }
}
