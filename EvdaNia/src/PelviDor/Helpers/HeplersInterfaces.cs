using System.Windows.Forms;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Security.Permissions;

namespace PelviDor.Helpers
{
    /// <summary>
    /// Raised when an item of a collection has been changed.
    /// </summary>
    /// <param name="index">The index of changed item.</param>
    /// <param name="value">The new value of changed item.</param>
    public delegate void CollectionChange(int index, object value);

    /// <summary>
    /// Raised when a list has been cleared.
    /// </summary>
    public delegate void CollectionClear();
}
