using CommonService;
using EvteNex.InnerData;
using DataProvider;
using System;
using System.Collections.Generic;

namespace EvteNex.Data
{
    #region 对内入参
    /// <summary>
    /// Incoming order. Money fields are ints; the JDGoods comments describe money in fen, with 0.01
    /// yuan stored as 1. PosProc requires goodsList, payList and salerInfoList to be non-empty, and
    /// cashierNo, storeId and personID to be non-empty.
    /// </summary>
    public class JD_PosOrderInfo
    {
        /// <summary>
        /// 机构/门店号
        /// </summary>
        public string storeId;
        /// <summary>
        /// 外部渠道门店号如山姆：内部门店下单时，外部渠道门店号即内部门店；会员店下单时，外部渠道门店号为会员店标识对应的门店id
        /// </summary>
        public string storeId_virtual;
        /// <summary>
        /// 订单来源
        /// </summary>
        public int ddly;
        /// <summary>
        /// 订单类型。0、堂食外卖 1、堂食预订2。夜宵订单3、堂食订单 4、外卖 5.预订 6、外卖自提
        /// </summary>
        public string ddlx;
        /// <summary>
        /// 订单功能: 0. 开单 1. 尾款 2 订金3 改期 4退货5换货6换货开
        /// </summary>
        public int orderFunction;
        /// <summary>
        /// 机打小票号
        /// </summary>
        public int orderNo;
        /// <summary>
        /// 关联原单号(补单机打小票号）
        /// </summary>
        public string oldOrderNo;
        /// <summary>
        /// 销售版本标识(POS系统不需要考虑，由零售系统关联原单时设置过来并原样传CRM)
        /// </summary>
        public string version;
        /// <summary>
        /// 收款机编号
        /// </summary>
        public string cashierNo;
        /// <summary>
        /// 小票流水号（小订时顺着原流水号加新单）
        /// </summary>
        public int flowNo;
        /// <summary>
        /// 原收款机号
        /// </summary>
        public string cashierNoOld;
        /// <summary>
        /// 原小票流水号
        /// </summary>
        public int flowNoOld;
        /// <summary>
        /// 销售时间
        /// </summary>
        public DateTime saleTime;
        /// <summary>
        /// 记账日期
        /// </summary>
        public DateTime jzrq;
        /// <summary>
        /// 实售总金额
        /// </summary>
        public int totalMoney;
        /// <summary>
        /// 总数量
        /// </summary>
        public string totalCount;
        /// <summary>
        /// 销售人员员工编号
        /// </summary>
        public string personID;
        /// <summary>
        /// 销售人员名称
        /// </summary>
        public string personName;
        /// <summary>
        /// 会员 ID
        /// </summary>
        public int vipid;
        /// <summary>
        /// 会员类型
        /// </summary>
        public int condType;
        /// <summary>
        /// 会员号
        /// </summary>
        public string vipNo;
        /// <summary>
        /// 积分类别|统计类别
        /// </summary>
        public string vipType;
        /// <summary>
        /// 积分统计类别名称
        /// </summary>
        public string vipTypeName;
        /// <summary>
        /// 销售人员部门
        /// </summary>
        public string deptId;
        /// <summary>
        /// 销售人员部门代码
        /// </summary>
        public string deptCode;
        /// <summary>
        /// 是否关联会员验证：1是0否
        /// </summary>
        public int checkCrm;
        /// <summary>
        /// 是否关联会员交易验证：1是0否
        /// </summary>
        public int checkFlow;
        /// <summary>
        /// 是否关联会导购(销售人)验证：1是0否
        /// </summary>
        public int checkDeptid;
        /// <summary>
        /// 预约日期（用于综合超市、大型餐饮通知后台处理自提订单的出货）、预计配送时间、折订日期
        /// </summary>
        public string ysrq;
        /// <summary>
        /// 推荐人工号编码 J1723-00001）（用于快购仓发券推荐人工号编码）
        /// </summary>
        public string recommendNameCode;
        /// <summary>
        /// 优选座位 设计意图，是顾客重新排队取号，确定一个座位，这样顾客到了之后，处理对应的订单
        /// </summary>
        public int pszx;
        /// <summary>
        /// 商品信息
        /// </summary>
        public List<JD_PosGoodsItemInfo> goodsList;
        /// <summary>
        /// 收款方式
        /// </summary>
        public List<JD_PosOrderPayItemInfo> payList;
        /// <summary>
        /// 配送信息
        /// </summary>
        public DistributionInfo deliveryInfo;
        /// <summary>
        /// 营业员列表
        /// </summary>
        public List<JD_PosOrderSalerItemInfo> salerInfoList;
    }
    /// <summary>
    /// 营业员列表
    /// </summary>
    public class JD_PosOrderSalerItemInfo
    {
        /// <summary>
        /// 商品所在小票单据号结构，从1开始，更改单据，执行一次加1
        /// </summary>
        public int tickInx;
        /// <summary>
        /// 营业员ID
        /// </summary>
        public int personId;
        /// <summary>
        /// 营业员编码
        /// </summary>
        public string personCode;
        /// <summary>
        /// 营业员部门ID
        /// </summary>
        public string personDeptId;
    }
    /// <summary>
    /// 商品明细
    /// </summary>
    public class JD_PosGoodsItemInfo
    {
        /// <summary>
        /// 品号
        /// </summary>
        public int id;
        /// <summary>
        /// 商品所在小票单据号商品序号，从0开始的自然序
        /// </summary>
        public int inx;
        /// <summary>
        /// CRM系统商品号，从9000001开始
        /// </summary>
        public int crmInx;
        /// <summary>
        /// 商品所在小票单据号结构，从1开始，更改单据，执行一次加1
        /// </summary>
        public int tickInx;
        /// <summary>
        /// 原单据商品序号，从0开始的自然序(作废保留)
        /// </summary>
        public int inx_old;
        /// <summary>
        /// 原单据小票单据号商品序号，从1开始更改单据，执行一次加1(作废保留)
        /// </summary>
        public int tickInx_old;
        /// <summary>
        /// 商品名称
        /// </summary>
        public string name;
        /// <summary>
        /// 商品条码
        /// </summary>
        public string barcode;
        /// <summary>
        /// 商品编码
        /// </summary>
        public string goodsBodyCode;
        /// <summary>
        /// 数量
        /// </summary>
        public double count;
        /// <summary>
        ///  价格
        /// </summary>
        public int price;
        /// <summary>
        /// 售价
        /// </summary>
        public int salePrice;
        /// <summary>
        /// 固定价1
        /// </summary>
        public int oneFixedPrice;
        /// <summary>
        /// 固定价2
        /// </summary>
        public int twoFixedPrice;
        /// <summary>
        /// 金额
        /// </summary>
        public int amount;
        /// <summary>
        /// 折扣金额，保留整数
        /// </summary>
        public int discount;
        /// <summary>
        /// 外卖的,打包费
        /// </summary>
        public double cent;
        /// <summary>
        /// 优惠金额 (由discount按比例换算获得，不必从接口传参）
        /// </summary>
        public int preferentialAmount;
        /// <summary>
        /// 称重方式:Z重量1数量
        /// </summary>
        public string bulkType;
        /// <summary>
        /// 商品编号
        /// </summary>
        public string code;
        /// <summary>
        /// 部门ID
        /// </summary>
        public int deptId;
        /// <summary>
        /// 部门代码
        /// </summary>
        public string deptCode;
        /// <summary>
        /// 商品来源标识(1员工内购01线上员工内购)
        /// </summary>
        public int spjx;
        /// <summary>
        /// 商品的唯一标识作为该商品的唯一识别，业务上需要判断是否将该唯一标识传到下游并原样传回，若业务无需传到下游，则可不传
        /// </summary>
        public string guid;
        /// <summary>
        /// 折扣信息
        /// </summary>
        public List<JD_PosGoodsDisc> discList;
        /// <summary>
        /// 赠品列表
        /// </summary>
        public List<JD_PosGoodsPamentData> goodsPamentDataList;
    }
    /// <summary>
    /// 商品折扣信息列表
    /// </summary>
    public class JD_PosGoodsDisc
    {
        /// <summary>
        /// 折扣名称
        /// </summary>
        public string discDesc;
        /// <summary>
        /// 折扣类别
        /// </summary>
        public int discType;
        /// <summary>
        /// 折扣方法编号
        /// </summary>
        public int discNo;
        /// <summary>
        /// 折扣金额
        /// </summary>
        public int discMoney;
        /// <summary>
        /// 折扣比例
        /// </summary>
        public float discountRate;
        /// <summary>
        /// CRM促销账本ID，有重复，卡券和礼金
        /// </summary>
        public int cxdbh;
        /// <summary>
        /// CRM促销活动ID，卡券和礼金必填
        /// </summary>
        public int cxhdbh;
        /// <summary>
        /// 当前结账方式用卡券或礼金抵扣总金额的比例，此值为分摊比例(用于小票显示抵扣结账方式所占的实际金额)
        /// </summary>
        public double ftbl;
        /// <summary>
        /// 分摊价法方式（当扣减方式为分摊价且同时在比例分摊价、除法分摊价、整除分摊价中选择一种方式）1：比例分摊价、2：除法分摊价、3：整除分摊价
        /// </summary>
        public int ssftfs;
        /// <summary>
        /// 抵用券买减金额
        /// </summary>
        public double jkd;
        /// <summary>
        /// 部门集团促销计划兑换价，根据该商品该行折扣部门集团促销账本总抵扣金额与明细抵扣金额比例分摊，与此盒子价无关，不允许抹零
        /// </summary>
        public double cxjj_hs;
        /// <summary>
        /// 一张记录全折部分商品的折扣数量
        /// </summary>
        public double discountCount;
    }
    /// <summary>
    /// 赠品列表
    /// </summary>
    public class JD_PosGoodsPamentData
    {
        /// <summary>
        /// 商品编号(取值时也取此值放到小票后与对应主机商品进行关联)
        /// </summary>
        public int id;
        /// <summary>
        /// 赠品数量上送赠品数量，1001订金数量一致
        /// </summary>
        public int skje;
        /// <summary>
        /// 商品guid (前端传赠品对应的商品的guid，不允许为null，服务端取值时也会取值到赠品返回赠品对应的商品guid，用于小票组装时各参数平衡校验)
        /// </summary>
        public string goodsGuid;
        /// <summary>
        /// 赠品行号 与赠品对应的商品行号一致
        /// </summary>
        public int inx;
        /// <summary>
        /// 非商品赠品小票号无意义传0 与赠品对应的商品小票号一致
        /// </summary>
        public int tckInx;
        /// <summary>
        /// 商品品号 与赠品对应的商品品号一致
        /// </summary>
        public int goodsId;
        /// <summary>
        /// 主机部门ID 与赠品对应的商品部门一致
        /// </summary>
        public int deptId;
        /// <summary>
        /// 促销方式. 支持赠促销方式：驱动小票按专柜汇总，比如有1万的订金，42号活动，赠产品，并且专柜之间不汇总，，驱动小票就会按专柜参与该促销方式的去计算小票
        /// </summary>
        public int cjftje;
    }

