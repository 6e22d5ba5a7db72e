namespace ApiModel
{
    /// <summary>
    /// 按揭案件详情
    /// </summary>
    public class AjdetailModel
    {
        /// <summary>
        /// 案件ID
        /// </summary>
        public int AjID { get; set; }

        /// <summary>
        /// 案件编号
        /// </summary>
        public string Ajbh { get; set; }

        /// <summary>
        /// 卖方名称
        /// </summary>
        public string Mfmc { get; set; }

        /// <summary>
        /// 卖方电话
        /// </summary>
        public string Mfdh { get; set; }

        /// <summary>
        /// 卖方身份证号码
        /// </summary>
        public string MfSfzhm { get; set; }

        /// <summary>
        /// 物业地址
        /// </summary>
        public string Wydz { get; set; }

        /// <summary>
        /// 收款人
        /// </summary>
        public string Skr { get; set; }

        /// <summary>
        /// 收款账号
        /// </summary>
        public string Skzh { get; set; }

        /// <summary>
        /// 借款人名称
        /// </summary>
        public string Jkrmc { get; set; }

        /// <summary>
        /// 抵押人名称
        /// </summary>
        public string Dyrmc { get; set; }

        /// <summary>
        /// 抵押人电话
        /// </summary>
        public string Dyrdh { get; set; }

        /// <summary>
        /// 抵押人身份证号码
        /// </summary>
        public string DyrSfzhm { get; set; }

        /// <summary>
        /// 按揭银行
        /// </summary>
        public string Ajyh { get; set; }

        public string Ajcb { get; set; }

        /// <summary>
        /// 评估公司
        /// </summary>
        public string Pggs { get; set; }

        /// <summary>
        /// 评估费
        /// </summary>
        public string Pgf { get; set; }

        /// <summary>
        /// 还款方式
        /// </summary>
        public string Hkfs { get; set; }

        /// <summary>
        /// 贷款利率
        /// </summary>
        public string Dkll { get; set; }

        /// <summary>
        /// 过户价
        /// </summary>
        public string Ghj { get; set; }

        /// <summary>
        /// 贷款金额
        /// </summary>
        public string Dkje { get; set; }

        /// <summary>
        /// 贷款年限
        /// </summary>
        public int Dknx { get; set; }

        /// <summary>
        /// 是否垫资
        /// </summary>
        public string Sfdz { get; set; }

        /// <summary>
        /// 资料是否齐全
        /// </summary>
        public string Zlqf { get; set; }

        /// <summary>
        /// 缺资料明细
        /// </summary>
        public string Qzlmx { get; set; }

        /// <summary>
        /// 金额
        /// </summary>
        public string Amount { get; set; }

        /// <summary>
        /// 业务来源
        /// </summary>
        public string Ywly { get; set; }

        /// <summary>
        /// 签件类别
        /// </summary>
        public string Qjlb { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Bz { get; set; }

        /// <summary>
        /// 签约日期
        /// </summary>
        public string Qyrq { get; set; }

        /// <summary>
        /// 转账凭条金额
        /// </summary>
        public string ZzptJE { get; set; }

        public string Tdlx { get; set; }

        public string Hjlx { get; set; }

        public string IsWdsfz { get; set; }

        /// <summary>
        /// 高评费
        /// </summary>
        public string gpf { get; set; }

        /// <summary>
        /// 过户费
        /// </summary>
        public string ghf { get; set; }

        /// <summary>
        /// 渠道费
        /// </summary>
        public string qdf { get; set; }

        /// <summary>
        /// 楼盘名称
        /// </summary>
        public string Lpmc { get; set; }

        public string OutMmedium { get; set; }

        /// <summary>
        /// 按揭服务费
        /// </summary>
        public string mortgageservicecharge { get; set; }
    }
}
