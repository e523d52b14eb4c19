/*
 * Turns a server result message into text the UI can show, mapping known error codes to Chinese
 * messages and filling any placeholders in them. GetErrorMessage is the entry point. It turns null
 * or empty input into an empty string and returns text that does not look like a code unchanged.
 * Anything else is sent to one of the two GetMessageWithKey overloads, depending on whether
 * arguments were passed. A code missing from the table comes back as the code itself. The table is
 * a static readonly dictionary built once and then only read.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace LanvoBex.Mobile.Data
{
    /// <summary>
    /// Looks up the display text for a server error code and fills in any placeholders in it.
    /// </summary>
    public static class ErrorCodes
    {
        /// <summary>
        /// Keys are case-sensitive. Messages with {0} or {1} need the matching number of arguments
        /// in GetMessageWithKey.
        /// </summary>
        private static readonly Dictionary<string, string> _codes = new Dictionary<string, string>
        {
            { "101000", "字段 {0} 是必需的！" },
            { "101001", "字段{0} 与 字段{1} 值不匹配！" },
            { "101002", "代码请输入大于等于3位且只能包含半角英文字母、数字、\"-\"和\"_\"以及\".\"的字符！" },
            { "101003", "请选择经销商公司！" },
            { "101004", "请选择账套！" },
            { "101005", "请输入名称！" },
            { "101006", "请输入代码！" },
            { "101007", "请选择类型！" },
            { "101008", "请选择部门！" },
            { "101009", "请选择需要操作的数据！" },
            { "101010", "请选择是否有效！" },
            { "101011", "名称格式不允许存在特殊字符！" },
            { "101012", "请选择户头！" },
            { "101013", "请选择业务线！" },

            { "201000", "字段 {0} 是必需的." },
            { "201001", "字段{0} 与 字段{1} 值不匹配." },

            { "PUR201", "请选择户头" },
            { "PUR202", "请选择仓库" },
            { "PUR203", "请选择子类型" },
            { "PUR204", "请选择单据日期" },
            { "PUR205", "传入的单据Id不正确！" },
            { "PUR206", "产品代码和单位重复" },
            { "PUR207", "同一账套下，产品代码重复！" },
            { "PUR208", "产品代码不属于当前账套下 或 已失效！" },
            { "PUR209", "数量必须是大于0的整数！" },
            { "PUR210", "价格必须大于或等于0！" },
            { "PUR211", "单位错误！" },
            { "PUR212", "未知的单据类型！" },
            { "PUR213", "操作状态不正确！" },
            { "PUR214", "请选择正确的单据类型！" },
            { "PUR215", "产品未设置！" },
            { "PUR216", "单位未设置！" },
            { "PUR217", "产品代码未设置！" },
            { "PUR218", "选择的产品不属于当前账套下 或 已失效,产品代码：{0}！" },
            { "PUR219", "请选择过账日期" },
            { "PUR220", "请选择冲销日期" },
            { "PUR221", "输入的数量的范围应该在{0}和{1}之间！" },
            { "PUR222", "请选择单据的有效日期！" },
            { "PUR223", "选择的单据日期与当前日期相差不能超过{0}天！" },
            { "PUR224", "选择的有效日期不能小于单据日期！" },
            { "PUR225", "请选择供应商！" },
            { "PUR226", "选择的采购订单(id：{0})不存在或已经过期！" },
            { "PUR227", "单据的明细id未赋值" },
            { "PUR228", " 选择的采购订单(单号:{0})必须是审核或者进行中，请核实" },
            { "PUR229", "请选择明细中第{0}行的税率！" },
            { "PUR230", "明细中第{0}行的税率未找到，请正确选择！" },
            { "PUR231", "折扣率不能小于1，且不能大于100！" },
            { "PUR232", "明细中第{0}行产品的税率已经变更，请删除后再重新选择产品！" },
            { "PUR233", "税率未找到" },
            { "PUR234", "产品必须都是益海产品！" },
            { "PUR235", "产品必须都是非益海产品！" },
            { "PUR236", "请选择产品!" },
            { "PUR238", "价格必须大于0" },
            { "PUR239", "部分产品所在产线不允许价格回传，请重新选择产品！" },
            { "PUR240", "产品价格必须为0" },
            { "PUR241", "单据截至日期不能小于今天！" },
            { "PUR242", "验收数量{0}不能大于采购订单余量数据{1}（订单数量-已验收数量）" },
            { "PUR243", "采购赠送的折扣率应为100" },
            { "PUR244", "所选产品应属于同一产线！" },
            { "PUR245", "所选产品不能重复！" },
            { "PUR246", "验收数量{0}不能大于采购订单余量数据{1}（订单数量-已验收数量-在途数量）" },
            { "PUR247", "采购退货订单电子订单和平仓订单必须为否" },

            { "Company002", "名称不能为空" },

            { "SALE3000", "请输入参数！" },
            { "SALE3001", "传入的Id不正确！" },
            { "SALE3002", "该订单不存在！" },
            { "SALE3003", "{0}户头不存在！" },
            { "SALE3004", "客户不存在！" },
            { "SALE3005", "产品明细不能为空！" },
            { "SALE3006", "产品不能为空！" },
            { "SALE3007", "产品不存在，产品编号:{0}！" },
            { "SALE3008", "产品代码和单位重复！" },
            { "SALE3009", "税率不能为空！" },
            { "SALE3010", "销售单位不能为空！" },
            { "SALE3011", "销售单位名称不能为空！" },
            { "SALE3012", "转换单位不能为空！" },
            { "SALE3013", "重量系数不能为空！" },
            { "SALE3014", "单位集合不能为空！" },
            { "SALE3015", "没有找到该单位！" },
            { "SALE3016", "单号:{0}，找不到对应的产品明细！" },
            { "SALE3017", "司机不能为空！" },
            { "SALE3018", "该益分销订单不存在！" },
            { "SALE3019", "该益分销出库单不存在！" },
            { "SALE3020", "销售方式为赠送，明细类型必须为赠送！" },

            { "VisitPlan006", "经销商公司不能为空" },
            { "VisitPlan007", "业务员不能为空" },
            { "VisitPlan030", "业务员不属于所选经销商公司" },
            { "VisitPlan031", "计划明细：客户不属于所选经销商公司" },

            { "Product001", "产品自定义类别错误" },
            { "Product002", "产品自定义类别不存在" },
            { "Product003", "账套下存在重复的产品自定义类别代码" },
            { "Product004", "账套下存在重复的产品自定义类别名称" },
            { "Product005", "产品自定义类别无效" },
            { "Product006", "产品线错误" },
            { "Product007", "产品线对应订单有效期不存在" },
            { "Product008", "存在重复的产品线代码" },
            { "Product009", "存在重复的产品线名称" },
            { "Product010", "产品线无效" },
            { "Product011", "产品线对应响应天数不存在" },
            { "Product012", "产品线对应毛利率不存在" },
            { "Product013", "产品线对应毛利率重复" },

            { "Customer001", "主键ID错误" },
            { "Customer002", "客户名称不能为空" },
            { "Customer003", "客户名称重复" },
            { "Customer004", "户头不能为空" },
            { "Customer005", "客户渠道不能为空" },
            { "Customer006", "客户类型不能为空" },
            { "Customer007", "业务线不能为空" },
            { "Customer008", "客户地址类型错误" },
            { "Customer009", "客户地址不能为空" },
            { "Customer010", "客户联系人不能为空" },
            { "Customer011", "客户联系电话不能为空" },
            { "Customer012", "客户照片Key值不能为空" },
            { "Customer013", "客户职员不能为空" },
            { "Customer014", "客户联系人名称不能为空" },
            { "Customer015", "客户联系人电话不能为空" },
            { "Customer016", "客户必须有一个默认且有效业务员" },
            { "Customer017", "客户系统错误" },
            { "Customer018", "占地面积必须大于0" },
            { "Customer019", "行政区域不能为空" },
            { "Customer020", "油区货架数必须大于0" },
            { "Customer021", "客户编码流水号错误" },
            { "Customer022", "A类店面积不能小于800" },
            { "Customer023", "A类店油区货架数不能小于4" },
            { "Customer024", "B类店面积不能小于300并且不能大于等于800" },
            { "Customer025", "B类店油区货架数不能小于2" },
            { "Customer026", "C类店面积不能小于100并且不能大于等于300" },
            { "Customer027", "L类店面积不能大于等于100" },
            { "Customer028", "客户必须要有一个送货地址" },
            { "Customer029", "客户代码重复" },
            { "Customer030", "系统参数中Code生成规则的流水号已用完，请调整该参数！" },
            { "Customer031", "系统参数未设置客户代码生成规则！" },
            { "Customer032", "客户形态不能为空" },
            { "Customer033", "客户不存在" },
            { "Customer034", "禁用原因不能为空" },
            { "Customer035", "客户助记码重复" },
            { "Customer036", "没有该账套操作权限" },
            { "Customer037", "旧客户类型不匹配" },
            { "Customer038", "请求参数不能为空" },
            { "Customer039", "户头不存在" },
            { "Customer040", "联系电话必须唯一" },
            { "Customer041", "客户必须有一个有效业务员" },
            { "Customer042", "主客户已被使用" },
            { "Customer043", "客户只能有一个默认业务员" },
            { "Customer044", "客户类型变更存在未审核记录" },
            { "Customer045", "导入数据不能为空" },
            { "Customer046", "户头代码错误" },
            { "Customer047", "客户渠道错误" },
            { "Customer048", "客户类型错误" },
            { "Customer049", "送货地址不能为空" },
            { "Customer050", "送货联系人不能为空" },
            { "Customer051", "送货联系电话不能为空" },
            { "Customer052", "客户联系电话格式错误" },
            { "Customer053", "送货联系电话格式错误" },
            { "Customer054", "是否益海客户错误" },
            { "Customer055", "信用控制错误" },
            { "Customer056", "销售类型错误" },
            { "Customer057", "账期控制错误" },
            { "Customer058", "业务员错误" },
            { "Customer059", "业务员姓名错误：{0}" },
            { "Customer060", "业务员产线错误：{0}" },
            { "Customer061", "业务员产线不能为空" },
            { "Customer062", "省份错误" },
            { "Customer063", "城市错误" },
            { "Customer064", "县区错误" },
            { "Customer065", "城镇街道错误" },
            { "Customer066", "乡村社区错误" },
            { "Customer067", "业务员是否启用错误" },
            { "Customer068", "经度错误" },
            { "Customer069", "纬度错误" },
            { "Customer070", "消费主体和人均消费须同时填写" },
            { "Customer071", "禁用原因错误" },
            { "Customer072", "是否启用错误" },
            { "Customer073", "行政区域必须到第5级" },
            { "Customer074", "父客户错误" },
            { "Customer075", "结算客户错误" },
            { "Customer076", "总仓错误" },
            { "Customer077", "客户小类不存在" },
            { "Customer078", "消费主体错误" },
            { "Customer079", "客户等级错误" },
            { "Customer080", "占地面积错误" },
            { "Customer081", "餐位数错误" },
            { "Customer082", "翻台率错误" },
            { "Customer083", "人均消费错误" },
            { "Customer084", "年营业额错误" },
            { "Customer085", "年用量错误" },
            { "Customer086", "放款天数错误" },
            { "Customer087", "信用额度错误" },
            { "Customer088", "客户渠道与客户类型不存在关联关系" },
            { "Customer089", "客户代码必填" },
            { "Customer090", "是否禁用错误" },
            { "Customer091", "不能重复添加业务员" },
            { "Customer092", "只有经销商用户才能启用禁用客户" },
            { "Customer093", "分公司只能启用禁用原因为“关店”的客户" },
            { "Customer094", "分公司只能禁用半年没有销量的门店" },
            { "Customer095", "经销商不能启用禁用原因为“关店”的客户" },
            { "Customer096", "关店的客户只有分公司人员有启用权限" },
            { "Customer097", "新户头和原户头必须属于同一经销商公司" },
            { "Customer098", "业务员和客户必须属于同一经销商公司" },
            { "Customer099", "业务员产品线组合重复" },
            { "Customer100", "新增业务员必须启用" },
            { "Customer101", "A类店油区地推不能小于4" },
            { "Customer102", "B类店油区地推不能小于2" },
            { "Customer103", "A类店独立收银台不能小于等于0" },
            { "Customer104", "B类店独立收银台不能小于等于0" },
            { "Customer105", "油区地推必须是大于等于0的整数" },
            { "Customer106", "独立收银台必须是大于等于0的整数" },
            { "Customer107", "业务员为禁用状态，不能导入！" },
            { "Customer108", "行政区域不在合作范围" },
            { "Customer109", "行政区域不能少于3级" },
            { "Customer110", "没有找到对应的分公司" },
            { "Customer111", "关联分公司Id不能为空" },
            { "Customer112", "没有找到关联的系统分类" },
            { "Customer113", "关联系统分类Id不能为空" },
            { "Customer114", "所属分公司名称不能为空" },
            { "Customer115", "系统中不存在这些分公司({0})" },
            { "Customer116", "特渠客户系统分类不能为空" },
            { "Customer117", "系统中不存在这些特渠客户系统分类({0})" },
            { "Customer118", "是否全国经销商不能为空" },
            { "Customer120", "账期类型错误" },
            { "Customer121", "父客户不能有除自己外的父客户" },
            { "Customer122", "结算客户不能有除自己外的结算子客户" },
            { "Customer123", "B类店占地面积大于等于800时油区货架数必须小于4" },
            { "Customer124", "C类店占地面积大于等于300时油区货架数必须小于2" },
            { "Customer125", "客户类型不在可变更日期内" },
            { "Customer151", "代配送特渠经销商错误" },
            { "Customer152", "代配送客户简称错误" },
            { "Customer153", "特渠客户系统分类错误" },
            { "Customer154", "销售线路错误" },
            { "Customer155", "价格套错误" },
            { "Customer156", "月份错误" },
            { "Customer157", "是否代特渠配送错误" },
            { "Customer158", "标准客户错误" },
            { "Customer159", "高德门店错误" },
            { "Customer160", "系统客户名称错误" },
            { "Customer161", "是否已合作客户错误" },
            { "Customer162", "通常预算（元/年）错误" },
            { "Customer163", "银行账户必须是数字" },
            { "Customer164", "税务登记号必须是数字" },
            { "Customer165", "营业执照号必须是数字" },
            { "Customer166", "油区货架数必须大于0" },
            { "Customer167", "占地面积必须大于10" },
            { "Customer168", "客户渠道不能修改" },
            { "Customer169", "客户分类不能为空" },
            { "Customer170", "客户关联户头不能为空" },
            { "Customer171", "客户关联户头错误" },
            { "Customer172", "客户关联户头重复" },
            { "Customer173", "业务员代码错误：{0}" },
            { "Customer174", "业务员：{0} 被禁用，客户不能使用" },
            { "Customer175", "现代渠道客户不能更改户头" },
            { "Customer176", "行政区域变更存在未审核记录" },
            { "Customer177", "标准门店未发生变化，不需重新关联" },
            { "Customer178", "只有消费品传统渠道、电商渠道支持变更关联" },
            { "Customer179", "客户关联标准门店不在可变更日期内" },
            { "Customer180", "客户与标准客户渠道类型必须一致" },
            { "Customer181", "客户与标准客户客户类型必须一致" },
            { "Customer182", "客户自定义类型错误" },
            { "Customer183", "自定义类型不存在" },
            { "Customer184", "账套下存在重复的自定义类型代码" },
            { "Customer185", "账套下存在重复的自定义类型名称" },
            { "Customer186", "客户自定义类型无效" },
            { "Customer200", "客户小小类不存在" },

            { "Customer201", "连锁系统不存在" }
        };

        /// <summary>
        /// An unknown key is returned as it is, so the caller still has some text to show.
        /// </summary>
        public static string GetMessageWithKey(string key)
            => _codes.ContainsKey(key) ? _codes[key] : key;

        /// <summary>
        /// string.Format throws FormatException when the message has more placeholders than args
        /// supplies. This also applies to an unknown key that contains braces.
        /// </summary>
        public static string GetMessageWithKey(string key, params object[] args)
            => string.Format(GetMessageWithKey(key), args);

        /// <summary>
        /// 根据传入的消息判断是否为错误代码key，是的话转换成对应的提示消息，不是的话直接返回该消息，供UI层统一显示提示生成。
        /// </summary>
        /// <param name="message">返回结果对象的消息错误代码或非错误代码消息</param>
        /// <param name="args">填充错误代码消息的参数</param>
        /// <returns>提示消息</returns>
        public static string GetErrorMessage(string message, params object[] args)
        {
            // Null and empty messages both become an empty string, so the UI never gets null.
            if (string.IsNullOrEmpty(message))
            {
                // The args are not looked at on this path, so a call such as GetErrorMessage(null,
                // 5) still gives an empty string and never reaches string.Format.
                return string.Empty;
            }

            // Only text made of the characters in this class is treated as a code. Chinese text or
            // text with spaces is shown unchanged.
            if (!Regex.IsMatch(message, @"^[A-z0-9]+$"))
            {
                // For example, "请选择仓库" fails the pattern and comes back as it is, even though it
                // equals a table value. "PUR202" matches and goes on to the lookup. Text that fits
                // the pattern but is not a key, such as "Timeout", also passes this check, and the
                // key fallback in GetMessageWithKey then returns it unchanged.
                return message;
            }

            // When args is null or empty, the call binds to the one-parameter overload, which does
            // no formatting, so placeholders stay in the text. For example, "PUR221" alone yields
            // "输入的数量的范围应该在{0}和{1}之间！". With args, ("PUR221", 1, 100) yields "输入的数量的范围应该在1和100之间！".
            // Too few args, as in ("PUR221", 1), makes string.Format throw FormatException. Extra
            // args are ignored, so ("PUR201", "x") still yields "请选择户头".
            return args != null && args.Length > 0 ? GetMessageWithKey(message, args) : GetMessageWithKey(message);
        }
    }
}