    /// <summary>
    /// 交易付款信息列表
    /// </summary>
    public class JD_PosOrderPayItemInfo
    {
        /// <summary>
        /// 付款Id CRM时包括所有的支付方式，包括礼金、券等等
        /// </summary>
        public string id;
        /// <summary>
        /// 付款名称： 现金 银行卡 微信 支付宝 等
        /// </summary>
        public string name;
        /// <summary>
        /// 付款子类型,CASH现金、CASHLIMIT现金额度、COUPON卡券、BALANCER红包余额、ACCOUNTS挂账、WECHATPAY微信、ALIPAY支付宝、UNIONPAY云闪付、FORMALACCOUNTS赊销账号，SETTLMENTACCOUNTS集结账户,OWMONEY赊销、SETTLMENTMONEY集结款，ATTACHMENT社卡匹配,YUNST云商通，TGCANCELBALANCER兑换钱抵扣，
        /// </summary>
        public string type;
        /// <summary>
        /// 金额(按配置最高可冲账金额收：外卖类型订单在请求时实收小于应收时以此处金额+优惠金额传过来；预订及到店类型订单以实收进行vip和建单 )
        /// </summary>
        public int money;
        /// <summary>
        /// 优惠金额
        /// </summary>
        public int extraMoney;
        /// <summary>
        /// Float型保留2位小数（分摊运费）
        /// </summary>
        public int SYFTJE;
    }
    #endregion

