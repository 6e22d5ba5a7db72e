namespace SELNONO.APP.Domain
{
    /// <summary>
    /// 客源信息表
    /// </summary>
    public class GsrInfo
    {
        /// <summary>
        /// 0查询，1新增
        /// </summary>
        public int isInsert { get; set; }
        /// <summary>
        /// 系统短信下发内容
        /// </summary>
        public string SendInfo { get; set; }
        /// <summary>
        /// Int, so it reads 0 when absent and cannot be null.
        /// </summary>
        public int HCID { get; set; }

        /// <summary>
        /// 客源类型
        /// </summary>
        public string dealtype { get; set; }

        /// <summary>
        /// 户型图
        /// </summary>
        public string picmore { get; set; }

        /// <summary>
        /// 客户小区
        /// </summary>
        public string buildname { get; set; }

        /// <summary>
        /// 栋座
        /// </summary>
        public string dzname { get; set; }

        /// <summary>
        /// 单元
        /// </summary>
        public string dyname { get; set; }

        /// <summary>
        /// 房号
        /// </summary>
        public string fhname { get; set; }

        /// <summary>
        /// 业主姓名
        /// </summary>
        public string ownername { get; set; }

        /// <summary>
        /// 业主电话
        /// </summary>
        public string ownertel1 { get; set; }

        /// <summary>
        /// 业主电话
        /// </summary>
        public string ownertel2 { get; set; }

        /// <summary>
        /// 业主电话
        /// </summary>
        public string ownertel3 { get; set; }

        /// <summary>
        /// 业主电话
        /// </summary>
        public string ownertel4 { get; set; }

        /// <summary>
        /// 业主电话
        /// </summary>
        public string ownertel5 { get; set; }



        /// <summary>
        /// 物业地址
        /// </summary>
        public string Adreess1 { get; set; }

        /// <summary>
        /// 委托时间
        /// </summary>
        public string DepuDate { get; set; }

        /// <summary>
        /// 朝向
        /// </summary>
        public string fx { get; set; }

        /// <summary>
        /// 建筑面积
        /// </summary>
        public string builtarea { get; set; }

        /// <summary>
        /// 套内面积
        /// </summary>
        public string innerarea { get; set; }



        /// <summary>
        /// 装修情况
        /// </summary>
        public string housezx { get; set; }

        /// <summary>
        /// 楼层
        /// </summary>
        public string lc { get; set; }


        /// <summary>
        /// Area and price values are strings, so they need parsing before comparison.
        /// </summary>
        public string housetz { get; set; }

        /// <summary>
        /// 出租类型
        /// </summary>
        public string housecx { get; set; }

        /// <summary>
        /// 月租金
        /// </summary>
        public string zutotal { get; set; }

        /// <summary>
        /// 中介佣金
        /// </summary>
        public string Rentyj { get; set; }

        /// <summary>
        /// 租金付款
        /// </summary>
        public string RentPayType { get; set; }

        /// <summary>
        /// 佣金付款
        /// </summary>
        public string PayType { get; set; }

        /// <summary>
        /// 租金账期
        /// </summary>
        public string Rentzdzq { get; set; }

        /// <summary>
        /// 物业类型
        /// </summary>
        public string housejd { get; set; }



        /// <summary>
        /// 出售总价
        /// </summary>
        public string Saletotal { get; set; }

        /// <summary>
        /// 底价
        /// </summary>
        public string diprice { get; set; }


        /// <summary>
        /// LeastPrice and HighestPrice are strings, so nothing here checks that the lower bound
        /// does not exceed the upper one.
        /// </summary>
        public string LeastPrice { get; set; }

        public string HighestPrice { get; set; }

        /// <summary>
        /// Int, so an unspecified count reads 0.
        /// </summary>
        public int fang { get; set; }

        public string MinAcreage { get; set; }

        public string MaxAcreage { get; set; }

        public string CustomerSex { get; set; }
        public string Birth { get; set; }
        public string Vocation { get; set; }
        public string CustomerCharacter { get; set; }
        public string HouseType { get; set; }
        public string AreaName { get; set; }
        public string DistrictName { get; set; }
        public string Housezx { get; set; }
        /// <summary>
        /// Floor bounds are ints that default to 0, so an unset bound cannot be told apart from
        /// floor 0, and nothing checks that LeastFloor is no more than HighestFloor.
        /// </summary>
        public int LeastFloor { get; set; }
        public int HighestFloor { get; set; }
        public string CustomerTel1 { get; set; }
        public string CustomerTel2 { get; set; }
        public string CustomerName { get; set; }
        public string telhide { get; set; }

    }
}
