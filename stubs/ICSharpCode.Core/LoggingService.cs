// Stand-in for ICSharpCode.Core's LoggingService: writes debug messages to the console.
using System;

namespace ICSharpCode.Core
{
    public static class LoggingService
    {
        public static void Debug(object message)
        {
            Console.WriteLine(message);
        }
    }
}
