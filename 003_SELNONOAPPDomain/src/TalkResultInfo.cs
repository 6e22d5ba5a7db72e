namespace SELNONO.APP.Domain
{
    /// <summary>
    /// Call record whose lowercase member names are kept as written, so they must not be renamed
    /// while they still have to match an outside payload; every field, times included, is held as
    /// text.
    /// </summary>
    public class TalkResultInfo
    {
        public string callid { get; set; }//CUID全局唯一标识通话ID

        public string caller { get; set; }//拨打方电话

        public string calleeDisplay { get; set; }//被叫显示

        public string callee { get; set; }//被叫电话

        public string name { get; set; }//接听人员姓名，通话录音文件名以该姓名命名

        public string empId { get; set; }//工号

        public string subid { get; set; }//分机号

        //1:去电呼叫，2：座席之间通话 	3：座席呼入，4：三方会议	5：队列呼入
        public string calltype { get; set; }//通话类型

        public string calltime { get; set; }//接听开始时间

        public string ringingtime { get; set; }//振铃时间

        public string audioPath { get; set; }//录音文件目录

        public string starttime { get; set; }//双方顺利接通时间

        public string releasetime { get; set; }//释放时间（通话结束）

        public string releasedir { get; set; }//通话释放方向

        public string userId { get; set; }//客户ID

        /// <summary>
        /// Despite the name this carries the hang-up side as text, "0" or "1", apart from
        /// releasedir.
        /// </summary>
        public string state { get; set; }//电话释放方向  0-主叫挂机，1-被叫挂机

        public string waitCalleeduration { get; set; }//此项暂不会出现

        public string extend1 { get; set; }//扩展字段1

        public string extend2 { get; set; }//扩展字段2
    }
}
