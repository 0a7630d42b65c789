/*
 * Class-only attribute holding a startup-load flag, plus description and title text that default
 * to empty rather than null.
 */
using System;

namespace VellaDor
{
    [AttributeUsage(AttributeTargets.Class)]
    public class SwAddinAttribute : Attribute
    {
        public bool LoadAtStartup;
        public string Description = string.Empty;
        public string Title = string.Empty;
    }
}
