namespace ApiModel
{
    /// <summary>
    /// 认购信息（签约页查看）
    /// </summary>
    public class NewHouseInfoModel_ZC
    {
        /// <summary>
        /// 认购ID
        /// </summary>
        public string Autoid { get; set; }

        /// <summary>
        /// 报备ID
        /// </summary>
        public string Reportid { get; set; }

        /// <summary>
        /// 认购金额
        /// </summary>
        public string Rgje { get; set; }

        /// <summary>
        /// 地幢ID
        /// </summary>
        public string Dzid { get; set; }

        /// <summary>
        /// 地幢
        /// </summary>
        public string Dzname { get; set; }

        /// <summary>
        /// 单元
        /// </summary>
        public string Dyname { get; set; }

        /// <summary>
        /// 房号ID
        /// </summary>
        public string Fhid { get; set; }

        /// <summary>
        /// 房号
        /// </summary>
        public string Fhname { get; set; }

        /// <summary>
        /// 自定义房号
        /// </summary>
        public string Zdyfh { get; set; }

        /// <summary>
        /// 认购人姓名
        /// </summary>
        public string Rgxm { get; set; }

        /// <summary>
        /// 认购人电话
        /// </summary>
        public string Rgtel { get; set; }

        /// <summary>
        /// 认购人身份证号
        /// </summary>
        public string Rgidcard { get; set; }

        /// <summary>
        /// 认购人地址
        /// </summary>
        public string Rgaddr { get; set; }

        /// <summary>
        /// 签约金额（认购表中没有，留空）
        /// </summary>
        public string Qyje { get; set; }

        /// <summary>
        /// 创建人ID
        /// </summary>
        public string Createid { get; set; }

        /// <summary>
        /// 创建人
        /// </summary>
        public string Createname { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        public string Createtime { get; set; }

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

        /// <summary>
        /// 办卡时间
        /// </summary>
        public string BKSJ { get; set; }

        /// <summary>
        /// 认购时间
        /// </summary>
        public string RGSJ { get; set; }

        public string YJ { get; set; }

        public string XJJL { get; set; }

        public string SKSJ { get; set; }

        public string POSNum { get; set; }

        /// <summary>
        /// 开票金额
        /// </summary>
        public string KPJE { get; set; }

        public string ZYJE { get; set; }

        public string FKH { get; set; }

        public string FTH { get; set; }

        public string FXJ { get; set; }

        public string TPF { get; set; }

        public string POSCost { get; set; }

        public string QTYL { get; set; }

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

        /// <summary>
        /// 开发商置业顾问
        /// </summary>
        public string KFSZYGW { get; set; }

        public string QYZJ { get; set; }

        public int PTSWID { get; set; }

        public string PTSW { get; set; }

        public string SFTD { get; set; }

        public string TDSJ { get; set; }

        /// <summary>
        /// 是否实名
        /// </summary>
        public string IsSsyj { get; set; }

        /// <summary>
        /// 需求人姓名
        /// </summary>
        public string Rgxm1 { get; set; }

        /// <summary>
        /// 需求人身份证号
        /// </summary>
        public string Rgidcard1 { get; set; }

        /// <summary>
        /// 房屋面积
        /// </summary>
        public string FWMJ { get; set; }

        public string XJJLWF { get; set; }

        /// <summary>
        /// 建筑面积
        /// </summary>
        public string BuiltArea { get; set; }

        /// <summary>
        /// 套内面积
        /// </summary>
        public string InnerArea { get; set; }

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
