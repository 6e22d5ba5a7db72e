/*
 * Holds one record as settable properties with no logic; areas, times and most other values are
 * strings, so callers parse them before comparing or adding, and unset strings are null. Only
 * EJGSID, PTSWID and FaWuID are ints, each reading 0 when unset.
 */
namespace SELNONO.APP.Domain
{
    public class RenGouInfo
    {
        /// <summary>
        /// 需求人姓名
        /// </summary>
        public string RGXM1 { get; set; }

        /// <summary>
        /// 需求人身份证号
        /// </summary>
        public string RGIDCard1 { get; set; }

        public string XMJB { get; set; }
        
        public string SFDF { get; set; }
       
        /// <summary>
        /// 房屋类型
        /// </summary>
        public string FWLX { get; set; }

        /// <summary>
        /// 需求人电话1
        /// </summary>
        public string RGTel1 { get; set; }
        
        /// <summary>
        /// 需求人电话2
        /// </summary>
        public string RGTel2 { get; set; }

        public string BKSJ { get; set; }

        public string RGSJ { get; set; }

        public string YJ { get; set; }
       
        public string XJJL{ get; set; }

        public string SKSJ { get; set; }
        

        public string POSNum { get; set; }

        /// <summary>
        /// KPJE, ZYJE and the members like them carry no format rule; "1000" and "1000.00" are both
        /// accepted, so a numeric comparison must parse first.
        /// </summary>
        public string KPJE { get; set; }

        public string ZYJE{ get; set; }

        public string FKH { get; set; }
        
        

        public string FTH { get; set; }
        
        

        public string FXJ { get; set; }

        public string TPF { get; set; }
        

        public string POSCost { get; set; }
       
        public string QTYL{ get; set; }

        /// <summary>
        /// 二级公司ID
        /// </summary>
        public int EJGSID { get; set; }
        
        /// <summary>
        /// 二级公司编号
        /// </summary>
        public string EJGSNo { get; set; }

       
        /// <summary>
        /// 二级公司名称
        /// </summary>
        public string EJGSMC { get; set; }

        public string KFSZYGW{ get; set; }

        public string QYZJ { get; set; }

        /// <summary>
        /// PTSWID and PTSW form an ID and text pair, as do FaWuID with FaWu and EJGSID with EJGSNo
        /// and EJGSMC; the class does not keep them in step, so a writer changing one must change
        /// the others.
        /// </summary>
        public int PTSWID { get; set; }

        public string PTSW { get; set; }

        public string SFTD{ get; set; }


        public string TDSJ { get; set; }
       
        /// <summary>
        /// IsSsyj is a string rather than a bool, so its values are compared as text.
        /// </summary>
        public string IsSsyj { get; set; }

        /// <summary>
        /// 房屋面积
        /// </summary>
        public string FWMJ { get; set; }

        public string XJJLWF{ get; set; }

        public string QYSJ { get; set; }

        /// <summary>
        /// 建筑面积
        /// </summary>
        public string JZMJ { get; set; }
        
        /// <summary>
        /// 套内面积
        /// </summary>
        public string TNMJ { get; set; }
        

        /// <summary>
        /// 法务人
        /// </summary>
        public string FaWu { get; set; }

        /// <summary>
        /// 法务人ID
        /// </summary>
        public int FaWuID { get; set; }

        
        
    }
}
