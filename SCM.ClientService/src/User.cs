/*
 * Holds a user's mobile, name and local profile identity; BossContext.Profile keeps one.
 */
using SCM.ClientService.Model;

namespace SCM.ClientService
{
    public class User
    {
        public string Mobile { get; set; }
        public string UName { get; set; }
        public LocalProfileUser Identity { get; set; }
    }
}
