/*
 * Carries one employee's profile, permission values, login and company settings, and exam fields
 * in a single flat object with no logic. Ids and permission-style values are ints that read 0 when
 * unset. Dates such as Brith, rztime, logintime and mobiletime remain strings, so any date
 * handling happens where the object is used.
 */
namespace SELNONO.APP.Domain
{
    /// <summary>
    /// 员工接口部分字段       （公共字段、录音授权字段等）
    /// </summary>
    public class Employee
    {
        //个人信息
        public int EmplID { get; set; }
        public int DeptID { get; set; }
        public string DeptName { get; set; }
        public string EmplName { get; set; }
        public string AccoStatu { get; set; }
        public string Statu { get; set; }
        public int PositiID { get; set; }
        public string PositionName { get; set; }
        public string DutyName { get; set; }

        public string Brith { get; set; }
        public string rztime { get; set; }
        public string EmplAcco { get; set; }
        public string Pinyin { get; set; }
        //个人权利
        public int xin { get; set; }

        /// <summary>
        /// These permission-style values are ints, so any unset one reads as 0 rather than null.
        /// </summary>
        public int esf { get; set; }
        public int customer { get; set; }
        public int busy { get; set; }
        public int fwlc { get; set; }
        public int xinCustomer { get; set; }
        public string pname { get; set; }
        public int qcf { get; set; }
        public string Phone { get; set; }
        public int isEsf { get; set; }
        public string CustomerTop { get; set; }
        public string DeptType { get; set; }

        /// <summary>
        /// xinCount, businessCount and yylb are ints that default to 0, so an unfilled count looks
        /// the same as a real zero.
        /// </summary>
        public int xinCount { get; set; }
        public int businessCount { get; set; }
        public int yylb { get; set; }
        public string Token { get; set; }
        public string ShowDutyName { get; set; }
        public string ShowQCF { get; set; }
        public string ShowJGF { get; set; }

        public string data { get; set; }
        public string Ftp { get; set; }
        /// <summary>
        /// DataBaseID is an int and reads 0 when unset, unlike the string fields around it.
        /// </summary>
        public int DataBaseID { get; set; }
        public string LocalPath { get; set; }
        public string CompanyShortName { get; set; }
        public string CompanyTel { get; set; }
        /// <summary>
        /// iscommon is an int rather than a bool, so any integer can arrive.
        /// </summary>
        public int iscommon { get; set; }
        public string mobiletime { get; set; }
        public string logintime { get; set; }
        public string imid { get; set; }
        public string imtoken { get; set; }
        public string handpwd { get; set; }
        public string dbname { get; set; }
        public string head { get; set; }
        //考试字段
        public string isexam { get; set; }
        public string examurl { get; set; }
        public string IDCard { get; set; }
    }
}
