/*
 * Groups two lists of StatisticalModel rows, grlist and dzlist, under a DeptName; either list is
 * null until it is assigned.
 */
using System.Collections.Generic;

namespace SELNONO.APP.Domain
{
    public class StatisticalListModel
    {
        public string DeptName { get; set; }

        public IList<StatisticalModel> grlist { get; set; }

        public IList<StatisticalModel> dzlist { get; set; }
    }
}
