using System;

namespace ManageStartApps
{
    /// <summary>The licence server's answer to an activation, as Json.NET reads it.</summary>
    public class Account
    {
        public DateTime exp_date { get; set; }

        public DateTime activation_date { get; set; }

        public string Email { get; set; }

        public string Message { get; set; }
    }
}
