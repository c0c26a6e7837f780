/*
 * Exposes two fixed skin entries, each as a display name followed by a lowercase description.
 */
using System.Resources;
using System.Windows.Forms;
using DevExpress.Skins;
namespace DevExpress.UserSkins {
	public class CymeVel {
        public CymeVel() {}
        /// <summary>
        /// Each read builds a new array, so changes a caller makes never carry over.
        /// </summary>
        public string[] SkinInfo1 {
            get { return new string[] { "TK Dark", "tk dark." }; }
        }
        public string[] SkinInfo2 {
            get { return new string[] { "TK Light", "tk light." }; }
        }
    }
}
