namespace SCM.ClientService.Model
{
    /// <summary>
    /// 产品代码
    /// </summary>
    public enum ProductCodes
    {
        /// <summary>
        /// 系统默认
        /// </summary>
        [Product(Code = "None")]
        Default,

        /// <summary>
        /// 德慧15
        /// </summary>
        [Product(CHName = "德慧15", Code = "okdhv15", DefaultDatabase = "okdhv15", DefaultDbUser = "ok", DefaultDbPwd = "<db-password>")]
        okdhv15,

        /// <summary>
        /// 专卖12
        /// </summary>
        [Product(CHName = "专卖", Code = "okonlyv12", DefaultDatabase = "okonlyv12", DefaultDbUser = "ok", DefaultDbPwd = "<db-password>")]
        okonlyv12,

        /// <summary>
        /// 九鼎17
        /// </summary>
        [Product(CHName = "九鼎17", Code = "okjdv17", DefaultDatabase = "okjdv17", DefaultDbUser = "ok", DefaultDbPwd = "<db-password>")]
        okjdv17,

        /// <summary>
        /// 巨客13
        /// </summary>
        [Product(CHName = "巨客13", Code = "okjkv13", DefaultDatabase = "okjkv13", DefaultDbUser = "OKCY4", DefaultDbPwd = "<db-password-2>")]
        okjkv13,
    }
}
