/*
 * Base for product services called through ClientServiceEntry. BOSSPRODUCT_INITCONNECTION finds
 * the merchant's shop in BossContext.Current.Shops, gets a database helper for its connection
 * string from the container, and keeps that connection in DB. It then parses the product code into
 * Product and loads Branches from the subclass's GetFilterBranches. MergedBranchCodes and
 * GetBranchStr use those branches to expand the branch code "-1" into a comma-joined list.
 * Anonymous calls skip all of this.
 */
using SCM.ClientService.Model;
using SCM.MiddleWare.Models.ClientModel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using SCM.Core;
using SCM.MiddleWare.ProvideServices;
using SCM.MiddleWare;
using SCM.Core.Base;
using System.ServiceModel;
using SCM.Core.Utility;

namespace SCM.ClientService
{
    public abstract class ServiceBase : IProductBusiness
    {
        protected IDbConnection DB;

        public int Type { set; get; }
        public virtual string OperatorCode { set; get; }
        public virtual ProductCodes Product { set; get; }
        public virtual string MergedBranchCodes
        {
            get
            {
                // Trims and comma-joins each branch code, e.g. " A01 " and "B02" give "A01,B02";
                // an empty list gives an empty string.
                if (Branches.Count > 0)
                {
                    return Branches.ToList().Select(b => b.BranchCode.Trim()).Aggregate((s, s1) => s + "," + s1);
                }
                return string.Empty;
            }
        }


        public virtual IList<BranchShortItem> Branches
        {
            set;
            get;
        }


        public virtual void SetConnection(string merchantId)
        {
            string conn = string.Empty;
            // Merchant ids match case-insensitively; with no match, DB is left as it was.
            var match = BossContext.Current.Shops.FirstOrDefault(c => c.ShopId.Equals(merchantId, StringComparison.InvariantCultureIgnoreCase));
            if (match != null)
            {
                conn = match.Connection;
                // Passes the connection string under the name conn, matching DatabaseHelper's
                // constructor parameter.
                var db = EvmeTorContext.Current.Container.Get(typeof(IDatabaseHelper), new Dictionary<string, object>() { { "conn", conn } }) as IDatabaseHelper;
                if (db != null)
                    DB = db.Db;
            }
        }

        public virtual bool ValidateProduct(string productCode)
        {
            // True only when some shop has this product code; a non-empty code must also parse as
            // a ProductCodes name or number, otherwise false. On success it also sets Product and
            // Branches.
            var match = BossContext.Current.Shops.FirstOrDefault(c => c.ProductCode.Equals(productCode, StringComparison.InvariantCultureIgnoreCase));
            if (!string.IsNullOrEmpty(productCode))
            {
                if (!Enum.TryParse(productCode, out ProductCodes product)) return false;
                this.Product = product;
                this.Branches = this.GetFilterBranches();
            }

            return match != null;
        }

        protected virtual string GetBranchStr(string branchNo)
        {
            // "-1" stands for all branches: no branches keeps "-1", one branch "A01" gives "A01,"
            // with a trailing comma, and two give "A01,B02". Any other value is returned
            // unchanged.
            if (branchNo == "-1")
            {
                if (string.IsNullOrEmpty(MergedBranchCodes))
                {
                    return "-1";
                }

                if (Branches.Count == 1)
                {
                    return MergedBranchCodes + ",";
                }

                if (Branches.Count > 1)
                {
                    return MergedBranchCodes;
                }
            }
            return branchNo;
        }

        /// <summary>
        /// 初始化产品相关
        /// </summary>
        public virtual bool BOSSPRODUCT_INITCONNECTION(ServiceInvokeParameter args)
        {
            // Anonymous calls need no merchant database and pass straight through.
            if (args.IsAnonymous) return true;
            SetConnection(args.MerchantId);

            OperatorCode = args.OperatorCode;

            // A merchant not in the shop list leaves DB unset, as an unregistered product does.
            if (DB == null || !ValidateProduct(args.Product))
            {

                throw new FaultException(string.Format("助手端产品：{0},尚未注册,读取用户数据失败", args.MerchantId), new FaultCode("0x9999"));
            }

            if (string.IsNullOrEmpty(args.MerchantId) || string.IsNullOrEmpty(args.Product))
            {
                throw new FaultException(string.Format("解析参数结果异常", args.MerchantId), new FaultCode("0x9999"));
            }
            return true;
        }

        /// <summary>
        /// 依据权限产品的品类
        /// 获取过滤后的门店
        /// </summary>
        public abstract IList<BranchShortItem> GetFilterBranches();
    }
}
