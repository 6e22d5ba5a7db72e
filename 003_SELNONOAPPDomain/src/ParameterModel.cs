/*
 * Pairs a Kind string with its Pvalue string; it only carries data.
 */
namespace SELNONO.APP.Domain
{
    public class ParameterModel
    {
        public string Kind { get; set; }

        public string Pvalue { get; set; }
    }
}