    #region 内部开单Model
    /// <summary>
    /// Internal opening-order model. Its delivery info and goods list start out as empty objects,
    /// not null.
    /// </summary>
    public class OpeningOrderSaveTicket
    {
        /// <summary>
        /// 导购部门
        /// </summary>
        public int personDeptId
        {
            get;
            set;
        }

        /// <summary>
        /// 导购ID
        /// </summary>
        public int personId
        {
            get;
            set;
        }

        /// <summary>
        /// 导购名称
        /// </summary>
        public string personName
        {
            get;
            set;
        }

        /// <summary>
        /// 职位
        /// </summary>
        public int mcId
        {
            get;
            set;
        }

        /// <summary>
        /// 优选座位 设计意图，是顾客重新排队取号，确定一个座位，这样顾客到了之后，处理对应的订单
        /// </summary>
        public int pszx
        {
            get;
            set;
        }

        /// <summary>
        /// 推荐人工作编号
        /// </summary>
        public string recommendNameCode
        {
            get;
            set;
        }

        /// <summary>
        /// 商城订单ID，主要为了预约单查询的时候用来关联商城单的，如果为空则查询不到，多个使用“,”隔开
        /// </summary>
        public string guid
        {
            get;
            set;
        }

        /// <summary>
        /// 收获信息
        /// </summary>
        public DistributionInfo goodsDistributionInfo = new DistributionInfo();

        /// <summary>
        /// 商品列表
        /// </summary>
        public List<JDGoods> GoodList = new List<JDGoods>();
    }
    #endregion

