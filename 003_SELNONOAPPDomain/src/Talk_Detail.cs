/*
 * Holds one call's detail fields as settable properties with no logic of its own. Times and phone
 * numbers are kept as strings, so no format or range is checked here.
 */
namespace SELNONO.APP.Domain
{
    public class Talk_Detail
    {
        public string TaskID
        { get; set; }

        public string WorkID
        { get; set; }

        /// <summary>
        /// EmplID is the only int property, so it reads as 0 rather than null when never set.
        /// </summary>
        public int EmplID
        { get; set; }

        public string EmplName
        { get; set; }

        /// <summary>
        /// EmplName and EmpName are separate properties, and setting one leaves the other
        /// unchanged.
        /// </summary>
        public string EmpName
        { get; set; }

        public string DeptID
        { get; set; }

        public string CreateTime
        { get; set; }

        public string Calling_Display
        { get; set; }

        public string Calling_Num
        { get; set; }

        public string Called_Num
        { get; set; }

        /// <summary>
        /// Bell_Time is typed object, so it accepts any value and readers must check its runtime
        /// type before use.
        /// </summary>
        public object Bell_Time
        { get; set; }

        public string Talk_Time
        { get; set; }

        public string Who_Refused
        { get; set; }

        public string Talk_Result
        { get; set; }

        public string IsNew
        { get; set; }

        public string CallTime { get; set; }

        public string BackTime { get; set; }

        public string RingingTime { get; set; }

        public string StartTime { get; set; }

        /// <summary>
        /// 通话唯一ID
        /// </summary>
        public string CallId
        { get; set; }
    }
}
