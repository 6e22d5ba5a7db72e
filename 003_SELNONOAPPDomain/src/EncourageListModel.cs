/*
 * Holds an EncourageID with its TargetScore string and an integer ApplyLevel.
 */
namespace SELNONO.APP.Domain
{
    public class EncourageListModel
    {
        public int EncourageID { get; set; }

        public string TargetScore { get; set; }

        public int ApplyLevel { get; set; }
    }
}