    #region 配送信息
    /// <summary>
    /// 收获信息
    /// </summary>
    public class DistributionInfo
    {
        /// <summary>
        /// 1、现付；2、预订现提；3、订金就送；4、送货开单；5、内部领用；6、试用；7、展示；8、服务配置调拨单；9、大客户单；10、划账
        /// </summary>
        public int paymentStyle;
        /// <summary>
        /// 买家预约配送时间
        /// </summary>
        public DateTime deliveryDate
        {
            get;
            set;
        }

        /// <summary>
        /// 买家姓名
        /// </summary>
        public string recvUserName
        {
            get;
            set;
        }

        /// <summary>
        /// 买家手机号码
        /// </summary>
        public string recvMobilephone
        {
            get;
            set;
        }

        /// <summary>
        /// 买家办公或家庭座机
        /// </summary>
        public string recvTelephone
        {
            get;
            set;
        }

        /// <summary>
        /// 发货地址
        /// </summary>
        public string recvAddress
        {
            get;
            set;
        }

        /// <summary>
        /// 备注信息
        /// </summary>
        public string remark
        {
            get;
            set;
        }

        /// <summary>
        /// 配送地区
        /// </summary>
        public int deliveryArea
        {
            get;
            set;
        }

        /// <summary>
        /// 配送时间
        /// </summary>
        public int deliveryTime
        {
            get;
            set;
        }

        /// <summary>
        /// 配送方式
        /// </summary>
        public int deliveryMode
        {
            get;
            set;
        }

        /// <summary>
        /// 配送压力点
        /// </summary>
        public int pressureMode
        {
            get;
            set;
        }

        /// <summary>
        /// 配送部门
        /// </summary>
        public int shippingDepartment
        {
            get;
            set;
        }

        /// <summary>
        /// 配送送货方式
        /// </summary>
        public int deliveryModeThsx
        {
            get;
            set;
        }

        /// <summary>
        /// 送货费
        /// </summary>
        public int deliveryExpense
        {
            get;
            set;
        }

        /// <summary>
        /// 虚拟配送费
        /// </summary>
        public int virtualCost
        {
            get;
            set;
        }

        /// <summary>
        /// 安装所属地区
        /// </summary>
        public int installArea
        {
            get;
            set;
        }

        /// <summary>
        /// 配送路线
        /// </summary>
        public int deliveryRoute
        {
            get;
            set;
        }

        /// <summary>
        /// 体验装商品编码
        /// </summary>
        public string bodyCode
        {
            get;
            set;
        }

        /// <summary>
        ///  安装费是否放入合计金额 0 放入 1 不放入
        /// </summary>
        public int installFlag
        {
            get;
            set;
        }

        /// <summary>
        /// 安装是否免收 0 免收 1 不免收
        /// </summary>
        public int installFreeFlag
        {
            get;
            set;
        }

        /// <summary>
        ///  1001订金单使用permidcard 字段记录金额
        /// </summary>
        public int depositAmt
        {
            get;
            set;
        }

        /// <summary>
        /// 买家所在地区编号
        /// </summary>
        public string districtCode
        {
            get;
            set;
        }

        /// <summary>
        /// 买家所在地区名称
        /// </summary>
        public string districtName
        {
            get;
            set;
        }
    }

    /// <summary>
    /// 收获信息
    /// </summary>
    public class DeliveryInfo
    {
        /// <summary>
        /// 收款方式序号
        /// </summary>
        public int jlbh;
        /// <summary>
        /// 买家姓名
        /// </summary>
        public string name;
        /// <summary>
        /// 发货地址
        /// </summary>
        public string address;
        /// <summary>
        /// 配送地区
        /// </summary>
        public int area;
        /// <summary>
        /// 电话
        /// </summary>
        public string phone;
        /// <summary>
        /// 买家所在地区编号
        /// </summary>
        public string areaCode;
        /// <summary>
        /// 买家所在地区名称
        /// </summary>
        public string areaName;
        /// <summary>
        /// 外卖送货备注(备注详细地址或其他说明)
        /// </summary>
        public string deliveryRemark;
        /// <summary>
        /// 付款方式 1、现付；2、预订现提；3、订金就送；4、送货开单；5、内部领用；6、试用；7、展示；8、服务配置调拨单；9、大客户单；10、划账
        /// </summary>
        public int paymentStyle;
    }
    #endregion

    /// <summary>
    /// 商品信息
    /// </summary>
    public class JDGoods
    {
        /// <summary>
        /// Spjx wraps a backing field initialised to a new SpjxInfo, so it is non-null until it is
        /// explicitly set to null.
        /// </summary>
        public SpjxInfo Spjx
        {
            get { return spjx; }
            set { spjx = value; }
        }

        /// <summary>
        /// 单品满赠折扣
        /// </summary>
        private int singleFrontDiscount;
        /// <summary>
        /// 单品满赠折扣
        /// </summary>
        public int SingleFrontDiscount
        {
            get { return singleFrontDiscount; }
            set { singleFrontDiscount = value; }
        }

