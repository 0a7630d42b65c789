/*
 * Exception type with only a parameterless constructor, so it carries no custom message.
 */
using System;
using System.Windows.Forms;

namespace TelmeNix
{
    public class InvalidValueException : Exception
    {
        public InvalidValueException() { } 
    }

}
