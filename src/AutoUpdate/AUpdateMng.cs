/*
 * Implements the update-manager interface by creating one FrmUpdate on first use and reporting its
 * IsUpdate value.
 */
using System.Windows.Forms;
using AutoUpdateInterface;

namespace AutoUpdate
{
    public class AUpdateMng : InterfaceAutoUpdateMng
    {
        private FrmUpdate frmU = null;

        public AUpdateMng()
        {
            
        }

        public bool IsUpdate()
        {
            // Created on the first call only; later calls reuse the same form.
            if (frmU == null)
            {
                frmU = new FrmUpdate();
                frmU.Name = "frmU";
            }
            return frmU.IsUpdate;
        }
    }
}
