// Stand-in for the host's framework library: argument and state checks that throw when they fail.
using System;

namespace GalviZo.Lakewood.Common.Diagnostics
{
    public static class LakewoodDebug
    {
        public static void CheckNotNull(object value, string name)
        {
            if (value == null)
            {
                throw new ArgumentNullException(name);
            }
        }

        public static void CheckTrue(bool condition)
        {
            if (!condition)
            {
                throw new InvalidOperationException();
            }
        }
    }

    public static class PreCondition
    {
        public static void CheckNotNull(object value)
        {
            if (value == null)
            {
                throw new ArgumentNullException();
            }
        }
    }
}
