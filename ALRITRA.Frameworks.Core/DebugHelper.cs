/*
 * Debug-only assertion: unless DEBUG is defined, calls vanish along with their arguments; a false
 * condition breaks into an attached debugger or else fails Debug.Assert.
 */
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace ALRITRA.Frameworks.Core
{
  public static class DebugHelper
  {
    [Conditional("DEBUG")]
    public static void Assert(bool condition)
    {
      if (!condition)
      {
        if (Debugger.IsAttached)
        {
          Debugger.Break();
        }
        else
        {
          Debug.Assert(false);
        }
      }
    }
  }
}
