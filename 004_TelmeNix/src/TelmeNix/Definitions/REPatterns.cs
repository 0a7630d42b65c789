/*
 * Declares an empty sealed class whose only member is a public constructor.
 */
using TelmeNix.Tools;
using System.Linq.Expressions;
using System.Security;
using System.Deployment.Internal;
using System.Security.Policy;
namespace TelmeNix.Definitions
{
    public sealed class REPatterns
    {
        public REPatterns()
        {
        }
    }
}
