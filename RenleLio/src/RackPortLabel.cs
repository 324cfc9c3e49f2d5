/*
 * Windows Forms Label subclass that adds no members of its own.
 */
using System.Windows.Forms;

namespace RenleLio
{
    public class RackPortLabel : Label
    {
        public RackPortLabel()
        {
        }
    }
}
