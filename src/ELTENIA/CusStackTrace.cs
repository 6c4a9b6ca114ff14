/*
 * Builds a one-line call-chain string for logging, starting at the caller.
 */
using System.Diagnostics;
using System.Linq;

namespace ELTENIA
{
    public static class CusStackTrace
    {
        /// <summary>
        /// 调用栈, 每层 类名.方法名, 由内到外
        /// </summary>
        public static string GetStackTraceModelName()
        {
            // Skipping 1 frame leaves out this method itself; false means no file or line info is
            // gathered.
            StackFrame[] frames = new StackTrace(1, false).GetFrames();
            if (frames == null)
            {
                return "";
            }
            // Example: frames A.Run then B.Main give "A.Run <- B.Main".
            return string.Join(" <- ", frames.Select(f => f.GetMethod()).Where(m => m != null)
                .Select(m => m.DeclaringType?.FullName + "." + m.Name));
        }
    }
}
