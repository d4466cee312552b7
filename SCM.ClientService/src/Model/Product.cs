using System;
using System.Collections.Generic;
using System.Linq;
using SCM.Core.Utility;
using SCM.MiddleWare.Models.ClientModel;

namespace SCM.ClientService.Model
{
    /// <summary>
    /// 商品实体封装
    /// </summary>
    public class Product
    {
        /// <summary>
        /// 数据库登录用户名
        /// </summary>
        public string User { get; set; }
        /// <summary>
        /// 数据库登录密码
        /// </summary>
        public string Pwd { get; set; }
        /// <summary>
        /// 数据库名称
        /// </summary>
        public string DataBaseName { get; set; }
        /// <summary>
        /// 汉字名称
        /// </summary>
        public string ChName { get; set; }
        /// <summary>
        /// 代码
        /// </summary>
        public ProductCodes ProductCode { get; set; }

        /// <summary>
        /// 获取所有可选产品
        /// </summary>
        /// <returns></returns>
        public static IList<Product> GetProducts()
        {
            // Every ProductCodes name except Default becomes one entry, in declaration order. A
            // member with no ProductAttribute would make Attribute null and throw a
            // NullReferenceException here.
            return Enum.GetNames(typeof(ProductCodes)).ToList().Where(x => !x.Equals(ProductCodes.Default.ToString())).Select(
    x => new
         {
             Name = x,
             Attribute = typeof(ProductCodes).GetField(x).GetCustomAttributes(typeof(ProductAttribute), false).SingleOrDefault() as ProductAttribute,
         }).Select(x => new Product
         {
             ChName = x.Attribute.CHName,
             ProductCode = (ProductCodes)Enum.Parse(typeof(ProductCodes), x.Name),
             DataBaseName = x.Attribute.DefaultDatabase,
             Pwd = x.Attribute.DefaultDbPwd,
             User = x.Attribute.DefaultDbUser,
         }).ToList();
        }

        /// <summary>
        ///  获取当前系统产品
        /// </summary>
        /// <returns></returns>
        public static IList<Product> GetCurrentProducts()
        {

            // The result is empty when there are no shops or when no shop's ProductCode string
            // matches an enum name exactly, since Equals is case-sensitive.
            IList<Product> currentProducts = new List<Product>();
            IList<Product> products = GetProducts();
            if (BossContext.Current.Shops.Count > 0)
            {
                BossContext.Current.Shops.ToList().ForEach(c =>
                {
                    // A shop's ProductCode is compared as a string with the enum member name, for
                    // example "okjdv17".
                    var currentProduct = products.FirstOrDefault(product => product.ProductCode.ToString().Equals(c.ProductCode));
                    if (currentProduct != null)
                    {
                        // The matched product goes through JsonUtility, so each shop gets its own
                        // Product object, and two shops with the same product add two entries.
                        currentProducts.Add(JsonUtility.DeserializeObject<Product>(currentProduct));
                    }
                });
            }
            return currentProducts;
        }
    }
}
