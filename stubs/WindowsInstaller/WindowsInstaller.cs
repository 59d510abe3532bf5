// Stand-in for the managed API of Windows Installer, the host that calls custom actions, which
// can't run here. It holds only what CheckButton's custom action calls.
using System;
using System.Collections.Generic;

namespace Microsoft.Deployment.WindowsInstaller
{
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class CustomActionAttribute : Attribute
    {
    }

    public enum ActionResult
    {
        Success
    }

    /// <summary>The installer session: its log and its properties.</summary>
    public class Session
    {
        private readonly Dictionary<string, string> properties = new Dictionary<string, string>();

        public void Log(string msg)
        {
            Console.WriteLine(msg);
        }

        /// <summary>An unset property reads as "".</summary>
        public string this[string property]
        {
            get { return properties.TryGetValue(property, out string value) ? value : ""; }
            set { properties[property] = value; }
        }
    }
}
