/*
 * Carries an SMS verification code request: a mobile number and a product code.
 */
namespace SCM.MiddleWare.Models.ClientModel
{
    /// <summary>
    /// 短信验证码请求
    /// </summary>
    public class RegistSmSModel
    {
        public string Mobile { get; set; }

        public string ProductCode { get; set; }
    }
}
