/*
 * Plain holder for an update flag, a Version and two url strings.
 */
using System;

namespace TelmeNix.Data_objects
{
    public class UpdateInfo
    {
        public bool updateExist;
        public Version version = new Version();
        public string url32 = string.Empty;
        public string url64 = string.Empty;
    }
}