        /// <summary>
        /// 转换后的实际售价(单位分)，根据售价和立减后价格计算而成 价格 1 1
        /// </summary>
        private int salePrice;
        /// <summary>
        /// 转换后的实际售价(单位分)，根据售价和立减后价格计算而成 价格 1 1
        /// </summary>
        public int SalePrice
        {
            get { return salePrice; }
            set { salePrice = value; }
        }

        /// <summary>
        /// 固定价1(此价格为用户输入的价格乘以100，例如用户输入0.01元，则此处需要传1) 价格 1 1
        /// </summary>
        private int oneFixedPrice;
        /// <summary>
        /// 固定价1(此价格为用户输入的价格乘以100，例如用户输入0.01元，则此处需要传1) 价格 1 1
        /// </summary>
        public int OneFixedPrice
        {
            get { return oneFixedPrice; }
            set { oneFixedPrice = value; }
        }

        /// <summary>
        /// 固定价2(此价格为用户输入的价格乘以100，例如用户输入0.01元，则此处需要传1) 价格 1 1
        /// </summary>
        private int twoFixedPrice;
        /// <summary>
        /// 固定价2(此价格为用户输入的价格乘以100，例如用户输入0.01元，则此处需要传1) 价格 1 1
        /// </summary>
        public int TwoFixedPrice
        {
            get { return twoFixedPrice; }
            set { twoFixedPrice = value; }
        }

        /// <summary>
        ///  商品编码 商品编码 1 1
        /// </summary>
        private string goodBodyCode;
        /// <summary>
        /// 商品编码 商品编码 1 1
        /// </summary>
        public string GoodBodyCode
        {
            get { return goodBodyCode; }
            set { goodBodyCode = value; }
        }

        /// <summary>
        /// 已经退货的数量 数量 1 1
        /// </summary>
        private double hasedrefundcount;
        /// <summary>
        /// 已经退货的数量 数量 1 1
        /// </summary>
        public double HasedRefundCount
        {
            get { return hasedrefundcount; }
            set { hasedrefundcount = value; }
        }

        private SpjxInfo spjx = new SpjxInfo();

        /// <summary>
        /// 品号 品号 1 1
        /// </summary>
        private int id;
        /// <summary>
        /// 品号 品号 1 1
        /// </summary>
        public int Id
        {
            get { return id; }
            set { id = value; }
        }
        /// <summary>
        /// 持有人:名称 商品名称 1 1
        /// </summary>
        private string name;
        /// <summary>
        /// 持有人:名称 商品名称 1 1
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        /// <summary>
        /// 编码 商品编码 1 1
        /// </summary>
        private string code;
        /// <summary>
        /// 编码 商品编码 1 1
        /// </summary>
        public string Code
        {
            get { return code; }
            set { code = value; }
        }
        /// <summary>
        ///  商品条码 商品名称 1 1
        /// </summary>
        private string barcode;
        /// <summary>
        /// 商品条码 商品名称 1 1
        /// </summary>
        public string BarCode
        {
            get { return barcode; }
            set { barcode = value; }
        }
        /// <summary>
        /// 商品条码 规格 1 1
        /// </summary>
        private string spgg;
        /// <summary>
        /// 商品条码 规格 1 1
        /// </summary>
        public string Spgg
        {
            get { return spgg; }
            set { spgg = value; }
        }
        /// <summary>
        /// 商品条码 主机系统：商品序号 1 1
        /// </summary>
        private int crmInx;
        /// <summary>
        /// 商品条码 主机系统：商品序号 1 1
        /// </summary>
        public int CrmInx
        {
            get { return crmInx; }
            set { crmInx = value; }
        }
        /// <summary>
        ///  商品类别 商品类别 1 1
        /// </summary>
        private string classtype;
        /// <summary>
        /// 商品类别 商品类别 1 1
        /// </summary>
        public string ClassType
        {
            get { return classtype; }
            set { classtype = value; }
        }
        /// <summary>
        ///  商品类别 商品类别名称 1 1
        /// </summary>
        private string classtypename;
        /// <summary>
        /// 商品类别 商品类别名称 1 1
        /// </summary>
        public string classTypeName
        {
            get { return classtypename; }
            set { classtypename = value; }
        }
        /// <summary>
        /// 商品类别 单位 1 1
        /// </summary>
        private string unit;
        /// <summary>
        /// 商品类别 单位 1 1
        /// </summary>
        public string Unit
        {
            get { return unit; }
            set { unit = value; }
        }
        /// <summary>
        /// 商品类别 商品图片 1 1
        /// </summary>
        private int logo;
        /// <summary>
        /// 商品类别 商品图片 1 1
        /// </summary>
        public int Logo
        {
            get { return logo; }
            set { logo = value; }
        }
        /// <summary>
        /// 商品类别 商品图片名称 1 1
        /// </summary>
        private string logoname;
        /// <summary>
        /// 商品类别 商品图片名称 1 1
        /// </summary>
        public string logoName
        {
            get { return logoname; }
            set { logoname = value; }
        }
        /// <summary>
        ///  商品类别 是否包装 1 1
        /// </summary>
        private bool packaged;
        /// <summary>
        /// 商品类别 是否包装 1 1
        /// </summary>
        public bool Packaged
        {
            get { return packaged; }
            set { packaged = value; }
        }
        /// <summary>
        ///  商品类别 商品品牌 1 1
        /// </summary>
        private int goodsType;
        /// <summary>
        /// 商品类别 商品品牌 1 1
        /// </summary>
        public int GoodsType
        {
            get { return goodsType; }
            set { goodsType = value; }
        }

