/*
 * Wraps a response as an int code, an untyped data object and a message.
 */
namespace SELNONO.APP.Domain
{
   public  class ReturnModelData
    {
        public int code { get; set; }
        public object data { get; set; }
        public string message { get; set; }
    }
}
