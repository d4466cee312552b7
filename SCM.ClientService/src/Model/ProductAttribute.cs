/*
 * Defines an attribute, allowed only on fields, that attaches a code, a CHName label and default
 * database, user and password settings to each marked field.
 */
using System;
using SCM.Core.Log;
using SCM.Core.Utility;
using SCM.MiddleWare.Models;
using SCM.MiddleWare.Models.ClientModel;
using EVMETOR.Core.Utils;


namespace SCM.ClientService.Model
{
    [AttributeUsage(AttributeTargets.Field)]
    public class ProductAttribute : Attribute
    {
        public string Code { get; set; }

        public string CHName { get; set; }

        public string DefaultDatabase { get; set; }

        public string DefaultDbUser { get; set; }

        public string DefaultDbPwd { get; set; }
    }

}
