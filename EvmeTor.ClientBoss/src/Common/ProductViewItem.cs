using System;

namespace EvmeTor.ClientBoss.Common
{
    /// <summary>
    /// 首页商家列表行
    /// </summary>
    public class ProductViewItem
    {
        /// <summary>
        /// 序号
        /// </summary>
        public string Ln { get; set; }
        public string ShopId { get; set; }
        /// <summary>
        /// 产品名称
        /// </summary>
        public string ProductName { get; set; }
        /// <summary>
        /// 数据库名称
        /// </summary>
        public string DataBaseInitialCatalog { get; set; }
        /// <summary>
        /// 数据库地址
        /// </summary>
        public string DataSource { get; set; }
        public string DataBasePort { get; set; }
        /// <summary>
        /// 数据库连接状态
        /// </summary>
        public string DataBaseStatus { get; set; }
        /// <summary>
        /// 缓存的二维码图片
        /// </summary>
        public byte[] QrcBuffer { get; set; }
        /// <summary>
        /// 二维码缓存到期时间
        /// </summary>
        public DateTime QrcExpiredTime { get; set; }
    }
}
