/*
 * A List of TraceListener with no added members or behaviour.
 */
namespace SELLERIX.Diagnostics;

using System.Collections.Generic;
using System.Diagnostics;
using System.Security.Permissions;

public class XTraceListenerCollection : List<TraceListener>
{
}
