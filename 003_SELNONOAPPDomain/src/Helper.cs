/*
 * Pairs a num value with an empName string; it only carries data.
 */
namespace SELNONO.APP.Domain
{
    /// <summary>
    /// 协助人实体类
    /// </summary>
    public class Helper
    {
        public int num { get; set; }

        public string empName { get; set; }
    }
}
