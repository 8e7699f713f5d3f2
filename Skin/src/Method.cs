/*
 * Holds one static helper, which returns the point (0, 0).
 */
using System.Windows.Forms;
using System.Drawing;
namespace Skin
{
    internal class Method
    {
        public static Point GetCenterPost()
        {
            return new Point();
        }
    }
}
