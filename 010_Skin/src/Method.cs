using System.Windows.Forms;
using System.Drawing;
namespace Skin
{
    public class Method
    {
        public static Point GetCenterPost()
        {
            return new Point();
        }
    }
}
