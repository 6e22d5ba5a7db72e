/*
 * Holds two int IDs, emplID and sprID, each 0 when unset.
 */
namespace SELNONO.APP.Domain
{
   public class ydf
    {
        public int emplID { get; set; }
        public int sprID { get; set; }

    }
}
