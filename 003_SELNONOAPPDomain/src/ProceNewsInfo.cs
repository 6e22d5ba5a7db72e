/*
 * Holds a TaskID and WorkID pair with a string CreateTime.
 */
namespace SELNONO.APP.Domain
{
    public class ProceNewsInfo
    {
        public int TaskID { get; set; }
        public int WorkID { get; set; }
        public string CreateTime { get; set; }
    }
}
