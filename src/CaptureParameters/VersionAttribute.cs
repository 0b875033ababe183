/*
 * Assembly-level attribute, allowed once per assembly, carrying a version string that must not be
 * null; an empty string is accepted.
 */
using System;

namespace CaptureParameters
{
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = false)]
    internal class VersionAttribute : Attribute
    {
        public VersionAttribute(string version)
        {
            if(version == null)
            {
                throw new ArgumentNullException("version");
            }            
            Version = version;
        }
        public string Version { get; private set; }
    }
}
