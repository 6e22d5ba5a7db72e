namespace SELNONO.APP.Domain
{
    /// <summary>
    /// One row in the app's after-sale list. It is shaped by the service, and the app only reads
    /// it. kind and IsLimit are plain ints with no range enforced here.
    /// </summary>
    public class AfterSaleModel
    {
        /// <summary>
        /// 是否被限制
        /// </summary>
        public int IsLimit { get; set; }
        /// <summary>
        /// 状态
        /// </summary>
        public int kind { get; set; }

        /// <summary>
        /// Times in this class and the submit models are carried as strings, so no date format is
        /// checked at this layer. The format has to match what the service writes and later parses.
        /// </summary>
        public string SendTime { get; set; }
        /// <summary>
        /// 合同编号
        /// </summary>
        public string ContNo { get; set; }
        /// <summary>
        /// 房源地址
        /// </summary>
        public string Addr { get; set; }
        /// <summary>
        /// 流程名称
        /// </summary>
        public string ProceName { get; set; }
        /// <summary>
        /// 申请人
        /// </summary>
        public string EmplName { get; set; }
        /// <summary>
        /// 发起人
        /// </summary>
        public string SendName { get; set; }

        /// <summary>
        /// Key of the after-sale record. The submit models send it back as AfterSaleID so the
        /// service can locate the record being updated.
        /// </summary>
        public int AfterSaleID { get; set; }
        /// <summary>
        /// 贷款方式
        /// </summary>
        public string XKind { get; set; }
        /// <summary>
        /// 菜单权限
        /// </summary>
        public string Menus { get; set; }
    }
    /// <summary>
    /// 主办人中展示对象
    /// </summary>
    public class AfterSaleBZ
    {
        /// <summary>
        /// 流程编码
        /// </summary>
        public string ProceCode { get; set; }
        /// <summary>
        /// 办理时间
        /// </summary>
        public string StartTime { get; set; }
        /// <summary>
        /// 结束时间
        /// </summary>
        public string EndTime { get; set; }
        /// <summary>
        /// 办理结果
        /// </summary>
        public string ProceResult { get; set; }
        /// <summary>
        /// 组ID
        /// </summary>
        public int CompID { get; set; }
        /// <summary>
        /// 组名
        /// </summary>
        public string CompName { get; set; }
        /// <summary>
        /// 阶段名称
        /// </summary>
        public string Item { get; set; }
    }
    /// <summary>
    /// 售后任务详情
    /// Full detail of one after-sale record.
    /// </summary>
    public class AfterSaleDetail
    {
        /// <summary>
        /// 安居助理
        /// </summary>
        public string ajzyname { get; set; }
        /// <summary>
        /// 安按揭付款方式
        /// </summary>
        public string Paymode { get; set; }
        /// <summary>
        /// 渠障助理
        /// </summary>
        public string qzzyname { get; set; }
        /// <summary>
        /// 审核员
        /// </summary>
        public string ShjbrName { get; set; }

        public int ContID { get; set; }
        /// <summary>
        /// 合同编号
        /// </summary>
        public string ContLink { get; set; }
        /// <summary>
        /// 流程步骤名称
        /// </summary>
        public string TaskName { get; set; }
        /// <summary>
        /// 售后申请流程开始时间
        /// </summary>
        public string StartTime { get; set; }
        /// <summary>
        /// 售后申请流程终止时间
        /// </summary>
        public string EndTime { get; set; }

        /// <summary>
        /// Each int ID here is paired with a name string. An int left unset reads as 0, not null,
        /// so a missing person and ID 0 look the same.
        /// </summary>
        public int ShjbrID { get; set; }

        public int AjzyID { get; set; }

        /// <summary>
        /// This differs from ajzyname above only by letter case. Both exist as separate properties
        /// and are filled separately.
        /// </summary>
        public string Ajzyname { get; set; }

        public int QzzyID { get; set; }

        /// <summary>
        /// This differs from qzzyname above only by letter case. Both exist as separate properties.
        /// </summary>
        public string Qzzyname { get; set; }
        /// <summary>
        /// 预约面签时间
        /// </summary>
        public string yymqtime { get; set; }
        /// <summary>
        /// 渠障完成时间
        /// </summary>
        public string jstime { get; set; }

        public string BuildName { get; set; }

        public string Addr { get; set; }

        public string BuiltArea { get; set; }

        public string InnerArea { get; set; }

        public string BuildAge { get; set; }

        public string Price { get; set; }

        /// <summary>
        /// Amounts such as dkje, Price and sqdkje are strings, so any numeric rounding or unit
        /// choice happens outside this class.
        /// </summary>
        public string dkje { get; set; }

        public int BankID { get; set; }

        public string Bank { get; set; }

        public string wylx { get; set; }

        public string zxqk { get; set; }

        public string fwyt { get; set; }

        public string HouseForm { get; set; }

        public string LandType { get; set; }

        public string HouseStru { get; set; }

        public string FinishTime { get; set; }

        public string sqdkje { get; set; }

        /// <summary>
        /// Loan term as an int. When absent it reads as 0, not null.
        /// </summary>
        public int sqdknx { get; set; }

        public string Rate { get; set; }

        public string hktype { get; set; }

        /// <summary>
        /// Both szrs and Szrs below are present. They differ only by case and are independent
        /// properties.
        /// </summary>
        public int szrs { get; set; }

        /// <summary>
        /// Owner1 to Owner5, each with its ID, hold up to five owners in fixed slots. A sixth owner
        /// has no place in this shape.
        /// </summary>
        public string Owner1 { get; set; }

        public string Owner1ID { get; set; }

        public string Owner2 { get; set; }

        public string Owner2ID { get; set; }

        public string Owner3 { get; set; }

        public string Owner3ID { get; set; }

        public string Owner4 { get; set; }

        public string Owner4ID { get; set; }

        public string Owner5 { get; set; }

        public string Owner5ID { get; set; }
        /// <summary>
        /// 备件状态
        /// </summary>
        public string DataStatu { get; set; }
        /// <summary>
        /// 备件时间
        /// </summary>
        public string bqtime { get; set; }
        /// <summary>
        /// 缺失资料
        /// </summary>
        public string qsdata { get; set; }
        /// <summary>
        /// 备件完成时间
        /// </summary>
        public string DataFinishTime { get; set; }

        public int pgID { get; set; }

        public string pgdw { get; set; }

        public string pgresult { get; set; }
        /// <summary>
        /// 评估备注
        /// </summary>
        public string pgnote { get; set; }
        /// <summary>
        /// 评估价格
        /// </summary>
        public string pgprice { get; set; }

        public string Pgdkje { get; set; }
        /// <summary>
        /// 评估完成时间
        /// </summary>
        public string pgfinishtime { get; set; }
        /// <summary>
        /// 見押完成时间
        /// </summary>
        public string zjfinishtime { get; set; }
        /// <summary>
        /// 訪行人數
        /// </summary>
        public int Zjrs { get; set; }

        public string bcdata { get; set; }
        /// <summary>
        /// 见报完成
        /// </summary>
        public string jjfinishtime { get; set; }

        public string zsdkje { get; set; }

        public int zsdknx { get; set; }

        public string zsdkll { get; set; }

        public string zsrate { get; set; }
        /// <summary>
        /// 借款人
        /// </summary>
        public string jkr { get; set; }
        /// <summary>
        /// 抵押人
        /// </summary>
        public string Dyr { get; set; }
        /// <summary>
        /// 失败原因
        /// </summary>
        public string FailReason { get; set; }
        /// <summary>
        /// 終審結果
        /// </summary>
        public string zsresult { get; set; }
        /// <summary>
        /// 終審時間
        /// </summary>
        public string zstime { get; set; }
        /// <summary>
        /// 终审银行id
        /// </summary>
        public int AjswID { get; set; }
        /// <summary>
        /// 终审银行名字
        /// </summary>
        public string Ajswname { get; set; }

        public string Szfeyq { get; set; }

        public string Bz { get; set; }
        /// <summary>
        /// 终审银行
        /// </summary>
        public string Zsyh { get; set; }

        public string qdyhtr { get; set; }
        /// <summary>
        /// 签合同接知银行日期
        /// </summary>
        public string qdyhttime { get; set; }
        /// <summary>
        /// 签章时间
        /// </summary>
        public string qztime { get; set; }

        public string dyzljsr { get; set; }
        /// <summary>
        /// 抵押资料接收完成时间
        /// </summary>
        public string dyzljstime { get; set; }
        /// <summary>
        /// 抵押资料核印完成时间
        /// </summary>
        public string dyzlhyhtime { get; set; }

        public string syyg { get; set; }
        /// <summary>
        /// 我行放款时间
        /// </summary>
        public int myhkrq { get; set; }
        /// <summary>
        /// 放款回复时间
        /// </summary>
        public string fktime { get; set; }
        /// <summary>
        /// 卡领取时间
        /// </summary>
        public string khlqzltime { get; set; }

        public string zllqr { get; set; }

        public string AskTime { get; set; }
        /// <summary>
        /// 预约划款时间
        /// </summary>
        public string yyhktime { get; set; }
        /// <summary>
        /// 扣款日期
        /// </summary>
        public string kktime { get; set; }

        public string whje { get; set; }

        public string zccktime { get; set; }

        public string hkbank { get; set; }

        public string hkzh { get; set; }

        public string jyczf { get; set; }

        public string czje { get; set; }

        public string qzltime { get; set; }
        /// <summary>
        /// 还款时间
        /// </summary>
        public string hktime { get; set; }
        /// <summary>
        /// 取结余通知书资料
        /// </summary>
        public string qjyzltime { get; set; }

        public string qjyzlr { get; set; }
        /// <summary>
        /// 成安审查结果
        /// </summary>
        public string caresult { get; set; }

        public string canote { get; set; }

        public string catime { get; set; }
        /// <summary>
        /// 成安审完成时间
        /// </summary>
        public string cawctime { get; set; }

        public string zxdydjtime { get; set; }
        /// <summary>
        /// 中信抵押时间
        /// </summary>
        public string zydjtime { get; set; }

        public string zhsw { get; set; }

        public string zhswtime { get; set; }

        public int SwID { get; set; }

        public string SwName { get; set; }

        public string swfkresult { get; set; }

        public string swfktime { get; set; }

        public string swfknote { get; set; }

        public int mfszrs { get; set; }

        public string mfszrxm { get; set; }

        public string mflxdh { get; set; }

        public string gtgy { get; set; }

        public string yzxm { get; set; }

        public string afgy { get; set; }

        public string yzlxdh { get; set; }

        public string wydz { get; set; }

        public string gmfs { get; set; }

        public string ghsbj { get; set; }

        public string ajyh { get; set; }

        public string TransferDate { get; set; }

        public string yj { get; set; }

        public string sf { get; set; }

        public string mfqs { get; set; }

        public string mfyys { get; set; }

        public string mfyysbz { get; set; }

        public string mfgs { get; set; }

        public string mfgsbz { get; set; }

        public string mfzy { get; set; }

        public string mfjc { get; set; }
        /// <summary>
        /// 市中人數
        /// </summary>
        public int Szrs { get; set; }
        /// <summary>
        /// 建筑抵押时间
        /// </summary>
        public string bldydjtime { get; set; }
        /// <summary>
        /// 签收验资料
        /// </summary>
        public string qdyzltime { get; set; }
        /// <summary>
        /// 抵押资料接结完成
        /// </summary>
        public string dyzljjtime { get; set; }
        /// <summary>
        /// 业务交割时间
        /// </summary>
        public string yyjgtime { get; set; }
        /// <summary>
        /// 交割形式
        /// </summary>
        public string jgxz { get; set; }
        /// <summary>
        /// 門面核 0没 1是 2撤押
        /// </summary>
        public string mfhk { get; set; }
        /// <summary>
        /// 是否过户
        /// </summary>
        public string istransfer { get; set; }
        /// <summary>
        /// 预约赎证时间
        /// </summary>
        public string yyzctime { get; set; }
        /// <summary>
        /// 办理类型
        /// </summary>
        public string bllx { get; set; }
        /// <summary>
        /// 水
        /// </summary>
        public string WaterTime { get; set; }
        /// <summary>
        /// 电
        /// </summary>
        public string ElectricTime { get; set; }
        /// <summary>
        /// 气
        /// </summary>
        public string GasTime { get; set; }
        /// <summary>
        /// 办理高
        /// </summary>
        public string bltime { get; set; }
        /// <summary>
        /// 暖
        /// </summary>
        public string nettime { get; set; }
        /// <summary>
        /// 物
        /// </summary>
        public string wytime { get; set; }
        /// <summary>
        /// 网银个性化收税证资料
        /// </summary>
        public string xzblwctime { get; set; }
    }

    /// <summary>
    /// 泉州中心提交的面签信息
    /// </summary>
    public class AfterSaleSubmitA01Model
    {

        /// <summary>
        /// Each Submit model carries the fields of one workflow step plus the record key.
        /// AfterSaleID and ContID identify the record, and EmplId identifies the person submitting.
        /// </summary>
        public int AfterSaleID { get; set; }

        public int EmplId { get; set; }
        /// <summary>
        /// 签约日期
        /// </summary>
        public string qyrq { get; set; }

        public int ajzyId { get; set; }
        /// <summary>
        /// 成交金
        /// </summary>
        public string Cjje { get; set; }
        /// <summary>
        /// 贷款金额
        /// </summary>
        public string Dkje { get; set; }

        public string wylx { get; set; }

        public string fwyt { get; set; }

        public string zxqk { get; set; }

        public string BuildAge { get; set; }

        public int BankID { get; set; }

        public string Bank { get; set; }

        public string HouseForm { get; set; }

        public string LandType { get; set; }

        public string HouseStru { get; set; }
        /// <summary>
        /// 0助理保存 1提交主办端， 2 主办端驳回 3 驳回还款申请 4 库管归还
        /// </summary>
        public int kind { get; set; }

        /// <summary>
        /// 反审核备注
        /// </summary>
        public string Zzzx { get; set; }
        /// <summary>
        /// 审核类型
        /// </summary>
        public string Zzyy { get; set; }
        /// <summary>
        /// 提交人
        /// </summary>
        public string EmplName { get; set; }

        public int ContID { get; set; }
    }

    /// <summary>
    /// 泉州中心还款申请提交的信息
    /// </summary>
    public class AfterSaleSubmitA02Model
    {

        public int AfterSaleID { get; set; }

        public int EmplId { get; set; }

        public int ajzyId { get; set; }

        /// <summary>
        /// Shjbrid and ajzyId name the staff tied to the step. An unset int is sent as 0.
        /// </summary>
        public int Shjbrid { get; set; }

        public int Szrs { get; set; }

        public string sqdkje { get; set; }

        public int sqdknx { get; set; }

        public string Rate { get; set; }

        public string hktype { get; set; }

        public string Owner1 { get; set; }

        public string Owner1ID { get; set; }

        public string Owner2 { get; set; }

        public string Owner2ID { get; set; }

        public string Owner3 { get; set; }

        public string Owner3ID { get; set; }

        public string Owner4 { get; set; }

        public string Owner4ID { get; set; }

        public string Owner5 { get; set; }

        public string Owner5ID { get; set; }
        /// <summary>
        /// 0助理保存 1提交主办端， 2 主办端驳回
        /// </summary>
        public int kind { get; set; }
        /// <summary>
        /// 反审核备注
        /// </summary>
        public string Zzzx { get; set; }
        /// <summary>
        /// 审核类型
        /// </summary>
        public string Zzyy { get; set; }
        /// <summary>
        /// 提交人
        /// </summary>
        public string EmplName { get; set; }

        public int ContID { get; set; }
    }

    /// <summary>
    /// 泉州中心备件提交的信息
    /// </summary>
    public class AfterSaleSubmitA03Model
    {

        public int AfterSaleID { get; set; }

        public int EmplId { get; set; }

        public int ajzyId { get; set; }
        /// <summary>
        /// 备件时间
        /// </summary>
        public string bqtime { get; set; }
        /// <summary>
        /// 是否缺失资料 1缺失
        /// </summary>
        public int CheckKind { get; set; }

        public string Qszl { get; set; }
        /// <summary>
        /// 0助理保存 1提交主办端， 2 主办端驳回
        /// </summary>
        public int kind { get; set; }
        /// <summary>
        /// 反审核备注
        /// </summary>
        public string Zzzx { get; set; }
        /// <summary>
        /// 审核类型
        /// </summary>
        public string Zzyy { get; set; }
        /// <summary>
        /// 提交人
        /// </summary>
        public string EmplName { get; set; }

        public int ContID { get; set; }
    }

    /// <summary>
    /// 泉州中心评估提交的信息
    /// </summary>
    public class AfterSaleSubmitA04Model
    {

        public int AfterSaleID { get; set; }

        public int EmplId { get; set; }

        public int ajzyId { get; set; }

        public int pgID { get; set; }
        /// <summary>
        /// 评估单位
        /// </summary>
        public string pgdw { get; set; }

        public string pgresult { get; set; }

        public string pgnote { get; set; }

        public string pgprice { get; set; }

        public string Pgdkje { get; set; }
        /// <summary>
        /// 0助理保存 1提交主办端， 2 主办端驳回
        /// </summary>
        public int kind { get; set; }
        /// <summary>
        /// 反审核备注
        /// </summary>
        public string Zzzx { get; set; }
        /// <summary>
        /// 审核类型
        /// </summary>
        public string Zzyy { get; set; }
        /// <summary>
        /// 提交人
        /// </summary>
        public string EmplName { get; set; }

        public int ContID { get; set; }
    }

    /// <summary>
    /// 泉州中心見押提交的信息
    /// </summary>
    public class AfterSaleSubmitA05Model
    {

        public int AfterSaleID { get; set; }

        public int EmplId { get; set; }

        public int ajzyId { get; set; }
        /// <summary>
        /// 訪行人數
        /// </summary>
        public int Zjrs { get; set; }

        public string Owner1 { get; set; }

        public string Owner1ID { get; set; }

        public string Owner2 { get; set; }

        public string Owner2ID { get; set; }

        public string Owner3 { get; set; }

        public string Owner3ID { get; set; }

        public string Owner4 { get; set; }

        public string Owner4ID { get; set; }

        public string Owner5 { get; set; }

        public string Owner5ID { get; set; }
        /// <summary>
        /// 0助理保存 1提交主办端， 2 主办端驳回
        /// </summary>
        public int kind { get; set; }
        /// <summary>
        /// 反审核备注
        /// </summary>
        public string Zzzx { get; set; }
        /// <summary>
        /// 审核类型
        /// </summary>
        public string Zzyy { get; set; }
        /// <summary>
        /// 提交人
        /// </summary>
        public string EmplName { get; set; }

        public int ContID { get; set; }
    }

    /// <summary>
    /// 泉州中心見報提交的信息
    /// </summary>
    public class AfterSaleSubmitA06Model
    {

        public int AfterSaleID { get; set; }

        public int EmplId { get; set; }

        public int ajzyId { get; set; }

        public string bcdata { get; set; }

        /// <summary>
        /// xKind is a separate int from kind. Its meaning is not stated in these files.
        /// </summary>
        public int xKind { get; set; }
        /// <summary>
        /// 0助理保存 1提交主办端， 2 主办端驳回
        /// </summary>
        public int kind { get; set; }
        /// <summary>
        /// 反审核备注
        /// </summary>
        public string Zzzx { get; set; }
        /// <summary>
        /// 审核类型
        /// </summary>
        public string Zzyy { get; set; }
        /// <summary>
        /// 提交人
        /// </summary>
        public string EmplName { get; set; }

        public int ContID { get; set; }
    }

    /// <summary>
    /// 泉州中心终审提交的信息
    /// </summary>
    public class AfterSaleSubmitA07Model
    {

        public int AfterSaleID { get; set; }

        public int EmplId { get; set; }

        public int ajzyId { get; set; }

        public int Shjbrid { get; set; }

        public int BankID { get; set; }
        /// <summary>
        /// 终审贷款金额
        /// </summary>
        public string zsdkje { get; set; }
        /// <summary>
        /// 终审贷款年限
        /// </summary>
        public int zsdknx { get; set; }
        /// <summary>
        /// 终审贷款利率
        /// </summary>
        public string zsdkll { get; set; }

        public string zsrate { get; set; }

        public string jkr { get; set; }

        public string Dyr { get; set; }

        public string FailReason { get; set; }

        public string zsresult { get; set; }

        public int xKind { get; set; }
        /// <summary>
        /// 0助理保存 1提交主办端， 2 主办端驳回
        /// </summary>
        public int kind { get; set; }
        /// <summary>
        /// 反审核备注
        /// </summary>
        public string Zzzx { get; set; }
        /// <summary>
        /// 审核类型
        /// </summary>
        public string Zzyy { get; set; }
        /// <summary>
        /// 提交人
        /// </summary>
        public string EmplName { get; set; }

        public int ContID { get; set; }
        /// <summary>
        /// 收费费用情况
        /// </summary>
        public string Szfeyq { get; set; }

        public string Bz { get; set; }
        /// <summary>
        /// 终审银行
        /// </summary>
        public string Zsyh { get; set; }
        /// <summary>
        /// 终审银行id
        /// </summary>
        public int Ajswid { get; set; }
    }

    /// <summary>
    /// 泉州中心签合同提交的信息
    /// </summary>
    public class AfterSaleSubmitA08Model
    {

        public int AfterSaleID { get; set; }

        public int EmplId { get; set; }
        /// <summary>
        /// 终审银行选的id
        /// </summary>
        public int Ajswid { get; set; }

        public int Shjbrid { get; set; }

        public int Qzzyid { get; set; }
        /// <summary>
        /// 签合同接知银行日期
        /// </summary>
        public string qdyhtr { get; set; }

        public string qdyhttime { get; set; }
    }

    /// <summary>
    /// 泉州中心登抵押提交的信息
    /// </summary>
    public class AfterSaleSubmitA09Model
    {

        public int AfterSaleID { get; set; }

        public int EmplId { get; set; }
        /// <summary>
        /// 终审银行选的id
        /// </summary>
        public int Ajswid { get; set; }

        public int Shjbrid { get; set; }

        public int Qzzyid { get; set; }
        /// <summary>
        /// 抵押资料接受人
        /// </summary>
        public string dyzljsr { get; set; }
        /// <summary>
        /// 抵押资料接收完成时间
        /// </summary>
        public string dyzljstime { get; set; }
    }

    /// <summary>
    /// 泉州中心抵押资料核印提交的信息
    /// </summary>
    public class AfterSaleSubmitA10Model
    {

        public int AfterSaleID { get; set; }

        public int EmplId { get; set; }

        public int ajzyId { get; set; }

        public int Shjbrid { get; set; }
        /// <summary>
        /// 抵押资料核印完成时间
        /// </summary>
        public string dyzlhyhtime { get; set; }
    }

    /// <summary>
    /// 泉州中心放款验证提交的信息
    /// </summary>
    public class AfterSaleSubmitA11Model
    {

        public int AfterSaleID { get; set; }

        public int EmplId { get; set; }

        public int ajzyId { get; set; }

        public int Shjbrid { get; set; }
        /// <summary>
        /// 书越已过
        /// </summary>
        public string syyg { get; set; }
        /// <summary>
        /// 我行放款日期
        /// </summary>
        public int myhkrq { get; set; }
        /// <summary>
        /// 放款回复时间
        /// </summary>
        public string fktime { get; set; }

        public int ContID { get; set; }
    }

    /// <summary>
    /// 泉州中心总行领取提交的信息
    /// </summary>
    public class AfterSaleSubmitA12Model
    {

        public int AfterSaleID { get; set; }

        public int EmplId { get; set; }
        /// <summary>
        /// 终审银行选的id
        /// </summary>
        public int Ajswid { get; set; }

        public int Shjbrid { get; set; }
        /// <summary>
        /// 总行接收人
        /// </summary>
        public string zllqr { get; set; }
        /// <summary>
        /// 卡领取时间
        /// </summary>
        public string khlqzltime { get; set; }
    }

    /// <summary>
    /// 泉州中心成安服务扣款
    /// </summary>
    public class AfterSaleSubmitB01Model
    {

        public int AfterSaleID { get; set; }

        public int EmplId { get; set; }

        public int Shjbrid { get; set; }

        public int Qzzyid { get; set; }
        /// <summary>
        /// 预约划款时间
        /// </summary>
        public string yyhktime { get; set; }
        /// <summary>
        /// 扣款日期
        /// </summary>
        public string kktime { get; set; }

        public string whje { get; set; }

        public string zccktime { get; set; }

        public string hkbank { get; set; }

        public string hkzh { get; set; }

        public string jyczf { get; set; }

        public string czje { get; set; }
        /// <summary>
        /// 取资料通知时间
        /// </summary>
        public string qzltime { get; set; }
        /// <summary>
        /// 完成时间
        /// </summary>
        public string FinishTime { get; set; }
        /// <summary>
        /// 0助理保存 1提交主办端， 2 主办端驳回
        /// </summary>
        public int kind { get; set; }
        /// <summary>
        /// 反审核备注
        /// </summary>
        public string Zzzx { get; set; }
        /// <summary>
        /// 审核类型
        /// </summary>
        public string Zzyy { get; set; }
        /// <summary>
        /// 提交人
        /// </summary>
        public string EmplName { get; set; }

        public int ContID { get; set; }
    }

    /// <summary>
    /// 泉州中心还款时间提交的信息
    /// </summary>
    public class AfterSaleSubmitB02Model
    {

        public int AfterSaleID { get; set; }

        public int EmplId { get; set; }

        public int Shjbrid { get; set; }
        /// <summary>
        /// 还款时间
        /// </summary>
        public string hktime { get; set; }
    }

    /// <summary>
    /// 泉州中心取结余通知书提交的信息
    /// </summary>
    public class AfterSaleSubmitB03Model
    {

        public int AfterSaleID { get; set; }

        public int EmplId { get; set; }

        public int Shjbrid { get; set; }

        public int Qzzyid { get; set; }
        /// <summary>
        /// 取结余通知书资料人
        /// </summary>
        public string qjyzlr { get; set; }
        /// <summary>
        /// 取结余通知书资料时间
        /// </summary>
        public string qjyzltime { get; set; }
    }

    /// <summary>
    /// 泉州中心成安提交的信息
    /// </summary>
    public class AfterSaleSubmitC01Model
    {

        public int AfterSaleID { get; set; }

        public int EmplId { get; set; }

        public int Shjbrid { get; set; }

        public int Qzzyid { get; set; }

        public int Ajzyid { get; set; }

        public string caresult { get; set; }

        public string canote { get; set; }

        public string catime { get; set; }
        /// <summary>
        /// 0助理保存 1提交主办端， 2 主办端驳回
        /// </summary>
        public int kind { get; set; }
        /// <summary>
        /// 反审核备注
        /// </summary>
        public string Zzzx { get; set; }
        /// <summary>
        /// 审核类型
        /// </summary>
        public string Zzyy { get; set; }
        /// <summary>
        /// 提交人
        /// </summary>
        public string EmplName { get; set; }

        public int ContID { get; set; }
    }

    /// <summary>
    /// 泉州中心中信抵押提交的信息
    /// </summary>
    public class AfterSaleSubmitC02Model
    {

        public int AfterSaleID { get; set; }

        public int EmplId { get; set; }

        public int Shjbrid { get; set; }

        public int Qzzyid { get; set; }

        public string zxdydjtime { get; set; }
    }

    /// <summary>
    /// 泉州中心建筑税提交的信息
    /// </summary>
    public class AfterSaleSubmitC03Model
    {

        public int AfterSaleID { get; set; }

        public int EmplId { get; set; }

        public int Shjbrid { get; set; }

        public int Qzzyid { get; set; }

        public string zhsw { get; set; }

        public string zhswtime { get; set; }
        /// <summary>
        /// 收税当事人 ltSz
        /// </summary>
        public int Swid { get; set; }
        /// <summary>
        /// 收税当事人名字 ltSz
        /// </summary>
        public string SwName { get; set; }

        public int mfszrs { get; set; }

        public string mfszrxm { get; set; }

        public string mflxdh { get; set; }

        public string gtgy { get; set; }

        public string afgy { get; set; }

        public string yzxm { get; set; }

        public string yzlxdh { get; set; }

        public string wydz { get; set; }

        public string gmfs { get; set; }

        public string ghsbj { get; set; }
        /// <summary>
        /// 贷款金额
        /// </summary>
        public string dkje { get; set; }

        public string ajyh { get; set; }
        /// <summary>
        /// 余额
        /// </summary>
        public string yj { get; set; }
        /// <summary>
        /// 首付
        /// </summary>
        public string sf { get; set; }

        public string mfqs { get; set; }

        public string mfyys { get; set; }

        public string mfyysbz { get; set; }

        public string mfgs { get; set; }

        public string mfgsbz { get; set; }

        public string mfzy { get; set; }

        public string mfjc { get; set; }

        public string swfkresult { get; set; }
        /// <summary>
        /// 收税反馈时间
        /// </summary>
        public string swfktime { get; set; }
        /// <summary>
        /// 收税反馈备注
        /// </summary>
        public string swfknote { get; set; }
        /// <summary>
        /// 过户时间
        /// </summary>
        public string TransferDate { get; set; }

        public string Owner1 { get; set; }

        public string Owner1ID { get; set; }

        public string Owner2 { get; set; }

        public string Owner2ID { get; set; }

        public string Owner3 { get; set; }

        public string Owner3ID { get; set; }

        public string Owner4 { get; set; }

        public string Owner4ID { get; set; }

        public string Owner5 { get; set; }

        public string Owner5ID { get; set; }

        public int Szrs { get; set; }

        /// <summary>
        /// Named Kind here, while the other step models use kind. Serializers that match names
        /// case-sensitively see a different key.
        /// </summary>
        public int Kind { get; set; }
        /// <summary>
        /// 反审核备注
        /// </summary>
        public string Zzzx { get; set; }
        /// <summary>
        /// 提交人
        /// </summary>
        public string EmplName { get; set; }
        /// <summary>
        /// 审核类型
        /// </summary>
        public string Zzyy { get; set; }

        public int ContID { get; set; }
    }

    /// <summary>
    /// 泉州中心当押资料提交的信息
    /// </summary>
    public class AfterSaleSubmitC04Model
    {

        public int AfterSaleID { get; set; }

        public int EmplId { get; set; }

        public int Ajzyid { get; set; }

        public int Qzzyid { get; set; }
        /// <summary>
        /// 签章时间
        /// </summary>
        public string qztime { get; set; }

        public int ContID { get; set; }
    }

    /// <summary>
    /// 泉州中心登记建押提交的信息
    /// </summary>
    public class AfterSaleSubmitC05Model
    {

        public int AfterSaleID { get; set; }

        public int EmplId { get; set; }

        public int Qzzyid { get; set; }
        /// <summary>
        /// 建筑抵押登记时间
        /// </summary>
        public string bldydjtime { get; set; }
    }

    /// <summary>
    /// 泉州中心签收验资料时间
    /// </summary>
    public class AfterSaleSubmitC06Model
    {

        public int AfterSaleID { get; set; }

        public int EmplId { get; set; }

        public int Qzzyid { get; set; }
        /// <summary>
        /// 签收抵押资料完成时间
        /// </summary>
        public string qdyzltime { get; set; }
    }

    /// <summary>
    /// 泉州中心抵押资料移交
    /// </summary>
    public class AfterSaleSubmitC07Model
    {

        public int AfterSaleID { get; set; }

        public int EmplId { get; set; }

        public int Qzzyid { get; set; }

        public int Ajzyid { get; set; }

        public int Shjbrid { get; set; }
        /// <summary>
        /// 抵押资料接收人
        /// </summary>
        public string dyzljsr { get; set; }
        /// <summary>
        /// 抵押资料接收完成时间
        /// </summary>
        public string dyzljjtime { get; set; }
    }

    /// <summary>
    /// 泉州中心业务交割通知
    /// </summary>
    public class AfterSaleSubmitD01Model
    {

        public int AfterSaleID { get; set; }

        public int EmplId { get; set; }

        public int Shjbrid { get; set; }
        /// <summary>
        /// 业务交割时间
        /// </summary>
        public string yyjgtime { get; set; }

        public int ContID { get; set; }
    }

    /// <summary>
    /// 泉州中心交割形式
    /// </summary>
    public class AfterSaleSubmitD02Model
    {

        public int AfterSaleID { get; set; }

        public int EmplId { get; set; }

        public int Shjbrid { get; set; }

        public int xKind { get; set; }
        /// <summary>
        /// 交割形式
        /// </summary>
        public string jgxz { get; set; }
        /// <summary>
        /// 门面核 0没 1是 2撤押
        /// </summary>
        public string mfhk { get; set; }
        /// <summary>
        /// 是否过户
        /// </summary>
        public string istransfer { get; set; }
        /// <summary>
        /// 预约赎证时间
        /// </summary>
        public string yyzctime { get; set; }
        /// <summary>
        /// 完成时间
        /// </summary>
        public string FinishTime { get; set; }
    }

    /// <summary>
    /// 泉州中心办理产证外网资料核对，水电气
    /// </summary>
    public class AfterSaleSubmitD03Model
    {

        public int AfterSaleID { get; set; }

        public int EmplId { get; set; }

        public int Shjbrid { get; set; }
        /// <summary>
        /// 办理类型
        /// </summary>
        public string bllx { get; set; }
        /// <summary>
        /// 水时间
        /// </summary>
        public string WaterTime { get; set; }
        /// <summary>
        /// 电
        /// </summary>
        public string ElectricTime { get; set; }
        /// <summary>
        /// 气
        /// </summary>
        public string GasTime { get; set; }
        /// <summary>
        /// 办理高
        /// </summary>
        public string bltime { get; set; }
        /// <summary>
        /// 暖
        /// </summary>
        public string nettime { get; set; }
        /// <summary>
        /// 物
        /// </summary>
        public string wytime { get; set; }

        public int ContID { get; set; }
    }
}
