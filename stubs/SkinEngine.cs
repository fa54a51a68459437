// Stand-in for Sunisoft.IrisSkin.SkinEngine, a commercial skin engine (a renderer) that no registry
// serves. It keeps the settings it is given and skins nothing: the forms keep their own look.
using System.Drawing;
using System.Windows.Forms;

namespace Sunisoft.IrisSkin
{
    public class SkinEngine
    {
        public SkinEngine(Control owner)
        {
        }

        public bool SkinAllForm { get; set; }

        public string SkinFile { get; set; }

        public Font TitleFont { get; set; }

        public string SerialNumber { get; set; }
    }
}