        /// <summary>
        /// 价格 价格 1 1
        /// </summary>
        private int price;
        /// <summary>
        /// 价格 价格 1 1
        /// </summary>
        public int Price
        {
            get { return price; }
            set { price = value; }
        }

        /// <summary>
        /// 会员价 会员价  1
        /// </summary>
        private int vipprice;
        /// <summary>
        /// 会员价 会员价  1
        /// </summary>
        public int VipPrice
        {
            get { return vipprice; }
            set { vipprice = value; }
        }

        /// <summary>
        /// 折扣（单位分） 折扣  1 1
        /// </summary>
        private int discount;
        /// <summary>
        /// 折扣（单位分） 折扣  1 1
        /// </summary>
        public int Discount
        {
            get { return discount; }
            set { discount = value; }
        }

        /// <summary>
        /// 满赠折扣(单位分) 满赠  1
        /// </summary>
        private int frontDiscount;
        /// <summary>
        /// 满赠折扣(单位分) 满赠  1
        /// </summary>
        public int FrontDiscount
        {
            get { return frontDiscount; }
            set { frontDiscount = value; }
        }

        /// <summary>
        /// 买减折扣是不是需要 买减 1
        /// </summary>
        private int backDiscount;
        /// <summary>
        /// 买减折扣是不是需要 买减 1
        /// </summary>
        public int BackDiscount
        {
            get { return backDiscount; }
            set { backDiscount = value; }
        }

        /// <summary>
        /// 会员折扣(单位分) 会员  1
        /// </summary>
        private int memberDiscount;
        /// <summary>
        /// 会员折扣(单位分) 会员  1
        /// </summary>
        public int MemberDiscount
        {
            get { return memberDiscount; }
            set { memberDiscount = value; }
        }

        /// <summary>
        /// 限购 限购 1
        /// </summary>
        private bool bLimitSell;
        /// <summary>
        /// 限购 限购 1
        /// </summary>
        public bool BLimitSell
        {
            get { return bLimitSell; }
            set { bLimitSell = value; }
        }

        /// <summary>
        /// 作废与 全折扣数量 全折扣数量 1
        /// </summary>
        private double discountCount;
        /// <summary>
        /// 作废与 全折扣数量 全折扣数量 1
        /// </summary>
        public double DiscountCount
        {
            get { return discountCount; }
            set { discountCount = value; }
        }

        /// <summary>
        /// 减额折扣(单位分) 减额折扣 1
        /// </summary>
        private int decreaseDiscount;
        /// <summary>
        /// 减额折扣(单位分) 减额折扣 1
        /// </summary>
        public int DecreaseDiscount
        {
            get { return decreaseDiscount; }
            set { decreaseDiscount = value; }
        }

        /// <summary>
        /// 会员优惠率 会员优惠率 0 0
        /// </summary>
        private double memberdiscrate;
        /// <summary>
        /// 会员优惠率 会员优惠率 0 0
        /// </summary>
        public double MemberDiscRate
        {
            get { return memberdiscrate; }
            set { memberdiscrate = value; }
        }

        /// <summary>
        /// 变价折扣(单位分) 变价折扣 0 0
        /// </summary>
        private int changeDiscount;
        /// <summary>
        /// 变价折扣(单位分) 变价折扣 0 0
        /// </summary>
        public int ChangeDiscount
        {
            get { return changeDiscount; }
            set { changeDiscount = value; }
        }

        /// <summary>
        /// 赠品序号,硬编码为0 赠品序号 0 0
        /// </summary>
        private int iRefNo_ZK;
        /// <summary>
        /// 赠品序号,硬编码为0 赠品序号 0 0
        /// </summary>
        public int IRefNo_ZK
        {
            get { return iRefNo_ZK; }
            set { iRefNo_ZK = value; }
        }

