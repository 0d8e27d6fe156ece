/*
 * Pairs the dialog button the user chose with the entered text.
 */
using System.Windows.Forms;

namespace ZenriBex
{
    public class InputBoxResult
    {
        public DialogResult ReturnCode;
        public string Text;
    }
}
