/*
 * Carries two customer and two owner phone strings, each null until set.
 */
namespace SELNONO.APP.Domain
{
  public   class talklogic
    {
        public string CustomerTel1 { get; set; }
        public string CustomerTel2 { get; set; }
        public string OwnerTel1 { get; set; }
        public string OwnerTel2 { get; set; }
    }
}