        /// <summary>
        /// 赠品序号,硬编码为 0 赠品序号 0 0
        /// </summary>
        private int iRefNo_MJ;
        /// <summary>
        /// 赠品序号,硬编码为 0 赠品序号 0 0
        /// </summary>
        public int IRefNo_MJ
        {
            get { return iRefNo_MJ; }
            set { iRefNo_MJ = value; }
        }

        /// <summary>
        /// 单品增减额折扣(单位分) 单品增减额折扣 0 0
        /// </summary>
        private int singleDiscount;
        /// <summary>
        /// 单品增减额折扣(单位分) 单品增减额折扣 0 0
        /// </summary>
        public int SingleDiscount
        {
            get { return singleDiscount; }
            set { singleDiscount = value; }
        }

        /// <summary>
        /// 数量 数量 0 0
        /// </summary>
        private double totalCount;
        /// <summary>
        /// 数量 数量 0 0
        /// </summary>
        public double TotalCount
        {
            get { return totalCount; }
            set { totalCount = value; }
        }

        /// <summary>
        /// 实际售出数量 实际售出数量 0 0
        /// </summary>
        private double saleCount;
        /// <summary>
        /// 实际售出数量 实际售出数量 0 0
        /// </summary>
        public double SaleCount
        {
            get { return saleCount; }
            set { saleCount = value; }
        }

        /// <summary>
        /// 最大可售出数量  舒 1 1
        /// </summary>
        private double maxsalecount;
        /// <summary>
        /// 最大可售出数量  舒 1 1
        /// </summary>
        public double MaxSaleCount
        {
            get { return maxsalecount; }
            set { maxsalecount = value; }
        }

        /// <summary>
        /// 金额(售价应扣除 內仮格*数量) 金额 1 1
        /// </summary>
        private int saleMoney;
        /// <summary>
        /// 金额(售价应扣除 內仮格*数量) 金额 1 1
        /// </summary>
        public int SaleMoney
        {
            get { return saleMoney; }
            set { saleMoney = value; }
        }

        /// <summary>
        /// 会员优惠金额 会员优惠金额 0 0
        /// </summary>
        private int preferentialMoney;
        /// <summary>
        /// 会员优惠金额 会员优惠金额 0 0
        /// </summary>
        public int PreferentialMoney
        {
            get { return preferentialMoney; }
            set { preferentialMoney = value; }
        }

        /// <summary>
        /// 禁止负销售 禁止负销售 0 0
        /// </summary>
        private int ctrlNegSell;
        /// <summary>
        /// 禁止负销售 禁止负销售 0 0
        /// </summary>
        public int CtrlNegSell
        {
            get { return ctrlNegSell; }
            set { ctrlNegSell = value; }
        }

        /// <summary>
        /// 状态 状态 0 0
        /// </summary>
        private int status;
        /// <summary>
        /// 状态 状态 0 0
        /// </summary>
        public int Status
        {
            get { return status; }
            set { status = value; }
        }

        /// <summary>
        /// 部门ID 部门ID 0 0
        /// </summary>
        private int deptid;
        /// <summary>
        /// 部门ID 部门ID 0 0
        /// </summary>
        public int DeptId
        {
            get { return deptid; }
            set { deptid = value; }
        }

        /// <summary>
        /// 部门编码 部门编码 0 0
        /// </summary>
        private string deptcode;
        /// <summary>
        /// 部门编码 部门编码 0 0
        /// </summary>
        public string DeptCode
        {
            get { return deptcode; }
            set { deptcode = value; }
        }

        /// <summary>
        /// 折扣单号 折扣单号 0 0
        /// </summary>
        private int discountBillId;
        /// <summary>
        /// 折扣单号 折扣单号 0 0
        /// </summary>
        public int DiscountBillId
        {
            get { return discountBillId; }
            set { discountBillId = value; }
        }

        /// <summary>
        ///  折扣序列号(CRM商品在单据中对应的序列号) 折扣单序号 0 0
        /// </summary>
        private int discountBillInx;
        /// <summary>
        /// 折扣序列号(CRM商品在单据中对应的序列号) 折扣单序号 0 0
        /// </summary>
        public int DiscountBillInx
        {
            get { return discountBillInx; }
            set { discountBillInx = value; }
        }

        /// <summary>
        /// 退货时使用 小票号（原如：AA00010006-00062选2用“-”分割） 0 0
        /// </summary>
        private int subTicktInx_old;
        /// <summary>
        /// 退货时使用 小票号（原如：AA00010006-00062选2用“-”分割） 0 0
        /// </summary>
        public int SubTicktInx_old
        {
            get { return subTicktInx_old; }
            set { subTicktInx_old = value; }
        }

        /// <summary>
        /// 退货时使用 商品序号（原 AA00010006-00062   00062） 0
        /// </summary>
        private int subGoodsInx_old;
        /// <summary>
        /// 退货时使用 商品序号（原 AA00010006-00062   00062） 0
        /// </summary>
        public int SubGoodsInx_old
        {
            get { return subGoodsInx_old; }
            set { subGoodsInx_old = value; }
        }

