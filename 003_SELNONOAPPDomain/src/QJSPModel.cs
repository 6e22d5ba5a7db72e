/*
 * Declares four logic-free data holders: ID-and-name pairs for task and process entries, an
 * employee row, and a list row. Integer IDs read 0 when unset.
 */
namespace SELNONO.APP.Domain
{
    public class TaskProcmodel
    {
        public int TaskProcID { get; set; }
        public string TaskPName { get; set; }
    }

    public class Processspmodel
    {
        public int ProceID { get; set; }
        public string ProceName { get; set; }

        public string OperType { get; set; }
    }

    public class SpEmpModel
    {
        public int EmplID { get; set; }
        public string EmplName { get; set; }
        public string DutyName { get; set; }
    }


    public class qjspList
    {
        public int qjxxid { get; set; }
        public string qjlb { get; set; }
        /// <summary>
        /// qjts is typed object, so readers test its runtime type before casting or formatting it.
        /// </summary>
        public object qjts { get; set; }
        public string deptname { get; set; }
        public string emplname { get; set; }
        public string sprname { get; set; }
        public string creater { get; set; }
        public string createTime { get; set; }
    }
}
