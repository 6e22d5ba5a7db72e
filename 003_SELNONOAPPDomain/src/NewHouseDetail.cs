namespace SELNONO.APP.Domain
{
    /// <summary>
    /// 新房详情
    /// </summary>
    public class NewHouseDetail
    {
        /// <summary>
        /// Reads as 0 when unset.
        /// </summary>
        public int iskc { get; set; }
        /// <summary>
        /// 图片
        /// </summary>
        public object Picmore { get; set; }
        /// <summary>
        /// 楼盘名
        /// </summary>
        public object BuildName { get; set; }
        /// <summary>
        /// 住宅均价
        /// </summary>
        public object zzSalePrice { get; set; }
        /// <summary>
        /// 优惠
        /// </summary>
        public object yj { get; set; }
        /// <summary>
        /// 优惠类型
        /// </summary>
        public object yjType { get; set; }
        /// <summary>
        /// 优惠数量
        /// </summary>
        public object yjCount { get; set; }
        /// <summary>
        /// 优惠单位
        /// </summary>
        public string yjdw { get; set; }
        /// <summary>
        /// 开始时间
        /// </summary>
        public string beginDate { get; set; }
        /// <summary>
        /// 少此结束时间
        /// </summary>
        public string endDate { get; set; }
        /// <summary>
        /// 合成户数
        /// </summary>
        public object hcCount { get; set; }
        /// <summary>
        /// 开发商
        /// </summary>
        public object KfsName { get; set; }
        /// <summary>
        /// 装修开盘时间
        /// </summary>
        public object zxkp { get; set; }
        /// <summary>
        /// 装修交房时间
        /// </summary>
        public object zzjf { get; set; }
        /// <summary>
        /// 是否精装修
        /// </summary>
        public object isZX { get; set; }
        /// <summary>
        /// 建筑年代
        /// </summary>
        public object BuildAge { get; set; }
        /// <summary>
        /// 物理地址
        /// </summary>
        public object Adreess1 { get; set; }
        /// <summary>
        /// 虚拟地址
        /// </summary>
        public string Adreess2 { get; set; }
        /// <summary>
        /// 跟进人编号
        /// </summary>
        public object gjID { get; set; }
        /// <summary>
        /// 跟进人
        /// </summary>
        public string gjName { get; set; }
        /// <summary>
        /// 跟进人电话
        /// </summary>
        public object gjPhone { get; set; }
        /// <summary>
        /// 物业公司
        /// </summary>
        public object WyCotl { get; set; }
        /// <summary>
        /// 建成年代
        /// </summary>
        public object UseYear { get; set; }
        /// <summary>
        /// 总共户数
        /// </summary>
        public object AllFramily { get; set; }
        /// <summary>
        /// 地上停车位
        /// </summary>
        public object UpCar { get; set; }
        /// <summary>
        /// 地下停车位
        /// </summary>
        public object DownCar { get; set; }
        /// <summary>
        /// 建筑结构
        /// </summary>
        public object HouseStru { get; set; }
        /// <summary>
        /// 占地面积
        /// </summary>
        public object zdmj { get; set; }
        /// <summary>
        /// 绿化
        /// </summary>
        public object wyxt { get; set; }
        /// <summary>
        /// 容积率
        /// </summary>
        public object rjRate { get; set; }
        /// <summary>
        /// 绿化率
        /// </summary>
        public object lhRate { get; set; }
        /// <summary>
        /// 物业管费
        /// </summary>
        public object wgf { get; set; }
        /// <summary>
        /// 供水
        /// </summary>
        public object Water { get; set; }
        /// <summary>
        /// 供电
        /// </summary>
        public object Electric { get; set; }
        /// <summary>
        /// 供气
        /// </summary>
        public object Gas { get; set; }
        /// <summary>
        /// 总共面积
        /// </summary>
        public object AllMianji { get; set; }
        /// <summary>
        /// 房型
        /// </summary>
        public object zlHx { get; set; }
        /// <summary>
        /// 房数
        /// </summary>
        public object zlFang { get; set; }
        /// <summary>
        /// 厅数
        /// </summary>
        public object zlTing { get; set; }
        /// <summary>
        /// 是否推荐
        /// </summary>
        public object isHot { get; set; }
        /// <summary>
        /// Typed as object, like the unit fields around it.
        /// </summary>
        public object hxName { get; set; }
        /// <summary>
        /// 建筑面积
        /// </summary>
        public object jzmj { get; set; }
        /// <summary>
        /// 套内面积
        /// </summary>
        public object tnmj { get; set; }
        /// <summary>
        /// 总价
        /// </summary>
        public object Saletotal { get; set; }
        /// <summary>
        /// 单价
        /// </summary>
        public object SalePrice { get; set; }

        #region .不返回数据库,用于列表
        /// <summary>
        /// These sit in the region marked as not returned by the database, so they stay null unless
        /// set by the caller.
        /// </summary>
        public object Px { get; set; }
        public object Py { get; set; }

        public object buildID { get; set; }
        #endregion
        #region 字符串
        /// <summary>
        /// 开盘信息、
        /// </summary>
        public string PreInfo { get; set; }
        /// <summary>
        /// 楼盘卖点
        /// </summary>
        public string SaleDesc { get; set; }
        /// <summary>
        /// 楼盘动态
        /// </summary>
        public string RedPoint { get; set; }
        /// <summary>
        /// 新增客源数量
        /// </summary>
        public int CusCount { get; set; }

        /// <summary>
        /// 置业顾问数
        /// </summary>
        public int cuszcCount { get; set; }
        /// <summary>
        /// 售楼经理
        /// </summary>
        public string AdmitName { get; set; }
        /// <summary>
        /// 售楼经理电话
        /// </summary>
        public string AdmitTel { get; set; }
        /// <summary>
        /// 周边交通
        /// </summary>
        public string zbjt { get; set; }
        /// <summary>
        /// 周边学校
        /// </summary>
        public string zbxx { get; set; }
        /// <summary>
        /// 周边医院
        /// </summary>
        public string zbyy { get; set; }
        /// <summary>
        /// 周边银行
        /// </summary>
        public string zbyh { get; set; }
        /// <summary>
        /// 周边超市
        /// </summary>
        public string zbcs { get; set; }
        /// <summary>
        /// 项目进度
        /// </summary>
        public string xjjl { get; set; }
        /// <summary>
        /// 推荐理由
        /// </summary>
        public string yjremark { get; set; }
        #endregion
        /// <summary>
        /// Video fields stay null when no video is attached.
        /// </summary>
        public string videoid { get; set; }
        public string coverurl { get; set; }
        public string videostatu { get; set; }
    }
}