        /// <summary>
        /// 销售减额 销售减额 0 0
        /// </summary>
        private int decreasePreferential;
        /// <summary>
        /// 销售减额 销售减额 0 0
        /// </summary>
        public int DecreasePreferential
        {
            get { return decreasePreferential; }
            set { decreasePreferential = value; }
        }

        /// <summary>
        /// 备间商品配送标识 备间商品配送标识 0 0
        /// </summary>
        private int iBJ_DBJF;
        /// <summary>
        /// 备间商品配送标识 备间商品配送标识 0 0
        /// </summary>
        public int IBJ_DBJF
        {
            get { return iBJ_DBJF; }
            set { iBJ_DBJF = value; }
        }

        /// <summary>
        /// 每快件数 每快件数 0 0
        /// </summary>
        private int kqPerM;
        /// <summary>
        /// 每快件数 每快件数 0 0
        /// </summary>
        public int KqPerM
        {
            get { return kqPerM; }
            set { kqPerM = value; }
        }

        /// <summary>
        /// 导购ID 导购ID 0 0
        /// </summary>
        private int personId;
        /// <summary>
        /// 导购ID 导购ID 0 0
        /// </summary>
        public int PersonId
        {
            get { return personId; }
            set { personId = value; }
        }

        /// <summary>
        /// 导购编码 导购编码 0 0
        /// </summary>
        private string personCode;
        /// <summary>
        /// 导购编码 导购编码 0 0
        /// </summary>
        public string PersonCode
        {
            get { return personCode; }
            set { personCode = value; }
        }

        /// <summary>
        /// 导购部门ID 导购部门ID 0 0
        /// </summary>
        private string personDeptidCode;
        /// <summary>
        /// 导购部门ID 导购部门ID 0 0
        /// </summary>
        public string PersonDeptidCode
        {
            get { return personDeptidCode; }
            set { personDeptidCode = value; }
        }

        /// <summary>
        /// 单品分摊后金额 单品分摊后金额 0 0
        /// </summary>
        private int totalAssignMoney;
        /// <summary>
        /// 单品分摊后金额 单品分摊后金额 0 0
        /// </summary>
        public int TotalAssignMoney
        {
            get { return totalAssignMoney; }
            set { totalAssignMoney = value; }
        }
    }

    /// <summary>
    /// 商品信息
    /// </summary>
    public class SpjxInfo
    {
        /// <summary>
        /// 商品序号
        /// </summary>
        public int jlbh { get; set; }
        /// <summary>
        /// 商品名称
        /// </summary>
        public string name { get; set; }
        /// <summary>
        /// 一级经销 0 经销 1 非经销
        /// </summary>
        public int yjjx { get; set; }
        /// <summary>
        /// 送货方式
        /// </summary>
        public int thsx { get; set; }
    }

    /// <summary>
    /// 存储过程请求信息
    /// </summary>
    [Serializable]
    public class ProcMake_SSXZReq
    {
        private string _sktno;
        private string _jlbh;
        private string _str;

        /// <summary>
        /// The public parameterless constructor keeps the type constructible for serialization and
        /// for a data provider that fills it in.
        /// </summary>
        public ProcMake_SSXZReq()
        {
        }

        /// <summary>
        /// The parameter names and directions map onto stored-procedure parameters. p_SKTJLBH is
        /// held as a string but is tagged as an Oracle NUMBER, so it must hold numeric text. p_STR
        /// receives the output.
        /// </summary>
        [ParameterDirectionAttribute("Input")]
        public string p_SKTNO
        {
            get { return _sktno; }
            set { _sktno = value; }
        }

        [OracleDbType("NUMBER")]
        [ParameterDirectionAttribute("Input")]
        public string p_SKTJLBH
        {
            get { return _jlbh; }
            set { _jlbh = value; }
        }

        [ParameterDirectionAttribute("Output")]
        public string p_STR
        {
            get { return _str; }
            set { _str = value; }
        }
    }

    /// <summary>
    /// 存储过程请求信息
    /// </summary>
    [Serializable]
    public class ProcMake_WLSHDReq
    {
        private string _sktno;
        private string _jlbh;

        public ProcMake_WLSHDReq()
        {
        }

        /// <summary>
        /// Same layout as ProcMake_SSXZReq but without the output parameter.
        /// </summary>
        [ParameterDirectionAttribute("Input")]
        public string p_SKTNO
        {
            get { return _sktno; }
            set { _sktno = value; }
        }

        [OracleDbType("NUMBER")]
        [ParameterDirectionAttribute("Input")]
        public string p_SKTJLBH
        {
            get { return _jlbh; }
            set { _jlbh = value; }
        }
    }
}
