/*
 * Serves boss-side member reports for a branch selection over a period, each one a single stored
 * procedure run through Dapper on the inherited DB connection. Every report method follows the
 * same steps: pass branchNo through GetBranchStr, turn dataType into the period argument, execute
 * the procedure with both, and return the rows as a list. Any exception is logged under the
 * method's name and answered with an empty list, so callers cannot tell a failure from a period
 * with no data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dapper;
using SCM.Core.Log;
using SCM.MiddleWare.ProvideServices.Boss;
using SCM.MiddleWare.Models.Boss;
using SCM.MiddleWare.Models.ClientModel;
using SCM.MiddleWare.ProvideServices;

namespace SCM.ClientService.Services.Boss
{
    /// <summary>
    /// 会员服务
    /// </summary>
    public class MemberService : ServiceBase, SCM.MiddleWare.ProvideServices.Boss.IBossClientMemberService, IProductBusiness
    {
        /// <summary>
        /// 获取营业监控筛选栏数据源
        /// </summary>
        /// <returns></returns>
        public override IList<BranchShortItem> GetFilterBranches()
        {
            // Uses the same branch source as the monitoring service: BasicBossDataBase with the
            // shared connection and OperatorCode.
            return BasicBossDataBase.GetCyBranches(DB, OperatorCode);
        }

        #region 报表统计
        /// <summary>
        /// 根据店铺编号获取会员折扣统计数据
        /// </summary>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        public List<MemberDiscountModel> GetMemberDiscountData(string branchNo, int dataType, string beginDate, string endDate)
        {
            // Period encoding: a dataType other than 4 is sent as its number alone and the dates
            // are ignored. dataType 4 sends "4,beginDate,endDate", so beginDate "a" and endDate
            // "b" give "4,a,b". The dates are joined unchecked, so an empty value or one
            // containing a comma changes what the procedure receives.
            try
            {
                // The procedure receives the result of GetBranchStr as p1, not the raw argument.
                branchNo = GetBranchStr(branchNo);
                var useDate = dataType.ToString();
                if (dataType == 4)
                {
                    useDate = dataType + "," + beginDate + "," + endDate;
                }
                // The two exec arguments are positional: branch first, period second.
                return DB.Query<MemberDiscountModel>("exec pr_rpt_mobile_member_discount_statistics @p1,@p2",
                new
                {
                    p1 = branchNo,
                    p2 = useDate
                }).ToList();
            }
            catch (Exception ex)
            {
                Logger.Add(new LogData()
                {
                    LogType = LogType.Error,
                    Error = ex,
                    RecordTime = DateTime.Now,
                    MethodName = "GetMemberDiscountData",
                    Message = "根据店铺编号获取会员折扣统计数据有误"
                });
                return new List<MemberDiscountModel>();
            }
        }

        /// <summary>
        /// 根据店铺编号获取会员充值数据
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="dataType"></param>
        /// <param name="beginDate"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        public List<MembersRechargeModel> GetMembersRechargeData(string branchNo, int dataType, string beginDate, string endDate)
        {
            try
            {
                // Building useDate before or after GetBranchStr makes no difference, because the
                // two steps are independent.
                var useDate = dataType.ToString();
                branchNo = GetBranchStr(branchNo);
                if (dataType == 4)
                {
                    useDate = dataType + "," + beginDate + "," + endDate;
                }
                // This is the only report in this class that also passes OperatorCode. In C#,
                // @opercode in the anonymous object is just the identifier opercode, so Dapper
                // binds it to the @opercode parameter.
                return DB.Query<MembersRechargeModel>("exec pr_rpt_mobile_member_deposit_statistics @p1,@p2,@opercode",
                    new
                    {
                        p1 = branchNo,
                        p2 = useDate,
                        @opercode= OperatorCode
                    }).ToList();
            }
            catch (Exception ex)
            {
                Logger.Add(new LogData()
                {
                    LogType = LogType.Error,
                    Error = ex,
                    RecordTime = DateTime.Now,
                    MethodName = "GetMembersRechargeData",
                    Message = "根据店铺编号获取会员充值数据有误"
                });
                // An empty list here looks the same as no deposits in the period, and the log
                // entry is the only trace of the failure.
                return new List<MembersRechargeModel>();
            }
        }

        /// <summary>
        /// 根据店铺编号获取会员付款统计数据
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="dataType"></param>
        /// <param name="beginDate"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        public List<MembersPayModel> GetMembersPayData(string branchNo, int dataType, string beginDate, string endDate)
        {
            try
            {
                // Normalizes the branch first, then encodes the period the same way as the
                // discount report, with 4 meaning an explicit date range.
                branchNo = GetBranchStr(branchNo);
                var useDate = dataType.ToString();
                if (dataType == 4)
                {
                    useDate = dataType + "," + beginDate + "," + endDate;
                }
                // Payment figures come straight from the payamt procedure's rows. No summing or
                // filtering happens here.
                return DB.Query<MembersPayModel>("exec pr_rpt_mobile_member_payamt_statistics @p1,@p2",
                new
                {
                    p1 = branchNo,
                    p2 = useDate
                }).ToList();
            }
            catch (Exception ex)
            {
                Logger.Add(new LogData()
                {
                    LogType = LogType.Error,
                    Error = ex,
                    RecordTime = DateTime.Now,
                    MethodName = "GetMembersPayData",
                    Message = "根据店铺编号获取会员付款统计数据有误"
                });
                return new List<MembersPayModel>();
            }
        }

        /// <summary>
        /// 根据店铺编号获取活跃会员统计数据
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="dataType"></param>
        /// <param name="beginDate"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        public List<ActiveMemberModel> GetActiveMemberData(string branchNo, int dataType, string beginDate, string endDate)
        {
            try
            {
                var useDate = dataType.ToString();
                branchNo = GetBranchStr(branchNo);
                // Only dataType 4 carries dates. Every other value is sent bare, so a custom range
                // needs exactly 4.
                if (dataType == 4)
                {
                    useDate = dataType + "," + beginDate + "," + endDate;
                }
                return DB.Query<ActiveMemberModel>("exec pr_rpt_mobile_member_active_statistics @p1,@p2",
                new
                {
                    p1 = branchNo,
                    p2 = useDate
                }).ToList();
            }
            catch (Exception ex)
            {
                // The error path mirrors the other reports: log under this method's name, then
                // return an empty list.
                Logger.Add(new LogData()
                {
                    LogType = LogType.Error,
                    Error = ex,
                    RecordTime = DateTime.Now,
                    MethodName = "GetActiveMemberData",
                    Message = "根据店铺编号获取活跃会员统计数据有误"
                });
                return new List<ActiveMemberModel>();
            }
        }

        /// <summary>
        /// 根据店铺编号获取沉睡会员数据
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="dataType"></param>
        /// <param name="beginDate"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        public List<SleepingMemberModel> GetSleepingMemberData(string branchNo, int dataType, string beginDate, string endDate)
        {
            try
            {
                var useDate = dataType.ToString();
                branchNo = GetBranchStr(branchNo);
                // Uses the same branch and period arguments. No filtering happens here, and rows
                // are returned as the procedure yields them.
                if (dataType == 4)
                {
                    useDate = dataType + "," + beginDate + "," + endDate;
                }
                return DB.Query<SleepingMemberModel>("exec pr_rpt_mobile_member_sleep_statistics @p1,@p2",
                new
                {
                    p1 = branchNo,
                    p2 = useDate
                }).ToList();
            }
            catch (Exception ex)
            {
                Logger.Add(new LogData()
                {
                    LogType = LogType.Error,
                    Error = ex,
                    RecordTime = DateTime.Now,
                    MethodName = "GetSleepingMemberData",
                    Message = "根据店铺编号获取沉睡会员数据有误"
                });
                return new List<SleepingMemberModel>();
            }
        }

        /// <summary>
        /// 根据店铺编号获取电子券营销统计数据
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="dataType"></param>
        /// <param name="beginDate"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        public List<CouponStatisticsModel> GetCouponStatisticsData(string branchNo, int dataType, string beginDate, string endDate)
        {
            try
            {
                var useDate = dataType.ToString();
                branchNo = GetBranchStr(branchNo);
                // Uses the same period encoding. With dataType 4, an endDate before beginDate is
                // passed through unchanged.
                if (dataType == 4)
                {
                    useDate = dataType + "," + beginDate + "," + endDate;
                }
                // Rows map by column name onto CouponStatisticsModel, as Dapper does by default.
                return DB.Query<CouponStatisticsModel>("exec pr_rpt_mobile_member_ticket_sale_statistics @p1,@p2",
                new
                {
                    p1 = branchNo,
                    p2 = useDate
                }).ToList();
            }
            catch (Exception ex)
            {
                Logger.Add(new LogData()
                {
                    LogType = LogType.Error,
                    Error = ex,
                    RecordTime = DateTime.Now,
                    MethodName = "GetCouponStatisticsData",
                    Message = "根据店铺编号获取电子券营销统计数据有误"
                });
                return new List<CouponStatisticsModel>();
            }
        }
        #endregion
    }
}
