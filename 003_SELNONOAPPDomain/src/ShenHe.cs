/*
 * Holds one record of call fields as strings, except Talk_Time and Bell_Time, which are typed
 * object and need a runtime type check before use.
 */
namespace SELNONO.APP.Domain
{
   public class ShenHe
    {
        public string Calling_Num { get; set; }
        public string Calling_Display { get; set; }
        public string Called_Num { get; set; }
        public string MyProperty { get; set; }
        public string CallTime { get; set; }
        public string Talk_Result { get; set; }
        public object Talk_Time { get; set; }
        public object Bell_Time { get; set; }
        public string Who_Refused { get; set; }
        public string AudioPath { get; set; }
        public string CallType { get; set; }
    }
}
