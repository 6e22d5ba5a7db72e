namespace SELNONO.APP.Domain
{
    /// <summary>
    /// One line of a project's message template, as read by GetBuildMB.
    /// </summary>
    public class BBMBInfo
    {
        public string Item { get; set; }
        /// <summary>
        /// Template lines are read in ascending Sort order, and a line with Sort 1 still prints
        /// when there is no value for it.
        /// </summary>
        public int Sort { get; set; }
    }
}
