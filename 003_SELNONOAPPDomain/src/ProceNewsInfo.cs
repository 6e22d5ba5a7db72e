namespace SELNONO.APP.Domain
{
    public class ProceNewsInfo
    {
        /// <summary>
        /// CreateTime is a string.
        /// </summary>
        public int TaskID { get; set; }
        public int WorkID { get; set; }
        public string CreateTime { get; set; }
    }
}
